/*
 * Shows an on-screen window with total system memory, the process's private memory in MB and how
 * far that has changed since Awake. Awake records a baseline once. Each OnGUI pass draws a
 * draggable GUILayout window. Its callback refreshes the private-memory reading at most once per
 * interval and then draws three rich-text labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class MemoryStateDisplayer : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance: readings refresh at most once per second of
    /// Time.time.
    /// </summary>
    private static float m_updateInterval = 1.0f;
    private int m_systemMemory;

    private long m_awake_ProcessPrivate;

    private long m_current_ProcessPrivate;
    private long m_after_ProcessPrivate;

    private double m_current_ProcessPrivateByte;

    private float m_curTime;
    private float m_lastUpdateTime;


    [SerializeField]
    private bool m_selfGUIDraw = true;
    private bool selfGUIDraw
    {
        get { return m_selfGUIDraw; }
    }

    [SerializeField]
    private int m_fontSize = 10;
    public int fontSize
    {
        get { return m_fontSize; }
        set { m_fontSize = value; }
    }

    private GUIStyle m_guiStyle = new GUIStyle();
    private GUIStyle guiStyle
    {
        get { return m_guiStyle; }
    }

    /// <summary>
    /// Overwritten with GUILayout.Window's return each pass, so a dragged window keeps its new
    /// position.
    /// </summary>
    private Rect m_displayRect = new Rect( 10, 90, 200, 80 );


    private void Awake( ) 
    {
        Init();
    }
    private void Start ()
    {

    }

    private void Update ()
    {
    }

    private void Init( )
    {
        m_systemMemory = MemoryUtils.GetSystemMemory();

        m_current_ProcessPrivateByte = MemoryUtils.GetProcessPrivateMemeory();
        // Two divisions by 1024 give the MB figure the labels show; for example, 52428800 becomes
        // 50.
        m_current_ProcessPrivateByte /= 1024;
        m_current_ProcessPrivateByte /= 1024;
        // The cast truncates the fraction. The current value stays 0 until UpdateData first
        // refreshes it.
        m_awake_ProcessPrivate = (long)m_current_ProcessPrivateByte;
        guiStyle.richText = true;
    }

    private void OnGUI( )
    {
        if ( selfGUIDraw == true )
        {
            // GetInstanceID gives each component its own window id.
            m_displayRect = GUILayout.Window( GetInstanceID(), m_displayRect, UpdateWindow, string.Empty );
        }
    }

    private void UpdateWindow(int windowID)
    {
        if (enabled == false)
            return;

        ShowState();
    }

    private void ShowState()
    {
        UpdateData();
        ShowCurrentState();
        ShowUsage();
    }

    private void UpdateData()
    {
        m_curTime = Time.time;
        // If the last refresh was at 3.0 and it is now 3.4, then 0.4 < 1, so the cached values are
        // drawn.
        if( m_curTime - m_lastUpdateTime < m_updateInterval )
            return;

        m_lastUpdateTime = m_curTime;
        m_current_ProcessPrivateByte = MemoryUtils.GetProcessPrivateMemeory();
        m_current_ProcessPrivateByte /= 1024;
        m_current_ProcessPrivateByte /= 1024;
        m_current_ProcessPrivate = (long)m_current_ProcessPrivateByte;
    }

    private void ShowCurrentState()
    {
        GUILayout.Label ( RichTextUtils.MakeRichFormat( "System Mem (MB)", m_systemMemory.ToString(), m_fontSize, "red", "white" ), guiStyle );
        GUILayout.Label ( RichTextUtils.MakeRichFormat( "Private Mem (MB)", m_current_ProcessPrivate.ToString(), m_fontSize, "red", "white" ), guiStyle );
    }

    private void ShowUsage( )
    {
        // The difference is in whole MB: 180 - 150 = 30. It is negative if private memory fell
        // below the baseline.
        m_after_ProcessPrivate = ( m_current_ProcessPrivate - m_awake_ProcessPrivate );
        GUILayout.Label ( RichTextUtils.MakeRichFormat( "After ProcessPrivate", m_after_ProcessPrivate.ToString(), m_fontSize, "red", "white" ), guiStyle );
    }
}
