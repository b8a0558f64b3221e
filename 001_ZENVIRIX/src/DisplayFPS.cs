/*
 * Counts frames in Update and, each half second of real time, turns the count into a frame rate;
 * OnGUI then draws a small draggable window with that rate, coloured by range, and optionally the
 * allocated and reserved memory. Both stay idle until SetShow(true), because Awake turns display
 * off.
 */
using UnityEngine;

public class DisplayFPS : UnitySingletonPersistent<DisplayFPS>
{		
	/// <summary>
	/// The rate is frames per period divided by this, e.g. 28 frames in 0.5 s gives 56 FPS.
	/// </summary>
	private const float fpsMeasurePeriod = 0.5f;
	private int m_FpsAccumulator = 0;
    private float m_FpsNextPeriod;
	private float m_CurrentFps;
	[SerializeField]
	private Rect windowRect = new Rect(356, 0, 200, 24);
    private Rect windowDragRect;
	[SerializeField]
	private Rect fpsRect = new Rect(6, 4, 100, 16);
	[SerializeField]
	private Rect memoryRect = new Rect(100, 4, 100, 16);
	
	public bool allowDrag = true;

	[SerializeField]
	GUIStyle textStyle = new GUIStyle("label");
	System.Text.StringBuilder m_fpsText = new System.Text.StringBuilder();	
	System.Text.StringBuilder m_memoryText = new System.Text.StringBuilder();

	public bool isShowMemory = true;
    
    public bool isDisplay = true;

	protected override void Awake ()
	{
		base.Awake ();
        // When isAwakeDestroy is set by the base Awake, the rest of the setup is skipped.
        if (isAwakeDestroy)
            return;

        windowDragRect = windowRect;
		m_FpsNextPeriod = Time.realtimeSinceStartup + fpsMeasurePeriod;
		textStyle.normal.textColor = Color.white;		
		textStyle.alignment = TextAnchor.MiddleLeft;
        
        isDisplay = false;
	}
    
    public void SetShow(bool enable)
    {
        isDisplay = enable;
    }

	// Update is called once per frame
	void Update ()
	{
        if (!isDisplay)
            return;

		m_FpsAccumulator++;
        if (Time.realtimeSinceStartup > m_FpsNextPeriod)
		{			
			m_CurrentFps = m_FpsAccumulator / fpsMeasurePeriod;			
			m_FpsAccumulator = 0;
			// Advancing from the previous deadline rather than from now keeps the periods back to
			// back.
			m_FpsNextPeriod += fpsMeasurePeriod;		
		}
	}
	
	void OnGUI ()
	{
        if (!isDisplay)
            return;

		Color fpsTextColor = Color.green;
		// Below 10 is red, 10 up to 30 yellow, 30 and above green.
		if(m_CurrentFps < 10) {
			fpsTextColor = Color.red;
		}else if(m_CurrentFps < 30) {
			fpsTextColor = Color.yellow;
		}		
		GUI.color = fpsTextColor;
		windowRect = GUI.Window(GetInstanceID(), windowRect, DoMyWindow, string.Empty);
	}
	
	void DoMyWindow (int windowID)
	{		
		// The builders are cleared and reused on each call rather than reallocated.
		m_fpsText.Length = 0;
		m_fpsText.AppendFormat("{0:F1} FPS", m_CurrentFps);
		textStyle.fontStyle = FontStyle.Bold;
		textStyle.fontSize = 14;
		GUI.Label(fpsRect, m_fpsText.ToString(), textStyle);
		
		if(this.isShowMemory)
		{
			textStyle.fontStyle = FontStyle.Normal;
			textStyle.fontSize = 12;
			GUI.Label(memoryRect, ShowMemory(), textStyle);
		}
		
		if(allowDrag) {
			GUI.DragWindow(windowDragRect);
		}
	}
	
	string ShowMemory()	{
		m_memoryText.Length = 0;
		// Divides by 1048576 bytes per megabyte, e.g. 52428800 bytes shows as 50.0.
		m_memoryText.AppendFormat("{0:F1}/{1:F1} MB", Profiler.GetTotalAllocatedMemory() / 1048576f
			, Profiler.GetTotalReservedMemory() / 1048576f);		
		return m_memoryText.ToString();
	}	
}
