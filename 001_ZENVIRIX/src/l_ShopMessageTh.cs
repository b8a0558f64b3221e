/*
 * Holds rows of a Thai shop message table, each a product id with a name, a short description and
 * a detailed description, parsed from CSV into the shared static List. Next to the list it keeps
 * secureHashedValue, an XOR of a seed and every row's ProductId. LoadFromCSV builds that value
 * while parsing, AddToForSecure and RemoveAt keep it in step, and verifySecure recomputes it from
 * List and compares. LoadFromCSV, or an assignment to List, must come before the other static
 * methods, since they all read List.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using UnityEngine.SceneManagement;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;




[Serializable]
[Table("l_ShopMessageTh")]
public class l_ShopMessageTh {

	[SerializeField ,PacketSerializeField]
	private int productId;
	[PacketSerializeField,SerializeField]
	private String productName;
	[PacketSerializeField,SerializeField]
	private String productDesc;
	[PacketSerializeField,SerializeField]
	private String productDetailDesc;
	/// <summary>
	/// [Key] with DatabaseGeneratedOption.None makes ProductId the table key, with its value taken
	/// from the data and not generated by a database.
	/// </summary>
	[Column(Order = 0)]
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	public int ProductId {
		get{return productId;}
		set{productId=value;}
	}

	public String ProductName {
		get{return productName;}
		set{productName=value;}
	}

	public String ProductDesc {
		get{return productDesc;}
		set{productDesc=value;}
	}

	public String ProductDetailDesc {
		get{return productDetailDesc;}
		set{productDetailDesc=value;}
	}



	/************************************************************************/
	/* Static Things                                                        */
	/************************************************************************/
	private static uint secureHashedValue = 0;

	/// <summary>
	/// Rebuilds the checksum from the seed over the rows now in List and returns true when it
	/// equals the running value. XOR ignores order, so reordering List keeps the result true, but
	/// changing a row's ProductId in place makes it false.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(0xEDB88320 ^ typeof(l_ShopMessageTh).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	/// <summary>
	/// Folds the new row into the running value before appending, so verifySecure stays true
	/// without a full rebuild; List must already be set.
	/// </summary>
	public static void AddToForSecure(l_ShopMessageTh a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// An idx at or past Count returns with nothing changed; a negative idx passes this check and
	/// List.RemoveAt throws ArgumentOutOfRangeException.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx)
		{
			return;
		}

		List.RemoveAt(idx);

		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ShopMessageTh).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_ShopMessageTh> List
	{
		get;
		set;
	}

	/// <summary>
	/// Maps each header name to its column index, so columns may come in any order and extra
	/// columns are ignored; a repeated name keeps its last index. Each later line becomes one row,
	/// up to the first empty line or the end of the text. List is replaced only after every row
	/// parses, so a row that throws leaves the old List in place while secureHashedValue already
	/// holds a partial sum.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		var ret = new List<l_ShopMessageTh>();
		using (var reader = new StringReader(csv))
		{
			string heder = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			{
				int idx = 0;
				heder.Split(',').ToList().ForEach(s =>{posDic[s] = idx;++idx;});
			}

			// Resets the running value to the same seed expression that verifySecure and RemoveAt
			// use, before SetFieldValues XORs each row's ProductId into it.
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ShopMessageTh).Name.GetHashCode());
			while(true)
			{
				string heder2 = reader.ReadLine();
				if(string.IsNullOrEmpty(heder2))
				{
					break;
				}
				var row = new l_ShopMessageTh();
				SetFieldValues(row, posDic, heder2.Split(','));
				ret.Add(row);
			}
		}

		List = ret;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>{
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}
	
	/// <summary>
	/// Lines are split on every comma, so text cells store literal commas as "{comma}" and get them
	/// back here. A header without one of these four names throws KeyNotFoundException, a short row
	/// throws IndexOutOfRangeException, and an empty id cell throws FormatException.
	/// </summary>
	private static void SetFieldValues(l_ShopMessageTh row,Dictionary<string, int> posDic,string[] values)
	{
		row.ProductId = Convert.ToInt32(values[posDic["ProductId"]]);
		// This XOR must cover the same fields as calcSecureHashedRow, or verifySecure fails right
		// after a load.
		secureHashedValue ^= (uint)row.ProductId;
		row.ProductName = values[posDic["ProductName"]].Replace("{comma}", ",");
		row.ProductDesc = values[posDic["ProductDesc"]].Replace("{comma}", ",");
		row.ProductDetailDesc = values[posDic["ProductDetailDesc"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// In the default unchecked context an id of -1 contributes 0xFFFFFFFF. Two rows with equal ids
	/// cancel out: seed ^ 7 ^ 7 gives back the seed.
	/// </summary>
	private static uint calcSecureHashedRow(l_ShopMessageTh row,uint a_hashValue)
	{
		a_hashValue ^= (uint)row.ProductId;
		return a_hashValue;
	}
}
