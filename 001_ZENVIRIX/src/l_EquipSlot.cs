using System;
using System.ComponentModel.DataAnnotations;
using ZENVIRIX;
using UnityEngine;

// Code Type 은 다음을 엄수 합니다
// 같은 프로젝트가 서버와 클라이언트 양쪽에 존재하는 이유로 네임스페이스는 지정하지 않습니다

[Serializable]
[Table("l_EquipSlot")]
public partial class l_EquipSlot
{
	/// <summary>
	/// Row of the l_EquipSlot table, pairing an inventory main tab with an equip slot type. Both
	/// enum values feed the checksum.
	/// </summary>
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
	[PacketSerializeField]
	[SerializeField]
	InvenMainTab invenMainTab;
	public InvenMainTab InvenMainTab
	{
		get { return invenMainTab; }
		set { invenMainTab = value; }
	}
	[SerializeField]
	[PacketSerializeField]
	EquipSlotType equipSlotType;
	public EquipSlotType EquipSlotType
	{
		get { return equipSlotType; }
		set { equipSlotType = value; }
	}
}
