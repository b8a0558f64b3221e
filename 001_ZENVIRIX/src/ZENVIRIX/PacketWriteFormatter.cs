using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;

namespace ZENVIRIX
{
    /// <summary>
    /// Writes a value in the packet's binary form, walking the cached ValueInfo tree of its type;
    /// PacketReadFormatter reads the same form back. Numbers are little-endian, as BinaryWriter
    /// writes them; an enum is written as its underlying number; a DateTime as DateTime.ToBinary;
    /// a TimeSpan as its ticks. A string, a class object, an address or a nullable value starts
    /// with a bool that is false for null. A list, dictionary or stream starts with its count (-1
    /// for null). A class or struct is its fields in ValueInfo order.
    /// </summary>
    public class PacketWriteFormatter : IValueFormatter
    {
        public static PacketWriteFormatter Instance = new PacketWriteFormatter();

#region Delegate Declaration
        private delegate void Serializer(BinaryWriter bw, Object obj, ValueInfo valueInfo);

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

        private ValueInfoManager m_ValueInfoManager = new ValueInfoManager();

        private PacketWriteFormatter()
        {
            ValueSerializerBooleanDelegate = new Serializer((bw, obj, vi) => bw.Write(Convert.ToBoolean(obj)));
            ValueSerializerByteDelegate = new Serializer((bw, obj, vi) => bw.Write(Convert.ToByte(obj)));
            ValueSerializerCharDelegate = new Serializer((bw, obj, vi) => bw.Write((ushort)Convert.ToChar(obj)));
            ValueSerializerDecimalDelegate = new Serializer((bw, obj, vi) => bw.Write(Convert.ToDecimal(obj)));
            ValueSerializerDoubleDelegate = new Serializer((bw, obj, vi) => bw.Write(Convert.ToDouble(obj)));
            ValueSerializerInt16Delegate = new Serializer((bw, obj, vi) => bw.Write(Convert.ToInt16(obj)));
            ValueSerializerInt32Delegate = new Serializer((bw, obj, vi) => bw.Write(Convert.ToInt32(obj)));
            ValueSerializerInt64Delegate = new Serializer((bw, obj, vi) => bw.Write(Convert.ToInt64(obj)));
            ValueSerializerSByteDelegate = new Serializer((bw, obj, vi) => bw.Write(Convert.ToSByte(obj)));
            ValueSerializerSingleDelegate = new Serializer((bw, obj, vi) => bw.Write(Convert.ToSingle(obj)));
            ValueSerializerStringDelegate = new Serializer(ValueSerializerString);
            ValueSerializerUInt16Delegate = new Serializer((bw, obj, vi) => bw.Write(Convert.ToUInt16(obj)));
            ValueSerializerUInt32Delegate = new Serializer((bw, obj, vi) => bw.Write(Convert.ToUInt32(obj)));
            ValueSerializerUInt64Delegate = new Serializer((bw, obj, vi) => bw.Write(Convert.ToUInt64(obj)));
            ValueSerializerDatetimeDelegate = new Serializer((bw, obj, vi) => bw.Write(((DateTime)obj).ToBinary()));
            ValueSerializerIpDelegate = new Serializer(ValueSerializerIp);
            ValueSerializerTimeSpanDelegate = new Serializer((bw, obj, vi) => bw.Write(((TimeSpan)obj).Ticks));
            IListSerializerDelegate = new Serializer(IListSerializer);
            IDictionarySerializerDelegate = new Serializer(IDictionarySerializer);
            MemoryStreamSerializerDelegate = new Serializer(MemoryStreamSerializer);
            MemberSerializerDelegate = new Serializer(MemberSerializer);
        }

        public bool IsSerializable(FieldInfo info)
        {
            return true;
        }

        /// <summary>
        /// A nullable value gets its presence bool in front of the underlying writer.
        /// </summary>
        public void OnValueInfo(ValueInfo valueInfo)
        {
            if (Nullable.GetUnderlyingType(valueInfo.type) == null)
                return;

            Serializer inner = (Serializer)valueInfo.serializer;
            valueInfo.serializer = new Serializer((bw, obj, vi) =>
            {
                bw.Write(obj != null);
                if (obj != null)
                    inner(bw, obj, vi);
            });
        }

