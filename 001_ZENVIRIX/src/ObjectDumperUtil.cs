/*
 * Extension method that dumps an object to a given depth (default 5) into a string buffer and logs
 * it as one console message.
 */
using System.Text;
using System.IO;

public static class ObjectDumperUtil
{
    public static void DumpToConsole(this object obj, int depth = 5)
    {
        StringBuilder sb = new StringBuilder();
        StringWriter sw = new StringWriter(sb);
        ObjectDumper.Write(obj, depth, sw);
        UnityEngine.Debug.Log(sb.ToString());
    }
}
