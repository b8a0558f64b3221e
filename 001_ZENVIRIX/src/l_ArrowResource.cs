/*
 * Holds per-skill projectile and UI asset names for bows and crossbows, with the whole table kept
 * in the static List parsed from CSV text. GetProjectileAssetName chooses the bow or crossbow
 * asset by weapon category. LoadFromCSV maps header names to positions, parses each line through
 * SetFieldValues, then replaces List. Meanwhile SkillId is XORed into a static checksum seeded
 * from the type name, which verifySecure recomputes over List; AddToForSecure and RemoveAt keep it
 * in step.
 */
using ZENVIRIX;
using Thrift.Protocol;
using Thrift.Transport;
using Hwal2;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Security;
using UnityEngine;

[Serializable()]
[Table("l_ArrowResource")]
public class l_ArrowResource
{
	[SerializeField]
	[PacketSerializeField]
	private int skillId;
	[SerializeField]
	[PacketSerializeField]
	private string bowProjectileAssetName;
	[SerializeField]
	[PacketSerializeField]
	private string uiBowButtonNormalColor;
	[SerializeField]
	[PacketSerializeField]
	private string uiBowBackgroundColor;
	[SerializeField]
	[PacketSerializeField]
	private string uiBowEffectName;
	[SerializeField]
	[PacketSerializeField]
	private string crossbowProjectileAssetName;
	[SerializeField]
	[PacketSerializeField]
	private string uiCrossbowButtonNormalColor;
	[SerializeField]
	[PacketSerializeField]
	private string uiCrossbowBackgroundSpriteName;
	[SerializeField]
	[PacketSerializeField]
	private string uiCrossbowEffectName;

	/// <summary>
	/// XOR of the seed and every row's SkillId. No string column takes part, so only SkillId values
	/// affect verifySecure.
	/// </summary>
	private static uint secureHashedValue;

        public string GetProjectileAssetName(ItemSubCategory weaponCategory)
        {
            return SelectByWeaponCategory(weaponCategory, BowProjectileAssetName, CrossbowProjectileAssetName);
        }
        
        /// <summary>
        /// Bow is tested before crossbow. A category that matches neither throws rather than
        /// returning a default.
        /// </summary>
        private string SelectByWeaponCategory(ItemSubCategory weaponCategory, string bowValue, string crossbowValue)
        {
            if (weaponCategory.IsBowType())
            {
                return bowValue;
            }
            else if (weaponCategory.IsCrossbowType())
            {
                return crossbowValue;
            }
            else
            {
                throw new Exception(YYY.With("Invalid Weapon Category:{0}", weaponCategory));
            }
        }


	[Column(Order = 0)]
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int SkillId
	{
		get{ return skillId;}
		set{ skillId = value;}
	}
	public string BowProjectileAssetName
	{
		get{ return bowProjectileAssetName;}
		set{ bowProjectileAssetName = value;}
	}
	public string UiBowButtonNormalColor
	{
		get{ return uiBowButtonNormalColor;}
		set{ uiBowButtonNormalColor = value;}
	}
	public string UiBowBackgroundColor
	{
		get{ return uiBowBackgroundColor;}
		set{ uiBowBackgroundColor = value;}
	}
	public string UiBowEffectName
	{
		get{ return uiBowEffectName;}
		set{ uiBowEffectName = value;}
	}
	public string CrossbowProjectileAssetName
	{
		get{ return crossbowProjectileAssetName;}
		set{ crossbowProjectileAssetName = value;}
	}
	public string UiCrossbowButtonNormalColor
	{
		get{ return uiCrossbowButtonNormalColor;}
		set{ uiCrossbowButtonNormalColor = value;}
	}
	public string UiCrossbowBackgroundSpriteName
	{
		get{ return uiCrossbowBackgroundSpriteName;}
		set{ uiCrossbowBackgroundSpriteName = value;}
	}
	public string UiCrossbowEffectName
	{
		get{ return uiCrossbowEffectName;}
		set{ uiCrossbowEffectName = value;}
	}

