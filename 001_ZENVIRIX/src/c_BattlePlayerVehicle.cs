/*
 * Holds a player's vehicle values as integers and adds them to a snapshot hash.
 */
#region

using System;

#endregion
[Serializable]
public class c_BattlePlayerVehicle {

    #region Public Constructors

    public c_BattlePlayerVehicle()
    {
    }

    #endregion Public Constructors

    #region Public Fields

    public long playerId;
    public int acceleration;
    public int directionSwitch;
    public int speed;
    public int freezeDuration;

    #endregion Public Fields

    #region Public Methods

    /// <summary>
    /// Only directionSwitch, speed and freezeDuration are XORed in, and acceleration is left out.
    /// The halves are then swapped, as in the other snapHash steps.
    /// </summary>
    public void snapHash(ref uint hv)
    {
        hv = hv ^ (uint) this.directionSwitch;
        hv = hv ^ (uint) this.speed;
        hv = hv ^ (uint) this.freezeDuration;
        hv = ((hv << 16) & 0xFFFF0000) | ((hv >> 16) & 0x0000FFFF);
    }

    #endregion Public Methods
}
