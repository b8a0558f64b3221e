/*
 * Holds the state of one item for serialization and table storage: its id, stack count, rank,
 * level and experience, and its stat rolls. Each private field has Unity's SerializeField, so
 * Unity serializes it even though it is private. The public properties read and write those fields
 * directly, with no checks. No property is marked as a key and there is no player id column.
 */
using System;
using UnityEngine;

[Serializable][Table("vt_PlayerItemFixed")]
public class vt_PlayerItemFixed{
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int itemId;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int count;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int rank;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int elv;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int exp;
	/// <summary>
	/// The base stat is stored as three parts: a StatOption type, an int value and a float quality.
	/// </summary>
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private StatOption baseStatType;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int baseStatValue;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private float baseStatQuality;
	/// <summary>
	/// OrigBaseStatValue is a separate field from BaseStatValue. Nothing here keeps the two in
	/// step.
	/// </summary>
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int origBaseStatValue;
	/// <summary>
	/// The normal option uses the same type, value and quality layout as the base stat.
	/// </summary>
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private StatOption normalOptionType;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int normalOptionValue;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private float normalOptionQuality;
	/// <summary>
	/// The two special options are plain ints, with no StatOption type attached.
	/// </summary>
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int specialOption01;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int specialOption02;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int quality;

	public int ItemId {
		get{ return itemId; }
		set{ itemId = value; }
	}
	public int Count {
		get{ return count; }
		set{ count = value; }
	}
	public int Rank {
		get{ return rank; }
		set{ rank = value; }
	}
	public int Elv {
		get{ return elv; }
		set{ elv = value; }
	}
	public int Exp {
		get{ return exp; }
		set{ exp = value; }
	}
	public StatOption BaseStatType {
		get{ return baseStatType; }
		set{ baseStatType = value; }
	}
	public int BaseStatValue {
		get{ return baseStatValue; }
		set{ baseStatValue = value; }
	}
	public float BaseStatQuality {
		get{ return baseStatQuality; }
		set{ baseStatQuality = value; }
	}
	public int OrigBaseStatValue {
		get{ return origBaseStatValue; }
		set{ origBaseStatValue = value; }
	}
	public StatOption NormalOptionType {
		get{ return normalOptionType; }
		set{ normalOptionType = value; }
	}
	public int NormalOptionValue {
		get{ return normalOptionValue; }
		set{ normalOptionValue = value; }
	}
	public float NormalOptionQuality {
		get{ return normalOptionQuality; }
		set{ normalOptionQuality = value; }
	}
	public int SpecialOption01 {
		get{ return specialOption01; }
		set{ specialOption01 = value; }
	}
	public int SpecialOption02 {
		get{ return specialOption02; }
		set{ specialOption02 = value; }
	}
	public int Quality {
		get{ return quality; }
		set{ quality = value; }
	}

}
