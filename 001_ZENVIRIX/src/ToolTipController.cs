/*
 * Places one shared tooltip beside a target UI object. Each Set method hides every panel, records
 * the target, alignment and offset, picks a panel from ToolTipObj by index, and fills it through
 * its info component. It then calls UpdatePosition, which shows the panel, snaps it to a point on
 * the target widget, moves it to fit the screen and activates the controller. Update destroys the
 * whole tooltip once the target is gone or has stayed inactive for cDestroyDelayTime seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToolTipController : MonoBehaviour
{
	/// <summary>
	/// The values are indexes into ToolTipObj: Equip 0, Etc 1, Skill 2, ItemDetail 3. The panels
	/// assigned in the inspector must follow this order.
	/// </summary>
	public enum ToolTipType
	{
		Equip,
		Etc,
		Skill,
		ItemDetail,
		// Shown on the same tooltip objects as Etc (name and text) and Skill (stat detail).
		Buff = Etc,
		BattleSkill1 = Skill
	}

	/// <summary>
	/// The point on the target widget that UpdateAlign moves the panel to: one of the four corners
	/// or one of the four edge midpoints.
	/// </summary>
	public enum AlignSide
	{
		BottomLeft,
		TopLeft,
		TopRight,
		BottomRight,
		Bottom,
		Left,
		Right,
		Top
	}

	/// <summary>
	/// Seconds the target may stay inactive before the tooltip destroys itself.
	/// </summary>
	private const float cDestroyDelayTime = 10f;

	public static ToolTipController Instance;

	private Camera _UiCamera;

	private GameObject _TargetObj;

	private ToolTipController.AlignSide _Align;

	/// <summary>
	/// The panel chosen by the last Set call. All positioning moves this panel, not the controller
	/// itself.
	/// </summary>
	private Transform _TypeTrans;

	/// <summary>
	/// A shift in UI units that SafeUIRect applies. Most tooltips use defaultOffset, while item
	/// detail uses (-10, 0).
	/// </summary>
	private Vector2 _Offset;

	[SerializeField]
	private GameObject[] ToolTipObj;

	private float _DestroyTime;

	private Vector2 defaultOffset = new Vector2(20f, 60f);

	private void Awake()
	{
		this._UiCamera = UIManager.BaseScene.UICam;
		ToolTipController.Instance = this;
	}

	private void OnDestroy()
	{
		ToolTipController.Instance = null;
	}

	/// <summary>
	/// Uses the Equip panel or the Etc panel depending on the item's main category. Returns without
	/// change when no panels are assigned.
	/// </summary>
	public void SetToolTip(vt_PlayerItem playerItem, GameObject tagetObj, int sizeType = 0, ToolTipController.AlignSide align = ToolTipController.AlignSide.TopRight)
	{
		if (this.ToolTipObj.Length <= 0)
		{
			return;
		}
		this.AllToolTipTypesOff();
		this._TargetObj = tagetObj;
		this._Align = align;
		this._TypeTrans = this.ToolTipObj[(int)this.GetType(playerItem)].transform;
		this._Offset = this.defaultOffset;
		this.SetToolTipInfo(playerItem);
		this.UpdatePosition(sizeType);
	}

	/// <summary>
	/// Shows the given name and text, always aligned TopRight to the target's first child. The text
	/// is set only if the panel has a ToolTipInfo_ETC.
	/// </summary>
	public void SetToolTipDirect(int ToolTipType, GameObject tagetObj, string nameTxt, string descTxt)
	{
		this.AllToolTipTypesOff();
		this._TargetObj = tagetObj;
		this._Align = ToolTipController.AlignSide.TopRight;
		this._TypeTrans = this.ToolTipObj[ToolTipType].transform;
		this._Offset = this.defaultOffset;
		ToolTipInfo_ETC etcInfo = this._TypeTrans.gameObject.GetComponent<ToolTipInfo_ETC>();
		if (etcInfo != null)
		{
			etcInfo.UpdateData(nameTxt, descTxt);
		}
		this.UpdatePosition(0);
	}

	public void SetToolTipDetail(int ToolTipType, GameObject tagetObj, int sizeType, l_SpecialOption table, ToolTipController.AlignSide align = ToolTipController.AlignSide.TopRight)
	{
		this.AllToolTipTypesOff();
		this._TargetObj = tagetObj;
		this._Align = align;
		this._TypeTrans = this.ToolTipObj[ToolTipType].transform;
		this._Offset = this.defaultOffset;
		ToolTipInfo_ETC etcInfo = this._TypeTrans.gameObject.GetComponent<ToolTipInfo_ETC>();
		if (etcInfo != null)
		{
			etcInfo.SetText(table);
		}
		this.UpdatePosition(sizeType);
	}

	public void SetToolTipDetail(int ToolTipType, GameObject tagetObj, l_StatType statType, int sizeType = 0, ToolTipController.AlignSide align = ToolTipController.AlignSide.TopRight)
	{
		this.AllToolTipTypesOff();
		this._TargetObj = tagetObj;
		this._Align = align;
		this._TypeTrans = this.ToolTipObj[ToolTipType].transform;
		this._Offset = this.defaultOffset;
		ToolTipInfo_ETC etcInfo = this._TypeTrans.gameObject.GetComponent<ToolTipInfo_ETC>();
		if (etcInfo != null)
		{
			StatOptionMessage localStatOptionMessage = LocalSwitch.GetLocalStatOptionMessage(statType.StatType);
			etcInfo.UpdateData(localStatOptionMessage.Text, localStatOptionMessage.Desc);
		}
		this.UpdatePosition(sizeType);
	}

	/// <summary>
	/// Always uses the ItemDetail panel and its own offset.
	/// </summary>
	public void SetToolTipItemDetail(GameObject tagetObj, vt_PlayerItem item, BodyType bodyType, int sizeType = 0, ToolTipController.AlignSide align = ToolTipController.AlignSide.TopRight)
	{
		this.AllToolTipTypesOff();
		this._TargetObj = tagetObj;
		this._Align = align;
		this._TypeTrans = this.ToolTipObj[(int)ToolTipController.ToolTipType.ItemDetail].transform;
		this._Offset = new Vector2(-10f, 0f);
		ToolTipInfo_ItemDetail itemDetail = this._TypeTrans.gameObject.GetComponent<ToolTipInfo_ItemDetail>();
		if (itemDetail != null)
		{
			itemDetail.SetData(item, bodyType);
		}
		this.UpdatePosition(sizeType);
	}

	private void AllToolTipTypesOff()
	{
		for (int i = 0; i < this.ToolTipObj.Length; i++)
		{
			this.ToolTipObj[i].SetActive(false);
		}
	}

	/// <summary>
	/// SafeUIRect must run after UpdateAlign, because it starts from the position that UpdateAlign
	/// set.
	/// </summary>
	private void UpdatePosition(int sizeType)
	{
		this._TypeTrans.gameObject.SetActive(true);
		this.UpdateAlign(sizeType);
		this.SafeUIRect();
		this.Active(true);
	}

	/// <summary>
	/// When the target has more than one child, sizeType picks the child whose widget is used; with
	/// one child, child 0 is used. A null target or a child without a UIWidget leaves the panel
	/// where it was.
	/// </summary>
	private void UpdateAlign(int sizeType)
	{
		if (this._TargetObj == null)
		{
			return;
		}
		Transform alignChild = null;
		UIWidget widget = null;
		if (this._TargetObj.transform.childCount > 1)
		{
			alignChild = this._TargetObj.transform.GetChild(sizeType);
		}
		else
		{
			alignChild = this._TargetObj.transform.GetChild(0);
		}
		if (alignChild != null)
		{
			widget = alignChild.GetComponent<UIWidget>();
		}
		if (widget == null)
		{
			return;
		}
		Vector3 worldCenter = widget.worldCenter;
		switch (this._Align)
		{
		// NGUI orders worldCorners bottom-left, top-left, top-right, bottom-right. The edge cases
		// average the two corners of that edge; for example, Bottom is the midpoint of corners 0
		// and 3.
		case ToolTipController.AlignSide.BottomLeft:
			worldCenter = widget.worldCorners[0];
			break;
		case ToolTipController.AlignSide.TopLeft:
			worldCenter = widget.worldCorners[1];
			break;
		case ToolTipController.AlignSide.TopRight:
			worldCenter = widget.worldCorners[2];
			break;
		case ToolTipController.AlignSide.BottomRight:
			worldCenter = widget.worldCorners[3];
			break;
		case ToolTipController.AlignSide.Bottom:
			worldCenter = (widget.worldCorners[0] + widget.worldCorners[3]) * 0.5f;
			break;
		case ToolTipController.AlignSide.Left:
			worldCenter = (widget.worldCorners[0] + widget.worldCorners[1]) * 0.5f;
			break;
		case ToolTipController.AlignSide.Right:
			worldCenter = (widget.worldCorners[2] + widget.worldCorners[3]) * 0.5f;
			break;
		case ToolTipController.AlignSide.Top:
			worldCenter = (widget.worldCorners[1] + widget.worldCorners[2]) * 0.5f;
			break;
		}
		this._TypeTrans.position = worldCenter;
	}

	/// <summary>
	/// Works in screen space: it applies _Offset, moves the panel horizontally to the opposite half
	/// from where it landed, and keeps it vertically on screen. Sizes and offsets are divided by
	/// the root's pixelSizeAdjustment to turn UI units into pixels. The panel is not moved when it
	/// has no UIWidget or there is no UIRoot.
	/// </summary>
	private void SafeUIRect()
	{
		UIWidget widget = this._TypeTrans.GetComponent<UIWidget>();
		if (widget == null)
		{
			return;
		}
		if (UIManager.BaseScene.UIRoot == null)
		{
			return;
		}
		Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(this._TypeTrans, this._TypeTrans);
		Vector3 size = widget.localSize / UIManager.BaseScene.UIRoot.pixelSizeAdjustment;
		Vector3 screenPos = this._UiCamera.WorldToScreenPoint(this._TypeTrans.position);
		screenPos.x += this._Offset.x / UIManager.BaseScene.UIRoot.pixelSizeAdjustment;
		screenPos.y += this._Offset.y / UIManager.BaseScene.UIRoot.pixelSizeAdjustment;
		// On a 1280-wide screen, x 900 becomes 100. An x of 300 with a 200-wide panel becomes 1280
		// - 200 - 100 = 980.
		if (screenPos.x > Screen.width / 2)
		{
			screenPos.x = 100f;
		}
		else
		{
			screenPos.x = Screen.width - size.x - 100f;
		}
		// The tooltip hangs below its position; if its bottom falls below the screen it is raised
		// to fit with 10 px margin. E.g. y 50 with height 80 gives bottom -30, so y becomes 90.
		float bottom = screenPos.y - size.y;
		if (bottom < 0f)
		{
			screenPos.y -= bottom;
			screenPos.y += 10f;
		}
		// A top above the screen is pulled down to 10 px below the top edge.
		if (screenPos.y > Screen.height)
		{
			screenPos.y = Screen.height - 10f;
		}
		this._TypeTrans.position = this._UiCamera.ScreenToWorldPoint(screenPos);
	}

	public void Active(bool active)
	{
		if (base.gameObject.activeInHierarchy != active)
		{
			base.gameObject.SetActive(active);
		}
	}

	/// <summary>
	/// Weapon, armor, costume and vehicle items use Equip, and every other category uses Etc.
	/// SetToolTipInfo uses the same split, so the component it looks up matches the chosen panel.
	/// </summary>
	private ToolTipController.ToolTipType GetType(vt_PlayerItem playerItem)
	{
		ToolTipController.ToolTipType result;
		switch (playerItem.Item.MainCategory)
		{
		case ItemMainCategory.Weapon:
		case ItemMainCategory.Armor:
		case ItemMainCategory.Costume:
		case ItemMainCategory.Vehicle:
			result = ToolTipController.ToolTipType.Equip;
			break;
		default:
			result = ToolTipController.ToolTipType.Etc;
			break;
		}
		return result;
	}

	private void SetToolTipInfo(vt_PlayerItem playerItem)
	{
		switch (playerItem.Item.MainCategory)
		{
		case ItemMainCategory.Weapon:
		case ItemMainCategory.Armor:
		case ItemMainCategory.Costume:
		case ItemMainCategory.Vehicle:
		{
			ToolTipInfo_Equip equipInfo = this._TypeTrans.gameObject.GetComponent<ToolTipInfo_Equip>();
			if (equipInfo != null)
			{
				eEquipToolTip itemToolTipType = this.GetItemToolTipType(playerItem);
				equipInfo.UpdateData(playerItem, itemToolTipType);
			}
			break;
		}
		default:
		{
			ToolTipInfo_ETC etcInfo = this._TypeTrans.gameObject.GetComponent<ToolTipInfo_ETC>();
			if (etcInfo != null)
			{
				etcInfo.UpdateData(playerItem);
			}
			break;
		}
		}
	}

	/// <summary>
	/// Any nonzero special option gives SpecialOption. With neither special option, a normal option
	/// gives Option, and NormalOptionType None gives NoneOption. For example, None with
	/// SpecialOption02 set to 5 still gives SpecialOption.
	/// </summary>
	private eEquipToolTip GetItemToolTipType(vt_PlayerItem playerItem)
	{
		eEquipToolTip result = eEquipToolTip.Option;
		// Must run first, because it overwrites the option fields tested below with values from
		// the item tables.
		this.PlayerItemInfoSetting(playerItem);
		if (playerItem.NormalOptionType == StatOption.None)
		{
			if (playerItem.SpecialOption01 == 0 && playerItem.SpecialOption02 == 0)
			{
				result = eEquipToolTip.NoneOption;
			}
		}
		else if (playerItem.SpecialOption01 == 0 && playerItem.SpecialOption02 == 0)
		{
			result = eEquipToolTip.Option;
		}
		if (playerItem.SpecialOption01 != 0 || playerItem.SpecialOption02 != 0)
		{
			result = eEquipToolTip.SpecialOption;
		}
		return result;
	}

	/// <summary>
	/// Writes the normal and special option settings from the weapon, item or vehicle table row
	/// whose Id matches into the passed playerItem. If no row matches, the fields keep their
	/// previous values.
	/// </summary>
	private void PlayerItemInfoSetting(vt_PlayerItem playerItem)
	{
		switch (playerItem.Item.MainCategory)
		{
		case ItemMainCategory.Weapon:
		{
			l_Weapon weapon = l_Weapon.List.Find((l_Weapon x) => x.Id == playerItem.ItemId);
			if (weapon != null)
			{
				playerItem.NormalOptionType = weapon.NormalOptionType;
				playerItem.SpecialOption01 = weapon.SpecialOption1;
				playerItem.SpecialOption02 = weapon.SpecialOption2;
			}
			break;
		}
		case ItemMainCategory.Armor:
		case ItemMainCategory.Costume:
		{
			l_Item item = l_Item.List.Find((l_Item x) => x.Id == playerItem.ItemId);
			if (item != null)
			{
				playerItem.NormalOptionType = item.NormalOptionType;
				playerItem.SpecialOption01 = item.SpecialOption1;
				playerItem.SpecialOption02 = item.SpecialOption2;
			}
			break;
		}
		case ItemMainCategory.Vehicle:
		{
			l_Vehicle vehicle = l_Vehicle.List.Find((l_Vehicle x) => x.Id == playerItem.ItemId);
			if (vehicle != null)
			{
				playerItem.NormalOptionType = vehicle.NormalOptionType;
				playerItem.SpecialOption01 = vehicle.SpecialOption1;
				playerItem.SpecialOption02 = vehicle.SpecialOption2;
			}
			break;
		}
		}
	}

	/// <summary>
	/// The timer resets whenever the target is active, so destruction needs 10 unbroken seconds of
	/// inactivity, roughly 600 frames at 60 fps. A destroyed or missing target destroys the tooltip
	/// at once.
	/// </summary>
	private void Update()
	{
		if (ToolTipController.Instance != null)
		{
			if (this._TargetObj != null)
			{
				if (!this._TargetObj.activeInHierarchy)
				{
					this._DestroyTime += Time.deltaTime;
				}
				else
				{
					this._DestroyTime = 0f;
				}
				if (this._DestroyTime >= ToolTipController.cDestroyDelayTime)
				{
					NGUITools.DestroyImmediate(base.gameObject);
				}
			}
			else
			{
				NGUITools.DestroyImmediate(base.gameObject);
			}
		}
	}
}
