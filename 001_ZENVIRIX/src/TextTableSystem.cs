/*
 * Lazily created holder for the four text tables; the first access to Instance loads all of them.
 * It also picks loading-screen tips at random without repeats: each shown line is removed from the
 * loading table, and the table reloads once it is empty.
 */
using System;
using UnityEngine;

public class TextTableSystem
{
    private static TextTableSystem instance = null;
    public static TextTableSystem Instance
    {
        get
        {
            // The first Instance access constructs the object and loads every table, so the first
            // caller pays for all the resource loads.
            if (instance == null)
            {
                instance = new TextTableSystem();
                instance.Initialize();
            }
            return instance;
        }
    }

    /// <summary>Numbers of uiTextMessageTable lines (1-based) that the reconnect popup shows.</summary>
    public static class UiTextMessage
    {
        public const int R_Reconnect = 1;
        public const int R_Exit = 2;
        public const int R_ReGameStart = 3;
    }

    private LoadingMessageTable m_loadingMessageTable = new LoadingMessageTable();
    private UITextMessageTable m_uiTextMessageTable = new UITextMessageTable();    
    private IntroCaptionTable m_introCaptionTable = new IntroCaptionTable();
    private InitMessageTable m_initMessageTable = new InitMessageTable();

    public LoadingMessageTable loadingMessageTable
    {
        get
        {
            return m_loadingMessageTable;
        }
    }

    public UITextMessageTable uiTextMessageTable
    {
        get
        {
            return m_uiTextMessageTable;
        }
    }

    public IntroCaptionTable introCaptionTable
    {
        get
        {
            return m_introCaptionTable;
        }
    }
    
    public InitMessageTable initMessageTable
    {
        get
        {
            return m_initMessageTable;
        }
    }

    private void Initialize()
    {        
        loadingMessageTable.Initialize();
        uiTextMessageTable.Initialize();
        introCaptionTable.Initialize();
        initMessageTable.Initialize();
    }

    public void SetLoadingMessage()
    {
        System.Random random = new System.Random();

        // Next(count) returns a value from 0 to count-1; with 3 lines left, it picks index 0, 1 or
        // 2.
        int loadingMsgNum = random.Next(loadingMessageTable.data.Count);

        LoadingViewerUtil.SetLoadingLabel(loadingMessageTable.data[loadingMsgNum]);
        // Removing the shown line keeps it from coming back until the table is refilled.
        loadingMessageTable.data.RemoveAt(loadingMsgNum);

        if (loadingMessageTable.data.Count == 0)
        {
            // Example: 3 lines give 3 different messages over 3 calls, after which Initialize
            // reloads the full file.
            loadingMessageTable.Initialize();
        }
    }
}
