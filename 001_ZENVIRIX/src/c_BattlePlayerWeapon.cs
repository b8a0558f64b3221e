/*
 * Holds one player's weapon stats for battle: magazine, reload, recoil, aim and gyro values,
 * damage bonuses by hit location, and aim cancel values. snapHash folds a subset of these into a
 * running hash, and WeakDmgIncPercent returns the five weak point bonuses as an array.
 */
#region

using System;

#endregion
[Serializable]
public class c_BattlePlayerWeapon
{
    #region Public Constructors

    public c_BattlePlayerWeapon()
    {
    }

    #endregion Public Constructors

    #region Public Fields
    /// <summary>
    /// The array is built from the five fields on the first read and then cached. Later changes to
    /// WeakDmgIncPercent1 to 5 do not show up in the returned array, and any caller that writes
    /// into the array changes the cache.
    /// </summary>
    public int[] WeakDmgIncPercent
    {
        get
        {
            if (WeakDmgIncPercents == null)
            {
                WeakDmgIncPercents = new int[] { WeakDmgIncPercent1, WeakDmgIncPercent2, WeakDmgIncPercent3, WeakDmgIncPercent4, WeakDmgIncPercent5 };
            }
            return WeakDmgIncPercents;
        }
    }

    public long playerId;
    public int WeaponId;
    public ItemSubCategory weaponCategory;
    public int MaxMag;

    public int PullingTime;
    public int ReloadTime;
    public int MaxAimFOV;
    public int ZoomOutSpeed;
    public int RecoilAngle;
    public int CBRecoilStability;
    public int CBRecoilRCV;
    public int RecoilDirect;
    public int RecoilTimeMSec;
    public int RecoverTimeMSec;
    public int CBRecoilRCVTime;

    public int gyroSensMinZoomX;
    public int gyroSensMinZoomY;
    public int gyroSensMaxZoomX;
    public int gyroSensMaxZoomY;
    public int aimAccelerationX;
    public int aimAccelerationY;

    public int MaxAimDuration;
    public int MaxUnstableAimDuration;
    public int RapidTime;

    public int HeadDmgIncPercent;
    public int BodyDmgIncPercent;

    public int WeakDmgIncPercent1;
    public int WeakDmgIncPercent2;
    public int WeakDmgIncPercent3;
    public int WeakDmgIncPercent4;
    public int WeakDmgIncPercent5;
    /// <summary>
    /// Holds the cached array for the property above and stays null until that property is first
    /// read.
    /// </summary>
    private int[] WeakDmgIncPercents;
    public int HorseHeadDmgIncPercent;
    public int HorseBodyDmgIncPercent;

    public int StunTime;

    public int BaseOptionValueMin;
    public int BaseOptionValueMax;
    public int AimCancelRate;
    public int AimCancelDefRate;
    public int AimCancelAngle;
    public int AimCancelTime;
    public int RandomDmgRate;

    #endregion Public Fields

    #region Public Methods
    
    /// <summary>
    /// XORs 21 fields into hv, then swaps the 16-bit halves. The damage percents, CBRecoil values,
    /// base option values, and the aim cancel rate, defense rate and angle are left out, so they do
    /// not change the hash. The order of the XORs among these fields does not affect the result.
    /// </summary>
    public void snapHash(ref uint hv)
    {
        hv = hv ^ (uint)this.MaxMag;
        hv = hv ^ (uint)this.PullingTime;
        hv = hv ^ (uint)this.ReloadTime;
        hv = hv ^ (uint)this.MaxAimFOV;
        hv = hv ^ (uint)this.ZoomOutSpeed;
        hv = hv ^ (uint)this.RecoilAngle;
        hv = hv ^ (uint)this.RecoilDirect;
        hv = hv ^ (uint)this.RecoilTimeMSec;
        hv = hv ^ (uint)this.RecoverTimeMSec;
        hv = hv ^ (uint)this.gyroSensMinZoomX;
        hv = hv ^ (uint)this.gyroSensMinZoomY;
        hv = hv ^ (uint)this.gyroSensMaxZoomX;
        hv = hv ^ (uint)this.gyroSensMaxZoomY;
        hv = hv ^ (uint)this.aimAccelerationX;
        hv = hv ^ (uint)this.aimAccelerationY;
        hv = hv ^ (uint)this.MaxAimDuration;
        hv = hv ^ (uint)this.MaxUnstableAimDuration;
        hv = hv ^ (uint)this.RapidTime;
        hv = hv ^ (uint)this.StunTime;
        hv = hv ^ (uint)this.AimCancelTime;
        hv = hv ^ (uint)this.RandomDmgRate;
        hv = ((hv << 16) & 0xFFFF0000) | ((hv >> 16) & 0x0000FFFF);
    }

    #endregion Public Methods
}
