/*
 * Loads keyed records from an XML resource into a sorted table held by a per-manager singleton.
 * Each derived manager names its resource through FileName, and the constructor builds one
 * ValueType per element through the value's own Load. Lookups go through GetInfo, or through
 * Values in ascending ID order.
 */
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using ZENVIRIX;

namespace ZENVIRIX
{
	public interface InfoBase<KeyType>
	{
		KeyType ID { get; }
		void Load(XmlNode node);
	}

	public abstract partial class InfoManager<KeyType, ValueType, ManagerType> : Singleton<ManagerType>
		where ValueType : InfoBase<KeyType>, new()
		where ManagerType : class, new()
	{
		SortedList<KeyType, ValueType> m_Infos;
        public abstract string FileName { get; }

		public InfoManager()
		{
			// Runs during base construction, before any derived constructor body, so FileName must
			// not depend on state set by a derived constructor.
			LoadData();
		}

		/// <summary>
		/// Reads the XML text asset named FileName from Resources: each element under the root is
		/// one entry. A missing asset leaves the list empty.
		/// </summary>
		void LoadData()
		{
			m_Infos = new SortedList<KeyType, ValueType>();
			UnityEngine.TextAsset asset = UnityEngine.Resources.Load<UnityEngine.TextAsset>(FileName);
			if (asset == null) return;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(asset.text);
			foreach (XmlNode node in doc.DocumentElement.ChildNodes)
			{
				if (node.NodeType != XmlNodeType.Element) continue;
				ValueType info = new ValueType();
				info.Load(node);
				// SortedList.Add throws ArgumentException on a duplicate ID, so two elements with
				// the same ID abort the load.
				m_Infos.Add(info.ID, info);
			}
		}

        public IList<ValueType> Values { get { return m_Infos.Values; } }
        public ValueType GetInfo(KeyType key)
        {
            ValueType value;
            // An unknown key returns default(ValueType) instead of throwing, which is null when
            // ValueType is a class.
            if (!m_Infos.TryGetValue(key, out value))
            {
                return default(ValueType);
            }
            return value;
        }
	}
}
