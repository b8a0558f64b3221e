namespace MonShot.Define
{
    /// <summary>
    /// 정의 데이터 설정 인터페이스
    /// </summary>
    public interface IDefDataConfig
    {
        /// <summary>
        /// 데이터를 얻습니다.
        /// </summary>
        /// <param name="id_">ID</param>
        /// <returns>정의 레코드</returns>
        DefMetaData GetData(int id_);
        
        /// <summary>
        /// 데이터 개수를 가져옵니다.
        /// </summary>
        /// <returns>개수</returns>
        int GetCount();



        /// <summary>
        /// 보안 키 등록.
        /// 암호화된 거랑, 그대로 등록하는 거랑 선택할 수 있어야 될거 같았습니다.(유지보수 관련..)
        /// </summary>
        /// <param name="isAutoMode">자동 모드(암호화 된 객체로 자동 설정)</param>
        void SecureRegister(bool isAutoMode);

        /// <summary>
        /// 보안 키 해제
        /// </summary>
        void SecureUnregister();
    };
}
