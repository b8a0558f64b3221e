using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace DOHC.Protocol.Data
{
    /// <summary>
    /// DB관련 자료구조에 대한 처리 클래스
    /// </summary>
    public class Model
    {
        /// <summary>
        /// Each row must hold a serialized object[]; output keeps row order. An empty list gives an
        /// empty list.
        /// </summary>
        public static List<object[]> Deserialize(List<byte[]> rows)
        {
            List<object[]> arrayRows = new List<object[]>();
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

        /// <summary>
        /// Returns whatever object graph the bytes hold; the caller casts it.
        /// </summary>
        public static object Deserialize(byte[] bytes)
        {
            var binfmt = new BinaryFormatter();
            return binfmt.Deserialize(new MemoryStream(bytes));
        }
        /// <summary>
        /// Throws InvalidCastException when the row holds anything other than an object array.
        /// </summary>
        public static object[] DeserializeArray(byte[] row)
        {
            var stream = new MemoryStream(row);
            var binfmt = new BinaryFormatter();
            object[] arrayRow = (object[])binfmt.Deserialize(stream);
            return arrayRow;
        }
    }
}
