/*
 * Shows arena ranks one at a time: the reward list, the next-rank point requirement, a lock marker
 * and a 3D lobby backdrop with a rank flag. CurArenaRank starts at the player's current rank and
 * is the shared state that every step reads. Show and the Prev/Next buttons first run SetData,
 * which clamps the rank, sets the buttons, fills the labels, rebuilds the reward scroll and swaps
 * the backdrop prefab name, and then call base.Show. InitModel then places the flag on the loaded
 * model, and sets the camera only on its first run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UIHelp;
public class ArenaInfoForm : BaseModelForm
{
	public override EFormType Type
	{
		get { return EFormType.ArenaInfoForm; }
	}

	/// <summary>
	/// Lowest rank id; CheckIndicatorButton raises any smaller CurArenaRank to this value.
	/// </summary>
	private int MinRankId = 1;
	/// <summary>
	/// The rank being viewed, which is not always the player's own. Awake sets it, and only the
	/// Prev/Next buttons change it.
	/// </summary>
	private int CurArenaRank;
	
	public GameObject PrevButtonObj;
	public GameObject NextButtonObj;
	public UILabel ArenaNameLabel;
	public UILabel ArenaLabel;
	public UILabel ArenaPointTipLabel;
	public GameObject LockObj;

	public GameObject FlagPositionOb;
	private GameObject ArenaFlagObj;
	public GameObject ArenaFlagEffectObj;

	public UIDraggablePanel2 ArenaInfoScroll;

	public UIDraggablePanel2 ArenaBoxScroll;

	public UIDraggablePanel2 OptionScroll;
	public UIDraggablePanel2 ItemScroll;

	void Awake()
	{
		CurArenaRank = Cache.Me.SelectedPlayer.ArenaRank;
	}

	void Start()
	{
	}
	
	void Update()
	{
	}

	public override void Show()
	{
		// SetData runs before base.Show so that the rank, the labels and modelPrefab are already
		// updated when the base form shows.
		SetData();
		base.Show();
	}

	/// <summary>
	/// Guards the one-time camera and skeletal setup in InitModel.
	/// </summary>
	private bool IsInit;
	protected override void InitModel()
	{
		// The flag is rebuilt on every model init because MakeArenaBackground destroys the
		// previous model, along with its Dummy_Flag child.
		MakeArenaFlag(CurArenaRank);
		// The flag effect is shown only when the viewed rank matches the player's current arena
		// rank.
		if (CurArenaRank != Cache.Me.SelectedPlayer.ArenaRank)
		{
			ArenaFlagEffectObj.SetActive(false);
		}
		else
		{
			ArenaFlagEffectObj.SetActive(true);
		}

		// Camera root and start transform are taken from the first loaded model only; later rank
		// models reuse that camera setup.
		if (IsInit == false)
		{
			IsInit = true;
			Transform camRoot = modelGo.transform.FindChild("DummyCameraRoot");
			MainSceneManager.CameraHandler.SetRootTransform(camRoot);
			
			Transform camTrans = modelGo.transform.FindChild("CameraStart");
			MainSceneManager.CameraHandler.SetTransform(camTrans);
			
			Singleton<ModelManager>.Instance.SkeletalObjectDisable();
		}
		
	}

	public void PrevButton()
	{
		CurArenaRank--;
		SetData();
		// Calls base.Show rather than Show, because Show would run SetData a second time.
		base.Show();
	}

	public void NextButton()
	{
		CurArenaRank++;
		SetData();
		base.Show();
	}

	private void SetData()
	{
		CheckIndicatorButton();
		SetArenaData(CurArenaRank);
		SetArenaInfoScroll();
		MakeArenaBackground(CurArenaRank);
	}

	public void CheckIndicatorButton()
	{

		PrevButtonObj.SetActive(true);
		NextButtonObj.SetActive(true);

		// Only the lower bound is clamped here; the upper end is limited by hiding the Next
		// button.
		if (CurArenaRank < MinRankId)
		{
			CurArenaRank = MinRankId;
		}

        if ( CurArenaRank == 1 )
			PrevButtonObj.SetActive(false);

		// Next is hidden when no l_ArenaRank row exists for the following rank id, e.g. viewing 5
		// with no row 5+1=6.
		var l_ArenaData = l_ArenaRank.List.FirstOrDefault(x => x.ArenaRankId == CurArenaRank + 1);

		if (l_ArenaData == null)
		{
			NextButtonObj.SetActive(false);
		}
	}

	public void SetArenaData(int arenaRank)
	{
		var l_ArenaData = l_ArenaRank.List.FirstOrDefault(x => x.ArenaRankId == arenaRank);

		if (l_ArenaData != null)
		{
			ArenaNameLabel.text = LocalSwitch.GetArenaRankMessage(l_ArenaData.ArenaRankId).ArenaName;

			ArenaLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaNum, l_ArenaData.ArenaRankId);

			// The tip shows the previous rank's PromotionArenaPoint, the points needed to reach
			// this rank. For rank 1 there is no previous row, so the tip label keeps its old text.
			var l_ArenaData2 = l_ArenaRank.List.FirstOrDefault(x => x.ArenaRankId == arenaRank - 1);
			if (l_ArenaData2 != null)
			{
				ArenaPointTipLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaInfoPopup_01, UIHelper.TextCommaFormat(l_ArenaData2.PromotionArenaPoint));
			}

			LockObj.SetActive(false);
			// Ranks above the player's best-ever TopArenaRank are shown locked.
			if (arenaRank > Cache.Me.SelectedPlayer.TopArenaRank)
			{
				LockObj.SetActive(true);
			}
		}
	}

    private void MakeArenaBackground(int arenaRank)
    {
		if (modelGo != null)
		{
			// Only the old model is destroyed and the new prefab name recorded; this method does
			// not build the new model.
			GameObjectAllocator.DestroyModel(modelGo);
		}

		// Rank is zero-padded to two digits, e.g. rank 3 gives "Lobby03".
		string modelPreFab = string.Format("Lobby{0, 0:00}", arenaRank);

		this.modelPrefab = modelPreFab;
    }

	/// <summary>
	///  보상 목록 스크롤 셋팅
	/// </summary>
	private void SetArenaInfoScroll()
	{
		ArenaInfoScroll.RemoveAll();

		// A single ArenaInfoRightItem cell holds every reward section, so its height is computed
		// from the row counts before the scroll uses it as CellHeight.
		GameObject cobj = GameObjectAllocator.Allocate("ArenaInfoRightItem", "newui.assetbundle");
		ArenaInfoRightItem arenaInfoRightItem = cobj.GetComponent<ArenaInfoRightItem>();
		arenaInfoRightItem.CalcRowSize(GetRowNums());
		ArenaInfoScroll.CellHeight = arenaInfoRightItem.TotalHeight;
		ArenaInfoScroll.BoundFlag = true;

		ArenaInfoScroll.InitDynamicTemplatePrefab(cobj, (item, index) =>
		{
			if (index >= 0)
			{
				ArenaInfoRightItem arenaCell = item.Target.GetComponent<ArenaInfoRightItem>();
				// Every cell gets the full reward list of the viewed rank, not an entry picked by
				// index.
				List<l_RewardUI> lst = GetArenaInfo();

				if (arenaCell != null)
				{
					arenaCell.SetData(lst);
				}
			}
		});

		ArenaInfoScroll.ResetPosition();

		BoxCollider bc = arenaInfoRightItem.GetComponent<BoxCollider>();
		UIWidget uiWiget = arenaInfoRightItem.GetComponent<UIWidget>();
		// The widget and collider are stretched to the computed height so that dragging covers the
		// whole cell.
		uiWiget.height = arenaInfoRightItem.TotalHeight;
		bc.size = new Vector3(bc.size.x, arenaInfoRightItem.TotalHeight);

		// The collider centre is offset by the negative scroll y, countering the panel's own
		// offset.
		bc.center = new Vector3(bc.center.x, -ArenaInfoScroll.transform.localPosition.y);
	}

	/// <summary>
	///  보상 목록 스크롤 줄수 설정...
	/// </summary>
	private int[] GetRowNums()
	{
		int[] rowNums = new int[3];

		List<l_RewardUI> lst = GetArenaInfo();

		var l_List = lst.FindAll(x => x.Type == 5);
		if (l_List != null)
		{
			// Type 5 entries use five per row with a cap of three rows: 3 entries give 1 row, 7
			// give 2, 12 give 3.
			rowNums[0] = 1;

			if (l_List.Count > 10)
				rowNums[0] = 3;
			else if  (l_List.Count > 5)
				rowNums[0] = 2;
		}

		var l_List2 = lst.FindAll(x => x.Type == 6);
		if (l_List2 != null)
		{
			rowNums[1] = 1;

			if (l_List2.Count > 10)
				rowNums[1] = 3;
			else if (l_List2.Count > 5)
				rowNums[1] = 2;
		}

		var l_List3 = lst.FindAll(x => x.Type == 4);
		if (l_List3 != null)
		{
			// Type 4 rewards take one row per entry.
			rowNums[2] = l_List3.Count;
		}

		return rowNums;
	}

	/// <summary>
	/// Load list of arena info
	/// </summary>
	private List<l_RewardUI> GetArenaInfo()
	{
		// Order is type 5, then 6, then 4, matching the rowNums slots used for sizing.
		List<l_RewardUI> lst = new List<l_RewardUI>();
		lst.AddRange( l_RewardUI.List.FindAll(x => x.Type == 5 && x.ContentsId == CurArenaRank));
		lst.AddRange( l_RewardUI.List.FindAll(x => x.Type == 6 && x.ContentsId == CurArenaRank));
		lst.AddRange( l_RewardUI.List.FindAll(x => x.Type == 4 && x.ContentsId == CurArenaRank));

		return lst;
	}	

	/// <summary>
	/// 보상 UI 우측 아래 보상 창 셋팅
	/// </summary>
	private void SetChestScroll()
	{
		ArenaBoxScroll.RemoveAll();
	
		List<l_Item> arenaBoxList = l_Item.List.FindAll(x => x.SubCategory == ItemSubCategory.ArenaBox && x.ArenaRank == CurArenaRank);
	
		int arenaCount = arenaBoxList.Count;
		ArenaBoxScroll.Init(arenaCount, (item, index) =>
		{
			if (index >= 0)
			{
				item.Target.GetComponent<ArenaChest>().SetTexture(arenaBoxList[index]);
			}
		});
	}

	/// <summary>
	/// 보상 아이템 스크롤 셋팅
	/// </summary>
	private void SetItemScroll()
	{
		ItemScroll.RemoveAll();

		List<l_RewardUI> itemList = l_RewardUI.List.FindAll(x => x.Type == 4 && x.ContentsId == CurArenaRank);
		int arenaCount = itemList.Count;
		ItemScroll.Init(itemList.Count, (item, index) =>
		{
			if (index >= 0)
			{
				ItemCard card = item.Target.GetComponent<ItemCard>();
				if (card != null)
				{
					var pItem = vt_PlayerItem.CreateItem(Cache.Me.SelectedPlayer.PlayerId, itemList[index].ItemId);
					card.UpdateItem(ItemCard.ItemCardSize.Big, pItem);

					card.gameObject.SetActive(true);
				}
			}
		});
	}

	/// <summary>
	/// 특별보상(펫, 보너스프로필) 셋팅
	/// </summary>
	private void SetSpecialOptionScroll()
	{
		OptionScroll.RemoveAll();

		List<l_RewardUI> specialOptionList = l_RewardUI.List.FindAll(x => x.Type == 5 && x.ContentsId == CurArenaRank);
		int arenaCount = specialOptionList.Count;

		OptionScroll.ResetPosition();
		OptionScroll.Init(arenaCount, (item, index) =>
		{
			if (index >= 0)
			{
				SpecialOptionArena specialOption = item.Target.GetComponent<SpecialOptionArena>();
				l_RewardUI l_rewardUI = specialOptionList[index];
			}
		});
	}

	/// <summary>
	/// 보상단계별 우측 상단 깃발 셋팅
	/// </summary>
	private void MakeArenaFlag(int arenaRank)
	{
		if (ArenaFlagObj != null)
		{
			GameObjectAllocator.Destroy(ArenaFlagObj);
		}

		Transform BackgroundObj = modelGo.transform.FindChild("Dummy_Flag");
		// Single-digit ranks map to names such as "Flag03" for rank 3.
		string ANm = "Flag0" + arenaRank;
		ArenaFlagObj = GameObjectAllocator.Allocate(ANm, "arenaui.assetbundle");

		if (ArenaFlagObj != null)
		{
			ArenaFlagObj.transform.parent = BackgroundObj;
			// The flag is parented under Dummy_Flag and reset to unit scale and no rotation at a
			// fixed local offset, so only the dummy's transform places it.
			ArenaFlagObj.transform.localPosition = new Vector3(3f, 0, 3f);
			ArenaFlagObj.transform.localScale = Vector3.one;
			ArenaFlagObj.transform.localRotation = Quaternion.identity;

            // Layer 0 moves the flag out of the UI layer so the scene camera renders it with the
            // model.
            NGUITools.SetLayer(ArenaFlagObj, 0);

            var anim = ArenaFlagObj.GetComponent<AnimationWrapper>();
            anim.PlayForMode();
		}
	}

	public void Destroy()
	{
		if (ArenaFlagObj != null)
		{
			GameObjectAllocator.Destroy(ArenaFlagObj);
		}
	}

	public void OnShowChestInfo()
	{
		ArenaChestInfoPopup popup = UIManager.BaseScene.ShowFormType(EFormType.ArenaChestInfoPopup) as ArenaChestInfoPopup;
		// The popup receives the viewed rank, not the player's own.
		popup.SetData(CurArenaRank);
	}
}
