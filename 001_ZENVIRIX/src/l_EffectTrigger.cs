/*
 * Loads the effect-trigger table from CSV. Each row has an integer Id and twenty-four text
 * columns: HUD and 3D names for shot, hit, miss, skill use, item use and pulling end, plus a
 * matching set with an Enemy prefix. The table has the same checksum methods as the other tables,
 * but neither SetFieldValues nor calcSecureHashedRow mixes in any field. The stored value
 * therefore stays at its seed, and verifySecure returns true for any loaded List.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using ZENVIRIX;

[Serializable]
[System.ComponentModel.DataAnnotations.Schema.Table("l_EffectTrigger")]
public class l_EffectTrigger
{
	/// <summary>
	/// No access modifier, which makes it private like the other fields.
	/// </summary>
	[PacketSerializeField]
	[SerializeField]
	int id;

	/// <summary>
	/// The twelve fields from shotHUD to pullingEnd3D are filled from columns of the same name with
	/// a capital first letter, e.g. ShotHUD. Note that HitHud and MissHud spell Hud, not HUD, and
	/// the CSV header must match that case exactly.
	/// </summary>
	[PacketSerializeField]
	[SerializeField]
	private 
	string shotHUD;

	[PacketSerializeField]
	[SerializeField]
	private 
	string shot3D;

	[PacketSerializeField]
	[SerializeField]
	private 
	string hitHud;

	[PacketSerializeField]
	[SerializeField]
	private 
	string hit3D;

	[PacketSerializeField]
	[SerializeField]
	private 
	string missHud;

	[PacketSerializeField]
	[SerializeField]
	private 
	string miss3D;

	[PacketSerializeField]
	[SerializeField]
	private 
	string useSkillHUD;

	[PacketSerializeField]
	[SerializeField]
	private 
	string useSkill3D;

	[PacketSerializeField]
	[SerializeField]
	private 
	string useItemHUD;

	[PacketSerializeField]
	[SerializeField]
	private 
	string useItem3D;

	[PacketSerializeField]
	[SerializeField]
	private 
	string pullingEndHUD;

	[PacketSerializeField]
	[SerializeField]
	private 
	string pullingEnd3D;

	/// <summary>
	/// These twelve Enemy-prefixed fields mirror the first twelve one for one, including the
	/// Hud/HUD spelling of the hit and miss pair.
	/// </summary>
	[PacketSerializeField]
	[SerializeField]
	private 
	string enemyShotHUD;

	[PacketSerializeField]
	[SerializeField]
	private 
	string enemyShot3D;

	[PacketSerializeField]
	[SerializeField]
	private 
	string enemyHitHud;

	[PacketSerializeField]
	[SerializeField]
	private 
	string enemyHit3D;

	[PacketSerializeField]
	[SerializeField]
	private 
	string enemyMissHud;

	[PacketSerializeField]
	[SerializeField]
	private 
	string enemyMiss3D;

	[PacketSerializeField]
	[SerializeField]
	private 
	string enemyUseSkillHUD;

	[PacketSerializeField]
	[SerializeField]
	private 
	string enemyUseSkill3D;

	[PacketSerializeField]
	[SerializeField]
	private 
	string enemyUseItemHUD;

	[PacketSerializeField]
	[SerializeField]
	private 
	string enemyUseItem3D;

	[PacketSerializeField]
	[SerializeField]
	private 
	string enemyPullingEndHUD;

	[PacketSerializeField]
	[SerializeField]
	private 
	string enemyPullingEnd3D;

	/// <summary>
	/// Only ever assigned the seed. Nothing is XORed into it for this table, since every row
	/// contributes nothing.
	/// </summary>
	private static uint secureHashedValue;


	/// <summary>
	/// Id is the key, with values taken from the data. Attribute order has no effect, so this
	/// matches the other tables' keys.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
	[System.ComponentModel.DataAnnotations.Schema.Column(Order=0)]
	[System.ComponentModel.DataAnnotations.Key]
	public int Id
	{
		get { return this.id; }
		set { this.id = value; }
	}
	public string ShotHUD
	{
		get { return this.shotHUD; }
		set { this.shotHUD = value; }
	}
	public string Shot3D
	{
		get { return this.shot3D; }
		set { this.shot3D = value; }
	}
	public string HitHud
	{
		get { return this.hitHud; }
		set { this.hitHud = value; }
	}
	public string Hit3D
	{
		get { return this.hit3D; }
		set { this.hit3D = value; }
	}
	public string MissHud
	{
		get { return this.missHud; }
		set { this.missHud = value; }
	}
	public string Miss3D
	{
		get { return this.miss3D; }
		set { this.miss3D = value; }
	}
	public string UseSkillHUD
	{
		get { return this.useSkillHUD; }
		set { this.useSkillHUD = value; }
	}
	public string UseSkill3D
	{
		get { return this.useSkill3D; }
		set { this.useSkill3D = value; }
	}
	public string UseItemHUD
	{
		get { return this.useItemHUD; }
		set { this.useItemHUD = value; }
	}
	public string UseItem3D
	{
		get { return this.useItem3D; }
		set { this.useItem3D = value; }
	}
	public string PullingEndHUD
	{
		get { return this.pullingEndHUD; }
		set { this.pullingEndHUD = value; }
	}
	public string PullingEnd3D
	{
		get { return this.pullingEnd3D; }
		set { this.pullingEnd3D = value; }
	}
	public string EnemyShotHUD
	{
		get { return this.enemyShotHUD; }
		set { this.enemyShotHUD = value; }
	}
	public string EnemyShot3D
	{
		get { return this.enemyShot3D; }
		set { this.enemyShot3D = value; }
	}
	public string EnemyHitHud
	{
		get { return this.enemyHitHud; }
		set { this.enemyHitHud = value; }
	}
	public string EnemyHit3D
	{
		get { return this.enemyHit3D; }
		set { this.enemyHit3D = value; }
	}
	public string EnemyMissHud
	{
		get { return this.enemyMissHud; }
		set { this.enemyMissHud = value; }
	}
	public string EnemyMiss3D
	{
		get { return this.enemyMiss3D; }
		set { this.enemyMiss3D = value; }
	}
	public string EnemyUseSkillHUD
	{
		get { return this.enemyUseSkillHUD; }
		set { this.enemyUseSkillHUD = value; }
	}
	public string EnemyUseSkill3D
	{
		get { return this.enemyUseSkill3D; }
		set { this.enemyUseSkill3D = value; }
	}
	public string EnemyUseItemHUD
	{
		get { return this.enemyUseItemHUD; }
		set { this.enemyUseItemHUD = value; }
	}
	public string EnemyUseItem3D
	{
		get { return this.enemyUseItem3D; }
		set { this.enemyUseItem3D = value; }
	}
	public string EnemyPullingEndHUD
	{
		get { return this.enemyPullingEndHUD; }
		set { this.enemyPullingEndHUD = value; }
	}
	public string EnemyPullingEnd3D
	{
		get { return this.enemyPullingEnd3D; }
		set { this.enemyPullingEnd3D = value; }
	}

	/// <summary>
	/// calcSecureHashed walks List, but each row returns the value unchanged, so the recompute
	/// equals the seed. The method returns true once LoadFromCSV has run and throws
	/// NullReferenceException while List is still null.
	/// </summary>
	public static bool verifySecure()
	{
		uint originValue = (uint)(-306674912 ^ typeof(l_EffectTrigger).Name.GetHashCode());
		return (secureHashedValue == calcSecureHashed(originValue));
	}

	/// <summary>
	/// The checksum is unchanged by the row; only the append has an effect.
	/// </summary>
	public static void AddToForSecure(l_EffectTrigger a_item)
	{
		secureHashedValue = l_EffectTrigger.calcSecureHashedRow(a_item, secureHashedValue);
		l_EffectTrigger.List.Add(a_item);
	}
	/// <summary>
	/// Indexes at or past Count are ignored. A negative index throws ArgumentOutOfRangeException
	/// from List.RemoveAt.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (l_EffectTrigger.List.Count <= idx)
			return;
		l_EffectTrigger.List.RemoveAt(idx);
		// Recomputing from the seed over the remaining rows yields the seed again.
		l_EffectTrigger.secureHashedValue = (uint)(-306674912 ^ typeof(l_EffectTrigger).Name.GetHashCode());
		l_EffectTrigger.secureHashedValue = l_EffectTrigger.calcSecureHashed(l_EffectTrigger.secureHashedValue);
	}

	public static List<l_EffectTrigger> List { get; set; }

	/// <summary>
	/// The first line must be a header that names all twenty-five columns. Rows follow until the
	/// end of the text or the first blank line, and a missing column name throws
	/// KeyNotFoundException in SetFieldValues.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		List<l_EffectTrigger> list = new List<l_EffectTrigger>();
		using (var reader = new System.IO.StringReader(csv))
		{
			var line = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int iPos = 0;
			// Header lookups use the dictionary's default case-sensitive comparison, so a column
			// spelled HitHUD instead of HitHud is not found.
			line.Split(',').ToList().ForEach(s => posDic[s] = iPos++);
			// Reseeded on every load so verifySecure compares against this table's seed.
			l_EffectTrigger.secureHashedValue = (uint)(-306674912 ^ typeof(l_EffectTrigger).Name.GetHashCode());
			while (((line = reader.ReadLine()) != null) && !string.IsNullOrEmpty(line))
			{
				l_EffectTrigger item = new l_EffectTrigger();
				SetFieldValues(item, posDic, line.Split(','));
				list.Add(item);
			}
		}
		// Assigned only after all rows parse, so a failing row leaves the previous List in place.
		List = list;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		l_EffectTrigger.List.ForEach(row =>
		{
			a_hashValue = l_EffectTrigger.calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	/// <summary>
	/// Id goes through Convert.ToInt32, and each text column has {comma} turned back into a comma,
	/// because rows are split on every comma. An empty column yields an empty string, not null.
	/// Nothing here updates the checksum.
	/// </summary>
	static void SetFieldValues(l_EffectTrigger row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.ShotHUD = values[posDic["ShotHUD"]].Replace("{comma}", ",");
		row.Shot3D = values[posDic["Shot3D"]].Replace("{comma}", ",");
		row.HitHud = values[posDic["HitHud"]].Replace("{comma}", ",");
		row.Hit3D = values[posDic["Hit3D"]].Replace("{comma}", ",");
		row.MissHud = values[posDic["MissHud"]].Replace("{comma}", ",");
		row.Miss3D = values[posDic["Miss3D"]].Replace("{comma}", ",");
		row.UseSkillHUD = values[posDic["UseSkillHUD"]].Replace("{comma}", ",");
		row.UseSkill3D = values[posDic["UseSkill3D"]].Replace("{comma}", ",");
		row.UseItemHUD = values[posDic["UseItemHUD"]].Replace("{comma}", ",");
		row.UseItem3D = values[posDic["UseItem3D"]].Replace("{comma}", ",");
		row.PullingEndHUD = values[posDic["PullingEndHUD"]].Replace("{comma}", ",");
		row.PullingEnd3D = values[posDic["PullingEnd3D"]].Replace("{comma}", ",");
		row.EnemyShotHUD = values[posDic["EnemyShotHUD"]].Replace("{comma}", ",");
		row.EnemyShot3D = values[posDic["EnemyShot3D"]].Replace("{comma}", ",");
		row.EnemyHitHud = values[posDic["EnemyHitHud"]].Replace("{comma}", ",");
		row.EnemyHit3D = values[posDic["EnemyHit3D"]].Replace("{comma}", ",");
		row.EnemyMissHud = values[posDic["EnemyMissHud"]].Replace("{comma}", ",");
		row.EnemyMiss3D = values[posDic["EnemyMiss3D"]].Replace("{comma}", ",");
		row.EnemyUseSkillHUD = values[posDic["EnemyUseSkillHUD"]].Replace("{comma}", ",");
		row.EnemyUseSkill3D = values[posDic["EnemyUseSkill3D"]].Replace("{comma}", ",");
		row.EnemyUseItemHUD = values[posDic["EnemyUseItemHUD"]].Replace("{comma}", ",");
		row.EnemyUseItem3D = values[posDic["EnemyUseItem3D"]].Replace("{comma}", ",");
		row.EnemyPullingEndHUD = values[posDic["EnemyPullingEndHUD"]].Replace("{comma}", ",");
		row.EnemyPullingEnd3D = values[posDic["EnemyPullingEnd3D"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// Returns its input unchanged. Adding a field to this table's checksum means XORing it both
	/// here and in SetFieldValues, as l_Disassemble does.
	/// </summary>
	static uint calcSecureHashedRow(l_EffectTrigger row, uint a_hashValue)
	{
		return a_hashValue;
	}
}
