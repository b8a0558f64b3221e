/*
 * Measures how long a battle took on several independent clocks, watches for macro-like play, and
 * reports both through AuthRpc. A battle's timing runs InitTimer first. UpdateTick then runs each
 * frame, with optional UpdateTimer calls and PauseOrResumeTimer around pauses. EndTimer is called
 * with the battle's id, and the next UpdateTick takes a final reading, converts each clock's total
 * to whole seconds and sends them once unless a replay is running. timeCheckStatus carries that
 * sequence: 1 while measuring, 2 after EndTimer, 0 once reported. Macro checks use
 * BeginMonitorInput, UpdateTilt and OnFireSkill during play, EndMonitorInput at the end, and
 * NeedPopupForMacro afterwards.
 */
using System;
using System.Collections.Generic;
using Hwal2.Replay;
using Zenrobex;

public class BattleSecure : Singleton<BattleSecure>
{
    /*--- 타임시큐어 --------------------------*/
    private FLSecureInt _timeCheckStatus = new FLSecureInt(0, "_timeCheckStatus");
    /// <summary>
    /// Set to 1 whenever the OS clock string fails to parse. Only the report step in UpdateTick
    /// clears it, so a single failure anywhere in a battle puts the sentinel in both OS-clock
    /// results.
    /// </summary>
    private FLSecureInt _aosTimerException = new FLSecureInt(0, "_aosTimerException");
    private long battleTxid = 0;
    private float timeSecStamp;			//게임시작시 체크하는 시간(프레임속도변경에 영향을 받지 않는다)
    private float timeSecRunTime;		//경과된 시간(프레임속도변경에 영향을 받지 않는다)

    private float timeSecSumDelta;		//Update()의 deltatime을 누산한 것(프레임속도변경에 영향을 받는다)
    private long timeSecDtStamp;		//timeSecSumDtSubtract계산시 사용하는 DateTime.Now.Ticks 값
    private long timeSecSumDtSubtract;	//dateTimeSubtract값의 누계 (프레임속도변경에 영향을 받는다)

    private long timeSecTsSysCurMilli;	//System.CurrentTimeMillis() 디바이스에서 한번도 리부팅되지 않은 시간(타임서버와 동기화 가능, 디바이스리부팅 이전 값과 연속된다)
    private long timeSecSumSysCurMilli;
    private long timeSecTsSysUpMilli;	//System.uptimeMills() 디바이스에서 리부팅된 이후의 시간 (디바이스리부팅 이전 값과 연속되지않는다)
    private long timeSecSumSysUpMilli;

    private float timeSecTsPause;
    
    /// <summary>
    /// One slot per clock, filled in UpdateTick and sent by ReportClock, all in whole seconds: real
    /// time since start, the frame-delta sum, DateTime ticks, then the two OS clocks. Its length of
    /// 5 must cover indices 0 to 4.
    /// </summary>
    private List<int> iTimeSec = new List<int>(new int[5]);
    
    /*--- 매크로감지 --------------------------*/
    private int m_fireCount = 0;
    private long m_seqInput = 0;
    private float m_squareTilt = 0.0f;
    private FLSecureBool m_maybeMacro = new FLSecureBool(false, "m_maybeMacro");
    private UnityEngine.Vector2 m_inputTilt = UnityEngine.Vector2.zero;
    private bool m_inputMonitorStarted = false;
    private int m_continuityMacro = 0;

    /// <summary>
    /// Kept in an FLSecureInt so that a change to the stored number that bypasses Value is
    /// detected. 1 means measuring, 2 means ended and waiting for the report, and 0 means idle.
    /// </summary>
    private int timeCheckStatus
    {
        get { return (int)_timeCheckStatus; }
        set { _timeCheckStatus.Value = value; }
    }

    private int aosTimerException
    {
        get { return (int)_aosTimerException; }
        set { _aosTimerException.Value = value; }
    }

    public void InitTimer()
    {
        this.battleTxid = 0;
        this.timeCheckStatus = 1;
        this.timeSecStamp = UnityEngine.Time.realtimeSinceStartup;
        this.timeSecRunTime = 0;
        this.timeSecSumDelta = 0;
        this.timeSecDtStamp = DateTime.Now.Ticks;
        this.timeSecSumDtSubtract = 0;
        this.timeSecSumSysCurMilli = 0;
        this.timeSecSumSysUpMilli = 0;
        // Parses a colon-separated pair, current-time millis first and uptime millis second, as
        // the baseline for the deltas UpdateTimer adds. On any failure both baselines are zeroed
        // and the flag is set.
        try
        {
            { // aos 전용
                string rv = OSHelper.GetTimeClock();
                string[] tvs = rv.Split(':');
                this.timeSecTsSysCurMilli = long.Parse(tvs[0]);
                this.timeSecTsSysUpMilli = long.Parse(tvs[1]);
            }
        }
        catch
        {
            aosTimerException = 1;
            this.timeSecTsSysCurMilli = 0;
            this.timeSecTsSysUpMilli = 0;

        }
        // Clears the previous battle's results; the list keeps its length.
        for (int iIndex = 0; iIndex < this.iTimeSec.Count; ++iIndex)
        {
            this.iTimeSec[iIndex] = 0;
        }
    }

