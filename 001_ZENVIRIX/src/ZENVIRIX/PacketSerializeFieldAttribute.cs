using System;

namespace ZENVIRIX
{
    /// <summary>
    /// Marks a non-public field that still belongs to the packet, the way [SerializeField] does for
    /// Unity. Public instance fields are taken without it; ValueInfoManager gathers a non-public
    /// one only when it carries this marker.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class PacketSerializeFieldAttribute : Attribute
    {
        public PacketSerializeFieldAttribute()
        {
        }
    }
}
