/*
 * Loads Vietnamese guide messages, each an id, a title and a description, from CSV text into the
 * static List. The header tells LoadFromCSV where each named column sits. SetFieldValues then
 * fills one object per line, and the finished list replaces List. secureHashedValue is seeded
 * during the load, and verifySecure checks it against the seed folded over List. The row fold
 * changes nothing, so verification succeeds after a load. List must exist before the other static
 * methods run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using System.IO;

[System.Serializable]
[Table("l_GuideMessageVi")]
public class l_GuideMessageVi
{

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int id;

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private string guideTitle;

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private string desc;


    /// <summary>
    /// Check value compared by verifySecure. It is 0 until the first load.
    /// </summary>
    private static  uint secureHashedValue = 0;

    [KeyAttribute]
    [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
    [Column(Order = 0)]
    public int Id {
        get
        {
            return this.id;
        }   
        set
        {
            this.id = value;
        }

    }

    public string GuideTitle {
        get
        {
            return this.guideTitle;
        }   
        set
        {
            this.guideTitle = value;
        }

    }

    public string Desc {
        get
        {
            return this.desc;
        }   
        set
        {
            this.desc = value;
        }

    }

    public static bool verifySecure()
    {
        // Recomputes the seed that LoadFromCSV and RemoveAt store.
        uint hash = (uint)(-306674912 ^ typeof(l_GuideMessageVi).Name.GetHashCode());
        return (secureHashedValue == calcSecureHashed(hash));
    }
    public static void AddToForSecure(l_GuideMessageVi a_item)
    {
        // Folding this row leaves the check unchanged, and the row is then appended to List.
        secureHashedValue = (calcSecureHashedRow(a_item, secureHashedValue));
        List.Add(a_item);
    }
    public static void RemoveAt(int idx)
    {
        // The guard skips indices at or beyond Count. A negative index is passed through to
        // List.RemoveAt, which throws.
        if (List.Count > idx)
        {
            List.RemoveAt(idx);
            // Rebuilds the check over the rows that are left.
            secureHashedValue = (uint)(-306674912 ^ typeof(l_GuideMessageVi).Name.GetHashCode());
            secureHashedValue = calcSecureHashed(secureHashedValue);
        }
    }

    public static List<l_GuideMessageVi> List
    {
        set; get;
    }

	public static void LoadFromCSV(String csv)
	{
		List<l_GuideMessageVi> ret = new List<l_GuideMessageVi>();
		using (StringReader sr = new StringReader(csv)) {
			string firstLn = sr.ReadLine ();
			Dictionary<string, int> posDic = new Dictionary<string, int> ();
			int lnIdx = 0;
			// Header names are mapped to positions. For example, "GuideTitle,Desc,Id" gives
			// GuideTitle 0, Desc 1 and Id 2.
			firstLn.Split (',').ToList ().ForEach (s => posDic [s] = lnIdx++);

			secureHashedValue = (uint)(-306674912 ^ typeof(l_GuideMessageVi).Name.GetHashCode());
			while (true) {
				string line = sr.ReadLine ();
				// Stops at the first empty line or at the end of the text.
				if (string.IsNullOrEmpty (line)) {
					break;
				}
				l_GuideMessageVi row = new l_GuideMessageVi ();
				SetFieldValues (row, posDic, line.Split (','));
				ret.Add (row);
			}
		}
		// Assigned only after a full parse, so a failure leaves the old List in place.
		List = ret;
	}
	private static uint calcSecureHashed(uint a_hashValue)
	{
        // Walks List in order, and throws if List is null.
        List.ForEach(row => {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	private static void SetFieldValues(l_GuideMessageVi row, Dictionary<string,int> posDic, string[] values)
	{
        // A missing Id column or a non-numeric Id throws, which aborts the load.
        row.Id=System.Convert.ToInt32(values[posDic["Id"]]);
        // "{comma}" becomes ",", since literal commas would have split the field into two.
        row.GuideTitle=values[posDic["GuideTitle"]].Replace("{comma}", ",");
        row.Desc=values[posDic["Desc"]].Replace("{comma}", ",");
	}


    private static uint calcSecureHashedRow(l_GuideMessageVi row, uint a_hashValue)
    {
	    // Rows leave the check value unchanged.
	    return a_hashValue;
    }
}
