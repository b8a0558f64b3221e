using UnityEngine;
using PlayerInfomation;
using PresetDataHelp;
using UIHelp;
using BSGameClient.Battle.Actor;
using BSGameClient.Battle;

/// <summary>
/// Has no behaviour of its own beyond the list base class.
/// </summary>
public class BossRaidListItem : UIScrollListBase
{

	void Start()
	{
	}

	void Update()
	{

	}
}
