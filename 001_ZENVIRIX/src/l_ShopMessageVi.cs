/*
 * Stores rows of a Vietnamese shop message table, each with a product id and three text fields, in
 * the static List after parsing them from CSV. The static secureHashedValue holds a seed XORed
 * with every row's ProductId. LoadFromCSV computes it during parsing, AddToForSecure and RemoveAt
 * adjust it, and verifySecure recalculates it from List to see whether the two still match. List
 * has to be filled, by LoadFromCSV or by assignment, before any of the other static methods run.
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
[Table("l_ShopMessageVi")]
public class l_ShopMessageVi {

	[PacketSerializeField,SerializeField]
	private int productId;
	[SerializeField,PacketSerializeField]
	private String productName;
	[SerializeField,PacketSerializeField]
	private String productDesc;
	[SerializeField,PacketSerializeField]
	private String productDetailDesc;
	/// <summary>
	/// Marks ProductId as the table key, with values coming from the data and not from database
	/// generation.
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
	/// Recomputes seed XOR every row's ProductId over List and compares the result with the stored
	/// value. XOR is order-independent, so the result changes only if the set of ids changes
	/// without going through these methods.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(0xEDB88320 ^ typeof(l_ShopMessageVi).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	/// <summary>
	/// Updating the value before List.Add keeps the two in agreement at O(1) cost; List must
	/// already exist.
	/// </summary>
	public static void AddToForSecure(l_ShopMessageVi a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// An index equal to or beyond Count is ignored, while a negative one makes List.RemoveAt
	/// throw. After a removal the value is rebuilt in full from the seed over the remaining rows.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx)
		{
			return;
		}

		List.RemoveAt(idx);

		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ShopMessageVi).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_ShopMessageVi> List
	{
		get;
		set;
	}

	/// <summary>
	/// The header gives each column name its position, so fields are looked up by name and their
	/// order is free; for a duplicated name, the last position wins. Parsing stops at the first
	/// empty line, so any rows after a blank line are not loaded. List is swapped in only after the
	/// loop, so an exception leaves the previous rows with a partly rebuilt checksum.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		var ret = new List<l_ShopMessageVi>();
		using (var reader = new StringReader(csv))
		{
			string heder = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			{
				int idx = 0;
				heder.Split(',').ToList().ForEach(s =>{posDic[s] = idx;++idx;});
			}

			// Seeds the running value with the same expression used by verifySecure and RemoveAt.
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ShopMessageVi).Name.GetHashCode());
			while(true)
			{
				string heder2 = reader.ReadLine();
				if(string.IsNullOrEmpty(heder2))
				{
					break;
				}
				var row = new l_ShopMessageVi();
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
	/// A line is split on every comma, so text cells carry "{comma}" for a literal comma and get it
	/// back here. An id cell that is empty or not a number throws FormatException, and a row with
	/// too few cells throws IndexOutOfRangeException.
	/// </summary>
	private static void SetFieldValues(l_ShopMessageVi row,Dictionary<string, int> posDic,string[] values)
	{
		row.ProductId = Convert.ToInt32(values[posDic["ProductId"]]);
		// Kept in step with calcSecureHashedRow; the two must XOR the same fields.
		secureHashedValue ^= (uint)row.ProductId;
		row.ProductName = values[posDic["ProductName"]].Replace("{comma}", ",");
		row.ProductDesc = values[posDic["ProductDesc"]].Replace("{comma}", ",");
		row.ProductDetailDesc = values[posDic["ProductDetailDesc"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// A negative id wraps in the default unchecked cast, so -2 becomes 0xFFFFFFFE. Two equal ids
	/// cancel each other, which leaves the value unchanged.
	/// </summary>
	private static uint calcSecureHashedRow(l_ShopMessageVi row,uint a_hashValue)
	{
		a_hashValue ^= (uint)row.ProductId;
		return a_hashValue;
	}
}
