/*
 * Holds the LoadingMessage lines for the current language, with the English file as fallback, and
 * looks one up by its 1-based number.
 */
using System;
using UnityEngine;

public class LoadingMessageTable : SimpleTextTable
{
    private const string loadingMsgFileName = "LoadingMessage";

    public override void Initialize()
    {
        LoadMessage(loadingMsgFileName);
    }

    public string GetLoadingMessage(int msgNumber)
    {
        int index = msgNumber - 1;
        if (index < 0 || index >= data.Count)
        {
            return string.Empty;
        }

        // Each "{n}" becomes the two characters backslash and n, not a newline character.
        return data[index].Replace("{n}", "\\n");
    }
}
