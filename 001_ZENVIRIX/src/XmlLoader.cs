/*
 * Reads objects of type T from XML strings and writes objects as XML files under the app's
 * persistent data folder, both through XmlSerializer.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class XmlLoader
{
    public static T Deserialize<T>(string strXml) where T: new()
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));

        using (StringReader stringReader = new StringReader(strXml))
        using (XmlReader xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { XmlResolver = null }))
        {
            T container = (T)serializer.Deserialize(xmlReader);
            return container;
        }
    }

    public static void SaveXml<T>(object file, string fileName) where T : new()
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));        
        string fileSaveLocation = Path.Combine(Application.persistentDataPath, fileName);
        
        // StreamWriter replaces any existing file with that name.
        StreamWriter writer = new StreamWriter(fileSaveLocation);
        serializer.Serialize(writer, file);
        writer.Close();
    }
}
