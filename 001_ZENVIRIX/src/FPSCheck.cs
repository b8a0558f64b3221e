/*
 * Measures frame rate during a sampling run started by StartCheck. While the run is active, Update
 * counts frames, and each time half a second of real time passes it turns the count into one FPS
 * sample, tracking the minimum, the maximum and a running sum. Once the requested number of
 * samples is in, Stop averages them and drops the options to the low setting if performance was
 * poor. Options are saved when the object is destroyed.
 */
using UnityEngine;

public class FPSCheck : UnitySingleton<FPSCheck> 
{
    const float fpsMeasurePeriod = 0.5f;

    int     m_FpsAccumulator    = 0;
    float   m_FpsNextPeriod     = 0;
    float   m_CurrentFps        = 0;

    bool        isCheck         = false;
    float		m_maxFPS		= 0.0f;
	float		m_elapsedTime	= 0.0f;

	float		m_addFPS		= 0;
	float       m_fpsCount      = 0.0f;

	float		m_checkCount	= 0.0f;
	float		m_minFPS		= 1000.0f;

    public bool IsCheck
    {
        get{ return isCheck; }
    }

    protected override void Awake()
    {
	    m_FpsNextPeriod = Time.realtimeSinceStartup + fpsMeasurePeriod;

        base.Awake();
    }

    public void StartCheck( int count )
    {
        // A run already in progress is not restarted, so the samples it has gathered are kept.
        if (isCheck == true)
        {
            return;
        }

        isCheck = true;

        m_elapsedTime        = 0.0f;
        m_minFPS             = 1000.0f;
        m_maxFPS             = 0.0f;
        m_addFPS             = 0.0f;
        m_fpsCount           = 0.0f;
        m_checkCount         = count;
        m_FpsAccumulator     = 0;
        m_FpsNextPeriod      = Time.realtimeSinceStartup + fpsMeasurePeriod;
    }

    public void Stop()
    {
        if (isCheck == false)
        {
            return;
        }

        // Average of all samples. For example, samples 30, 20 and 22 give 24, which is under 25
        // and switches to the low setting even though no sample is below 5.
        float fps = m_addFPS / m_fpsCount;

        if (fps < 25.0f ||
            m_minFPS < 5.0f)
        {
            Singleton<OptionInfo>.I.LowSetting();
        }

        isCheck = false;
    }


    void OnDestroy()
    {
        Singleton<OptionInfo>.I.Save(false, false);
    }

    void Update()
    {
        if (isCheck == false) 
        {
            return;
        }

        m_elapsedTime += Time.deltaTime;

        ++m_FpsAccumulator;

        if( Time.realtimeSinceStartup > m_FpsNextPeriod )
		{
			// Frames counted in the period divided by its nominal length, so 14 frames gives 28
			// fps.
			m_CurrentFps = m_FpsAccumulator / fpsMeasurePeriod;
			m_FpsAccumulator = 0;
			// Advancing from now keeps the deadline from staying in the past after a long frame.
			m_FpsNextPeriod = Time.realtimeSinceStartup + fpsMeasurePeriod;

			if( m_minFPS > m_CurrentFps )
				m_minFPS = m_CurrentFps;

			if( m_maxFPS < m_CurrentFps )
				m_maxFPS = m_CurrentFps;

			m_addFPS += m_CurrentFps;
			m_fpsCount++;
		}

		// The count is a number of half-second samples, so StartCheck(6) ends the run after about
		// three seconds.
		if (m_checkCount <= m_fpsCount)
		{
			Stop();
		}
    }
}
