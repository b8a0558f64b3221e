/*
 * UiMessage text table with 1-based lookup, where "{n}" becomes a literal backslash-n, and a Reset
 * that clears the lines and reloads them for the current language.
 */
using System;
using UnityEngine;

public class UITextMessageTable : SimpleTextTable
{
    // 다른 콜백 테이블과 마찬가지로 이 이름의 파일을 읽는다. 자국 언어에 맞게 폴더 '랭귀지\'를 참조한다
    private const string uiMsgFileName = "UiMessage";

    public override void Initialize()
    {
        LoadMessage(uiMsgFileName);
    }

    public string GetUIMessage(int msgNumber)
    {
        int index = msgNumber -1;
        // Until a load succeeds, data is null, and callers get a fixed error text instead of an
        // exception.
        if(data == null)
        {
            string err = "ui Text is not ready!";
            return err;
        }
        // Message 1 is index 0; numbers out of range give an empty string.
        if (index < 0 || index >= data.Count)
        {            
            return string.Empty;
        }
        
        return data[index].Replace("{n}", "\\n");
    }

    public override void Reset()
    {
        data.Clear();
        LoadMessage(uiMsgFileName);
    }
}
