/*
 * Reads bundled files by copying each one from the streaming assets folder to the persistent data
 * folder on first use, then reading that copy; CopySave does the copying for all three readers.
 * Also concatenates strings, changes layers down a hierarchy, finds children by exact or partial
 * name, and formats sizes.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;

public class CommonUtility
{
    #region file
    /// <summary>
    /// Shared by all CombineString calls and cleared at the start of each one.
    /// </summary>
    private static StringBuilder sb = new StringBuilder();

    public static void CopySave(string path, string sourcePath, string fileName)
    {
        // A source path containing "://" cannot be opened with the File APIs. The file is instead
        // fetched from inside the application package through a jar:file URL built from the data
        // path and the file name, waiting in a loop until the request is done.
        if (sourcePath.Contains("://"))
        {
            sourcePath = "jar:file://" + Application.dataPath + "!/assets/" + fileName;
            WWW www = new WWW(sourcePath);
            while (!www.isDone)
            {
            }
            File.WriteAllBytes(path, www.bytes);
        }
        else if (File.Exists(sourcePath))
        {
            File.Copy(sourcePath, path, true);
        }
        else
        {
        }
    }

    public static byte[] ReadFile(string fileName)
    {
        string sourcePath = Path.Combine(Application.streamingAssetsPath, fileName);
        string destinationPath = Path.Combine(Application.persistentDataPath, fileName);

        // Only the first call copies; later calls read the existing copy, so a newer bundled file
        // is not picked up.
        if (!File.Exists(destinationPath))
        {
            CopySave(destinationPath, sourcePath, fileName);
        }

        sourcePath = destinationPath;

        FileStream fileStream = new FileStream(sourcePath, FileMode.Open);
        BinaryReader binaryReader = new BinaryReader(fileStream);
        byte[] bytes = new byte[fileStream.Length];
        for (int i = 0; i < fileStream.Length; i++)
        {
            bytes[i] = binaryReader.ReadByte();
        }
        fileStream.Close();
        binaryReader.Close();

        return bytes;
    }

    public static string ReadFileString(string fileName, bool bForce)
    {
        string sourcePath = Path.Combine(Application.streamingAssetsPath, fileName);

        string destinationPath = Path.Combine(Application.persistentDataPath, fileName);

        // bForce re-copies the bundled file even when a copy already exists, overwriting it.
        if (!File.Exists(destinationPath) || bForce)
        {
            CopySave(destinationPath, sourcePath, fileName);
        }

        sourcePath = destinationPath;

        string readFile = string.Empty;

        using (StreamReader sr = new StreamReader(sourcePath, Encoding.UTF8))
        {
            readFile = sr.ReadToEnd();
            sr.Close();
        }

        return readFile;
    }

    public static string[] ReadFileLines(string fileName)
    {
        string sourcePath = Path.Combine(Application.streamingAssetsPath, fileName);

        string destinationPath = Path.Combine(Application.persistentDataPath, fileName);

        if (!File.Exists(destinationPath))
        {
            CopySave(destinationPath, sourcePath, fileName);
        }

        sourcePath = destinationPath;

        return File.ReadAllLines(sourcePath);
    }

    public static string CombineString(params object[] strings)
    {
        sb.Length = 0;

        for (int i = 0; i < strings.Length; ++i)
        {
            sb.Append(strings[i]);
        }

        return sb.ToString();
    }

    #endregion

    /// <summary>
    /// Sets the layer on the given object and on every descendant, inactive ones included, since
    /// iterating a Transform visits all direct children.
    /// </summary>
    public static void ChangeLayersRecursively(Transform trans, Layers layerNo)
    {
        trans.gameObject.layer = (int)layerNo;

        foreach (Transform child in trans)
        {
            ChangeLayersRecursively(child, layerNo);
        }
    }

    //target transform의 children들 중에 objname(string)과 일치하는  property name을 가진 transform을 return한다.
    public static Transform FindChildObjectByName(Transform target, string objname)
    {
        // GetComponentsInChildren includes the target itself and by default skips inactive
        // objects; the first match in that order is returned, or null if none matches.
        Transform[] childTransforms = target.GetComponentsInChildren<Transform>();
        for (int i = 0; i < childTransforms.Length; ++i)
        {
            if (childTransforms[i].name == objname)
            {
                return childTransforms[i];
            }
        }
        return null;
    }

    public static Transform FindChildObjectByKey(Transform target, string findName)
    {
        Transform[] childTransforms = target.GetComponentsInChildren<Transform>();
        for (int i = 0; i < childTransforms.Length; ++i)
        {
            // Matches when findName appears anywhere in the name, so "Hand" finds "LeftHand"; the
            // first such node wins.
            if (childTransforms[i].name.IndexOf(findName) != -1)
            {
                return childTransforms[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Treats size as a count of kilobytes, so 500 gives "500.00 KB" and 1536 gives "1.50 MB". The
    /// loop stops at GB, so larger values stay in GB.
    /// </summary>
    public static string formatBytes(int size)
    {
        string[] sizes = { "KB", "MB", "GB" };

        int order;
        double len = size;

        order = 0;
        while (size / 1024 > 0 && order < sizes.Length - 1)
        {
            len = size / 1024.0;
            order++;
            size /= 1024;
        }
        return String.Format("{0:0.00} {1}", len, sizes[order]);
    }

}
