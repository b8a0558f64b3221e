namespace ZENVIRIX
{
    public enum LogLevel
    {
        /// <summary>
        /// Order is alphabetical, not by severity, so comparing values does not rank levels.
        /// </summary>
        Debug,
        Error,
        Fatal,
        Info,
        Warn,
    }

    public enum ERRLEVEL
    {
        /// <summary>
        /// Ordered by rising severity, so values can be compared.
        /// </summary>
        NONE,
        LOW,
        MEDIUM,
        CRITICAL
    }

    public enum DBGLogType
    {
        CUSTOM,     //사용자 정의
        CONFIG,     //구성정보
        CONNECT,    //연결
        DISCONN,    //연결 해지
        ACCEPT,     //접속 허용
        VERIFY,     //접속 검증
        TIMER,      //타이머
        SPCALL,     //스태틱 서버 RPC요청
        PERFORM     //프로파일 로그
    };


}
