/*
 * Loads the InitMessage lines for the current language, falling back to English, and returns one
 * line by its 1-based number.
 */
using System;
using UnityEngine;

public class InitMessageTable : SimpleTextTable
{
    private const string initMsgFileName = "InitMessage";

    public override void Initialize()
    {
        LoadMessage(initMsgFileName);
    }

    public string GetInitMessage(int msgNumber)
    {
        int index = msgNumber - 1;
        // msgNumber 1 reads index 0; 0, a negative number or one past the end gives an empty
        // string.
        if (index < 0 || index >= data.Count)
        {
            return string.Empty;
        }

        return data[index].Replace("{n}", "\\n");
    }
}
