/*
 * Overrides rows of an already loaded table with values from a text file in persistentDataPath
 * named after the table. LoadLocalObjects parses the file into new instances of the table type,
 * which is found by name in Assembly-CSharp. LoadLocalChange then walks the rows of the type's
 * static List property and matches each row to a parsed object by the first public property. On a
 * match, every public property of the parsed object is copied onto the row. Rows with no match
 * keep their values, and a missing file changes nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

public class LocalChangeLoader
{
    public static void LoadLocalChange(string tableName)
    {
        string path = string.Format("{0}/{1}", Application.persistentDataPath, tableName);

        if (File.Exists(path) == true)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open))
            {
                using (StreamReader reader = new StreamReader(fs))
                {
                    string result = reader.ReadToEnd();
                    List<object> localObjects = LoadLocalObjects(result, tableName);

                    Type t = Type.GetType(tableName + ",Assembly-CSharp");
                    // The first property returned by GetProperties serves as the row key.
                    PropertyInfo keyProperty = t.GetProperties()[0];

                    PropertyInfo fieldListProperty = t.GetProperty("List");
                    // List is read as a static property (null target) and is expected to hold the
                    // loaded rows as an IList.
                    IList list = fieldListProperty.GetValue(null, null) as IList;

                    foreach (object row in list)
                    {
                        object key = keyProperty.GetValue(row, null);
                        // Find returns the first parsed object whose key matches, so a key
                        // repeated in the file only applies its first occurrence; null means the
                        // row has no override.
                        object find = localObjects.Find((e) => CompareKeyValue(GetKeyValue(e, keyProperty), key, keyProperty.PropertyType));
                        if (find != null)
                        {
                            foreach (PropertyInfo info in t.GetProperties())
                            {
                                object objValue = info.GetValue(find, null);

                                // Every public property is copied, including ones the file line
                                // never set, which carry the values of a freshly constructed
                                // instance.
                                info.SetValue(row, objValue, null);
                            }
                        }

                    }
                   
                }
            }
        }
    }

    /// <summary>
    /// Keys of type int or string are compared by value; for any other key type every parsed object
    /// matches, so the first one overrides every row.
    /// </summary>
    static bool CompareKeyValue(object localKey, object rowKey, Type type)
    {
        if (type == typeof(int))
        {
            if ((int)localKey != (int)rowKey)
            {
                return false;
            }

            return true;
        }
        else if (type == typeof(string))
        {
            if ((string)localKey != (string)rowKey)
            {
                return false;
            }

            return true;
        }


        return true;
    }

    static object GetKeyValue(object value, PropertyInfo keyProperty)
    {
        return keyProperty.GetValue(value, null);
    }

    static List<object> LoadLocalObjects(string tableString, string tableName)
    {
        List<object> list = new List<object>();
        // Expects one object per angle-bracketed group, with each field in square brackets as
        // Name:Value; for example <[Id:3][Name:Foo]> yields one instance with Id 3 and Name Foo.
        string[] rows = tableString.Split(new char[] {'<', '>'}, StringSplitOptions.RemoveEmptyEntries);

        Type t = Type.GetType(tableName + ",Assembly-CSharp");

        foreach (var row in rows)
        {
            object localObject = Activator.CreateInstance(t);

            var datas = row.Split(new char[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var data in datas)
            {
                // Only the text between the first and second colon is used as the value, so
                // Text:a:b stores a.
                string[] elements = data.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                {
                    PropertyInfo property = t.GetProperty(elements[0]);
                    if (property.PropertyType.IsEnum)
                    {
                        // Enum values are parsed from their name or numeric text; an unknown name
                        // throws.
                        object enumObj = System.Enum.Parse(property.PropertyType, elements[1]);
                        property.SetValue(localObject, enumObj as System.Enum, null);
                    }
                    else
                    {
                        // Convert.ChangeType parses with the current culture, which affects the
                        // decimal separator expected for float fields.
                        property.SetValue(localObject, Convert.ChangeType(elements[1], property.PropertyType), null);
                    }

                }
            }

            list.Add(localObject);
        }

        return list;
    }
}
