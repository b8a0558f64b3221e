/*
 * Drives one lobby arena chest slot. It shows an empty slot, a free chest, or a timed chest with
 * its grade, countdown and animated model, and it turns taps into open requests or popups.
 * Whichever of SetTimeBoxInfo and Start comes later runs TimeBoxSetting. That method reads the
 * item row, loads textures, toggles the paired widgets and starts the timeloop coroutine. The loop
 * counts down each second and, once server time passes OpenTime, marks the box ready and hands off
 * to the animation check. The jump animations receive checkTimeBoxOpenninging as a callback.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class ArenaChestTime : MonoBehaviour {

    [SerializeField]
	private GameObject _timeField;
    [SerializeField]
	private GameObject _onTimeField;
    [SerializeField]
	private GameObject _offTimeField;
    [SerializeField]
    private Transform _chestAnimationPosition;
    [SerializeField]
    private UITexture _chestAnimSortingTarget;
    [SerializeField]
	private UILabel _onTimeLabel;
    [SerializeField]
	private UILabel _offTimeLabel;
    [SerializeField]
	private UILabel _emptyLabel;
    [SerializeField]
	private UILabel _gradeLabel;
    [SerializeField]
	private GameObject _freeChest;
    [SerializeField]
	private BoxCollider _collider;
    [SerializeField]
	private GameObject _immediateIcon;
    
	/// <summary>
	/// Set by Start. Until then, SetTimeBoxInfo only stores the box and leaves the setup to Start.
	/// </summary>
	private bool isStarting = false;
	private string _assetName;
	/// <summary>
	/// setItemInfo leaves the earlier value here when the box's ItemId is not in the table.
	/// </summary>
	private l_Item _arenaBoxItem;
	private Texture2D _assetTexture;
	private Texture2D _assetTexture_a;
	private TimeBox _boxInfo;
	/// <summary>
	/// Created on first enable by setChestAnimationEnable. Every play request is ignored while this
	/// is null.
	/// </summary>
	private ChestAnimation _chestAnimation = null;
	private LobbyMainForm _parentForm;

    private enum BoxAnim
    {
        OPEN,
        IDLE,
        JUMP1,
        JUMP2,
    }

	public void SetTimeBoxInfo(LobbyMainForm parent, TimeBox boxInfo_ = null)
	{
		_parentForm = parent;
		_boxInfo = boxInfo_;
		
		if (isStarting == true) {
			TimeBoxSetting ();
		}
	}

	private void Start()
	{
		isStarting = true;
		TimeBoxSetting ();
	}
	
	private void TimeBoxSetting()
	{
		if (_boxInfo == null || _boxInfo.State == TimeBoxState.Sold)
		{
			//비활성화
            this.setTimeFieldEnable(false);
            this.setFreeChestEnable(false);
            this.setChestAnimationEnable(false);
            this.setImmediateIcon(false);
			_collider.enabled = false;
			return;
		}
		
		// While a tutorial plays, the collider is left in whatever state it already had.
		if (Singleton<TutorialManager>.Instance.IsPlaying == false) {
			_collider.enabled = true;
		}
		
		// setTexture needs the row from setItemInfo. It must run before setChestAnimationEnable,
		// which gives the first allocated model _assetName.
		this.setItemInfo();
		this.setTexture();
		
		this.setGrade();

        this.setTimeFieldEnable(true);
        this.setImmediateIcon(_boxInfo.State == TimeBoxState.SpeedStart);
        this.setFreeChestEnable(_boxInfo.State == TimeBoxState.FreeBox);
        this.setChestAnimationEnable(_boxInfo.State != TimeBoxState.FreeBox);
		this.checkTimeBoxOpenninging();
		if(_boxInfo.State == TimeBoxState.Lock)
		{
            this.setOnTimeEnable(false);
			if(_arenaBoxItem != null)
			{
				DateTime ntime = LobbyArenaBoxUtil.GetNowServerTime();
				// Adding CoolTime seconds to now and then subtracting now gives exactly CoolTime
				// seconds. For example, 5400 shows as 1 h 30 min.
				TimeSpan tsc = ntime.AddSeconds(_arenaBoxItem.CoolTime) - ntime;
                this.setTimeLabel(_offTimeLabel, tsc, true);
			}
		}
		else
		{
			this.setOnTimeEnable(true);
		}

		StartCoroutine(timeloop());
	}

	#region timecounting
	/// <summary>
	/// While the box is in Start or FreeBox, the loop writes the remaining time once a second.
	/// SpeedStart, LevelUp and BossOpen set their ready text, run the animation check and end the
	/// loop. Lock ends the loop with nothing changed.
	/// </summary>
	private IEnumerator timeloop()
	{
		WaitForSeconds loopCoolTime = new WaitForSeconds(1);

		while(true)
		{
			if(_boxInfo == null || _boxInfo.State == TimeBoxState.Sold)
			{
				yield break;
			}
			
			if(_boxInfo.State != TimeBoxState.Start && _boxInfo.State != TimeBoxState.FreeBox)
			{
				if(_boxInfo.State == TimeBoxState.SpeedStart)//즉시 오픈
				{
					_onTimeLabel.text = LocalSwitch.GetLocalUIString(1390);
					this.setTimeBoxAnimChecking();
				}
				if(_boxInfo.State == TimeBoxState.LevelUp || _boxInfo.State == TimeBoxState.BossOpen)
				{
					_onTimeLabel.text = LocalSwitch.GetLocalUIString(1351);
					this.setTimeBoxAnimChecking();
				}
				
				yield break;
			}

			DateTime nowTime = LobbyArenaBoxUtil.GetNowServerTime();
			// Past OpenTime, the box is marked ready locally: ArenaBox items become LevelUp and
			// other subcategories become BossOpen. ClickTimeBox then treats both as openable.
			if(_boxInfo.OpenTime < nowTime)
			{
				if(_arenaBoxItem.SubCategory == ItemSubCategory.ArenaBox)
				{
					_boxInfo.State = TimeBoxState.LevelUp;
				}
				else
				{
					_boxInfo.State = TimeBoxState.BossOpen;
				}

				_onTimeLabel.text = LocalSwitch.GetLocalUIString(1351);
				this.setTimeBoxAnimChecking();
				
				yield break;
			}

			TimeSpan tempSpan = _boxInfo.OpenTime - nowTime;
            this.setTimeLabel(_onTimeLabel, tempSpan, false);

			yield return loopCoolTime;
		}
	}

    /// <summary>
    /// Uses the largest non-zero unit plus the next one down, unless that one is zero. So 1 day 0 h
    /// shows days only, 2 h 15 min shows hours and minutes, and 45 s shows seconds only. Seconds
    /// are dropped from a minute count only when they are zero and isLock is set. A span under one
    /// second leaves the label untouched.
    /// </summary>
    private void setTimeLabel(UILabel label, TimeSpan tempSpan, bool isLock)
    {
        if (tempSpan.Days > 0)
        {
            if (tempSpan.Hours == 0)
            {
                label.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.AttendanceNum, tempSpan.Days);
            }
            else
            {
                label.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.PVPRankingRewardPopup_04, tempSpan.Days, tempSpan.Hours);
            }
        }
        else if (tempSpan.Hours > 0)
        {
            if (tempSpan.Minutes == 0)
            {
                label.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.PVPRankingRewardPopup_11, tempSpan.Hours);
            }
            else
            {
                label.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.PVPRankingRewardPopup_10, tempSpan.Hours, tempSpan.Minutes);
            }
        }
        else if (tempSpan.Minutes > 0)
        {
            if (tempSpan.Seconds == 0 && isLock)
            {
                label.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.PVPRankingRewardPopup_12, tempSpan.Minutes);
            }
            else
            {
                label.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RecordTime, tempSpan.Minutes, tempSpan.Seconds);
            }
        }
        else if (tempSpan.Seconds > 0)
        {
            label.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SecondCount, tempSpan.Seconds);
        }
    }

    /// <summary>
    /// If GetTimeBoxAnimationChecking returns false for this Itemuiid, the first jump plays with
    /// the state check as its callback. Otherwise the check runs at once.
    /// </summary>
    private void setTimeBoxAnimChecking()
    {
        this.setFreeChestEnable(false);
        this.setChestAnimationEnable(true);
        if(LobbyArenaBoxUtil.GetTimeBoxAnimationChecking(_boxInfo.Itemuiid) == false)
        {
            this.playAnimation(BoxAnim.JUMP1);
        }
        else
        {
            this.checkTimeBoxOpenninging();
        }
    }

    /// <summary>
    /// LevelUp, BossOpen and SpeedStart play the open animation. A Start box that matches the
    /// shared newOpenningTimeBox clears that marker and jumps. The jump's callback runs this check
    /// again, and with the marker gone it settles on idle. Lock and FreeBox play nothing.
    /// </summary>
    private void checkTimeBoxOpenninging()
    {
        if(_boxInfo.State == TimeBoxState.LevelUp || _boxInfo.State == TimeBoxState.BossOpen || _boxInfo.State == TimeBoxState.SpeedStart)
        {
            this.playAnimation(BoxAnim.OPEN);
        }
        else if (_boxInfo.State == TimeBoxState.Start)
        {
            if (LobbyArenaBoxUtil.newOpenningTimeBox != null && LobbyArenaBoxUtil.newOpenningTimeBox.Itemuiid == _boxInfo.Itemuiid)
            {
                LobbyArenaBoxUtil.newOpenningTimeBox = null;
                this.playAnimation(BoxAnim.JUMP1);
            }
            else
            {
                this.playAnimation(BoxAnim.IDLE);
            }
        }
    }
    
    #endregion

    #region button_click
	/// <summary>
	/// Empty and sold slots ignore taps, and every other tap plays the low jump. LevelUp and
	/// BossOpen boxes go to OpenBoxRpc. Other arena boxes open the chest popup, which uses its ads
	/// variant unless advertising is disabled. Anything else shows a toast.
	/// </summary>
	public void ClickTimeBox()
	{
		if(_boxInfo == null)
		{
			return;
		}

		if(_boxInfo.State == TimeBoxState.Sold)
		{
			return;
		}

		this.playAnimation(BoxAnim.JUMP2);
		
		if(_boxInfo.State == TimeBoxState.LevelUp || _boxInfo.State == TimeBoxState.BossOpen)
		{
			LobbyArenaBoxUtil.OpenBoxRpc(_boxInfo, LobbyArenaBoxUtil.RequestTimeBoxes);
		}
		else if(_arenaBoxItem.SubCategory == ItemSubCategory.ArenaBox)
		{
			ArenaChestOpenPopup popup = null;
			EPopUpType eType = EPopUpType.ArenaChestOpenPopupAds;
			if (Cache.Me.advertiseEnabled == false)
				eType = EPopUpType.ArenaChestOpenPopup;

			popup = UIManager.BaseScene.ShowPopUpType(eType) as ArenaChestOpenPopup;
			popup.SetBoxInfo(_boxInfo, Cache.Me.IsAnyOpeningTimeBox());
		}
		else
		{
			SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalSystemMassage(172));
		}
	}
    #endregion

    #region grade
	private void setItemInfo()
	{
		if(l_Item.DicTable.ContainsKey(_boxInfo.ItemId))
		{
			_arenaBoxItem = l_Item.DicTable[_boxInfo.ItemId];
		}
	}
    #endregion

    #region BoxAnimation
    /// <summary>
    /// The model comes from the arena UI pool on the first enable only and keeps the asset name it
    /// got then. A disable before that first enable does nothing.
    /// </summary>
    private void setChestAnimationEnable(bool enable)
    {
        if (_chestAnimation == null && enable)
        {
            GameObject chestObject = GameObjectAllocator.AllocatePool("ChestAnimation", "arenaui.assetbundle");
            chestObject.transform.SetParent(_chestAnimationPosition, false);
            _chestAnimation = chestObject.transform.GetComponent<ChestAnimation>();
            _chestAnimation.SetBoxInfo(_assetName, _chestAnimSortingTarget);
        }

        if (_chestAnimation != null)
        {
            this.setObjectActive(_chestAnimation.gameObject, enable);
        }
    }
    #endregion

    #region ExtraUI
    /// <summary>
    /// The free chest and the grade label are never shown together. The time field and empty label
    /// below are paired the same way, and so are the on and off time fields.
    /// </summary>
    private void setFreeChestEnable(bool enable)
    {
        this.setObjectActive(_freeChest, enable);
        this.setObjectActive(_gradeLabel.gameObject, !enable);
    }

    private void setTimeFieldEnable(bool enable)
    {
        this.setObjectActive(_timeField, enable);
        this.setObjectActive(_emptyLabel.gameObject, !enable);
    }

    private void setOnTimeEnable(bool enable)
    {
        this.setObjectActive(_onTimeField, enable);
        this.setObjectActive(_offTimeField, !enable);
    }

    private void setImmediateIcon(bool enable)
    {
        this.setObjectActive(_immediateIcon, enable);
    }

    private void setObjectActive(GameObject obj, bool active)
    {
        if (obj != null && obj.activeSelf != active)
        {
            obj.SetActive(active);
        }
    }
    #endregion

    #region ResourceForTextrure
    /// <summary>
    /// Loads the box image and its "_a" companion from the image bundle by the item's asset name.
    /// </summary>
    private void setTexture()
	{
		if (_arenaBoxItem != null) 
		{
			_assetName = _arenaBoxItem.AssetName;
			
			_assetTexture = ResourceLoader.LoadType<Texture2D>( _assetName, "image.assetbundle");
			_assetTexture_a = ResourceLoader.LoadType<Texture2D>( _assetName + "_a", "image.assetbundle");
		}
	}

	/// <summary>
	/// Both texts are filled with the item's ArenaRank. Only the FreeBox subcategory gets the
	/// free-grade text.
	/// </summary>
	private void setGrade()
	{
		if (_arenaBoxItem != null) 
		{
			if(_arenaBoxItem.SubCategory == ItemSubCategory.FreeBox)
			{
				_gradeLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.JustFree, _arenaBoxItem.ArenaRank);
			}
			else
			{
				_gradeLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaInfoPopup_02, _arenaBoxItem.ArenaRank);
			}
		}
	}
    #endregion


    /// <summary>
    /// Does nothing until the model exists.
    /// </summary>
    private void playAnimation(BoxAnim anim)
    {
        if (_chestAnimation == null)
        {
            return;
        }

        switch (anim)
        {
            case BoxAnim.IDLE:
                _chestAnimation.PlayIdleAnimation(null);
                break;
            case BoxAnim.OPEN:
                _chestAnimation.PlayOpenAnimation(null);
                break;
            case BoxAnim.JUMP1:
                _chestAnimation.PlayJumpAnimation(this.checkTimeBoxOpenninging);
                break;
            case BoxAnim.JUMP2:
                _chestAnimation.PlayLowJumpAnimation(this.checkTimeBoxOpenninging);
                break;
        }
    }
}