    /// <summary>
    /// Acts only while measuring. On resume, the real-time gap since the pause is added to
    /// timeSecSumDelta, so a 3-second pause adds 3 whatever timeScale is.
    /// </summary>
    public void PauseOrResumeTimer(bool a_isPause)
    {
        if (this.timeCheckStatus == 1)
        {
            if (a_isPause)
            {
                this.timeSecTsPause = UnityEngine.Time.realtimeSinceStartup;
            }
            else
            {
                float delta = UnityEngine.Time.realtimeSinceStartup - this.timeSecTsPause;
                this.timeSecSumDelta += delta;
            }
        }
    }

    /// <summary>
    /// Refreshes elapsed real time and adds timeScale-weighted deltas of DateTime ticks and both OS
    /// clocks since the previous call. Each stamp then moves forward so no interval is counted
    /// twice. a_forcely lets UpdateTick take the final reading after status has left 1.
    /// </summary>
    public void UpdateTimer(bool a_forcely = false)
    {
        if (this.timeCheckStatus == 1 || a_forcely)
        {
            this.timeSecRunTime = UnityEngine.Time.realtimeSinceStartup - this.timeSecStamp;

            long dtms = DateTime.Now.Ticks;
            long dtms_d = dtms - this.timeSecDtStamp;
            this.timeSecDtStamp = dtms;
            // Example: 10,000,000 ticks (one second) at timeScale 2 adds 20,000,000.
            this.timeSecSumDtSubtract += (long)(UnityEngine.Time.timeScale * dtms_d);

            try
            {
                string rv = OSHelper.GetTimeClock();
                string[] tvs = rv.Split(':');

                long sysCurMilli = long.Parse(tvs[0]);
                long sysUpMilli = long.Parse(tvs[1]);

                // Both values are parsed before either stamp moves, so when parsing fails neither
                // stamp changes and the next successful read adds the whole gap.
                this.timeSecSumSysCurMilli += (long)(UnityEngine.Time.timeScale * (sysCurMilli - this.timeSecTsSysCurMilli));
                this.timeSecTsSysCurMilli = sysCurMilli;

                this.timeSecSumSysUpMilli += (long)(UnityEngine.Time.timeScale * (sysUpMilli - this.timeSecTsSysUpMilli));
                this.timeSecTsSysUpMilli = sysUpMilli;

            }
            catch // android 만 됨
            {
                aosTimerException = 1;
            }
        }
    }

    /// <summary>
    /// Called per frame. While measuring it sums scaled frame time. Once EndTimer has set status 2,
    /// it runs once: a forced final reading, status to 0, conversion to seconds, then the report.
    /// </summary>
    public void UpdateTick()
    {
        if (this.timeCheckStatus == 1)
        {
            this.timeSecSumDelta += UnityEngine.Time.deltaTime * UnityEngine.Time.timeScale;
        }
        else if (this.timeCheckStatus == 2)
        {
            this.UpdateTimer(true);
            // Setting status to 0 before reporting keeps later frames from sending again.
            this.timeCheckStatus = 0;
            this.iTimeSec[0] = (int)this.timeSecRunTime;
            this.iTimeSec[1] = (int)this.timeSecSumDelta;
            // A tick is 100 ns, so dividing by 10,000 gives milliseconds and then by 1000 gives
            // seconds. For example, 1,234,567,890 ticks gives 123,456 ms and then 123 s.
            long divVal = this.timeSecSumDtSubtract / 10000;
            this.iTimeSec[2] = (int)(divVal / 1000.0f);

            // If any OS clock read failed during the battle, both OS results get a fixed sentinel,
            // and the flag is cleared for the next battle.
            if (aosTimerException == 1)
            {
                this.iTimeSec[3] = -433433433;
                this.iTimeSec[4] = -433433433;
                aosTimerException = 0;
            }
            else
            {
                this.iTimeSec[3] = (int)(this.timeSecSumSysCurMilli / 1000.0f);
                this.iTimeSec[4] = (int)(this.timeSecSumSysUpMilli / 1000.0f);
            }

            // In replay mode nothing is sent and battleTxid keeps the id from EndTimer.
            if (ReplayManager.Instance.IsReplayMode)
                return;

            Singleton<Rpc>.I.AuthRpc.ReportClock(this.battleTxid, this.iTimeSec);
            this.battleTxid = 0;
        }
    }

