/*
 * Holds a table of integer rows parsed from comma-separated text into the static List. While
 * LoadFromCSV reads rows, SetFieldValues XORs every integer field but Id into secureHashedValue.
 * The starting value is a seed built from a fixed constant and the class name's hash code.
 * AddToForSecure, RemoveAt and verifySecure use calcSecureHashedRow over the same eleven fields.
 * The stored value and a fresh recompute therefore agree as long as rows change only through these
 * methods. List is null until LoadFromCSV runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System;

[Serializable]
[Table("l_SurvivalTimedRentGearSet")]
public class l_SurvivalTimedRentGearSet
{
	public l_SurvivalTimedRentGearSet() { }


	
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		id; 
	/// <summary>
	/// Id is parsed but excluded from the checksum.
	/// </summary>
	[Key]
	[Column(Order = 0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int	 		Id
	{
		get { return id; }
		set
		{
			id = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		setNameId; 
	public int	 		SetNameId
	{
		get { return setNameId; }
		set
		{
			setNameId = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		weaponId; 
	public int	 		WeaponId
	{
		get { return weaponId; }
		set
		{
			weaponId = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		helmetId; 
	public int	 		HelmetId
	{
		get { return helmetId; }
		set
		{
			helmetId = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		armorID; 
	public int	 		ArmorID
	{
		get { return armorID; }
		set
		{
			armorID = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		graveId; 
	public int	 		GraveId
	{
		get { return graveId; }
		set
		{
			graveId = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		shoesId; 
	public int	 		ShoesId
	{
		get { return shoesId; }
		set
		{
			shoesId = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		accId; 
	public int	 		AccId
	{
		get { return accId; }
		set
		{
			accId = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		mountId; 
	public int	 		MountId
	{
		get { return mountId; }
		set
		{
			mountId = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		usePeriod; 
	public int	 		UsePeriod
	{
		get { return usePeriod; }
		set
		{
			usePeriod = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		costType; 
	public int	 		CostType
	{
		get { return costType; }
		set
		{
			costType = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		costAmount; 
	public int	 		CostAmount
	{
		get { return costAmount; }
		set
		{
			costAmount = value;
		}
	}



	/// <summary>
	/// Static, so it is not serialized with the rows. LoadFromCSV and RemoveAt rebuild it, and
	/// AddToForSecure advances it.
	/// </summary>
	static uint secureHashedValue = 0;

	/// <summary>
	/// Returns true right after a load, because the seed and the per-row XORs match those
	/// LoadFromCSV applied. With an empty List it compares the seed alone.
	/// </summary>
	static public bool verifySecure() {
		uint oghash = unchecked((uint)(-306674912)) ^ (uint)System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.GetHashCode();
		return secureHashedValue == calcSecureHashed(oghash);
	}

	/// <summary>
	/// The checksum is updated first and then the row is appended. List must already be set.
	/// </summary>
	static public void AddToForSecure(l_SurvivalTimedRentGearSet a_item) {
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// Instead of XORing the removed row back out, it recomputes from the seed. For example,
	/// removing idx 0 from a three-row list leaves a result that covers the two remaining rows.
	/// </summary>
	static public void RemoveAt(int idx) {
		if (List.Count <= idx)
			return;
		List.RemoveAt(idx);
		secureHashedValue = unchecked((uint)(-306674912)) ^ (uint)System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	

	public static List<l_SurvivalTimedRentGearSet> List { get; set; }

	/// <summary>
	/// The text needs a header line that names every column SetFieldValues reads. Extra columns are
	/// ignored.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		List<l_SurvivalTimedRentGearSet> ret = new List<l_SurvivalTimedRentGearSet>();
		using(StringReader sr = new StringReader(csv))
		{
			string header = sr.ReadLine();
			Dictionary<string, int> 
				posDic = new Dictionary<string, int>();
			int posIdx = 0;
			header.Split(',').ToList().ForEach(delegate(string s) { posDic[s] = posIdx++; });                   

			// 아래에서 부터 Contents 입니다.
			secureHashedValue = unchecked((uint)(-306674912)) ^ (uint)System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.GetHashCode();

			while(true)
			{
				// 1줄을 읽어들임
				string line = sr.ReadLine();
				// IsNullOrEmpty covers both the end of the text (null) and a blank line, so either
				// one ends the table.
				if(string.IsNullOrEmpty(line))
					break;
                
				l_SurvivalTimedRentGearSet row = new l_SurvivalTimedRentGearSet();
				SetFieldValues(row, posDic, line.Split(','));

				ret.Add(row);
			}


		}
		List = ret;
	}

	/// <summary>
	/// Folds the rows into a_hashValue one by one. The closure updates the captured parameter, and
	/// that final value is returned.
	/// </summary>
	static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach(delegate(l_SurvivalTimedRentGearSet row) {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	/// <summary>
	/// Each value is XORed in right after it is set, which gives the same result
	/// calcSecureHashedRow would give for the row.
	/// </summary>
	static void SetFieldValues(l_SurvivalTimedRentGearSet row, Dictionary<string, int> posDic, string[] values)
	{
		
		row.Id		= Convert.ToInt32(values[posDic["Id"]]);
		
		row.SetNameId		= Convert.ToInt32(values[posDic["SetNameId"]]);
		secureHashedValue ^= (uint)row.SetNameId;
		
		row.WeaponId		= Convert.ToInt32(values[posDic["WeaponId"]]);
		secureHashedValue ^= (uint)row.WeaponId;
		
		row.HelmetId		= Convert.ToInt32(values[posDic["HelmetId"]]);
		secureHashedValue ^= (uint)row.HelmetId;
		
		row.ArmorID		= Convert.ToInt32(values[posDic["ArmorID"]]);
		secureHashedValue ^= (uint)row.ArmorID;
		
		row.GraveId		= Convert.ToInt32(values[posDic["GraveId"]]);
		secureHashedValue ^= (uint)row.GraveId;
		
		row.ShoesId		= Convert.ToInt32(values[posDic["ShoesId"]]);
		secureHashedValue ^= (uint)row.ShoesId;
		
		row.AccId		= Convert.ToInt32(values[posDic["AccId"]]);
		secureHashedValue ^= (uint)row.AccId;
		
		row.MountId		= Convert.ToInt32(values[posDic["MountId"]]);
		secureHashedValue ^= (uint)row.MountId;
		
		row.UsePeriod		= Convert.ToInt32(values[posDic["UsePeriod"]]);
		secureHashedValue ^= (uint)row.UsePeriod;
		
		row.CostType		= Convert.ToInt32(values[posDic["CostType"]]);
		secureHashedValue ^= (uint)row.CostType;
		
		row.CostAmount		= Convert.ToInt32(values[posDic["CostAmount"]]);
		secureHashedValue ^= (uint)row.CostAmount;

	}
	/// <summary>
	/// Example: seed S and a row with WeaponId 3, HelmetId 5 and the rest 0 gives S ^ 3 ^ 5 = S ^
	/// 6. Values from different fields combine freely, so only the XOR of all the fields is
	/// tracked.
	/// </summary>
	static uint calcSecureHashedRow(l_SurvivalTimedRentGearSet row, uint a_hashValue) {
		a_hashValue ^= (uint)row.SetNameId;
		a_hashValue ^= (uint)row.WeaponId;
		a_hashValue ^= (uint)row.HelmetId;
		a_hashValue ^= (uint)row.ArmorID;
		a_hashValue ^= (uint)row.GraveId;
		a_hashValue ^= (uint)row.ShoesId;
		a_hashValue ^= (uint)row.AccId;
		a_hashValue ^= (uint)row.MountId;
		a_hashValue ^= (uint)row.UsePeriod;
		a_hashValue ^= (uint)row.CostType;
		a_hashValue ^= (uint)row.CostAmount;
		return a_hashValue;
	}

}
