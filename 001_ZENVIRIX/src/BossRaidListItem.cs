/*
 * A scroll-list item whose Start and Update are empty, so it adds nothing to UIScrollListBase.
 */
using UnityEngine;
using PresetDataHelp;
using UIHelp;

public class BossRaidListItem : UIScrollListBase
{

	void Start()
	{
	}

	void Update()
	{

	}
}