    /// <summary>
    /// Only a running measurement can be ended. A second call, or a call before InitTimer, does
    /// nothing, so the first id is kept.
    /// </summary>
    public void EndTimer(long a_tid)
    {
        if (this.timeCheckStatus == 1)
        {
            this.timeCheckStatus = 2;
            this.battleTxid = a_tid;
        }
    }
    
    /*--- 매크로감지 (본게임할때만)--------------------------*/

    public int ContinuityMacro 
    { 
        // Counts emulator detections. Only NeedPopupForMacro or this setter resets it;
        // BeginMonitorInput does not.
        get 
        { 
            return m_continuityMacro; 
        } 
        set
        {
            m_continuityMacro = value;
        }
    }
    /// <summary>
    /// Read through FLSecureBool's implicit bool conversion; set only inside this class.
    /// </summary>
    public bool ThisMaybeMacro
    {
        get { return m_maybeMacro; }
        private set { m_maybeMacro.Value = value; }
    }
    /// <summary>
    /// Clears the macro flag. With dont_need_monitor true it turns monitoring off, so
    /// EndMonitorInput will neither test nor report. Otherwise it zeroes the tilt and fire counters
    /// for a new session.
    /// </summary>
    public void BeginMonitorInput(bool dont_need_monitor)
    {
        ThisMaybeMacro = false;

        if (dont_need_monitor)
        {
            m_inputMonitorStarted = false;
        }
        else
        {
            m_inputMonitorStarted = true;
            m_inputTilt = UnityEngine.Vector2.zero;
            m_seqInput = 0;
            m_squareTilt = 0.0f;
            m_fireCount = 0;
        }
    }

    /// <summary>
    /// Stops monitoring without touching the counters, so a later EndMonitorInput does nothing.
    /// </summary>
    public void ResetMonitorInput()
    {
        this.m_inputMonitorStarted = false;
        ThisMaybeMacro = false;

    }

    /// <summary>
    /// The flag is cleared first, so any path without a detection leaves it false.
    /// </summary>
    public void EndMonitorInput( long roomNo )
    {
        ThisMaybeMacro = false;
        if (this.m_inputMonitorStarted)
        {
            try
            {
                // The rule is text such as "10.true", and only the part after the first '.' is
                // parsed, here "true". With no '.', IndexOf gives -1 and the whole text is parsed.
                // Any exception from that parse or from the calls below is swallowed, and nothing
                // is reported.
                string rule = l_SystemVariable.GetData<string>(SystemVariable.MacroTiltRule, "10.true");
                bool emu_cond = bool.Parse(rule.Substring(rule.IndexOf('.') + 1));

                if (emu_cond)
                {
                    // On a detection the count rises, and the report carries the skill count
                    // gathered since BeginMonitorInput.
                    if (Cache.UsingEmulator.Value)
                    {
                        ThisMaybeMacro = true;
                        m_continuityMacro++;
                        Singleton<Rpc>.I.AuthRpc.ReportMacro(roomNo, 0, m_fireCount, m_continuityMacro);
                    }
                }
            }
            catch { }
        }
    }

    public void OnFireSkill()
    {
        this.m_fireCount++;
    }

    /// <summary>
    /// While monitoring, adds the squared distance from the previous tilt and counts the sample.
    /// Example: moving from (0,0) to (3,4) adds 25.
    /// </summary>
    public void UpdateTilt(float x, float y)
    {
        if (this.m_inputMonitorStarted)
        {
            this.m_seqInput++;
            float xdl = this.m_inputTilt.x - x;
            float ydl = this.m_inputTilt.y - y;
            this.m_squareTilt += xdl * xdl + ydl * ydl;
            this.m_inputTilt.x = x;
            this.m_inputTilt.y = y;
        }
    }

    /// <summary>
    /// True only when the last EndMonitorInput flagged a macro and the detection count has reached
    /// 2 or more.
    /// </summary>
    public bool NeedPopupForMacro()
    {
        if (this.ThisMaybeMacro)
        {
            if (this.m_continuityMacro > 1)
            {
                this.m_continuityMacro = 0; //연속감지한 매크로가 다시 다른 조건으로 인식되지 않기 위해
                return true;
            }
        }
        return false;
    }
}
