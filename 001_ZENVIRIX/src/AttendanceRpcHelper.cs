/*
 * Wraps the attendance RPCs and keeps the offset between the local clock and the server clock.
 * CheckTime asks the server only until one request succeeds; after that it derives server time
 * from DateTime.Now and the stored offset without any request. GetAttendanceList lets only one
 * list request be in flight at a time through a PacketHolder flag, and CheckAttendanceNewReward
 * chains that list request with CheckTime. The reward methods clear the matching "new" flags in
 * Cache.Me once the server accepts the claim.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class AttendanceRpcHelper
{
    /// <summary>
    /// Local time minus server time at the moment of the check; for example, local 12:00:05 against
    /// server 12:00:00 gives 5 seconds.
    /// </summary>
    static TimeSpan m_serverTimeSpan;
    static bool     m_serverTimeCached = false;

    public static void CheckTime(Action<DateTime, Exception> resultCallback)
    {
        if (m_serverTimeCached == false)
        {
            Singleton<UIManager>.I.ShowLoadingView(false);
            Singleton<Rpc>.I.AttendanceRpc.CheckTime((result, e) =>
            {
                if (null == e)
                {
                    // Continuing the example above, a later local time of 13:00:05 is reported as
                    // server time 13:00:00.
                    m_serverTimeSpan = DateTime.Now - result;

                    Cache.Me.ServerTimeInterval = m_serverTimeSpan;

                    m_serverTimeCached = true;
                }

                // On error nothing is cached, so the next call asks the server again.
                resultCallback(result, e);
                Singleton<UIManager>.I.HideLoadingView();
            });
        }
        else
        {
            // 캐시저장 안해놓으면 로그인 잡처리부터 갱신되지 않음...
            Cache.Me.ServerTimeInterval = m_serverTimeSpan;

            DateTime serverDateTime = DateTime.Now.Subtract(m_serverTimeSpan);

            resultCallback(serverDateTime, null);
        }
    }

    public static void GetAttendanceList(Action<List<vt_Attendance>, Exception> resultCallback)
    {
        // 서버시간 체크 관련 코드는 UI에서 봐도, 계속 접속하는 타이밍에 호출되는 경우가 발생하여.
        // 패킷보냈는지를 확인하는 코드를 추가.
        if( Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.ATTENDANCELIST) == false)
        {
			Singleton<UIManager>.I.ShowLoadingView(false);
            // While this flag is set, further calls return at once and their callbacks never run.
            Singleton<PacketHolder>.Instance.setPacketSend( PacketHolder._PACKET_TYPE_.ATTENDANCELIST, true);
            Singleton<Rpc>.I.AttendanceRpc.GetAttendanceList((result, e) =>
            {
                resultCallback(result, e);
                // Cleared only after the callback returns, which allows the next list request.
                Singleton<PacketHolder>.Instance.setPacketSend( PacketHolder._PACKET_TYPE_.ATTENDANCELIST, false);
                Singleton<UIManager>.I.HideLoadingView();
            });
        }
    }

    public static void GetAttendanceReward(Action<vt_PlayerItem, Exception> resultCallback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);
        Singleton<Rpc>.I.AttendanceRpc.GetAttendanceReward((result, excep) =>
        {
            if (null == excep)
            {
                Cache.Me.newAttendance_Accrue = false;
            }

            // Unlike the other callbacks in this helper, this one may be null.
            if (resultCallback != null)
            {
                resultCallback(result, excep);
            }

            Singleton<UIManager>.I.HideLoadingView();
        });
    }

    public static void ClaimAttendanceReward(Action<List<AttendanceReward>, Exception> resultCallback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);
        Singleton<Rpc>.I.AttendanceRpc.ClaimAttendanceReward((result, excep) =>
        {
            if (null == excep)
            {
                Cache.Me.newAttendance_Continue = false;

                // On error this callback is not invoked at all, and only the loading view is
                // hidden.
                if (resultCallback != null)
                {
                    resultCallback(result, excep);
                }
            }

            Singleton<UIManager>.I.HideLoadingView();
        });
    }

    /// <summary>
    /// Claims the continue-attendance reward and hands on the item of its first reward (null when
    /// none); unlike ClaimAttendanceReward the callback also runs on an error.
    /// </summary>
    public static void GetConsecutiveAttendanceReward(Action<vt_PlayerItem, Exception> resultCallback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);
        Singleton<Rpc>.I.AttendanceRpc.ClaimAttendanceReward((result, excep) =>
        {
            if (null == excep)
                Cache.Me.newAttendance_Continue = false;
            Singleton<UIManager>.I.HideLoadingView();
            resultCallback(excep == null && result != null && result.Count > 0 ? result[0].Reward : null, excep);
        });
    }

    public static void CheckAttendanceNewReward(Action<Exception> callback)
    {
        // If the list request is already in flight, GetAttendanceList drops this call and the
        // callback below never runs.
        GetAttendanceList((result, e) =>
        {
            bool isNew = false;

            if (e != null)
            {
                Cache.Me.newAttendanceReward = isNew;
                callback(e);
                return;
            }

            var mini = result.Find(x => x.Type == AttendanceType.MiniGame);
            var partTimes = result.FindAll(x => x.Type == AttendanceType.PartTime);

            // newAttendanceReward is written only after both replies arrive, and the callback gets
            // the time-check exception.
            AttendanceRpcHelper.CheckTime((now, ex) =>
            {
                Cache.Me.newAttendanceReward = isNew;
                callback(ex);
            });
        });
    }
}
