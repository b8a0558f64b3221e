using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;

namespace ZENVIRIX
{
    /// <summary>
    /// Reads back what PacketWriteFormatter wrote, walking the ValueInfo tree of the type asked
    /// for; the layout is described there. Objects are made with their parameterless constructor
    /// when they have one, so field initialisers run before the read fields are set; a type without
    /// one is made blank.
    /// </summary>
    public class PacketReadFormatter : IValueFormatter
    {
        public static PacketReadFormatter Instance = new PacketReadFormatter();

#region Delegate Declaration
        private delegate Object Deserializer(BinaryReader br, ValueInfo valueInfo);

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

        private PacketReadFormatter()
        {
            ValueSerializerBooleanDelegate = new Deserializer((br, vi) => AsDeclared(br.ReadBoolean(), vi));
            ValueSerializerByteDelegate = new Deserializer((br, vi) => AsDeclared(br.ReadByte(), vi));
            ValueSerializerCharDelegate = new Deserializer((br, vi) => AsDeclared((char)br.ReadUInt16(), vi));
            ValueSerializerDecimalDelegate = new Deserializer((br, vi) => br.ReadDecimal());
            ValueSerializerDoubleDelegate = new Deserializer((br, vi) => br.ReadDouble());
            ValueSerializerInt16Delegate = new Deserializer((br, vi) => AsDeclared(br.ReadInt16(), vi));
            ValueSerializerInt32Delegate = new Deserializer((br, vi) => AsDeclared(br.ReadInt32(), vi));
            ValueSerializerInt64Delegate = new Deserializer((br, vi) => AsDeclared(br.ReadInt64(), vi));
            ValueSerializerSByteDelegate = new Deserializer((br, vi) => AsDeclared(br.ReadSByte(), vi));
            ValueSerializerSingleDelegate = new Deserializer((br, vi) => br.ReadSingle());
            ValueSerializerStringDelegate = new Deserializer((br, vi) => br.ReadBoolean() ? br.ReadString() : null);
            ValueSerializerUInt16Delegate = new Deserializer((br, vi) => AsDeclared(br.ReadUInt16(), vi));
            ValueSerializerUInt32Delegate = new Deserializer((br, vi) => AsDeclared(br.ReadUInt32(), vi));
            ValueSerializerUInt64Delegate = new Deserializer((br, vi) => AsDeclared(br.ReadUInt64(), vi));
            ValueSerializerDatetimeDelegate = new Deserializer((br, vi) => DateTime.FromBinary(br.ReadInt64()));
            ValueSerializerIpDelegate = new Deserializer(ValueSerializerIp);
            ValueSerializerTimeSpanDelegate = new Deserializer((br, vi) => new TimeSpan(br.ReadInt64()));
            IListSerializerDelegate = new Deserializer(IListSerializer);
            IDictionarySerializerDelegate = new Deserializer(IDictionarySerializer);
            MemoryStreamSerializerDelegate = new Deserializer(MemoryStreamSerializer);
            MemberSerializerDelegate = new Deserializer(MemberSerializer);
        }

        public bool IsSerializable(FieldInfo info)
        {
            return true;
        }

        /// <summary>
        /// A nullable value reads its presence bool before the underlying reader.
        /// </summary>
        public void OnValueInfo(ValueInfo valueInfo)
        {
            if (Nullable.GetUnderlyingType(valueInfo.type) == null)
                return;

            Deserializer inner = (Deserializer)valueInfo.serializer;
            valueInfo.serializer = new Deserializer((br, vi) => br.ReadBoolean() ? inner(br, vi) : null);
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

        /// <summary>
        /// An enum field gets its member back from the number that was written for it.
        /// </summary>
        private static Object AsDeclared(Object value, ValueInfo valueInfo)
        {
            Type type = Nullable.GetUnderlyingType(valueInfo.type) ?? valueInfo.type;
            return type.IsEnum ? Enum.ToObject(type, value) : value;
        }

        private Object ValueSerializerIp(BinaryReader br, ValueInfo valueInfo)
        {
            if (br.ReadBoolean() == false)
                return null;

            IPAddress address = IPAddress.Parse(br.ReadString());
            if (typeof(IPEndPoint).IsAssignableFrom(valueInfo.type))
                return new IPEndPoint(address, br.ReadInt32());
            return address;
        }

        private Object IListSerializer(BinaryReader br, ValueInfo valueInfo)
        {
            int count = br.ReadInt32();
            if (count < 0)
                return null;

            ValueInfo elementInfo = valueInfo.builder.GetValueInfo(0);
            if (valueInfo.type.IsArray)
            {
                Array array = Array.CreateInstance(valueInfo.type.GetElementType(), count);
                for (int i = 0; i < count; i++)
                    array.SetValue(((Deserializer)elementInfo.serializer)(br, elementInfo), i);
                return array;
            }

            IList list = (IList)NewObject(valueInfo.type);
            for (int i = 0; i < count; i++)
                list.Add(((Deserializer)elementInfo.serializer)(br, elementInfo));
            return list;
        }

        private Object IDictionarySerializer(BinaryReader br, ValueInfo valueInfo)
        {
            int count = br.ReadInt32();
            if (count < 0)
                return null;

            ValueInfo keyInfo = valueInfo.builder.GetValueInfo(0);
            ValueInfo entryValueInfo = valueInfo.builder.GetValueInfo(1);
            IDictionary dictionary = (IDictionary)NewObject(valueInfo.type);
            for (int i = 0; i < count; i++)
            {
                Object key = ((Deserializer)keyInfo.serializer)(br, keyInfo);
                Object value = ((Deserializer)entryValueInfo.serializer)(br, entryValueInfo);
                dictionary[key] = value;
            }
            return dictionary;
        }

        private Object MemoryStreamSerializer(BinaryReader br, ValueInfo valueInfo)
        {
            int length = br.ReadInt32();
            if (length < 0)
                return null;

            MemoryStream ms = new MemoryStream();
            ms.Write(br.ReadBytes(length), 0, length);
            ms.Position = 0;
            return ms;
        }

        private Object MemberSerializer(BinaryReader br, ValueInfo valueInfo)
        {
            Type type = Nullable.GetUnderlyingType(valueInfo.type) ?? valueInfo.type;
            if (type.IsValueType == false && br.ReadBoolean() == false)
                return null;

            // A struct is filled through its box, which is returned as the value.
            Object instance = NewObject(type);
            foreach (ValueInfo memberValueInfo in valueInfo.builder)
            {
                Object memberValue = ((Deserializer)memberValueInfo.serializer)(br, memberValueInfo);
                memberValueInfo.fieldInfo.SetValue(instance, memberValue);
            }
            return instance;
        }

        private static Object NewObject(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return FormatterServices.GetUninitializedObject(type);
        }

        public T SerializeBin<T>(BinaryReader br)
        {
            ValueInfo valueInfo;
            m_ValueInfoManager.GetInfo(typeof(T), out valueInfo, this);
            return (T)((Deserializer)valueInfo.serializer)(br, valueInfo);
        }
    }
}
