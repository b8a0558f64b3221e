/*
 * Marks a field as not to be copied, either for every target type or for one type given as a Type
 * or a string. isCopyable<T> reads these attributes from a field and returns false when any of
 * them names all types or matches T's name; a field without them is copyable.
 */
using System;
using System.Reflection;

namespace ZENVIRIX
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class PacketNonCopyValueAttribute : Attribute
    {
        string identifier;

        public PacketNonCopyValueAttribute()
        {
            // Sentinel that isCopyable matches for every T.
            identifier = "-ALL-";
        }

        public PacketNonCopyValueAttribute(Type type)
        {
            identifier = type.ToString();
        }

        /// <summary>
        /// Only takes effect if the string equals typeof(T).ToString() for the target, which is the
        /// namespace-qualified type name.
        /// </summary>
        public PacketNonCopyValueAttribute(string identifier)
        {
            this.identifier = identifier;
        }

        public static bool isCopyable<T>(FieldInfo info)
        {
            foreach (object attr in info.GetCustomAttributes(typeof(PacketNonCopyValueAttribute), false))
            {
                if (attr is PacketNonCopyValueAttribute)
                {
                    var nonCopy = (PacketNonCopyValueAttribute)attr;
                    if (nonCopy.identifier == "-ALL-" || nonCopy.identifier == typeof(T).ToString())
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
