/*
 * Converts database rows to and from bytes with BinaryFormatter. Serialize writes any object,
 * while the reading methods attach RowBinder, so a stream naming a type outside its list fails
 * with SerializationException. The list overload decodes each row's bytes into an object[] through
 * DeserializeArray, keeping row order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DOHC.Protocol.Data
{
    /// <summary>
    /// DB관련 자료구조에 대한 처리 클래스
    /// </summary>
    public class Model
    {
        // Rows hold plain values only (numbers, text, dates); the reader binds no other type.
        class RowBinder : SerializationBinder
        {
            /// <summary>
            /// Types are matched by full name only; the assembly name given to BindToType is
            /// ignored.
            /// </summary>
            static readonly Type[] RowTypes = { typeof(bool), typeof(byte), typeof(sbyte), typeof(char), typeof(short), typeof(ushort), typeof(int), typeof(uint),
                typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal), typeof(string), typeof(DateTime), typeof(TimeSpan) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Array.Find returns null when nothing matches, so a name such as System.Guid
                // reaches the throw below.
                Type type = Array.Find(RowTypes, t => t.FullName == typeName);
                if (type == null)
                    throw new SerializationException("Not a row value: " + typeName);
                return type;
            }
        }

        public static List<object[]> Deserialize(List<byte[]> rows)
        {
            List<object[]> arrayRows = new List<object[]>();
            // An empty list yields an empty result, and the first row that fails to decode ends
            // the whole call.
            foreach (var row in rows)
            {
                object[] arrayRow = Model.DeserializeArray(row);
                arrayRows.Add(arrayRow);
            }
            return arrayRows;
        }

        public static byte[] Serialize(object obj)
        {
            var stream = new MemoryStream();
            var binfmt = new BinaryFormatter();
            binfmt.Serialize(stream, obj);
            return stream.ToArray();
        }

        public static object Deserialize(byte[] bytes)
        {
            // The root object is returned uncast, unlike DeserializeArray.
            var binfmt = new BinaryFormatter { Binder = new RowBinder() };
            return binfmt.Deserialize(new MemoryStream(bytes));
        }
        public static object[] DeserializeArray(byte[] row)
        {
            var stream = new MemoryStream(row);
            var binfmt = new BinaryFormatter { Binder = new RowBinder() };
            // The cast throws InvalidCastException when the stream's root is not an object array,
            // for example a single string.
            object[] arrayRow = (object[])binfmt.Deserialize(stream);
            return arrayRow;
        }
    }
}
