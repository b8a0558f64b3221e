/*
 * Holds guild level rows, each with a level, the experience and guild gold it needs, a member
 * count and guild points, loaded from CSV into the static List. LoadFromCSV maps header names to
 * columns and seeds secureHashedValue. It then parses each line through SetFieldValues, which XORs
 * every parsed value into that check. calcSecureHashedRow XORs the same five values, so
 * verifySecure, which refolds List onto the seed, returns true after a load. Changing a single int
 * field through its setter makes it return false. List must be set before verifySecure,
 * AddToForSecure or RemoveAt are called.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using System.IO;

[System.Serializable]
[Table("l_Guild")]
public class l_Guild
{

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int level;

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int needExp;

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private long needGuildGold;

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int guildMember;

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int getGuildPoint;


    /// <summary>
    /// Running XOR check. LoadFromCSV seeds it, SetFieldValues folds in each parsed row, and
    /// AddToForSecure folds in added rows.
    /// </summary>
    private static  uint secureHashedValue = 0;

    [KeyAttribute]
    [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
    [Column(Order = 0)]
    public int Level {
        get
        {
            return this.level;
        }   
        set
        {
            this.level = value;
        }

    }

    public int NeedExp {
        get
        {
            return this.needExp;
        }   
        set
        {
            this.needExp = value;
        }

    }

    public long NeedGuildGold {
        get
        {
            return this.needGuildGold;
        }   
        set
        {
            this.needGuildGold = value;
        }

    }

    public int GuildMember {
        get
        {
            return this.guildMember;
        }   
        set
        {
            this.guildMember = value;
        }

    }

    public int GetGuildPoint {
        get
        {
            return this.getGuildPoint;
        }   
        set
        {
            this.getGuildPoint = value;
        }

    }

    public static bool verifySecure()
    {
        uint hash = (uint)(-306674912 ^ typeof(l_Guild).Name.GetHashCode());
        // XOR does not depend on order, so refolding List equals the fold done field by field
        // while parsing.
        return (secureHashedValue == calcSecureHashed(hash));
    }
    public static void AddToForSecure(l_Guild a_item)
    {
        // Folds the row in before appending it, so the check still matches verifySecure with this
        // row included.
        secureHashedValue = (calcSecureHashedRow(a_item, secureHashedValue));
        List.Add(a_item);
    }
    public static void RemoveAt(int idx)
    {
        // Only indices below Count are removed. A negative index reaches List.RemoveAt and throws.
        if (List.Count > idx)
        {
            List.RemoveAt(idx);
            // The check is rebuilt from the seed over the remaining rows rather than by XORing the
            // removed row out.
            secureHashedValue = (uint)(-306674912 ^ typeof(l_Guild).Name.GetHashCode());
            secureHashedValue = calcSecureHashed(secureHashedValue);
        }
    }

    public static List<l_Guild> List
    {
        set; get;
    }

	public static void LoadFromCSV(String csv)
	{
		List<l_Guild> ret = new List<l_Guild>();
		using (StringReader sr = new StringReader(csv)) {
			string firstLn = sr.ReadLine ();
			Dictionary<string, int> posDic = new Dictionary<string, int> ();
			int lnIdx = 0;
			// For example, "Level,NeedExp,NeedGuildGold,GuildMember,GetGuildPoint" maps Level to 0
			// through GetGuildPoint to 4. Any column order works.
			firstLn.Split (',').ToList ().ForEach (s => posDic [s] = lnIdx++);

			// The seed is set before any row is parsed, because SetFieldValues XORs into
			// secureHashedValue directly.
			secureHashedValue = (uint)(-306674912 ^ typeof(l_Guild).Name.GetHashCode());
			while (true) {
				string line = sr.ReadLine ();
				// A blank line ends the table.
				if (string.IsNullOrEmpty (line)) {
					break;
				}
				l_Guild row = new l_Guild ();
				SetFieldValues (row, posDic, line.Split (','));
				ret.Add (row);
			}
		}
		// If parsing throws, List keeps the old rows while secureHashedValue already holds partial
		// new folds.
		List = ret;
	}
	private static uint calcSecureHashed(uint a_hashValue)
	{
        List.ForEach(row => {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	private static void SetFieldValues(l_Guild row, Dictionary<string,int> posDic, string[] values)
	{
        row.Level=System.Convert.ToInt32(values[posDic["Level"]]);
        // A negative int is reinterpreted as its uint bits when folded. For example, -1 becomes
        // 0xFFFFFFFF.
        secureHashedValue ^= (uint)row.Level;
        row.NeedExp=System.Convert.ToInt32(values[posDic["NeedExp"]]);
        secureHashedValue ^= (uint)row.NeedExp;
        // NeedGuildGold is parsed as a 64-bit value, and a missing column or non-numeric text
        // throws.
        row.NeedGuildGold=System.Convert.ToInt64(values[posDic["NeedGuildGold"]]);
        // The long does not fit in 32 bits, so it is folded through GetHashCode, the same way
        // calcSecureHashedRow does.
        secureHashedValue ^= (uint)row.NeedGuildGold.GetHashCode();
        row.GuildMember=System.Convert.ToInt32(values[posDic["GuildMember"]]);
        secureHashedValue ^= (uint)row.GuildMember;
        row.GetGuildPoint=System.Convert.ToInt32(values[posDic["GetGuildPoint"]]);
        secureHashedValue ^= (uint)row.GetGuildPoint;
	}


    private static uint calcSecureHashedRow(l_Guild row, uint a_hashValue)
    {
	    // Must fold the same five values as SetFieldValues. For example, Level 1, NeedExp 100,
	    // GuildMember 10 and GetGuildPoint 5 give 1^100=101, 101^10=111 and 111^5=106, and the
	    // gold hash is then XORed in.
	    a_hashValue ^= (uint)row.Level;
	    a_hashValue ^= (uint)row.NeedExp;
	    a_hashValue ^= (uint)row.NeedGuildGold.GetHashCode();
	    a_hashValue ^= (uint)row.GuildMember;
	    a_hashValue ^= (uint)row.GetGuildPoint;
	    return a_hashValue;
    }
}