	/// <summary>
	/// Rebuilds the checksum from the seed over List. With one field per row, the result is the
	/// seed XORed with every SkillId: SkillIds 5 and 3 fold in as 5 ^ 3 = 6.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(typeof(l_ArrowResource).Name.GetHashCode() ^ unchecked((int)0xEDB88320));
		return (secureHashedValue == calcSecureHashed (hashValue));
	}

	/// <summary>
	/// Folds SkillId into the checksum, then appends, so List must be loaded first.
	/// </summary>
	public static void AddToForSecure(l_ArrowResource a_item)
	{
		l_ArrowResource.secureHashedValue = calcSecureHashedRow (a_item, secureHashedValue);
		l_ArrowResource.List.Add (a_item);
	}

	/// <summary>
	/// An index at or past Count is ignored. Otherwise the checksum is recomputed over the
	/// remaining rows.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (l_ArrowResource.List.Count <= idx) {
			return;
		}
		l_ArrowResource.List.RemoveAt (idx);
		l_ArrowResource.secureHashedValue = (uint)(typeof(l_ArrowResource).Name.GetHashCode() ^ unchecked((int)0xEDB88320));
		l_ArrowResource.secureHashedValue = calcSecureHashed (l_ArrowResource.secureHashedValue);
	}


	public static List<l_ArrowResource> List {get;set;}
	
	/// <summary>
	/// Values are split on every comma with no quoting, and a blank line or the end of the text
	/// stops reading. List is replaced only after all rows parse.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		List<l_ArrowResource> tmpList = new List<l_ArrowResource>();
		using (StringReader sr = new StringReader(csv))
		{
			string headerLine = sr.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int posCounter = 0;
			// 컬럼별 Position 분석. 헤더 분석.
			headerLine.Split(',').ToList().ForEach(s=>posDic[s] = posCounter++);
			// Resetting the seed here starts each load's checksum afresh.
			secureHashedValue = (uint)(typeof(l_ArrowResource).Name.GetHashCode() ^ unchecked((int)0xEDB88320));
			while (true) {
				string oneLine = sr.ReadLine();
				if (string.IsNullOrEmpty(oneLine)) {
					break;
				}
				var row = new l_ArrowResource();
				// 오브젝트에 CSV 값으로 설정
				row.SetFieldValues(posDic, oneLine.Split(','));
				tmpList.Add(row);
			}
		}
		l_ArrowResource.List = tmpList;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		// Row order does not matter here, since XOR commutes.
		l_ArrowResource.List.ForEach (row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return(a_hashValue);
	}




	/// <summary>
	/// A missing header name throws KeyNotFoundException and a non-numeric SkillId throws
	/// FormatException. Asset names pass through with {comma} restored to a comma.
	/// </summary>
	void SetFieldValues(Dictionary<string, int> posDic, string[] values)
	{
		// Table Definition csv 파일의 컬럼순대로 객체에 값을 입력하는 부분.

		this.SkillId = System.Convert.ToInt32(values[posDic["SkillId"]]);
		// Only SkillId feeds the checksum, matching calcSecureHashedRow.
		secureHashedValue ^= (uint)(this.SkillId);

		this.BowProjectileAssetName = values[posDic["BowProjectileAssetName"]].Replace("{comma}", ",");

		this.UiBowButtonNormalColor = values[posDic["UiBowButtonNormalColor"]].Replace("{comma}", ",");

		this.UiBowBackgroundColor = values[posDic["UiBowBackgroundColor"]].Replace("{comma}", ",");

		this.UiBowEffectName = values[posDic["UiBowEffectName"]].Replace("{comma}", ",");

		this.CrossbowProjectileAssetName = values[posDic["CrossbowProjectileAssetName"]].Replace("{comma}", ",");

		this.UiCrossbowButtonNormalColor = values[posDic["UiCrossbowButtonNormalColor"]].Replace("{comma}", ",");

		this.UiCrossbowBackgroundSpriteName = values[posDic["UiCrossbowBackgroundSpriteName"]].Replace("{comma}", ",");

		this.UiCrossbowEffectName = values[posDic["UiCrossbowEffectName"]].Replace("{comma}", ",");

	}
	
	/// <summary>
	/// Must fold the same fields as SetFieldValues, here only SkillId, or verifySecure fails right
	/// after a load.
	/// </summary>
	static uint calcSecureHashedRow(l_ArrowResource row, uint a_hashValue)
	{
		// Table Definition csv 파일의 컬럼 순서
		{
			a_hashValue ^= (uint)(row.SkillId);	// SkillId
		}

		return(a_hashValue);
	}

}

