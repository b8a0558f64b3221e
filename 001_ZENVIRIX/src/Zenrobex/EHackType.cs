namespace Zenrobex
{
    /// <summary>
    /// Kinds of tampering. Each is its own bit, because cflSecureMem_inner ORs the low byte of
    /// every reported kind into one result.
    /// </summary>
    public enum EHackType
    {
        MEMORY_RW = 0x01,   // a protected value changed behind its checksum
        DATA = 0x02,        // a table failed its checksum
        IllegalRo = 0x04,   // a registered read-only object no longer matches its record
    }
}
