/*
 * Serializable character record that adds join streak, last join time, level and experience; the
 * constructor allocates the look info.
 */
using System;

[Serializable]
public class NetCharacterInfo : NetSimpleCharacterInfo
{
    public int successive_join;
    public DateTime last_join_dt;
    public byte level;
    public int exp;
    public NetLookInfo netLookInfo;

    public NetCharacterInfo()
    {
        netLookInfo = new NetLookInfo();
    }
}
