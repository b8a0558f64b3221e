using System;
using System.Collections.Generic;
using System.Linq;
using UIHelp;
using UnityEngine;

public class CharacterStatInfoDetailFriendPopup : BaseDialog
{
    private string uiBank = "UI";

    public UILabel TitleLabel;

    [SerializeField]
    private UILabel _CharName;
    [SerializeField]
    private UILabel _CharLevel;
    [SerializeField]
    private UILabel _CharAttack;
    [SerializeField]
    private UILabel _CharDefense;
    [SerializeField]
    private UILabel _CharHealth;
    [SerializeField]
    private UILabel _CharExpPer;
    [SerializeField]
    private UISlider _CharExpSli;

    [SerializeField]
    private GameObject _Helmet;
    [SerializeField]
    private GameObject _Chest;
    [SerializeField]
    private GameObject _Vambrace;
    [SerializeField]
    private GameObject _Boots;
    [SerializeField]
    private GameObject _Weapon;
    [SerializeField]
    private GameObject _Vehicle;
    [SerializeField]
    private GameObject _Accessory;
    [SerializeField]
    private GameObject[] _NoEquip;
    [SerializeField]
    private GameObject[] _CosBtns;
    [SerializeField]
    private GameObject[] _CosView;
    [SerializeField]
    private UILabel _CosInvenLabel;

    private ItemCard _HelmetCard;
    private ItemCard _ChestCard;
    private ItemCard _VambraceCard;
    private ItemCard _BootsCard;
    private ItemCard _weaponCard;
    private ItemCard _VehicleCard;
    private ItemCard _AccessoryCard;

    private Transform ModelPosition;
    private Transform VehiclePosition;
    private VehicleModel vehicleModel;
    private vt_PlayerItem _leftItem;
    private bool _bCostume;

    public GameObject LeftItemDetailPositionObj;
    public GameObject LeftItemModelPositionObj;
    public GameObject RightDetailPositionObj;

    private FriendInfo FriendDetailInfo;

    GameObject FriendModel;
    SkeletalModel FriendSkeletalModel;
    Camera _Camera;   

    public override EPopUpType Type { get { return EPopUpType.CharacterStatInfoDetailFriendPopup; } }

    void Awake()
    {
#if NO_EXIST_RESOURCE
#else
        TitleLabel.text         = string.Empty;
        _CharName.text          = string.Empty;
        _CharLevel.text         = string.Empty;
        _CharAttack.text        = string.Empty;
        _CharDefense.text       = string.Empty;
        _CharHealth.text        = string.Empty;
        _CharExpPer.text        = string.Empty;
        _CharExpSli.value       = 0.0f;
#endif
    }

    void InitModel()
    {
        FriendModel = GameObjectAllocator.Allocate("Friend", "modelui.assetbundle");
        FriendModel.transform.localPosition = new Vector3(900, 0, 0);

        ModelPosition = FriendModel.transform.FindChild("Model/Dummy_Character");
        VehiclePosition = FriendModel.transform.FindChild("Model/Dummy_Vehicle");

        MakeFriendModel();
        SetCameraFieldOfViewWithScreenSize();
    }

    void DestoryFriendModel()
    {
        GameObjectAllocator.DestroyModel(FriendModel);
     }

    public void MakeFriendModel()
    {
        FriendSkeletalModel = MakeDummyFriend();

        FriendSkeletalModel.SetModelActive(true, string.Empty);
        FriendSkeletalModel.IsFacingCameraEnable = false;
        SetDummyPosition(FriendSkeletalModel.SkeletalGameObject.transform);
        FriendSkeletalModel.PlayAnimation("StandBranch");
    }

    SkeletalModel MakeDummyFriend()
    {
        PlayerLook totalLooks = vt_PlayerCostume.GetPlayerLook(this.FriendDetailInfo.CostumeItem, this.FriendDetailInfo.EquipItem, this.FriendDetailInfo.Player);
        NetLookInfo netlook = new NetLookInfo(FriendDetailInfo.Player.BodyType, totalLooks);

        SkeletalModel setskeletalModel = ModelManager.Instance.CreateHumanModel(netlook);
        return setskeletalModel;
    }

