/*
 * Attribute placed on enums to attach a version number and an optional version limit, which
 * defaults to 0. The static helpers read these from an enum type: both throw for a type that is
 * not an enum, and both return 0 when the attribute is absent, so a missing attribute looks the
 * same as an explicit 0.
 */
using System;

namespace ZENVIRIX
{
    [AttributeUsage(AttributeTargets.Enum)]
    public class PacketVersionAttribute : Attribute
    {
        readonly short _version;
        readonly short _versionLimit;

        public PacketVersionAttribute(short version)
        {
            _version = version;
            _versionLimit = 0;
        }

        public PacketVersionAttribute(short version, short versionLimit)
        {
            _version = version;
            _versionLimit = versionLimit;
        }

        public short Version
        {
            get { return _version; }
        }

        public short VersionLimit
        {
            get { return _versionLimit; }
        }

        /// <summary>
        /// For an enum marked [PacketVersion(3, 1)] this returns 3 and GetVersionLimit returns 1;
        /// for one marked [PacketVersion(3)] the limit is 0.
        /// </summary>
        public static short GetVersion(Type type)
        {
            if (!type.IsEnum)
            {
                throw new Exception("type should be enum");
            }
            // AllowMultiple is not set, so at most one attribute can be present and the first
            // match is the value.
            foreach (object attr in type.GetCustomAttributes(typeof(PacketVersionAttribute), false))
            {
                if (attr is PacketVersionAttribute)
                {
                    return ((PacketVersionAttribute)attr).Version;
                }
            }
            return 0;
        }

        public static short GetVersionLimit(Type type)
        {
            if (!type.IsEnum)
            {
                throw new Exception("type should be enum");
            }
            foreach (object attr in type.GetCustomAttributes(typeof(PacketVersionAttribute), false))
            {
                if (attr is PacketVersionAttribute)
                {
                    return ((PacketVersionAttribute)attr).VersionLimit;
                }
            }
            return 0;
        }
    }
}
