/*
 * Hashes an object's fields into one 32-bit value by XOR-folding boxed hash codes. DoHash gets the
 * ValueInfo tree for the object's runtime type from m_ValueInfoManager, passing this formatter. It
 * then feeds that tree to MemberSerializer, which reads each field and calls the Serializer
 * delegate stored in that field's ValueInfo. Those delegates are cast to this class's Serializer
 * type, so they are expected to be the ones the Get* methods return. Scalars XOR in their
 * GetHashCode, lists fold in each element, and dictionary or stream values throw. Because XOR is
 * used throughout, field and element order do not change the result.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using Zenrobex;

namespace ZENVIRIX
{
    // Mono 컴포넌트의 변수를 CRC에 참여시키지 않는다.

    public class MonoHashFormatter : IValueFormatter, IObfuscatorInclude
    {
        /// <summary>
        /// Shared instance; the constructor is private, so all hashing goes through this object and
        /// shares one ValueInfoManager cache.
        /// </summary>
        public static MonoHashFormatter Instance = new MonoHashFormatter();

#region
        /// <summary>
        /// Threads the running hash through the calls: each callback takes crc and returns the
        /// updated value rather than writing to shared state.
        /// </summary>
        private delegate uint Serializer(uint crc, Object obj, ValueInfo valueInfo);

        /// <summary>
        /// Built once in the constructor; each Get* method below returns its delegate whatever
        /// bMemberValue is.
        /// </summary>
        private Delegate ValueSerializerBooleanDelegate;
        private Delegate ValueSerializerByteDelegate;
        private Delegate ValueSerializerCharDelegate;
        private Delegate ValueSerializerDecimalDelegate;
        private Delegate ValueSerializerDoubleDelegate;
        private Delegate ValueSerializerInt16Delegate;
        private Delegate ValueSerializerInt32Delegate;
        private Delegate ValueSerializerInt64Delegate;
        private Delegate ValueSerializerSByteDelegate;
        private Delegate ValueSerializerSingleDelegate;
        private Delegate ValueSerializerStringDelegate;
        private Delegate ValueSerializerUInt16Delegate;
        private Delegate ValueSerializerUInt32Delegate;
        private Delegate ValueSerializerUInt64Delegate;
        private Delegate ValueSerializerDatetimeDelegate;
        private Delegate ValueSerializerIpDelegate;
        private Delegate ValueSerializerTimeSpanDelegate;
        private Delegate IListSerializerDelegate;
        private Delegate IDictionarySerializerDelegate;
        private Delegate MemoryStreamSerializerDelegate;
        private Delegate MemberSerializerDelegate;
#endregion

        /// <summary>
        /// Base type of Unity engine objects; IsSerializable leaves any field assignable to it out
        /// of the hash.
        /// </summary>
        private Type unityType = typeof(UnityEngine.Object);
        /// <summary>
        /// Caches ValueInfo per type across DoHash calls until Forget clears it.
        /// </summary>
        private ValueInfoManager m_ValueInfoManager = new ValueInfoManager();

        private MonoHashFormatter()
        {
            ValueSerializerBooleanDelegate = new Serializer(ValueSerializerBoolean);
            ValueSerializerByteDelegate = new Serializer(ValueSerializerByte);
            ValueSerializerCharDelegate = new Serializer(ValueSerializerChar);
            ValueSerializerDecimalDelegate = new Serializer(ValueSerializerDecimal);
            ValueSerializerDoubleDelegate = new Serializer(ValueSerializerDouble);
            ValueSerializerInt16Delegate = new Serializer(ValueSerializerInt16);
            ValueSerializerInt32Delegate = new Serializer(ValueSerializerInt32);
            ValueSerializerInt64Delegate = new Serializer(ValueSerializerInt64);
            ValueSerializerSByteDelegate = new Serializer(ValueSerializerSByte);
            ValueSerializerSingleDelegate = new Serializer(ValueSerializerSingle);
            ValueSerializerStringDelegate = new Serializer(ValueSerializerString);
            ValueSerializerUInt16Delegate = new Serializer(ValueSerializerUInt16);
            ValueSerializerUInt32Delegate = new Serializer(ValueSerializerUInt32);
            ValueSerializerUInt64Delegate = new Serializer(ValueSerializerUInt64);
            ValueSerializerDatetimeDelegate = new Serializer(ValueSerializerDatetime);
            ValueSerializerIpDelegate = new Serializer(ValueSerializerIp);
            ValueSerializerTimeSpanDelegate = new Serializer(ValueSerializerTimeSpan);
            IListSerializerDelegate = new Serializer(IListSerializer);
            IDictionarySerializerDelegate = new Serializer(IDictionarySerializer);
            MemoryStreamSerializerDelegate = new Serializer(MemoryStreamSerializer);
            MemberSerializerDelegate = new Serializer(MemberSerializer);
        }

        public bool NeedToCheckSerializable { get { return true; } }

        public bool IsSerializable(FieldInfo info)
        {
            // A field typed as GameObject, Transform or any MonoBehaviour is excluded. So is any
            // field named __xxx_MyCode, such as the one ZenrobexBaseMono declares.
            return (unityType.IsAssignableFrom(info.FieldType) == false) && (info.Name.Equals("__xxx_MyCode") == false);
        }

        /// <summary>
        /// Nothing is recorded per ValueInfo; hashing uses only the serializer delegates.
        /// </summary>
        public void OnValueInfo(ValueInfo valueInfo)
        {
            
        }

        public Delegate GetValueSerializerBoolean(bool bMemberValue)
        {
            return ValueSerializerBooleanDelegate;
        }

        public Delegate GetValueSerializerByte(bool bMemberValue)
        {
            return ValueSerializerByteDelegate;
        }

        public Delegate GetValueSerializerChar(bool bMemberValue)
        {
            return ValueSerializerCharDelegate;
        }

        public Delegate GetValueSerializerDecimal(bool bMemberValue)
        {
            return ValueSerializerDecimalDelegate;
        }

        public Delegate GetValueSerializerDouble(bool bMemberValue)
        {
            return ValueSerializerDoubleDelegate;
        }

        public Delegate GetValueSerializerInt16(bool bMemberValue)
        {
            return ValueSerializerInt16Delegate;
        }

        public Delegate GetValueSerializerInt32(bool bMemberValue)
        {
            return ValueSerializerInt32Delegate;
        }

        public Delegate GetValueSerializerInt64(bool bMemberValue)
        {
            return ValueSerializerInt64Delegate;
        }

        public Delegate GetValueSerializerSByte(bool bMemberValue)
        {
            return ValueSerializerSByteDelegate;
        }

        public Delegate GetValueSerializerSingle(bool bMemberValue)
        {
            return ValueSerializerSingleDelegate;
        }

        public Delegate GetValueSerializerString(bool bMemberValue)
        {
            return ValueSerializerStringDelegate;
        }

        public Delegate GetValueSerializerUInt16(bool bMemberValue)
        {
            return ValueSerializerUInt16Delegate;
        }

        public Delegate GetValueSerializerUInt32(bool bMemberValue)
        {
            return ValueSerializerUInt32Delegate;
        }

        public Delegate GetValueSerializerUInt64(bool bMemberValue)
        {
            return ValueSerializerUInt64Delegate;
        }

        public Delegate GetValueSerializerDatetime(bool bMemberValue)
        {
            return ValueSerializerDatetimeDelegate;
        }

        public Delegate GetValueSerializerIp(bool bMemberValue)
        {
            return ValueSerializerIpDelegate;
        }

        public Delegate GetValueSerializerTimeSpan(bool bMemberValue)
        {
            return ValueSerializerTimeSpanDelegate;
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

        /// <summary>
        /// A bool hashes to 1 for true and 0 for false, so a false field leaves crc unchanged.
        /// </summary>
        private uint ValueSerializerBoolean(uint crc, Object obj, ValueInfo valueInfo)
        {
            // Each value writer unboxes nothing; it XORs the boxed value's GetHashCode. A null
            // value never reaches it: MemberSerializer and IListSerializer skip it.
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }

        private uint ValueSerializerByte(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }

        private uint ValueSerializerChar(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }

        private uint ValueSerializerDecimal(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }

        private uint ValueSerializerDouble(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }
        private uint ValueSerializerInt16(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }

        /// <summary>
        /// An Int32 hashes to itself, so a field holding 5 XORs 5 into crc; in the default
        /// unchecked context -1 becomes 0xFFFFFFFF through the cast.
        /// </summary>
        private uint ValueSerializerInt32(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }

        /// <summary>
        /// An Int64 hash code is the XOR of its low and high 32-bit halves, so 0x100000002
        /// contributes 3.
        /// </summary>
        private uint ValueSerializerInt64(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }

        private uint ValueSerializerSByte(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }

        private uint ValueSerializerSingle(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }

        private uint ValueSerializerString(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }

        private uint ValueSerializerUInt16(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }

        private uint ValueSerializerUInt32(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }

        private uint ValueSerializerUInt64(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }
        
        private uint ValueSerializerDatetime(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }

        private uint ValueSerializerIp(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }

        private uint ValueSerializerTimeSpan(uint crc, Object obj, ValueInfo valueInfo)
        {
            crc ^= (uint)obj.GetHashCode();
            return crc;
        }
        
        /// <summary>
        /// Dictionary fields cannot be hashed. A type that contains one throws when it is hashed,
        /// unless the field is null.
        /// </summary>
        private uint IDictionarySerializer(uint crc, Object obj, ValueInfo valueInfo)
        {
            throw new NotImplementedException("Can't use dictionary fields");
        }

        /// <summary>
        /// A null list and an empty list both leave crc unchanged, and so does a null element.
        /// </summary>
        private uint IListSerializer(uint crc, Object obj, ValueInfo valueInfo)
        {
            // A value that is not an IList becomes null here and also leaves crc unchanged.
            IList list = obj as IList;
            if (list != null && list.Count > 0)
            {
                // All elements share the builder's first ValueInfo, so a List<int> holding 4 and 9
                // turns crc into crc ^ 4 ^ 9, which is crc ^ 13.
                ValueInfo elementInfo = valueInfo.builder.GetValueInfo(0);
                for(int i=0; i<list.Count; i++)
                {                    
                    if (list[i] != null)
                        crc = ((Serializer)elementInfo.serializer)(crc, list[i], elementInfo);
                }
            }
            return crc;
        }

        private uint MemoryStreamSerializer(uint crc, Object obj, ValueInfo valueInfo)
        {
            // A non-null MemoryStream field makes DoHash throw, because MemberSerializer catches
            // only TargetException and ArgumentException. The NotImplementedException from a
            // dictionary field escapes the same way.
            throw new NotImplementedException("Can't use stream fields");
        }

        /// <summary>
        /// A field that fails to read with TargetException or ArgumentException is skipped, so crc
        /// does not change for it; a null field (string, address, nullable or class object) is
        /// skipped too.
        /// </summary>
        private uint MemberSerializer(uint crc, Object obj, ValueInfo valueInfo)
        {
            // Visits each field description of the type. A field whose delegate is this method
            // recurses into the nested object, so that object's fields fold into the same crc.
            foreach(ValueInfo memberValueInfo in valueInfo.builder)
            {
                try
                {
                    Object memberValue = memberValueInfo.fieldInfo.GetValue(obj);
                    if (memberValue != null)
                        crc = ((Serializer)memberValueInfo.serializer)(crc, memberValue, memberValueInfo);

                }
                catch (TargetException)
                {

                }
                catch (ArgumentException)
                {

                }
            }

            // An object with no hashable field returns crc as received.
            return crc;
        }

        /// <summary>
        /// packet must not be null, because GetType on null throws before any hashing.
        /// </summary>
        public uint DoHash(object packet)
        {
            ValueInfo valueInfo;
            m_ValueInfoManager.GetInfo(packet.GetType(), out valueInfo, this);

            // Fixed seed, so an object whose fields are all null, false or integer zero hashes to
            // the seed itself.
            uint crc = 0xBABECA7E;
            crc = MemberSerializer(crc, packet, valueInfo);

            return crc;
        }

        public void Forget()
        {
            // Drops every cached ValueInfo; the next DoHash for any type rebuilds it through
            // GetInfo.
            m_ValueInfoManager.Forget();
        }
    }
}
