using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using Zenrobex;

using UnityEngine;


namespace MonShot.Define
{
    /// <summary>
    /// 기후의 데이터 클래스의 경우 MongoDB의 Collection 정보와 비슷하다.
    /// 모두 기본의 자료구조는 Item 이라는 개별의 데이터 컨테이너로 이루어져 있으며, Key-Value 구조로 이루어진다.
    /// Item의 형식은 제너릭 구조로서 캐릭터, 아이템, 필드, 몬스터의 형식에 따라 자유롭게 변환된다.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DefDataConfig<T> : IObfuscatorInclude, IFLSCustom, IDefDataConfig where T : DefMetaData, new()
    {
        private Dictionary<int, T> _dic = new Dictionary<int, T>();
        private List<FieldInfo> m_memberList;

        /// <summary>
        /// 초기화 함수
        /// 하나의 XML 파일을 읽어서 <see cref="Dictionary<int,T>"/>(int형의 키, 내용은 <see cref="DefMetaData"/>)
        /// </summary>
        /// <param name="xmlDoc_">XML문서의 객체(문서의 root 가 아닌)</param>
        /// <param name="nodeName_">처리하기를 원하는 XML의 노드이름</param>
        public void Load(XmlDocument xmlDoc_, string nodeName_)
        {
            // Reads the children of GameItem/{nodeName_}. If that node is missing,
            // SelectSingleNode returns null and the foreach throws.
            foreach (XmlNode xn in xmlDoc_.SelectSingleNode(string.Format("GameItem/{0}", nodeName_)))
            {
                if (xn.NodeType == XmlNodeType.Comment)
                {
                    continue;
                }

                // A row that fails to parse, or repeats an id already loaded, is skipped silently.
                // For a repeated id the first row wins, because Dictionary.Add throws.
                try
                {
                    var data = new T();
                    data.Load(xn);

                    if (_dic != null)
                    {
                        _dic.Add(data.metaId, data);
                    }
                }
                catch (System.Exception)
                {
                    string id = xn.Attributes["id"] != null ? xn.Attributes["id"].Value : "null";
                    continue;
                }
            }
        }

        /// <summary>
        /// T 객체를 검색하는 제너릭 함수 (제너릭 T 가 고유의 키를 가지고 있어야 한다.)
        /// </summary>
        /// <param name="id_">검색하기 원하는 T 객체</param>
        /// <returns>T 형식의 객체</returns>
        public DefMetaData GetData(int id_)
        {
            // A missing id throws KeyNotFoundException from the indexer, before the null check is
            // reached.
            var player = (DefMetaData)_dic[id_];
            if (player == null)
            {
                throw new NullReferenceException(id_.ToString());
            }
            return player;
        }

        /// <summary>
        /// 검색된 T 객체의 수를 return. 단순 index의 크기는 추가 삭세 에 대한 부분 해쉬 구조를 가지고 있으므로, 올바른 index 값을 return 하지 않는다.
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            return _dic.Count;
        }

        /// <summary>
        /// Dictionary data type을 return.
        /// </summary>
        /// <returns></returns>
        public Dictionary<int,T> GetDataDic()
        {
            // Returns the live dictionary, so changes made by the caller change this table.
            return _dic;
        }

        /// <summary>
        /// T 객체의 Index값을 반복한다.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<T> GetEnumerator()
        {
            foreach (var item in _dic.Values)
                yield return item;
        }

        /// <summary>
        /// Order follows dictionary enumeration, not XML order.
        /// </summary>
        public List<T> ToList()
        {
            List<T> list = new List<T>();
            foreach (var item in _dic.Values)
                list.Add(item);

            return list;
        }

        public void SecureRegister(bool isAutoMode)
        {
            cflSecureMem.Instance.RegisterRo(this, isAutoMode);
        }

        public void SecureUnregister()
        {
            cflSecureMem.Instance.UnregisterRo(this);
        }

        /// <summary>
        /// The fields of T are cached on the first call. Only primitive fields are hashed directly;
        /// strings, arrays and other types are left to DoHash.
        /// </summary>
        public uint SecureHash()
        {
            if (m_memberList == null)
            {
                m_memberList = new List<FieldInfo>();
                var infos = typeof(T).GetFields();
                foreach (var info in infos)
                {
                    Type fieldType = info.FieldType;
                    if (fieldType.IsPrimitive && fieldType.IsArray == false && Type.GetTypeCode(fieldType) != TypeCode.String)
                    {
                        m_memberList.Add(info);
                    }
                }
            }

            uint sh = 0xBADCAFE7;

            foreach (var item in _dic.Values)
            {
                foreach (var mem in m_memberList)
                {
                    // XOR makes the result independent of the order of fields and rows.
                    sh ^= (uint)mem.GetValue(item).GetHashCode(); //항목별 full hashing
                }

                item.DoHash(ref sh);
            }

            return sh;
        }
    }
}
