using UnityEngine;
using System.Threading;

public class ThreadUtil
{
    /*	THREAD 규정
     	1.	네트워크 IO 수행하는 코드들
     		LocalDB IO 수행하는 코드들
     		ExcelToLocalDB에서 테이블을 인밤리로 로딩하는 코드들
     	2.	세이브.로드 큐가 발생하는 게임Data 저장.로딩 코드들  
     	*/

    // 스레드 작업
    public static void InvokeNew(System.Action workBody)
    {
        // Each call starts a new thread; workBody runs off the main thread, where Unity scene APIs
        // must not be used.
        Thread work = new Thread(() => { workBody(); });
        work.Start();
    }
}
