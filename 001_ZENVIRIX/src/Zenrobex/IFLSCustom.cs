namespace Zenrobex
{
    /// <summary>
    /// An object that cflSecureMem can watch: SecureHash returns a hash of its current contents,
    /// which must stay the same for as long as the object is meant to be unchanged.
    /// </summary>
    public interface IFLSCustom
    {
        uint SecureHash();
    }
}
