/*
 * Turns an object's fields into one line of text for logging. _Serialize fetches the ValueInfo
 * tree for the object's runtime type and optionally writes the object's ToString. MemberSerializer
 * then writes "[name:value, ...]" by calling each field's Serializer delegate, which the Get*
 * methods supply. There is one writer for every scalar type and dedicated writers for lists,
 * dictionaries, memory streams and nested members. Every field is included, since IsSerializable
 * returns true. Any exception during formatting comes back as the returned string instead of being
 * thrown.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

namespace ZENVIRIX
{
    public class PacketLogFormatter : IValueFormatter
    {
        /// <summary>
        /// Only instance; the constructor is private.
        /// </summary>
        public static PacketLogFormatter Instance = new PacketLogFormatter();
        
#region Delegate Declaration
		/// <summary>
		/// Writers append to the shared StringWriter and return nothing, so output order follows
		/// call order.
		/// </summary>
		private delegate void Serializer(StringWriter stream, Object obj,
																	ValueInfo valueInfo);
        
        /// <summary>
        /// Every scalar getter returns this one delegate, since writing any scalar goes through the
        /// same Write(object) call.
        /// </summary>
        private Delegate ValueSerializerDelegate;
        private Delegate IListSerializerDelegate;
        private Delegate IDictionarySerializerDelegate;
        private Delegate MemoryStreamSerializerDelegate;
        private Delegate MemberSerializerDelegate;
#endregion
        
        private ValueInfoManager m_ValueInfoManager = new ValueInfoManager();
        
        private PacketLogFormatter()
        {
            ValueSerializerDelegate = new Serializer(ValueSerializer);
            IListSerializerDelegate = new Serializer(IListSerializer);
            IDictionarySerializerDelegate = new Serializer(IDictionarySerializer);
            MemoryStreamSerializerDelegate = new Serializer(MemoryStreamSerializer);
            MemberSerializerDelegate = new Serializer(MemberSerializer);
        }
        
        public void OnValueInfo(ValueInfo valueInfo)
        {
            
        }
        
        // 직렬화 대상인지 확인한다.
        public bool IsSerializable(FieldInfo info)
        {
            return true;
        }
        
        // 각 변수의 타입에 맞는 Serializer를 Return한다.
        public Delegate GetValueSerializerBoolean(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerByte(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerChar(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerDecimal(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerDouble(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerInt16(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerInt32(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerInt64(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerSByte(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerSingle(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerString(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerUInt16(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerUInt32(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerUInt64(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerDatetime(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerIp(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }

        public Delegate GetValueSerializerTimeSpan(bool bMemberValue)
        {
            return ValueSerializerDelegate;
        }
        
        public Delegate GetIListSerializer()
        {
            return IListSerializerDelegate;
        }
        
        public Delegate GetIDictionarySerializer()
        {
            return IDictionarySerializerDelegate;
        }
        
        public Delegate GetMemoryStreamSerializer()
        {
            return MemoryStreamSerializerDelegate;
        }
        
        public Delegate GetMemberSerializer()
        {
            return MemberSerializerDelegate;
        }
        
        private void ValueSerializer(StringWriter stream, Object obj, ValueInfo valueInfo)
        {
            // Writes the value's ToString; a null value writes nothing, so a null string field
            // shows as "name:".
            stream.Write(obj);
        }
        
        private void IDictionarySerializer(StringWriter stream, Object obj, ValueInfo valueInfo)
        {
			IDictionary dictionary = obj as IDictionary;
			// Example: a two-entry Dictionary<int,string> prints as "(2){[1,a], [2,b]}" in
			// enumeration order. An empty one prints as "(0)" and a null one as "(null)".
			if(dictionary == null)
			{
				stream.Write("(null)");
			}
			else
			{
				stream.Write("(" + dictionary.Count.ToString() + ")");
				if(dictionary.Count > 0)
				{
					stream.Write("{");
					// Key and value formats come from the builder's first and second ValueInfo.
					ValueInfo keyInfo = valueInfo.builder.GetValueInfo(0);
					ValueInfo entryValueInfo = valueInfo.builder.GetValueInfo(1);
					bool bFirstValue = true;
					foreach(DictionaryEntry data in dictionary)
					{
						if(bFirstValue == false)
						{
							stream.Write(", ");
						}
						else
						{
							bFirstValue = false;
						}
						stream.Write("[");
						((Serializer)keyInfo.serializer)(stream, data.Key, keyInfo);
						stream.Write(",");
						((Serializer)entryValueInfo.serializer)(stream, data.Value, entryValueInfo);
						stream.Write("]");
					}
					
					stream.Write("}");
				}
			}
        }
        
        private void IListSerializer(StringWriter stream, Object obj, ValueInfo valueInfo)
        {
			IList list = obj as IList;
			// Example: a list of 3 and 4 prints "(2){3, 4}", and an empty list prints "(0)".
			// Unlike the hash, null elements are passed on, so a string list {null, "x"} prints
			// "(2){, x}".
			if(list == null)
			{
				stream.Write("(null)");
			}
			else
			{
				stream.Write("(" + list.Count.ToString() + ")");
				if(list.Count > 0)
				{
					stream.Write("{");
					ValueInfo elementInfo = valueInfo.builder.GetValueInfo(0);
					for(int i = 0; i < list.Count; i++)
					{
						if(i > 0)
						{
							stream.Write(", ");
						}
						((Serializer)elementInfo.serializer)(stream, list[i], elementInfo);
					}
					
					stream.Write("}");
				}
			}
        }
        
        private void MemoryStreamSerializer(StringWriter stream, Object obj, ValueInfo valueInfo)
        {
			MemoryStream memoryStream = obj as MemoryStream;
			// Contents are never written, only the length: a 16-byte stream prints
			// "(16){StreamData}" and an empty one "(0)".
			if(memoryStream == null)
			{
				stream.Write("(null)");
			}
			else
			{
				stream.Write("(" + memoryStream.Length.ToString() + ")");
				if(memoryStream.Length > 0)
				{
					stream.Write("{StreamData}");
				}
			}
        }
        
        private void MemberSerializer(StringWriter stream, Object obj, ValueInfo valueInfo)
        {
			// Example: fields hp = 10 and name = "a" print "[hp:10, name:a]"; a type with no
			// fields prints "[]".
			stream.Write("[");
			bool bFirstValue = true;
            foreach(ValueInfo memberValueInfo in valueInfo.builder)
            {
                if(bFirstValue == true)
                    bFirstValue = false;
                else
                    stream.Write(", ");
                
                // A null nested object stops at its first instance field: with fields hp and mp it
                // prints "[hp:(null)]". Static fields before that field are still read, since they
                // need no instance.
                if(obj == null && memberValueInfo.fieldInfo.IsStatic == false)
                {
                    stream.Write(memberValueInfo.name + ":(null)]");
                    return;
                }
                else
                {
                    // GetValue exceptions are not caught here; they end the whole call in the
                    // catch in _Serialize.
                    Object memberValue = memberValueInfo.fieldInfo.GetValue(obj);
                    
                    stream.Write(memberValueInfo.name + ":");
                    ((Serializer)memberValueInfo.serializer)(stream, memberValue, memberValueInfo);
                }
            }
			stream.Write("]");
        }
        
        public string _Serialize(System.Object packet, bool bIncludeName)
        {
            try
            {
                ValueInfo valueInfo;
                // A null packet throws here and comes back as the error string from the catch
                // below.
                m_ValueInfoManager.GetInfo(packet.GetType(), out valueInfo, this);

                string resultStr = string.Empty;
                System.Text.StringBuilder resultBuilder = new System.Text.StringBuilder();
                StringWriter stream = new StringWriter(resultBuilder);
                if(bIncludeName == true)
                {
                    // Prefixes the object's ToString, which for a type without an override is its
                    // full type name, for example "MyNs.MyPacket[id:3]".
                    stream.Write(packet.ToString());
                }

                MemberSerializer(stream, packet, valueInfo);
                
                // The text is copied out before the writer is closed and the builder emptied.
                resultStr = resultBuilder.ToString();
                stream.Close();
                resultBuilder.Length = 0;

                return resultStr;
            }
            catch(Exception errMsg)
            {
                // Returns the exception message plus its full ToString, including the stack trace,
                // so a failing log call still yields text.
                return "PacketLogFormatter::_Serialize " + errMsg.Message + "\n" + errMsg.ToString();
            }
        }
        
        public string Serialize(System.Object packet)
        {
            // The default form includes the ToString prefix.
            return Serialize(packet, true);
        }
        
        public string Serialize(System.Object packet, bool bIncludeName)
        {
            return _Serialize(packet, bIncludeName);
        }
    }
}
