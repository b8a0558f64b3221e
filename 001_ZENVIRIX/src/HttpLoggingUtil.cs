/*
 * Sends a client log entry as a fire-and-forget GET. Some socket-level exception reports are
 * dropped first. Category, account id, bundle id, app version, server and both messages are then
 * escaped into the query string.
 */
using System;
using UnityEngine;

public class HttpLoggingUtil {
    public static void ReportClientLog(string category, long accountId, string msg1, string msg2) 
	{
        if (category.Equals("Exception")) {
            // BeginWrite failures always return early. ObjectDisposed or other IOException reports
            // are dropped only when msg2 starts with System.Net.Sockets.
            if (msg1.StartsWith("IOException: BeginWrite failure")) {
                // IOException: BeginWrite failure
                // TCP 통신 IO 에러 등은 다운로더, 디코더에서 예외 처리.

                return;

            } else if (msg1.StartsWith("ObjectDisposed") || msg1.StartsWith("IOException")) {
                if (msg2.StartsWith("System.Net.Sockets.")) {
                    return;
                }
            }
        }

        string uid = accountId.ToString();

        string url = "http://log.example:20500/Clientlogs/Add/";

        string logUrl = WWW.EscapeURL(category) + "?";
        logUrl += "uid=" + uid + "&";

        //--------------------------------------------------------------
        // bundle identifier
        logUrl += "bid=com.example.hwal2.gl.global&";

        //--------------------------------------------------------------
        // 앱 버전
        logUrl += "ver=" + WWW.EscapeURL(Application.version) + "&";

        //--------------------------------------------------------------
        // svr
        if (Singleton<OptionInfo>.isAlive()) {
            // svr falls back to none when the OptionInfo singleton is not alive.
            logUrl += "svr=" + WWW.EscapeURL(Singleton<OptionInfo>.I.Server) + "&";

        } else {
            logUrl += "svr=none&";
        }

        //글자수 제한 512
        if (msg1.Length > 512) {
            // Lengths are capped before escaping, so the escaped value can be longer. A
            // 600-character msg1 keeps its first 511 characters.
            msg1 = msg1.Substring(0, 511);
        }

        logUrl += "m1=" + WWW.EscapeURL(msg1) + "&";

        //글자수 제한 1024
        if (msg2.Length > 1024) {
            msg2 = msg2.Substring(0, 1023);
        }

        //--------------------------------------------------------------
        // end
        logUrl += "m2=" + WWW.EscapeURL(msg2);

        //--------------------------------------------------------------
        // send
        url += logUrl;

        // Both callbacks are null, so a failed send goes unreported.
        Http.Instance.DoGet(url, null, null);
    }
}
