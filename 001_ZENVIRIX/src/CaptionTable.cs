/*
 * Reads a tab-separated caption file for the current language into a list of timed entries, each
 * with a start time, an end time and a text. There is no fallback language. A missing file returns
 * false and leaves the previous list, or null before the first load, in place. A successful load
 * always builds a new list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CaptionInfo
{
    public float m_startTime;
    public float m_endTime;
    public string m_text;
}

public class CaptionTable : BaseTextTable
{
    private List<CaptionInfo> m_data;

    public List<CaptionInfo> data
    {
        get
        {
            return m_data;
        }
    }

    protected override bool LoadMessage(string fileFirstName)
    {
        // set file name
        string filePath = string.Format(messagePath, Singleton<OptionInfo>.I.Language) + fileFirstName + "_" + Singleton<OptionInfo>.I.Language;

        // load files
        TextAsset textAsset = ResourceLoader.Load(filePath) as TextAsset;
        if (textAsset == null)
        {
            return false;
        }

        // 문자열을 한줄씩 나눈다
        string[] lines = textAsset.text.Split(new char[] { '\n' });

        // 각각의 텍스트 인포에서 데이터를 뽑아낸다          
        string[] msgSet = null;
        m_data = new List<CaptionInfo>();
        CaptionInfo captionInfo = null;
        for (int i = 0; i < lines.Length; i++)
        {
            // 문자열은 비어있으면 안됨
            if (string.IsNullOrEmpty(lines[i].Trim()))
            {
                // Reading stops at the first blank or whitespace-only line, so rows after it are
                // ignored and a trailing newline ends the table.
                break;
            }

            // Each row needs at least three tab-separated fields. For example,
            // 1.5<TAB>4<TAB>"Hello" gives start 1.5, end 4 and text Hello, with the quotes
            // stripped.
            msgSet = lines[i].Split(new char[] { '\t' });
            captionInfo = new CaptionInfo();
            // A time that does not parse is stored as 0, because TryParse writes 0 when it fails.
            float.TryParse(msgSet[0].Trim(), out captionInfo.m_startTime);
            float.TryParse(msgSet[1].Trim(), out captionInfo.m_endTime);
            captionInfo.m_text = msgSet[2].Trim().Replace("\"", string.Empty); ;
            m_data.Add(captionInfo);
        }
        return true;
    }
}
