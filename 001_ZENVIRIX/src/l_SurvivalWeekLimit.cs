/*
 * Holds the survival week limit table as a static List parsed from comma-separated text. A running
 * XOR checksum is kept by LoadFromCSV, AddToForSecure and RemoveAt and rechecked by verifySecure.
 * Only the three integer columns other than Id feed the checksum. The string LimitId is stored but
 * not hashed, so changing it never affects verifySecure.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System;

[Serializable]
[Table("l_SurvivalWeekLimit")]
public class l_SurvivalWeekLimit
{
	public l_SurvivalWeekLimit() { }


	
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		id; 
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
	private int	 		limitDayType; 
	public int	 		LimitDayType
	{
		get { return limitDayType; }
		set
		{
			limitDayType = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		limitDay; 
	public int	 		LimitDay
	{
		get { return limitDay; }
		set
		{
			limitDay = value;
		}
	}

	/// <summary>
	/// String column: it is read from the CSV with {comma} turned back into commas, and it stays
	/// out of the checksum.
	/// </summary>
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private string	 		limitId; 
	public string	 		LimitId
	{
		get { return limitId; }
		set
		{
			limitId = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		limitNameId; 
	public int	 		LimitNameId
	{
		get { return limitNameId; }
		set
		{
			limitNameId = value;
		}
	}



	static uint secureHashedValue = 0;

	static public bool verifySecure() {
		uint oghash = unchecked((uint)(-306674912)) ^ (uint)System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.GetHashCode();
		return secureHashedValue == calcSecureHashed(oghash);
	}

	static public void AddToForSecure(l_SurvivalWeekLimit a_item) {
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// Skips indexes at or past Count, then rebuilds the checksum from the seed over the rows that
	/// are left.
	/// </summary>
	static public void RemoveAt(int idx) {
		if (List.Count <= idx)
			return;
		List.RemoveAt(idx);
		secureHashedValue = unchecked((uint)(-306674912)) ^ (uint)System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	

	public static List<l_SurvivalWeekLimit> List { get; set; }

	/// <summary>
	/// Each load resets secureHashedValue to the seed, so checksum state from an earlier load does
	/// not carry over.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		List<l_SurvivalWeekLimit> ret = new List<l_SurvivalWeekLimit>();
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
				// A blank line or the end of the text ends the table.
				if(string.IsNullOrEmpty(line))
					break;
                
				l_SurvivalWeekLimit row = new l_SurvivalWeekLimit();
				SetFieldValues(row, posDic, line.Split(','));

				ret.Add(row);
			}


		}
		List = ret;
	}

	static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach(delegate(l_SurvivalWeekLimit row) {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	static void SetFieldValues(l_SurvivalWeekLimit row, Dictionary<string, int> posDic, string[] values)
	{
		
		row.Id		= Convert.ToInt32(values[posDic["Id"]]);
		
		row.LimitDayType		= Convert.ToInt32(values[posDic["LimitDayType"]]);
		secureHashedValue ^= (uint)row.LimitDayType;
		
		row.LimitDay		= Convert.ToInt32(values[posDic["LimitDay"]]);
		secureHashedValue ^= (uint)row.LimitDay;
		
		// Lines are split on raw commas, so a comma inside LimitId must be written as {comma}. For
		// example, A{comma}B becomes A,B.
		row.LimitId		= values[posDic["LimitId"]].Replace("{comma}", ",");
		
		row.LimitNameId		= Convert.ToInt32(values[posDic["LimitNameId"]]);
		secureHashedValue ^= (uint)row.LimitNameId;

	}
	/// <summary>
	/// Must list the same fields SetFieldValues XORs in. A field added to one and not the other
	/// makes verifySecure fail after a load.
	/// </summary>
	static uint calcSecureHashedRow(l_SurvivalWeekLimit row, uint a_hashValue) {
		a_hashValue ^= (uint)row.LimitDayType;
		a_hashValue ^= (uint)row.LimitDay;
		a_hashValue ^= (uint)row.LimitNameId;
		return a_hashValue;
	}

}
