/*
 * Attributes that describe a procedure call by reflection. A class carries the procedure name, the
 * execution kind and the timeout, and each field can carry its value role, a list-parameter range
 * or a table marker. Static helpers read each attribute from a Type or FieldInfo, and they differ
 * on absence: ProcedureAttribute.GetAttribute throws, the field list and table helpers return
 * null, and ProcedureValueAttribute.GetType falls back to Serialize.
 */
using System;
using System.Reflection;

namespace ZENVIRIX
{
    public enum ProcedureExecute
    {
        NonQuery,
        Reader
    }

    public enum ProcedureValueType
    {
        None,
        Serialize,
        ReturnValue,
        OutputValue,
        Copy,
        SerializeCopy
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ProcedureValueAttribute : Attribute
    {
        ProcedureValueType _value_type;

        public ProcedureValueAttribute( ProcedureValueType type )
        {
            _value_type = type;
        }

        public ProcedureValueType Type
        {
            get { return _value_type; }
        }

        /// <summary>
        /// Returns the role from the first ProcedureValueAttribute declared on the field, ignoring
        /// inherited attributes, and Serialize when the field has none.
        /// </summary>
        public static ProcedureValueType GetType( FieldInfo info )
        {
            foreach ( Attribute attr in info.GetCustomAttributes( typeof(ProcedureValueAttribute), false ) )
            {
                if ( attr is ProcedureValueAttribute )
                    return ((ProcedureValueAttribute)attr).Type;
            }

            return ProcedureValueType.Serialize;
        }

        /// <summary>
        /// True only for Copy and SerializeCopy, so an unmarked field, which defaults to Serialize,
        /// is never copyable.
        /// </summary>
        public static bool isCopyable( FieldInfo info )
        {
            switch ( GetType( info ) )
            {
                case ProcedureValueType.Copy:
                case ProcedureValueType.SerializeCopy:
                    return true;
                default:
                    return false;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ProcedureAttribute : Attribute
    {
        readonly string _spname;
        readonly ProcedureExecute _executeType;
        readonly int _timeout;

        /// <summary>
        /// When the timeout is omitted it is stored as -1, and nothing here checks the name or the
        /// timeout.
        /// </summary>
        public ProcedureAttribute( string spname, ProcedureExecute executeType, int timeoutSecond = -1 )
        {
            _spname = spname;
            _executeType = executeType;
            _timeout = timeoutSecond;
        }

        public string SPName
        {
            get { return _spname; }
        }

        public ProcedureExecute ExecuteType
        {
            get { return _executeType; }
        }

        public int Timeout
        {
            get { return _timeout; }
        }

        /// <summary>
        /// The base version ignores procedureType and returns SPName as given, and subclasses may
        /// override it to build the name from the type.
        /// </summary>
        public virtual string GetString( Type procedureType )
        {
            return _spname;
        }

        /// <summary>
        /// Returns the first ProcedureAttribute declared on the type itself (inherit is false, so a
        /// base class's attribute is not found), and throws with the same message for a null type
        /// or a type without one.
        /// </summary>
        public static ProcedureAttribute GetAttribute( Type procedureType )
        {
            if ( procedureType == null )
                throw new Exception("procedure type is wrong");
            foreach ( object attr in procedureType.GetCustomAttributes( typeof(ProcedureAttribute), false ) )
            {
                return (ProcedureAttribute)attr;
            }

            throw new Exception("procedure type is wrong");
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ProcedureParamListAttribute : Attribute
    {
        private int _startIndex;
        private int _count;
        private string _keyName;
        private object _invalidKey;

        /// <summary>
        /// Stores the start index, count, key name and invalid-key marker as passed, with no range
        /// or null checks.
        /// </summary>
        public ProcedureParamListAttribute(int startIndex, int count, string keyName, object invalidKey)
        {
            _startIndex = startIndex;
            _count = count;
            _keyName = keyName;
            _invalidKey = invalidKey;
        }

        public int StartIndex
        {
            get { return _startIndex; }
        }

        public int Count
        {
            get { return _count; }
        }

        public string KeyName
        {
            get { return _keyName; }
        }

        public object InvalidKey
        {
            get { return _invalidKey; }
        }

        /// <summary>
        /// Returns the first list attribute on the field, or null when the field has none.
        /// </summary>
        public static ProcedureParamListAttribute GetAttribute( FieldInfo info )
        {
            foreach (object attr in info.GetCustomAttributes(typeof(ProcedureParamListAttribute), false))
            {
                return (ProcedureParamListAttribute)attr;
            }
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ProcedureParamTableAttribute : Attribute
    {
        /// <summary>
        /// Marker attribute with no data: only its presence on a field is read.
        /// </summary>
        public ProcedureParamTableAttribute()
        {
        }

        /// <summary>
        /// Returns null when the field is not marked as a table parameter.
        /// </summary>
        public static ProcedureParamTableAttribute GetAttribute(FieldInfo info)
        {
            foreach (object attr in info.GetCustomAttributes(typeof(ProcedureParamTableAttribute), false))
            {
                return (ProcedureParamTableAttribute)attr;
            }
            return null;
        }
    }
}
