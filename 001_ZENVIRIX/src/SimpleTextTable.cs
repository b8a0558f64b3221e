/*
 * Loads a language-specific text file from resources as a list of raw lines. If the file for the
 * current language is missing, it tries the English file instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SimpleTextTable : BaseTextTable
{
    private List<string> m_data;

    public List<string> data { get { return m_data; } }

    protected override bool LoadMessage(string fileFirstName)
    {
        // set file name
        string filePath = string.Format(messagePath, Singleton<OptionInfo>.I.Language) + fileFirstName + "_" + Singleton<OptionInfo>.I.Language;
        TextAsset textAsset = ResourceLoader.Load(filePath) as TextAsset;

        // The fallback path is UIMessage\EN\<name>_EN. The method returns false only when both
        // files are missing, and then the old list is kept.
        if (textAsset == null)
        {
            filePath = string.Format(messagePath, "EN") + fileFirstName + "_EN";
            textAsset = ResourceLoader.Load(filePath) as TextAsset;
            if (textAsset == null)
            {               
                return false;
            }
        }
        // 문자열을 한줄씩 나눈다
        string[] lines = textAsset.text.Split(new char[] { '\n' });

        // 각각의 텍스트 인포에서 데이터를 뽑아낸다    
        m_data = new List<string>();
        for (int i = 0; i < lines.Length; i++)
        {
            // Lines are stored untrimmed and unfiltered, so line N sits at index N-1 and a
            // trailing newline adds an empty last entry.
            m_data.Add(lines[i]);
        }
        return true;
    }
}
