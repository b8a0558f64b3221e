/*
 * A grade table with Name and AssetName text columns and PromotionWinPoint and AssetGroup integer
 * columns is loaded from CSV into the static List and uses the same XOR checksum scheme as
 * l_BattleField. Only PromotionWinPoint and AssetGroup enter the checksum. Editing Id, Name or
 * AssetName therefore leaves verifySecure true.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZENVIRIX;
using Random = UnityEngine.Random;

[System.Serializable]
[Table ("l_BattleGrade")]
public class l_BattleGrade
{
  
    //	컬럼: 0
    [SerializeField]
    [PacketSerializeField]
    private int  id ;

    //	컬럼: name
    [PacketSerializeField]
    [SerializeField]
    private string  name ;

    //	컬럼: promotionWinPoint
    [SerializeField]
    [PacketSerializeField]
    private int  promotionWinPoint ;

    //	컬럼: assetGroup
    [PacketSerializeField]
    [SerializeField]
    private int  assetGroup ;

    //	컬럼: assetName
    [PacketSerializeField]
    [SerializeField]
    private string  assetName ;

    private static uint secureHashedValue;
    


    
	public l_BattleGrade()
		{
		} 
    
	[Key]
	[Column(Order=0)]
	public int Id
	{
		get { return id; }
		set{  
			id = value;
			}
	}

			
	public string Name
	{
		get { return name; }
		set{  
			name = value;
			}
	}

			
	public int PromotionWinPoint
	{
		get { return promotionWinPoint; }
		set{  
			promotionWinPoint = value;
			}
	}

			
	public int AssetGroup
	{
		get { return assetGroup; }
		set{  
			assetGroup = value;
			}
	}

			
	public string AssetName
	{
		get { return assetName; }
		set{  
			assetName = value;
			}
	}

			
	

	
	
	/// <summary>
	/// Compares the stored checksum with seed XOR PromotionWinPoint XOR AssetGroup over all rows in
	/// List. Example: rows (10, 2) and (20, 2) give seed^10^2^20^2, which equals seed^10^20,
	/// because the two AssetGroup values cancel out.
	/// </summary>
	public static bool verifySecure () {

		uint fnv = (uint) (unchecked((int)0xEDB88320 ^ typeof(l_BattleGrade).Name.GetHashCode()));
		return secureHashedValue == calcSecureHashed( fnv );
	}

	public static void AddToForSecure(l_BattleGrade a_item) {


		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );

		List.Add (a_item);
	}

	/// <summary>
	/// A negative idx passes this guard and makes List.RemoveAt throw. After a removal the checksum
	/// is rebuilt from the seed over the remaining rows.
	/// </summary>
	public static void RemoveAt(int idx) {

		if(List.Count <= idx )
			return;

		List.RemoveAt (idx);

		// rebuild secure hashcode
		secureHashedValue = (uint) ( unchecked((int)0xEDB88320 ^ typeof(l_BattleGrade).Name.GetHashCode() ));
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}


	
	public static List<l_BattleGrade> List{ get ; set ; }

	public static void LoadFromCSV(string csv) {
		List<l_BattleGrade> newList = new List<l_BattleGrade>();

		using (var reader = new StringReader (csv)) {
			string line = reader.ReadLine ();

			var posDic = new Dictionary<string, int> ();
			int i = 0;
 				line.Split (',').ToList ().ForEach (s => {
				posDic[s] = i++;
			});
			// Set before the loop, because SetFieldValues XORs into this field row by row.
			secureHashedValue = (uint) ( unchecked((int)0xEDB88320 ^ typeof(l_BattleGrade).Name.GetHashCode() ));
			while(true) {
				string readData = reader.ReadLine();
				if(string.IsNullOrEmpty(readData))
					break;
				
				var instance = new l_BattleGrade();
				SetFieldValues (instance, posDic, readData.Split (','));
				newList.Add (instance);
			}
		}

		List = newList;
	}

	private static uint calcSecureHashed(uint a_hashValue) {

		List.ForEach( (l_BattleGrade row) => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}

	/// <summary>
	/// Text columns are copied with {comma} turned back into commas and take no part in the
	/// checksum; only the two integer columns are XORed in, matching calcSecureHashedRow.
	/// </summary>
	private static void SetFieldValues(l_BattleGrade row, Dictionary<string, int> posDic, string[] values) {

		row.Id = Convert.ToInt32 (values [posDic["Id"]]);

		row.Name = values [posDic["Name"]].Replace("{comma}", ",");

		row.PromotionWinPoint = Convert.ToInt32 (values [posDic["PromotionWinPoint"]]);
		secureHashedValue ^= (uint)row.PromotionWinPoint;

		row.AssetGroup = Convert.ToInt32 (values [posDic["AssetGroup"]]);
		secureHashedValue ^= (uint)row.AssetGroup;

		row.AssetName = values [posDic["AssetName"]].Replace("{comma}", ",");

	}

	/// <summary>
	/// Must cover the same two columns that SetFieldValues XORs, or the checksum from a load and
	/// its recomputation will disagree.
	/// </summary>
	private static uint calcSecureHashedRow(l_BattleGrade row, uint a_hashValue) {
				
		a_hashValue ^= (uint)row.PromotionWinPoint;
		
		a_hashValue ^= (uint)row.AssetGroup;
		
		return a_hashValue;
	}

 }//end of class
