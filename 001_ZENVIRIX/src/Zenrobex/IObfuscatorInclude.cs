namespace Zenrobex
{
    /// <summary>
    /// Marker for the build's obfuscator: types that carry it are included in obfuscation. It has
    /// no members and changes nothing at run time.
    /// </summary>
    public interface IObfuscatorInclude
    {
    }
}
