/*
 * Keeps a check value for each registered IFLSCustom object and reports tampering as a bit mask of
 * EHackType flags. Verifying XORs the object's current hash with a key drawn once per instance and
 * with the entry's own key, compares the result with the entry's stored key, and on a match
 * re-marks the entry with fresh random values. CheckHack verifies only entries registered as
 * automatic, and only until a flag is set.
 */
namespace Zenrobex {
  internal class cflSecureMem_inner : System.IDisposable, IObfuscatorInclude {
    int m_keyIssuer;
    uint m_verifyKey;
    int m_detectHack;

    System.Collections.Generic.Dictionary<IFLSCustom, FLSecureRoValue> m_secCustomList;
    FLRandom                                                           m_rand;

    internal cflSecureMem_inner(FLRandom random_) {
      m_rand         = random_;
      m_secCustomList = new System.Collections.Generic.Dictionary<IFLSCustom, FLSecureRoValue>();
      m_keyIssuer = 0;
      m_detectHack = 0;
      m_verifyKey = (uint)m_rand.Next();
    }

    internal System.Collections.IEnumerable RoList { get { return m_secCustomList.Keys; } }

    public void Dispose() {
      if (m_secCustomList != null)
        m_secCustomList.Clear();
    }

    internal bool ContainsRo(IFLSCustom fo) {
      return m_secCustomList.ContainsKey(fo);
    }

    internal void RegisterRo(IFLSCustom fo, bool isAuto) {
      var newRo = new FLSecureRoValue();
      newRo.target = fo;
      newRo.isAuto = isAuto;
      newRo.Dirty((uint)m_rand.Next(), m_verifyKey);
      m_secCustomList.Add(fo, newRo);
    }

    internal void UnregisterRo(IFLSCustom fo) {
      m_secCustomList.Remove(fo);
    }

    internal bool IsHackSafe(IFLSCustom fo) {
      FLSecureRoValue val;
      if (m_secCustomList.TryGetValue(fo, out val))
        return verifyRoImpl(val);
      // Objects that were never registered count as unmodified.
      return true;
    }

    internal int CheckHack(bool with_ro) {
      if (m_detectHack == 0 && with_ro) {
        // Once any flag is set, later calls return it without verifying again.
        m_detectHack = proveRo();
      }

      return m_detectHack;
    }

    internal void OnHacked(EHackType ht) {
      // Flags accumulate, and the cast keeps only the low byte of the hack type.
      m_detectHack |= (byte)ht;
    }

    private bool verifyRoImpl(FLSecureRoValue ro) {
      uint valueHash = ro.HashValue();
      uint prevHash  = valueHash;
      valueHash ^= m_verifyKey;
      valueHash ^= ro.m_verifyKey;
      if (valueHash != ro.crypt_key)
        return false;

      ro.Dirty(prevHash, (uint)m_rand.Next(), m_verifyKey);
      return true;
    }

    private int proveRo() {
      foreach (var obj in m_secCustomList.Values) {
        if (!obj.isAuto)
          continue;
        if (!verifyRoImpl(obj)) {
          return ((int)EHackType.IllegalRo);
        }
      }

      return 0;
    }
  };
}
