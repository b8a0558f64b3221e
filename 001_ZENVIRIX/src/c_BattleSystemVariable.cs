/*
 * Keeps the damage values for weak point combos and picks one by the number of destroyed cracks.
 */
#region

using System;

#endregion
[Serializable]
public class c_BattleSystemVariable
{
    #region Public Methods

    /// <summary>
    /// Negative counts throw. Counts of 1, 2 and 3 map to the matching field, and every other
    /// count, including 0, returns CharacterWeakComboPerDamage4, so a count of 7 gives the fourth
    /// value.
    /// </summary>
    public int GetWeakComboPerDamage(int destroyedCrackCount)
    {
        if (destroyedCrackCount < 0)
            throw new Exception(YYY.With("Invalid Destroyed Crack Count :{0}", destroyedCrackCount));

        if (destroyedCrackCount == 1)
            return CharacterWeakComboPerDamage1;

        if (destroyedCrackCount == 2)
            return CharacterWeakComboPerDamage2;

        if (destroyedCrackCount == 3)
            return CharacterWeakComboPerDamage3;

        return CharacterWeakComboPerDamage4;
    }

    #endregion Public Methods

    #region Public Fields

    public int CharacterWeakComboPerDamage1;
    public int CharacterWeakComboPerDamage2;
    public int CharacterWeakComboPerDamage3;
    public int CharacterWeakComboPerDamage4;

    #endregion Public Fields
}