    void SetDummyPosition(Transform target)
    {
        target.SetParent(this.ModelPosition, true);
        target.localPosition = Vector3.zero;
        target.localRotation = Quaternion.identity;
    }

    void SetCameraFieldOfViewWithScreenSize()
    {
        if(FriendModel != null)
        {
            float cameraFieldOfView = 18.4f;
            _Camera = FriendModel.GetComponentInChildren<Camera>();
            if( _Camera != null )
            {
                cameraFieldOfView = _Camera.fieldOfView;

                float screenRatio = (Screen.width / (float)Screen.height);
                if (screenRatio.Equals(1.77777779f) || (float)screenRatio >= 1.77777779f)
                {
                    cameraFieldOfView = 18.4f;
                }
                else if (screenRatio.Equals(1.6666666f) || (float)screenRatio >= 1.6666666f)
                {
                    cameraFieldOfView = 19.4f;
                }
                else if (screenRatio.Equals(1.6f) || (float)screenRatio >= 1.6f)
                {
                    cameraFieldOfView = 20.4f;
                }
                else if (screenRatio.Equals(1.5f) || (float)screenRatio >= 1.5f)
                {
                    cameraFieldOfView = 21.4f;
                }
                else if (screenRatio.Equals(1.3333334f) || (float)screenRatio >= 1.3333334f)
                {
                    cameraFieldOfView = 24.4f;
                }
                else if (screenRatio.Equals(1.25f) || (float)screenRatio >= 1.25f)
                {
                    cameraFieldOfView = 25.4f;
                }

                _Camera.fieldOfView = cameraFieldOfView;
            }
        }
    }

    public void SetFriendInfo(string title, FriendInfo info)
    {
        FriendDetailInfo = info;
        this.InitModel();

        _bCostume = false;
        SetCosbtn(false);

        SetEquipItem(_Helmet, ref _HelmetCard);
        SetEquipItem(_Chest, ref _ChestCard);
        SetEquipItem(_Vambrace, ref _VambraceCard);
        SetEquipItem(_Boots, ref _BootsCard);
        SetEquipItem(_Weapon, ref _weaponCard);
        SetEquipItem(_Vehicle, ref _VehicleCard);
        SetEquipItem(_Accessory, ref _AccessoryCard);

        Init(title, FriendDetailInfo.Player);

        SetBaseStat();
        _bCostume = true;
        ClickCosInvenSwitch();

        StatDetailStatInfo();
    }

    void SetEquipItem(GameObject targetObj, ref ItemCard item)
    {
        if (item == null)
        {
            GameObject newCard = GameObjectAllocator.AllocatePool("ItemCardSmall", "commonui.assetbundle");
            item = newCard.GetComponent<ItemCard>();
        }

        item.transform.SetParent(targetObj.transform, false);
        item.gameObject.SetActive(false);
    }

