/*
 * Holds a table of Id and Text rows as a static List parsed from comma-separated text, with the
 * same checksum methods as the other tables. No column feeds the checksum: calcSecureHashedRow
 * returns its input and SetFieldValues XORs nothing. The checksum therefore stays at the seed
 * built in LoadFromCSV.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System;

[Serializable]
[Table("l_SystemMessageCN")]
public class l_SystemMessageCN
{
	public l_SystemMessageCN() { }


	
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
	private string	 		text; 
	public string	 		Text
	{
		get { return text; }
		set
		{
			text = value;
		}
	}



	/// <summary>
	/// After LoadFromCSV this equals the seed, and AddToForSecure leaves it unchanged, so
	/// verifySecure stays true however the rows change.
	/// </summary>
	static uint secureHashedValue = 0;

	static public bool verifySecure() {
		uint oghash = unchecked((uint)(-306674912)) ^ (uint)System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.GetHashCode();
		return secureHashedValue == calcSecureHashed(oghash);
	}

	static public void AddToForSecure(l_SystemMessageCN a_item) {
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	static public void RemoveAt(int idx) {
		if (List.Count <= idx)
			return;
		List.RemoveAt(idx);
		secureHashedValue = unchecked((uint)(-306674912)) ^ (uint)System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	

	public static List<l_SystemMessageCN> List { get; set; }

	/// <summary>
	/// The header must name both the Id and Text columns. Other columns are ignored.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		List<l_SystemMessageCN> ret = new List<l_SystemMessageCN>();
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
				// Stops at the first empty line.
				if(string.IsNullOrEmpty(line))
					break;
                
				l_SystemMessageCN row = new l_SystemMessageCN();
				SetFieldValues(row, posDic, line.Split(','));

				ret.Add(row);
			}


		}
		List = ret;
	}

	static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach(delegate(l_SystemMessageCN row) {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	static void SetFieldValues(l_SystemMessageCN row, Dictionary<string, int> posDic, string[] values)
	{
		
		row.Id		= Convert.ToInt32(values[posDic["Id"]]);
		
		// {comma} stands in for commas because each line is split on every comma. A Text with a
		// literal comma would be cut off at that comma.
		row.Text		= values[posDic["Text"]].Replace("{comma}", ",");

	}
	/// <summary>
	/// Returns a_hashValue unchanged, so calcSecureHashed returns its start value for any List.
	/// </summary>
	static uint calcSecureHashedRow(l_SystemMessageCN row, uint a_hashValue) {
		return a_hashValue;
	}

}
