using System;
using System.Collections.Generic;
using System.IO;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// 기본적인 Serializable 객체 복제기능을 제공한다..
/// </summary>
public static class ObjectCopier
{
    /// <summary>
    /// [사용가능여부] UnityEngine.System
    /// [유형] new object as T
    /// [test] Cloning mapper editor
    /// #LINQ: X IOS: Y Android: Y WIN: Y
    /// </summary>
    public static T Clone<T>(T source, Action<T> postProcessor = null)
    {
        if (!typeof(T).IsSerializable)
        {
            throw new ArgumentException("The type must be serializable.", "source");
        }

        // Don&#39;t serialize a null object, simply return the default for that object
        if (Object.ReferenceEquals(source, null))
        {
            return default(T);
        }

        IFormatter formatter = new BinaryFormatter();
        Stream stream = new MemoryStream();

        using (stream)
        {
            formatter.Serialize(stream, source);

            stream.Seek(0, SeekOrigin.Begin);

            T destination = (T)formatter.Deserialize(stream);
            if (postProcessor != null)
            {
                postProcessor(destination);
            }

            return destination;
        }
    }

    /// <summary>
    /// [사용가능여부] UnityEngine.System
    /// [유형] new list of T
    /// [test] Cloning mapper editor
    /// #LINQ: X IOS: Y Android: Y WIN: Y
    /// </summary>
    public static List<T> CloneList<T>(List<T> sourceList, Action<T> postProcessor = null)
    {
        List<T> result = new List<T>();
        foreach (T elem in sourceList)
        {
            result.Add(ObjectCopier.Clone<T>(elem, postProcessor));
        }
        return result;
    }
}
