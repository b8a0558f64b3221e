using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace ZENVIRIX
{
    /// <summary>
    /// One node of the reflection tree that a formatter walks: the field it reads (null for the
    /// root and for list elements, keys and values), its name, the formatter's serializer for its
    /// kind, and the child nodes in builder.
    /// </summary>
    public class ValueInfo
    {
        public FieldInfo fieldInfo;
        public string name;
        public Type type;
        public Delegate serializer;
        public ValueInfoBuilder builder;

        public ValueInfo(FieldInfo fieldInfo, string name, Type type)
        {
            this.fieldInfo = fieldInfo;
            this.name = name;
            this.type = type;
        }
    }

    /// <summary>
    /// The children of a ValueInfo. For a class or struct they are its fields in declaration order,
    /// base class first; for a list, slot 0 is the element; for a dictionary, slot 0 is the key and
    /// slot 1 the value. A value with no children has an empty builder. Builders of classes and
    /// structs are shared by every node of that type, so a type that contains itself ends in a
    /// loop of builders and not in endless building.
    /// </summary>
    public class ValueInfoBuilder : IEnumerable<ValueInfo>
    {
        private readonly List<ValueInfo> m_infos = new List<ValueInfo>();

        public int Count
        {
            get { return m_infos.Count; }
        }

        public ValueInfo GetValueInfo(int index)
        {
            return m_infos[index];
        }

        internal void Add(ValueInfo valueInfo)
        {
            m_infos.Add(valueInfo);
        }

        public IEnumerator<ValueInfo> GetEnumerator()
        {
            return m_infos.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_infos.GetEnumerator();
        }
    }
}
