/*
 * Holds one row of the l_Equip table, mapped to that table by the DataAnnotations attributes. Id
 * is the primary key, and the application supplies its values rather than the database. The helper
 * part fills the row from CSV.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZENVIRIX;
using UnityEngine;

// Code Type 은 다음을 엄수 합니다
// 같은 프로젝트가 서버와 클라이언트 양쪽에 존재하는 이유로 네임스페이스는 지정하지 않습니다

[Serializable]
[Table("l_Equip")]
public partial class l_Equip
{
	[PacketSerializeField]
	[SerializeField]
	int id;
	[Key]
	[Column(Order=0), DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	public int Id
	{
		get { return id; }
		set { id = value; }
	}
	/// <summary>
	/// SlotType, BodyType, ItemId and ItemStack feed the table checksum; Id and Desc do not.
	/// </summary>
	[SerializeField]
	[PacketSerializeField]
	int slotType;
	public int SlotType
	{
		get { return slotType; }
		set { slotType = value; }
	}
	[SerializeField]
	[PacketSerializeField]
	BodyType bodyType;
	public BodyType BodyType
	{
		get { return bodyType; }
		set { bodyType = value; }
	}
	[SerializeField]
	[PacketSerializeField]
	int itemId;
	public int ItemId
	{
		get { return itemId; }
		set { itemId = value; }
	}
	[SerializeField]
	[PacketSerializeField]
	int itemStack;
	public int ItemStack
	{
		get { return itemStack; }
		set { itemStack = value; }
	}
	[SerializeField]
	[PacketSerializeField]
	string desc;
	public string Desc
	{
		get { return desc; }
		set { desc = value; }
	}
}