        public Delegate GetValueSerializerBoolean(bool bMemberValue) { return ValueSerializerBooleanDelegate; }
        public Delegate GetValueSerializerByte(bool bMemberValue) { return ValueSerializerByteDelegate; }
        public Delegate GetValueSerializerChar(bool bMemberValue) { return ValueSerializerCharDelegate; }
        public Delegate GetValueSerializerDecimal(bool bMemberValue) { return ValueSerializerDecimalDelegate; }
        public Delegate GetValueSerializerDouble(bool bMemberValue) { return ValueSerializerDoubleDelegate; }
        public Delegate GetValueSerializerInt16(bool bMemberValue) { return ValueSerializerInt16Delegate; }
        public Delegate GetValueSerializerInt32(bool bMemberValue) { return ValueSerializerInt32Delegate; }
        public Delegate GetValueSerializerInt64(bool bMemberValue) { return ValueSerializerInt64Delegate; }
        public Delegate GetValueSerializerSByte(bool bMemberValue) { return ValueSerializerSByteDelegate; }
        public Delegate GetValueSerializerSingle(bool bMemberValue) { return ValueSerializerSingleDelegate; }
        public Delegate GetValueSerializerString(bool bMemberValue) { return ValueSerializerStringDelegate; }
        public Delegate GetValueSerializerUInt16(bool bMemberValue) { return ValueSerializerUInt16Delegate; }
        public Delegate GetValueSerializerUInt32(bool bMemberValue) { return ValueSerializerUInt32Delegate; }
        public Delegate GetValueSerializerUInt64(bool bMemberValue) { return ValueSerializerUInt64Delegate; }
        public Delegate GetValueSerializerDatetime(bool bMemberValue) { return ValueSerializerDatetimeDelegate; }
        public Delegate GetValueSerializerIp(bool bMemberValue) { return ValueSerializerIpDelegate; }
        public Delegate GetValueSerializerTimeSpan(bool bMemberValue) { return ValueSerializerTimeSpanDelegate; }
        public Delegate GetIListSerializer() { return IListSerializerDelegate; }
        public Delegate GetIDictionarySerializer() { return IDictionarySerializerDelegate; }
        public Delegate GetMemoryStreamSerializer() { return MemoryStreamSerializerDelegate; }
        public Delegate GetMemberSerializer() { return MemberSerializerDelegate; }

        private void ValueSerializerString(BinaryWriter bw, Object obj, ValueInfo valueInfo)
        {
            bw.Write(obj != null);
            if (obj != null)
                bw.Write((string)obj);
        }

        private void ValueSerializerIp(BinaryWriter bw, Object obj, ValueInfo valueInfo)
        {
            bw.Write(obj != null);
            if (obj == null)
                return;

            IPEndPoint endPoint = obj as IPEndPoint;
            if (endPoint != null)
            {
                bw.Write(endPoint.Address.ToString());
                bw.Write(endPoint.Port);
            }
            else
            {
                bw.Write(obj.ToString());
            }
        }

        private void IListSerializer(BinaryWriter bw, Object obj, ValueInfo valueInfo)
        {
            IList list = obj as IList;
            bw.Write(list == null ? -1 : list.Count);
            if (list == null)
                return;

            ValueInfo elementInfo = valueInfo.builder.GetValueInfo(0);
            for (int i = 0; i < list.Count; i++)
                ((Serializer)elementInfo.serializer)(bw, list[i], elementInfo);
        }

        private void IDictionarySerializer(BinaryWriter bw, Object obj, ValueInfo valueInfo)
        {
            IDictionary dictionary = obj as IDictionary;
            bw.Write(dictionary == null ? -1 : dictionary.Count);
            if (dictionary == null)
                return;

            ValueInfo keyInfo = valueInfo.builder.GetValueInfo(0);
            ValueInfo entryValueInfo = valueInfo.builder.GetValueInfo(1);
            foreach (DictionaryEntry data in dictionary)
            {
                ((Serializer)keyInfo.serializer)(bw, data.Key, keyInfo);
                ((Serializer)entryValueInfo.serializer)(bw, data.Value, entryValueInfo);
            }
        }

        private void MemoryStreamSerializer(BinaryWriter bw, Object obj, ValueInfo valueInfo)
        {
            MemoryStream memoryStream = obj as MemoryStream;
            bw.Write(memoryStream == null ? -1 : (int)memoryStream.Length);
            if (memoryStream != null)
                bw.Write(memoryStream.ToArray());
        }

        /// <summary>
        /// A struct has no null, so only a class object gets the presence bool.
        /// </summary>
        private void MemberSerializer(BinaryWriter bw, Object obj, ValueInfo valueInfo)
        {
            if (valueInfo.type.IsValueType == false)
            {
                bw.Write(obj != null);
                if (obj == null)
                    return;
            }

            foreach (ValueInfo memberValueInfo in valueInfo.builder)
            {
                Object memberValue = memberValueInfo.fieldInfo.GetValue(obj);
                ((Serializer)memberValueInfo.serializer)(bw, memberValue, memberValueInfo);
            }
        }

        /// <summary>
        /// A null value is written as a single false, which PacketReadFormatter reads back as a
        /// null class object.
        /// </summary>
        public void Serialize(BinaryWriter bw, System.Object packet)
        {
            if (packet == null)
            {
                bw.Write(false);
                return;
            }

            ValueInfo valueInfo;
            m_ValueInfoManager.GetInfo(packet.GetType(), out valueInfo, this);
            ((Serializer)valueInfo.serializer)(bw, packet, valueInfo);
        }

        /// <summary>
        /// The returned stream holds the whole value and is left at its end.
        /// </summary>
        public MemoryStream SerializeBin(System.Object packet)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw, packet);
            bw.Flush();
            return ms;
        }
    }
}