    public void RefreshEquip(List<vt_PlayerItem> _Equips)
    {
        vt_PlayerItem tempItem = _Equips.Find(x => x.Item.MainCategory == ItemMainCategory.Weapon);
        SetEquipInfo(tempItem, _weaponCard, 4);

        if (false == _bCostume)
        {
            tempItem = _Equips.Find(x => x.Item.MainCategory == ItemMainCategory.Armor && x.Item.SubCategory == ItemSubCategory.Helmet);
            SetEquipInfo(tempItem, _HelmetCard, 0);

            tempItem = _Equips.Find(x => x.Item.MainCategory == ItemMainCategory.Armor && x.Item.SubCategory == ItemSubCategory.Chest);
            SetEquipInfo(tempItem, _ChestCard, 1);

            tempItem = _Equips.Find(x => x.Item.MainCategory == ItemMainCategory.Armor && x.Item.SubCategory == ItemSubCategory.Vambrace);
            SetEquipInfo(tempItem, _VambraceCard, 2);

            tempItem = _Equips.Find(x => x.Item.MainCategory == ItemMainCategory.Armor && x.Item.SubCategory == ItemSubCategory.Boots);
            SetEquipInfo(tempItem, _BootsCard, 3);
        }
        else
        {
            tempItem = _Equips.Find(x => x.Item.MainCategory == ItemMainCategory.Costume && x.Item.SubCategory == ItemSubCategory.Hair);
            SetEquipInfo(tempItem, _HelmetCard, 0);
            _CosView[0].SetActive(false);

            tempItem = _Equips.Find(x => x.Item.MainCategory == ItemMainCategory.Costume && x.Item.SubCategory == ItemSubCategory.Top);
            SetEquipInfo(tempItem, _ChestCard, 1);
            _CosView[1].SetActive(false);

            tempItem = _Equips.Find(x => x.Item.MainCategory == ItemMainCategory.Costume && x.Item.SubCategory == ItemSubCategory.Arm);
            SetEquipInfo(tempItem, _VambraceCard, 2);
            _CosView[2].SetActive(false);

            tempItem = _Equips.Find(x => x.Item.MainCategory == ItemMainCategory.Costume && x.Item.SubCategory == ItemSubCategory.Bottom);
            SetEquipInfo(tempItem, _BootsCard, 3);
            _CosView[3].SetActive(false);
        }

        tempItem = _Equips.Find(x => x.Item.MainCategory == ItemMainCategory.Armor && x.Item.SubCategory == ItemSubCategory.Accessory);
        SetEquipInfo(tempItem, _AccessoryCard, 5);

        tempItem = _Equips.Find(x => x.Item.MainCategory == ItemMainCategory.Vehicle);
        SetEquipInfo(tempItem, _VehicleCard, 6);
    }

    void SetEquipInfo(vt_PlayerItem tempItem, ItemCard targetCard, int dummy)
    {
        if (tempItem != null)
        {
            targetCard.gameObject.SetActive(true);
            targetCard.UpdateItem(ItemCard.ItemCardSize.Small, tempItem, false, FriendDetailInfo.Player.BodyType);
            targetCard.SetClick(ClickEquip);
            _NoEquip[dummy].SetActive(false);
        }
        else
        {
            _NoEquip[dummy].SetActive(true);
            targetCard.gameObject.SetActive(false);
        }
    }

    public override void OnClose()
    {
        this.DestoryFriendModel();

        base.OnClose();
    }

    void Init(string title, vt_Player player)
    {
#if NO_EXIST_RESOURCE
#else
        TitleLabel.text     = title;
        _CharName.text      = UIHelper.GetNationalAthleteName(player);
        _CharLevel.text     = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, new object[] { player.Level });

        l_Character chracterTable = l_Character.List.FirstOrDefault(x => x.Level == player.Level);

