using System;
using System.Reflection;

namespace ZENVIRIX
{
    /// <summary>
    /// What ValueInfoManager asks of a formatter while it builds the ValueInfo tree of a type: which
    /// fields take part, and the serializer delegate for each kind of value. The delegates are
    /// stored in ValueInfo.serializer and only the formatter itself calls them, so their signature
    /// is the formatter's own. bMemberValue is true for a field of a class or struct and false for
    /// a list element, dictionary key or dictionary value.
    /// </summary>
    public interface IValueFormatter
    {
        bool IsSerializable(FieldInfo info);
        void OnValueInfo(ValueInfo valueInfo);

        Delegate GetValueSerializerBoolean(bool bMemberValue);
        Delegate GetValueSerializerByte(bool bMemberValue);
        Delegate GetValueSerializerChar(bool bMemberValue);
        Delegate GetValueSerializerDecimal(bool bMemberValue);
        Delegate GetValueSerializerDouble(bool bMemberValue);
        Delegate GetValueSerializerInt16(bool bMemberValue);
        Delegate GetValueSerializerInt32(bool bMemberValue);
        Delegate GetValueSerializerInt64(bool bMemberValue);
        Delegate GetValueSerializerSByte(bool bMemberValue);
        Delegate GetValueSerializerSingle(bool bMemberValue);
        Delegate GetValueSerializerString(bool bMemberValue);
        Delegate GetValueSerializerUInt16(bool bMemberValue);
        Delegate GetValueSerializerUInt32(bool bMemberValue);
        Delegate GetValueSerializerUInt64(bool bMemberValue);
        Delegate GetValueSerializerDatetime(bool bMemberValue);
        Delegate GetValueSerializerIp(bool bMemberValue);
        Delegate GetValueSerializerTimeSpan(bool bMemberValue);

        Delegate GetIListSerializer();
        Delegate GetIDictionarySerializer();
        Delegate GetMemoryStreamSerializer();
        Delegate GetMemberSerializer();
    }
}
