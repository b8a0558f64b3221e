using System;
using System.Collections.Generic;
using System.Xml;
using Zenrobex;

namespace MonShot.Define
{

    /// <summary>
    /// 모든 Define 클래스(*.xml 파일의 단일 노드) 에 대한 기본 클래스
    /// XML 파일의 하나의 요소(attrubute or CDATA ...)들을 저장할 수 있는 자료구조를 정의해준다.
    /// 특히 Unity 클래스에서 Dictionary 방식의 검색(예로 int형의 아이디)이 필요할 경우(캐릭터 클래스에서의 몬스터 스킬 정보 연결등) 꼭 필요한 부분이다.
    /// XMLserializer 를 사용할경우 Runtime이전에 클래스 파일을 생성해 주어야 하지만, 아케에서는 클래스의 정의를 우선으로 하지 않고, 정의에 맞는 xmlElement를 가지고 있는 클래스들을 검색하여 처리 하도록 한다.
    /// </summary>
    [Serializable]
    public class DefMetaData : IObfuscatorInclude
    {
        /// <summary>
        /// Key used by DefDataConfig. Load must set it, because two rows with the same id cannot
        /// both be stored.
        /// </summary>
        public int id;

        public int metaId { get { return id; } }

        public virtual void Load(XmlNode n)
        {

        }

        /// <summary>
        /// Lets a subclass fold members that are not primitive into the table hash. The base adds
        /// nothing.
        /// </summary>
        public virtual void DoHash(ref uint sh)
        {

        }
    }
}