        float persent           = (player.Exp / (float)chracterTable.NeedExp);
        _CharExpSli.value       = persent;
        _CharExpPer.text        = string.Format("{0:0.0}%", persent * 100);
#endif
    }

    public void StatDetailStatInfo()
    {
        GameObject statInfoItem = GameObjectAllocator.Allocate("StatInfoItem", "newui.assetbundle", RightDetailPositionObj);
        StatInfoItem script = statInfoItem.GetComponent<StatInfoItem>();
        script.UpdateData(this.GetFriendStatList(), this.FriendDetailInfo.Player.ArenaRank, this.FriendDetailInfo.PlayerArena.ArenaPoint, this.FriendDetailInfo.PlayerArena.SeasonWinCount, null);
    }

    public CharacterStatList GetFriendStatList()
    {
        CharacterStatList cStatList = new CharacterStatList();
        return cStatList;
    }

    public void ItemDetailInfo(vt_PlayerItem item)
    {
        GameObject itemDetail = GameObjectAllocator.Allocate("ItemDetailInfoPopup_FriendItem2", "newui.assetbundle", LeftItemDetailPositionObj);
        ItemDetailInfoPopup_FriendItem2 script = itemDetail.GetComponent<ItemDetailInfoPopup_FriendItem2>();
    }

    void ShowFriendModel()
    {
        FriendModel.SetActive(true);
    }

    void SetBaseStat()
    {
        long modelId = FriendDetailInfo.CostumeItem.Weapon;

        l_Weapon weapon = null;
        if (modelId > 0)
        {
            vt_PlayerItem item = FriendDetailInfo.EquipItem.FirstOrDefault(x => x.Item.MainCategory == ItemMainCategory.Weapon);
            if (item != null)
                weapon = l_Weapon.List.FirstOrDefault(x => x.Id == item.ItemId);
        }
        else
        {
            weapon = l_Weapon.List.FirstOrDefault(x => x.Id == l_Equip.GetBaseLookItemId(FriendDetailInfo.Player.BodyType, EquipSlotType.Weapon));
        }

        l_Character character = l_Character.List.Find(e => e.Level == FriendDetailInfo.Player.Level);
    }

    public void RefreshModel(ItemMainCategory itemCategory, bool bEquip)
    {
        if (itemCategory == ItemMainCategory.Weapon)
        {
            this.FriendSkeletalModel.PlayAnimation("StandBranch");
            this.FriendSkeletalModel.PlayAnimationByTrigger("Stand1Lobby");
            if (bEquip)
            {
                FmodAudioController.Instance.playOneShot(uiBank, "UI_Weapon_Equip");
            }
            else
            {
                FmodAudioController.Instance.playOneShot(uiBank, "UI_Weapon_Remove");
            }
        }
        else if (itemCategory == ItemMainCategory.Armor ||
             itemCategory == ItemMainCategory.Costume)
        {
            this.FriendSkeletalModel.PlayAnimation("StandBranch");
            this.FriendSkeletalModel.PlayAnimationByTrigger("Stand2Lobby");
            if (bEquip)
            {
                FmodAudioController.Instance.playOneShot(uiBank, "UI_Armor_Equip");
            }
            else
            {
                FmodAudioController.Instance.playOneShot(uiBank, "UI_Armor_Remove");
            }
        }
        else if (itemCategory == ItemMainCategory.Vehicle)
        {
            if (bEquip)
            {
                FmodAudioController.Instance.playOneShot(uiBank, "UI_Vehicle_Equip");
            }
            else
            {
                FmodAudioController.Instance.playOneShot(uiBank, "UI_Vehicle_Remove");
            }
        }

        this.FriendSkeletalModel.PlayAnimation("StandBranch");
        this.FriendSkeletalModel.SkeletalGameObject.transform.localPosition = Vector3.zero;
    }

    public void ClickEquip(object item, ItemCard card)
    {
        ItemDetailInfo((vt_PlayerItem)item);
        FriendModel.SetActive(false);
    }



    public void ClickCosInvenSwitch()
    {
        if (false == _bCostume)
        {
            _CosInvenLabel.text = LocalSwitch.GetLocalUIString(((int)UI_MESSAGE.TabClosetCostume));
            _bCostume = true;
            this.SetCosbtn(false);
        }
        else
        {
            _CosInvenLabel.text = LocalSwitch.GetLocalUIString(((int)UI_MESSAGE.TabInventoryEqupment));
            _bCostume = false;
            this.SetCosbtn(false);
        }

        RefreshEquip(this.FriendDetailInfo.EquipItem);
    }

    void SetCosbtn(bool bEnable)
    {
        _CosBtns[0].SetActive(bEnable);
        _CosBtns[1].SetActive(bEnable);
        _CosBtns[2].SetActive(bEnable);
        _CosBtns[3].SetActive(bEnable);
    }
}
