/*
 * A raid list row. SetItemData fills it from a raid entry and the owning form, and ClickEnter
 * reports the row's index to that form and asks it to show the raid's room. The icon shows the
 * raid's texture with a shared alpha texture. The lock marker shows for a closed chapter, and the
 * possible marker only for an open chapter with no monster info.
 */
using UnityEngine;

public class WorldRaidListItem2 : UIScrollListBase
{
	[SerializeField]
	private UITexture _monsterIcons;

	[SerializeField]
	private UILabel _raidCountText;

	[SerializeField]
	private GameObject _isPossibleObject;

	[SerializeField]
	private GameObject _selectObject;

	[SerializeField]
	private GameObject _isLockMonster;

	private WorldRaidReadyForm _worldRaidForm;

	/// <summary>
	/// Shared across rows: the name is taken from the first row whose icon has a material, and any
	/// later row without a material gets a new material built from that shader.
	/// </summary>
	private static string MonsterIconShaderName;

	private static string MonsterIconAlphaTextureName = "BossIcon_RaidList_a";

	private vBossRaidMonster _monInfo;

	private l_Raid _nowRaid;

	private bool _openChapter;

	public void SetItemData(l_Raid nowRaid, WorldRaidReadyForm worldRaidForm, bool selected, vBossRaidMonster monInfo, bool openChapter, bool possible)
	{
		_worldRaidForm = worldRaidForm;
		_nowRaid = nowRaid;
		_openChapter = openChapter;
		_monInfo = monInfo;
		OnSelected(selected);
		if (string.IsNullOrEmpty(MonsterIconShaderName) && _monsterIcons.material != null)
		{
			MonsterIconShaderName = _monsterIcons.shader.name;
		}
		if (!string.IsNullOrEmpty(MonsterIconShaderName) && _monsterIcons.material == null)
		{
			_monsterIcons.material = new Material(Shader.Find(MonsterIconShaderName));
		}
		RaidMessage raidMessage = LocalSwitch.GetLocalRaidMessage(_nowRaid.Id);
		Texture2D texture2D = ResourceLoader.LoadType<Texture2D>(_nowRaid.IconAssetName, "stageui.assetbundle");
		// A missing texture leaves whatever texture the icon already had.
		if (texture2D != null)
		{
			_monsterIcons.mainTexture = texture2D;
		}
		Texture2D texture2D2 = ResourceLoader.LoadType<Texture2D>(MonsterIconAlphaTextureName, "stageui.assetbundle");
		// The alpha texture is applied only when the icon is a GameUITexture.
		if (texture2D2 != null && _monsterIcons is GameUITexture)
		{
			GameUITexture gameUITexture = _monsterIcons as GameUITexture;
			gameUITexture.alphaTexture = texture2D2;
		}
		_isLockMonster.SetActive(!_openChapter);
		if (!_openChapter)
		{
			_isPossibleObject.SetActive(value: false);
			return;
		}
		if (_monInfo == null)
		{
			_isPossibleObject.SetActive(value: true);
			return;
		}
		_isPossibleObject.SetActive(value: false);
	}

	/// <summary>
	/// Relies on SetItemData having run, since it uses the stored form and raid.
	/// </summary>
	public void ClickEnter()
	{
		OnSelected(bSelected: true);
		_worldRaidForm.selectRaid(ListItem.Index);
		_worldRaidForm.InitRoomInfo(_nowRaid);
	}

	public void OnSelected(bool bSelected)
	{
		_selectObject.SetActive(bSelected);
	}
}
