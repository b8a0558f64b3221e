/*
 * Builds, registers and frees the pooled 3D models for human characters and their vehicles. A
 * skeleton is spawned from the character asset bundle, and each equipment slot is filled by a part
 * prefab found through l_Item, GetBundleName and Pools. Each part is attached to the model and
 * then returned to the pool. modelContainer maps each human skeleton GameObject to its
 * SkeletalModel, and listVehicleModel holds every vehicle built here. Other dictionaries key
 * models by player id or by body type, and ListHumanModel holds the other humans in a match, with
 * its first entry treated as the enemy. Costume changes compare the new look with the model's
 * stored Costume and reattach only the slots that differ, while a vehicle of a different body type
 * is rebuilt on a new skeleton. Release and DeleteDic free the registered models and empty the
 * stores.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System;

public class ModelManager : Singleton<ModelManager>
{
    public const int nakedBodyItemId = 1011;

    /// <summary>
    /// The local player's model; MyArrow, SettingMyArrow and the ChangeMy… wrappers read it, so it
    /// must be set before any of them is used.
    /// </summary>
    public SkeletalModel MyCharacter;

    /// <summary>
    /// Backing field that ChangeMyVechicleWithCostume passes by ref, so a vehicle rebuilt on a new
    /// skeleton replaces this reference directly.
    /// </summary>
    private VehicleModel myvechicle = null;
	/// <summary>
	/// Built lazily by the MyArrow getter; while it is null, the next read builds a new installer.
	/// </summary>
	private ArrowInstaller myArrow = null;
    /// <summary>
    /// Set by the MyArrow getter from the character's bow animation type; SettingMyArrow does not
    /// update it.
    /// </summary>
    public ItemSubCategory MyWeapon = ItemSubCategory.None;
    
    private ArrowInstaller enemyArrow = null;

    public ItemSubCategory EnemyWeapon = ItemSubCategory.None;

    /// <summary>
    /// Keyed by player id; AddCharModel uses Dictionary.Add, so adding the same id twice throws
    /// ArgumentException.
    /// </summary>
    private Dictionary<long, SkeletalModel> DicMyCharacters = new Dictionary<long, SkeletalModel>();
    /// <summary>
    /// Player id to vehicle; AddVehicleModel throws on a repeated id, while ChangeVehicleModel
    /// replaces an existing entry.
    /// </summary>
    private Dictionary<long, VehicleModel> DicMyVehicles = new Dictionary<long, VehicleModel>();
    /// <summary>
    /// Holds one model per body type; a later AddDummyCharModel for the same type overwrites the
    /// earlier entry.
    /// </summary>
    private Dictionary<BodyType, SkeletalModel> DicDummyCharacters = new Dictionary<BodyType, SkeletalModel>();

    /// <summary>
    /// Returns the live dictionary rather than a copy, so anything a caller changes through it also
    /// changes what FreeModel and FindSkeletalModelBy see.
    /// </summary>
    public Dictionary<UnityEngine.GameObject, SkeletalModel> ModelContainer
    {
        get { return modelContainer; }
    }

    public List<VehicleModel> ListVehicleModel
    {
        get { return listVehicleModel; }
    }

    /// <summary>
    /// Creates the skeleton registry and the human and vehicle lists; the three dictionaries
    /// already exist from their field initializers by the time this body runs.
    /// </summary>
    public ModelManager()
    {
        if (null == modelContainer)
        {
            modelContainer = new Dictionary<GameObject, SkeletalModel>();
        }
        ListHumanModel = new List<SkeletalModel>();
        listVehicleModel = new List<VehicleModel>();
    }
	
    /// <summary>
    /// Lazily builds the local player's arrow installer from MyCharacter, which must have a
    /// PlayerLinkPoint component on its GameObject.
    /// </summary>
    public ArrowInstaller MyArrow
    {
        get
        {
            if (null != myArrow)
                return myArrow;

            PlayerLinkPoint myLink =
                MyCharacter.SkeletalGameObject.GetComponent<PlayerLinkPoint>();

            string equipId = MyCharacter.GetBowAniWeapontype.ToString();
            // A bow animation type named "Bow" is renamed first, so it parses to
            // ItemSubCategory.CompositeBow; any other name must match an ItemSubCategory member
            // exactly, or Enum.Parse throws ArgumentException.
            if(string.Compare(equipId,"Bow") == 0)
            {
                equipId = "CompositeBow";
            }

            ItemSubCategory itemAnim = (ItemSubCategory)Enum.Parse(
                typeof(ItemSubCategory), equipId);
            MyWeapon = itemAnim;
		    
            myArrow = ArrowUtil.InitNonHudArrowInstaller(
                MyCharacter.playeridx, myLink, MyCharacter.ModelBodyType, itemAnim);

            return myArrow;
        }
        set
        {
            // Assigning null here, as Release does, makes the next get build a new installer.
            myArrow = value;
        }
    }
	
    public ArrowInstaller EnemyArrow
    {
        get
        {
            return enemyArrow;
        }
        set
        {
            enemyArrow = value;
        }
    }

    public VehicleModel MyVechicle
    {
        get { return myvechicle; }
        set { myvechicle = value; }
    }

    private Dictionary<GameObject, SkeletalModel> modelContainer;
    private List<VehicleModel> listVehicleModel;

    public SkeletalModel HumanEnemySkeletalModel
    {
        get
        {
            // battle field that has fixed multiplayer count 2
            if (ListHumanModel.Count > 0)
                return this.ListHumanModel[0];
            else
                return null;
        }
    }

    /// <summary>
    /// Static teardown of the singleton: it drops the player, vehicle and arrow references, frees
    /// the humans in ListHumanModel, frees every model still in modelContainer, and then releases
    /// the instance itself.
    /// </summary>
    public static void Release()
    {
        Instance.MyCharacter = null;
        Instance.MyVechicle = null;
		Instance.MyArrow = null;
        Instance.EnemyArrow = null;
        Instance.ClearListHumanModel();

        // The values are copied first because FreeModel removes entries from modelContainer, and
        // changing a dictionary while enumerating it throws InvalidOperationException.
        var remove = new List<SkeletalModel>(Instance.modelContainer.Values);
        foreach (SkeletalModel target in remove)
        {
            Instance.FreeModel(target);
        }

        ReleaseInstance();
    }
	
    /// <summary>
    /// Replaces myArrow with an installer for the given category, built on MyCharacter's link point
    /// and body type.
    /// </summary>
    public void SettingMyArrow(ItemSubCategory category)
    {
        PlayerLinkPoint myLink =
            MyCharacter.SkeletalGameObject.GetComponent<PlayerLinkPoint>();

        myArrow = ArrowUtil.InitNonHudArrowInstaller(
            MyCharacter.playeridx, myLink, MyCharacter.ModelBodyType, category);
    }

    private static System.Predicate<vt_PlayerItem> fuk; 

    /// <summary>
    /// Builds the enemy's installer from ListHumanModel[0], so at least one human model must have
    /// been added first, or HumanEnemySkeletalModel returns null and this call fails.
    /// </summary>
    public void SettingEnemyArrow(ItemSubCategory category)
    {
        PlayerLinkPoint myLink =
            HumanEnemySkeletalModel.SkeletalGameObject.GetComponent<PlayerLinkPoint>();

        enemyArrow = ArrowUtil.InitNonHudArrowInstaller(
            HumanEnemySkeletalModel.playeridx, myLink, HumanEnemySkeletalModel.ModelBodyType, category);
    }

    /// <summary>
    /// Detaches the local character and vehicle to the scene root and deactivates them; any null
    /// model or GameObject is skipped.
    /// </summary>
    public void SkeletalObjectDisable()
    {
        if (Singleton<ModelManager>.Instance.MyCharacter != null)
        {
            if (Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject != null)
            {
                Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject.transform.parent = null;
                Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject.SetActive(false);
            }
        }

        if (Singleton<ModelManager>.Instance.MyVechicle != null)
        {
            if (Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject != null)
            {
                Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.transform.parent = null;
                Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.SetActive(false);
            }
        }
    }

	
    #region My / EnemyCharacter Vechicle Manage

    public void AddVehicleModel(long playerId, VehicleModel model)
    {
        DicMyVehicles.Add(playerId, model);
    }
    /// <summary>
    /// Insert-or-replace, unlike AddVehicleModel, so it is used when an existing player's vehicle
    /// is rebuilt.
    /// </summary>
    public void ChangeVehicleModel(long playerId, VehicleModel model)
    {
        if (DicMyVehicles.ContainsKey(playerId))
        {
            DicMyVehicles[playerId] = model;     
        }
        else
        {
            DicMyVehicles.Add(playerId, model); 
        }
    }
    /// <summary>
    /// Returns null when the player id has no vehicle.
    /// </summary>
    public VehicleModel GetCharVehicle(long playerId)
    {
        if (DicMyVehicles.ContainsKey(playerId))
        {
            return DicMyVehicles[playerId];
        }
        return null;
    }
    

    /// <summary>
    /// Returns null when the player id has no character model.
    /// </summary>
    public SkeletalModel GetCharModel(long playerId)
    {
        if (DicMyCharacters.ContainsKey(playerId))
        {
            return DicMyCharacters[playerId];
        }
        return null;
    }

    /// <summary>
    /// Clears every store. The three dictionaries are only emptied, while the humans, vehicles and
    /// remaining skeletons are despawned through FreeModel.
    /// </summary>
    public void DeleteDic()
    {
        DicMyCharacters.Clear();
        DicMyVehicles.Clear();
        DicDummyCharacters.Clear();
        ClearListHumanModel();

        // The snapshot is taken after ClearListHumanModel, so it holds only models that FreeModel
        // has not already removed from the container.
        List<SkeletalModel> remove = new List<SkeletalModel>(Instance.modelContainer.Values);

        // Vehicle models are despawned and listVehicleModel is then cleared.
        for (int i = 0; i < listVehicleModel.Count; i++)
        {
            Instance.FreeModel(listVehicleModel[i]);
        }
        listVehicleModel.Clear();

        foreach (SkeletalModel target in remove)
        {
            Instance.FreeModel(target);
        }      

        // FreeModel skips models whose SkeletalGameObject is null and leaves their entries in
        // place, so this final Clear removes those as well.
        Instance.modelContainer.Clear();
    }

    /// <summary>
    /// Throws ArgumentException if the player id is already present; there is no replace path for
    /// characters.
    /// </summary>
    public void AddCharModel(long playerId, SkeletalModel model) 
    {
        DicMyCharacters.Add(playerId, model);
    }
    public void AddDummyCharModel(BodyType bodyType, SkeletalModel model)
    {
        DicDummyCharacters[bodyType] = model;
    }
    public SkeletalModel GetDummyCharModel(BodyType bodyType)
    {
        if (DicDummyCharacters.ContainsKey(bodyType)) 
        {
            return DicDummyCharacters[bodyType];
        }
        return null;
    }

    private List<SkeletalModel> ListHumanModel;

    /// <summary>
    /// No duplicate check; insertion order matters because index 0 is what HumanEnemySkeletalModel
    /// returns.
    /// </summary>
    public void AddHumanModel(SkeletalModel model)
    {
        ListHumanModel.Add(model);
    }

    /// <summary>
    /// Despawns each listed model, which also removes it from modelContainer, before emptying the
    /// list.
    /// </summary>
    public void ClearListHumanModel()
    {
        for (int i = 0; i < ListHumanModel.Count; i++)
        {
            Instance.FreeModel(ListHumanModel[i]);
        }
        ListHumanModel.Clear();
    }

    public int GetHumanModelListCount()
    {
        return ListHumanModel.Count;
    }

    public SkeletalModel GetHumanModelElementInList(int index)
    {
        // An index outside 0..Count-1 throws ArgumentOutOfRangeException.
        return ListHumanModel[index];
    }
    #endregion

    /// <summary>
    /// Picks the asset bundle for a part. Weapons use the item's asset group, vehicles use the
    /// vehicle body type, and every other category uses the human body type. For example, Costume
    /// with BodyType.Normal gives "armorhn.assetbundle". Unmatched types, such as a vehicle with
    /// VehicleBodyType.None, give an empty string.
    /// </summary>
    public string GetBundleName(ItemMainCategory mainCategory, BodyType bodyType_, VehicleBodyType vbodyType_, int group)
    {
        string assetBundleName_ = string.Empty;

        if (mainCategory == ItemMainCategory.Weapon)
        {
            assetBundleName_ = SystemResourcePath.GetWeaponAssetBundle(group);
        }
        else if (mainCategory == ItemMainCategory.Vehicle)
        {
            if (vbodyType_ == VehicleBodyType.Horse) { assetBundleName_ = "vehiclevh.assetbundle"; }
            else if (vbodyType_ == VehicleBodyType.Wolf) { assetBundleName_ = "vehiclevs.assetbundle"; }
            else if (vbodyType_ == VehicleBodyType.Bear) { assetBundleName_ = "vehiclevb.assetbundle"; }
        }
        else
        {
            if (bodyType_ == BodyType.Big) { assetBundleName_ = "armorhb.assetbundle"; }
            else if (bodyType_ == BodyType.Normal) { assetBundleName_ = "armorhn.assetbundle"; }
            else if (bodyType_ == BodyType.Small) { assetBundleName_ = "armorhs.assetbundle"; }
        }

        return assetBundleName_;
    }

    /// <summary>
    /// Spawns a vehicle part instance straight from the item's AssetName. It returns null if the id
    /// is not in l_Item.List or the spawn gives null, and otherwise returns the instance's
    /// VehiclePartsData component. The caller owns the spawned instance and must despawn it.
    /// </summary>
    public VehiclePartsData FindPrefabWithId(int itemId_, ItemMainCategory mainCategory, VehicleBodyType bodyType_)
    {
        ItemSubCategory subCategory_ = bodyType_.ToItemSubCategory();

        l_Item item_ = l_Item.List.Find(x => x.Id == itemId_);

        if (item_ == null)
        {
            return null;
        }

        string assetBundleName_ = GetBundleName(mainCategory, BodyType.None, bodyType_, item_.AssetGroup);

        Transform _tf = Pools.Spawn(item_.AssetName, assetBundleName_);

        if (_tf == null)
        {
            return null;
        }

        return _tf.GetComponent<VehiclePartsData>();
    }

    /// <summary>
    /// Spawns a human part. The mainCategory argument chooses the bundle, while the item's own
    /// MainCategory and the body type choose the asset name through ResourceLoader. It returns null
    /// for an unknown id, an empty asset name or a failed spawn.
    /// </summary>
    public CharacterPartsData FindPrefabWithId(int itemId_,BodyType bodyType_, ItemMainCategory mainCategory, ItemSubCategory subCategory)
    {
        int MaximumColorCounter = (int)mainCategory;
        int MaximumItemCounter = (int)subCategory;

        l_Item item_ = l_Item.List.Find(x => x.Id == itemId_);

        if (item_ == null)
        {
            return null;
        }

        string assetBundleName_ = GetBundleName(mainCategory, bodyType_, VehicleBodyType.None, item_.AssetGroup);

        string assetName_ = ResourceLoader.GetPartsAssetName(item_.AssetName, item_.MainCategory, bodyType_);

        if (string.IsNullOrEmpty(assetName_))
        {
            MaximumColorCounter = (int)item_.MainCategory;
            MaximumItemCounter = (int)item_.SubCategory;
            return null;
        }

        Transform _tf = Pools.Spawn(assetName_, assetBundleName_);

        if (_tf == null)
        {
            return null;
        }

        return _tf.GetComponent<CharacterPartsData>();
    }
    #region Create Human Model
    /// <summary>
    /// Uses the body type stored in the costume.
    /// </summary>
    public SkeletalModel CreateHumanModel(NetLookInfo costume_) { return CreateHumanModel(costume_, (BodyType)(costume_.bodyType)); }

    /// <summary>
    /// Coroutine version of the costume build. It yields a frame after the skeleton spawn and after
    /// each part lookup, so the work is spread over frames. Nothing is returned: the finished model
    /// is published in the static asyncModel when the coroutine ends.
    /// </summary>
    public IEnumerator CreateHumanModelAsync(NetLookInfo costume_)
    {
        BodyType bodyType_ = (BodyType)costume_.bodyType;
        string skeletonPrefabPath_ = SystemResourcePath.GetHumanSkeletonPrefabPath(bodyType_);
        GameObject skeleton_ = Pools.Spawn(skeletonPrefabPath_, "character.assetbundle").gameObject;

        SavedObjectUtil.CallDontDestoryOnLoad(skeleton_);

        yield return null;

        SkeletalModel model_ = new SkeletalModel(skeleton_, bodyType_);

        // Parked at y = 10000 while the parts are gathered over the following frames.
        model_.SkeletalGameObject.transform.position = new Vector3(0f, 10000f, 0f);

        CharacterPartsData facePart_ = FindPrefabWithId(costume_.face, bodyType_, ItemMainCategory.Costume, ItemSubCategory.Face);
        yield return null;
        CharacterPartsData helmetPart_ = FindPrefabWithId(costume_.helmet, bodyType_, ItemMainCategory.Costume, ItemSubCategory.Hair);
        yield return null;
        CharacterPartsData bodyPart_ = FindPrefabWithId(costume_.chest, bodyType_, ItemMainCategory.Armor, ItemSubCategory.Chest);
        yield return null;
        CharacterPartsData armsPart_ = FindPrefabWithId(costume_.arms, bodyType_, ItemMainCategory.Armor, ItemSubCategory.Vambrace);
        yield return null;
        CharacterPartsData bootsPart_ = FindPrefabWithId(costume_.boots, bodyType_, ItemMainCategory.Armor, ItemSubCategory.Boots);
        yield return null;

        model_.Attach(facePart_, CharacterPartsType.FACE, true);
        model_.Attach(helmetPart_, CharacterPartsType.HEAD, true);
        model_.Attach(bodyPart_, CharacterPartsType.BODY, true);
		model_.Attach(armsPart_, CharacterPartsType.ARMS, true);
        model_.Attach(bootsPart_, CharacterPartsType.LEGS, true);

        // A weapon id of zero or less leaves the model unarmed. First throws
        // InvalidOperationException if the id is not in l_Item.List, which stops the build at this
        // point.
        if (costume_.weapon > 0)
        {
            ItemSubCategory weaponCategory = l_Item.List.First(x => x.Id == costume_.weapon).SubCategory;
            CharacterPartsData weaponPart_ = FindPrefabWithId(costume_.weapon, bodyType_, ItemMainCategory.Weapon, ItemSubCategory.ShortBow);
            yield return null;
            model_.Attach(weaponPart_, CharacterPartsType.WEAPON_ALL, true);

            Pools.Despawn(weaponPart_.transform);
        }


        // All part prefabs are returned to the pool once attached, as in the synchronous overload.
        Pools.Despawn(facePart_.transform);
        Pools.Despawn(helmetPart_.transform);
        Pools.Despawn(bodyPart_.transform);
        Pools.Despawn(armsPart_.transform);
        Pools.Despawn(bootsPart_.transform);

        // Dictionary.Add throws if this skeleton is already a key; FreeModel removes the key
        // before despawning, so a reused pooled skeleton can be registered again.
        modelContainer.Add(skeleton_, model_);

        // The stored costume is what ChangePartWithCostume compares against and what EnchantCheck
        // matches item ids with.
        model_.Costume = costume_;

        // Assigned before the shadow controller is attached, and any later run of this coroutine
        // overwrites it.
        asyncModel = model_;

        model_.shadowCtrler = Singleton<ShadowManager>.Instance.AttachShadowControlller(skeleton_);
    }

    /// <summary>
    /// The result slot for CreateHumanModelAsync; read it only after that coroutine has finished.
    /// </summary>
    public static SkeletalModel asyncModel;

    /// <summary>
    /// Synchronous build: it spawns the skeleton for bodyType_, attaches the five costume slots and
    /// an optional weapon, returns the parts to the pool, registers the skeleton in modelContainer
    /// and attaches a shadow.
    /// </summary>
    public SkeletalModel CreateHumanModel(NetLookInfo costume_, BodyType bodyType_)
    {
        string skeletonPrefabPath_ = SystemResourcePath.GetHumanSkeletonPrefabPath(bodyType_);
        GameObject skeleton_ = Pools.Spawn(skeletonPrefabPath_, "character.assetbundle").gameObject;

        SavedObjectUtil.CallDontDestoryOnLoad(skeleton_);

        SkeletalModel model_ = new SkeletalModel(skeleton_, bodyType_);

        CharacterPartsData facePart_ = FindPrefabWithId(costume_.face, bodyType_, ItemMainCategory.Costume, ItemSubCategory.Face);
        CharacterPartsData helmetPart_ = FindPrefabWithId(costume_.helmet, bodyType_, ItemMainCategory.Costume, ItemSubCategory.Hair);
        CharacterPartsData bodyPart_ = FindPrefabWithId(costume_.chest, bodyType_, ItemMainCategory.Armor, ItemSubCategory.Chest);
        CharacterPartsData armsPart_ = FindPrefabWithId(costume_.arms, bodyType_, ItemMainCategory.Armor, ItemSubCategory.Vambrace);
        CharacterPartsData bootsPart_ = FindPrefabWithId(costume_.boots, bodyType_, ItemMainCategory.Armor, ItemSubCategory.Boots);

        model_.Attach(facePart_, CharacterPartsType.FACE, true);
        model_.Attach(helmetPart_, CharacterPartsType.HEAD, true);
        model_.Attach(bodyPart_, CharacterPartsType.BODY, true);
		model_.Attach(armsPart_, CharacterPartsType.ARMS, true);
        model_.Attach(bootsPart_, CharacterPartsType.LEGS, true);

        if (costume_.weapon > 0)
        {
            ItemSubCategory weaponCategory = l_Item.List.First(x => x.Id == costume_.weapon).SubCategory;
            CharacterPartsData weaponPart_ = FindPrefabWithId(costume_.weapon, bodyType_, ItemMainCategory.Weapon, ItemSubCategory.ShortBow);

            model_.Attach(weaponPart_, CharacterPartsType.WEAPON_ALL, true);

            Pools.Despawn(weaponPart_.transform);
        }


        Pools.Despawn(facePart_.transform);
        Pools.Despawn(helmetPart_.transform);
        Pools.Despawn(bodyPart_.transform);
        Pools.Despawn(armsPart_.transform);
        Pools.Despawn(bootsPart_.transform);

        modelContainer.Add(skeleton_, model_);

        model_.Costume = costume_;

        model_.shadowCtrler = Singleton<ShadowManager>.Instance.AttachShadowControlller(skeleton_);
        return model_;
    }

    /// <summary>
    /// Adapts match data to the player/look overload.
    /// </summary>
    public SkeletalModel CreateHumanModel(vt_PlayerCostume playerCostume_, MatchUserInfo matchdata)
    {
        return CreateHumanModel(playerCostume_, matchdata.player, matchdata.playerLook);
    }

    public SkeletalModel CreateHumanModel(vt_PlayerCostume playerCostume_, SurvivalUserData matchdata)
    {
        return CreateHumanModel(playerCostume_, matchdata.player, matchdata.playerLook);
    }

    /// <summary>
    /// Same build as the NetLookInfo overload, but the body type comes from the player and the item
    /// ids from the PlayerLook.
    /// </summary>
    public SkeletalModel CreateHumanModel(vt_PlayerCostume playerCostume_, vt_Player player, PlayerLook playerLook)
    {
        string skeletonPrefabPath_ = SystemResourcePath.GetHumanSkeletonPrefabPath(player.BodyType);
        GameObject skeleton_ = Pools.Spawn(skeletonPrefabPath_, "character.assetbundle").gameObject;
        SavedObjectUtil.CallDontDestoryOnLoad(skeleton_);

        SkeletalModel model_ = new SkeletalModel(skeleton_, player.BodyType);

        CharacterPartsData facePart_ = FindPrefabWithId(playerLook.FaceLook, player.BodyType, ItemMainCategory.Costume, ItemSubCategory.Face);
        CharacterPartsData helmetPart_ = FindPrefabWithId(playerLook.HelmetLook, player.BodyType, ItemMainCategory.Costume, ItemSubCategory.Hair);
        CharacterPartsData bodyPart_ = FindPrefabWithId(playerLook.ChestLook, player.BodyType, ItemMainCategory.Armor, ItemSubCategory.Chest);
        CharacterPartsData armsPart_ = FindPrefabWithId(playerLook.ArmsLook, player.BodyType, ItemMainCategory.Armor, ItemSubCategory.Vambrace);
        CharacterPartsData bootsPart_ = FindPrefabWithId(playerLook.BootsLook, player.BodyType, ItemMainCategory.Armor, ItemSubCategory.Boots);

        model_.Attach(facePart_, CharacterPartsType.FACE, true);
        model_.Attach(helmetPart_, CharacterPartsType.HEAD, true);
        model_.Attach(bodyPart_, CharacterPartsType.BODY, true);
        model_.Attach(armsPart_, CharacterPartsType.ARMS, true);
        model_.Attach(bootsPart_, CharacterPartsType.LEGS, true);

        if (playerLook.WeaponLook > 0)
        {
            ItemSubCategory weaponCategory = l_Item.List.First(x => x.Id == playerLook.WeaponLook).SubCategory;
            CharacterPartsData weaponPart_ = FindPrefabWithId(playerLook.WeaponLook, player.BodyType, ItemMainCategory.Weapon, ItemSubCategory.ShortBow);

            model_.Attach(weaponPart_, CharacterPartsType.WEAPON_ALL, true);

            Pools.Despawn(weaponPart_.transform);
        }

        Pools.Despawn(facePart_.transform);
        Pools.Despawn(helmetPart_.transform);
        Pools.Despawn(bodyPart_.transform);
        Pools.Despawn(armsPart_.transform);
        Pools.Despawn(bootsPart_.transform);

        modelContainer.Add(skeleton_, model_);
        // The look is converted to a NetLookInfo, so later costume changes can compare against it
        // in the same form.
        model_.Costume = new NetLookInfo(player.BodyType, playerLook);

        model_.shadowCtrler = Singleton<ShadowManager>.Instance.AttachShadowControlller(skeleton_);
        return model_;
    }
    #endregion

    #region Enchant Effect

    /// <summary>
    /// Adds enchant visuals to the armor and weapon slots. Each slot's item id is matched against
    /// Cache.Me's equipped items for the selected player, and the effect is applied only at or
    /// above the EnchantMaxLevel system value. For example, if that value is 10, a chest item at
    /// Elv 10 gets its rank colour and one at Elv 9 does not. Face is not checked.
    /// </summary>
    public void EnchantCheck(SkeletalModel model_)
    {

        // With no equipped items there is nothing to match, so no effects are applied.
        if (Cache.Me.ListPlayerEquipItem.Count == 0)
            return;

        List<vt_PlayerItem> myEquipEnchantInfo = Cache.Me.ListPlayerEquipItem.FindAll(e => e.PlayerId == Cache.Me.SelectedPlayer.PlayerId);

        int maxLevel = l_SystemVariable.GetData<int>("EnchantMaxLevel");

        // Find returns null when no equipped item has the slot's id, and such slots are skipped
        // below.
        vt_PlayerItem arms = myEquipEnchantInfo.Find(e => e.ItemId == model_.Costume.arms);
        vt_PlayerItem chest = myEquipEnchantInfo.Find(e => e.ItemId == model_.Costume.chest);
        vt_PlayerItem boots = myEquipEnchantInfo.Find(e => e.ItemId == model_.Costume.boots);
        vt_PlayerItem helmet = myEquipEnchantInfo.Find(e => e.ItemId == model_.Costume.helmet);
        vt_PlayerItem weapon = myEquipEnchantInfo.Find(e => e.ItemId == model_.Costume.weapon);

        if (arms != null && arms.Elv >= maxLevel)
        {
            model_.GetCostume.ArmsPoint.EnchantEffect(PlayerCostume.GetEnchantRankColor(arms.Rank));
        }
        if (chest != null && chest.Elv >= maxLevel)
        {
            model_.GetCostume.BodyPoint.EnchantEffect(PlayerCostume.GetEnchantRankColor(chest.Rank));
        }
        if (boots != null && boots.Elv >= maxLevel)
        {
            model_.GetCostume.LegsPoint.EnchantEffect(PlayerCostume.GetEnchantRankColor(boots.Rank));
        }
        if (helmet != null && helmet.Elv >= maxLevel)
        {
            model_.GetCostume.HeadPoint.EnchantEffect(PlayerCostume.GetEnchantRankColor(helmet.Rank));
        }
        if (weapon != null && weapon.Elv >= maxLevel)
        {
            model_.GetCostume.EnchantWeapon(weapon.Rank);
        }
    }
    #endregion

    /// <summary>
    /// Builds a vehicle from its item id and returns null if the id is unknown. The skeleton is
    /// chosen by the item's body type, and the part prefab is attached only when found. The model
    /// is added to listVehicleModel, not to modelContainer, and is linked to the owner when one is
    /// given.
    /// </summary>
    public VehicleModel CreateVechicleModel(SkeletalModel owner, int vehicleItemid)
    {
        l_Item item_ = l_Item.List.Find(x => x.Id == vehicleItemid);
        if (item_ == null)
            return null;

        VehicleBodyType bodyType_ = (VehicleBodyType)item_.BodyType;

        string skeletonPrefabPath_ = SystemResourcePath.GetVehicleSkeletonPrefabPath(bodyType_);
        GameObject skeleton_ = Pools.Spawn(skeletonPrefabPath_, "character.assetbundle").gameObject;

        SavedObjectUtil.CallDontDestoryOnLoad(skeleton_);

        VehicleModel model_ = new VehicleModel(skeleton_, bodyType_);
        VehiclePartsData partsData_ = null;
        if (vehicleItemid > 0)
        {
            partsData_ = FindPrefabWithId(vehicleItemid, ItemMainCategory.Vehicle, bodyType_);
        }
        if (partsData_ != null)
        {
            model_.Attach(partsData_);
            // The prefab is returned to the pool right after Attach, as with human parts.
            Pools.Despawn(partsData_.transform);
        }

        model_.VehicleItemid = vehicleItemid;
        if (owner != null)
        {
            owner.vehicleModel = model_;
        }

        listVehicleModel.Add(model_);

        // Shadows are skipped while the offline proxy is enabled.
        if (!UnitySingletonPersistent<OfflineProxyConfig>.I.Enable)
        {
            model_.shadowCtrler = Singleton<ShadowManager>.Instance.AttachShadowControlller(skeleton_);
        }

        return model_;
    }



    /// <summary>
    /// Rebuilds with the model's current costume.
    /// </summary>
    public SkeletalModel ChangeSkeleton(SkeletalModel srcModel_, BodyType dstType = BodyType.None)
    {
        return ChangeSkeleton(srcModel_, srcModel_.Costume, dstType);
    }
	
    /// <summary>
    /// Rebuilds the model on a new skeleton, then copies over the old transform, parent and
    /// camera-facing flag. The old model is freed after the new one is created, so its transform
    /// values are read first. With the default BodyType.None, the costume's body type is used.
    /// </summary>
    public SkeletalModel ChangeSkeleton(SkeletalModel srcModel_, NetLookInfo costume_, BodyType dstType = BodyType.None)
    {
        SkeletalModel model_ = null;
        Vector3 position_ = srcModel_.SkeletalGameObject.transform.position;
        Quaternion rotation_ = srcModel_.SkeletalGameObject.transform.rotation;
        Vector3 scale_ = srcModel_.SkeletalGameObject.transform.localScale;
        Transform parent_ = srcModel_.SkeletalGameObject.transform.parent;

        bool isFacingCamera_ = srcModel_.IsFacingCameraEnable;

        model_ = CreateHumanModel(costume_, dstType == BodyType.None ? (BodyType)costume_.bodyType : dstType);
        FreeModel(srcModel_);
        model_.SkeletalGameObject.transform.position = position_;
        model_.SkeletalGameObject.transform.rotation = rotation_;
        model_.SkeletalGameObject.transform.localScale = scale_;
        // Assigning transform.parent keeps the world position and rotation just set, so the new
        // model stays where the old one stood.
        model_.SkeletalGameObject.transform.parent = parent_;
        
        model_.IsFacingCameraEnable = isFacingCamera_;
        return model_;
    }

    /// <summary>
    /// Replaces a vehicle with one built from costume_.vehicle and keeps the old one's world
    /// placement and parent.
    /// </summary>
    public VehicleModel ChangeSkeleton(SkeletalModel owner_, VehicleModel srcModel_, NetLookInfo costume_, BodyType dstType = BodyType.None)
    {
        VehicleModel model_ = null;
        Vector3 position_ = srcModel_.SkeletalGameObject.transform.position;
        Quaternion rotation_ = srcModel_.SkeletalGameObject.transform.rotation;
        Vector3 scale_ = srcModel_.SkeletalGameObject.transform.localScale;
        Transform parent_ = srcModel_.SkeletalGameObject.transform.parent;
        model_ = CreateVechicleModel(owner_, costume_.vehicle);
        FreeModel(srcModel_);
        // Removed here because CreateVechicleModel already added the new vehicle, and FreeModel
        // for vehicles does not touch this list.
        listVehicleModel.Remove(srcModel_);
        model_.SkeletalGameObject.transform.position = position_;
        model_.SkeletalGameObject.transform.rotation = rotation_;
        model_.SkeletalGameObject.transform.localScale = scale_;
        model_.SkeletalGameObject.transform.parent = parent_;
        return model_;
    }

    public void ChangeMyPartWithCostume(NetLookInfo costume_) { ChangePartWithCostume(MyCharacter, costume_); }

    public void ChangeMyVechicleWithCostume(NetLookInfo costume_) { ChangeVechicleWithCostume(MyCharacter, ref myvechicle, costume_); }

    /// <summary>
    /// Forces every armor and weapon slot to be reattached even if its id is unchanged.
    /// </summary>
    public void ChangeMyPartWithCostumeCompulsion(NetLookInfo costume_) { ChangePartWithCostume(MyCharacter, costume_, true); }

    /// <summary>
    /// Reattaches the face and, if the hair id is nonzero, the hair; the stored Costume is not
    /// updated.
    /// </summary>
    public void ChangePartWithCostume(SkeletalModel _model,int _faceitemid, int _hairitemid)
    {
        CharacterPartsData _helmetPart = null;
        CharacterPartsData _facePart = null;

        if (_hairitemid != 0)
        {
            _helmetPart = FindPrefabWithId(_hairitemid, _model.ModelBodyType, ItemMainCategory.Costume, ItemSubCategory.Hair);
            _model.Attach(_helmetPart, CharacterPartsType.HEAD, true);
            Pools.Despawn(_helmetPart.transform);
        }
        _facePart = FindPrefabWithId(_faceitemid, _model.ModelBodyType, ItemMainCategory.Costume, ItemSubCategory.Face);
        _model.Attach(_facePart, CharacterPartsType.FACE, true);
        Pools.Despawn(_facePart.transform);

    }

    /// <summary>
    /// Reattaches only the slots whose id differs from the stored Costume, or every slot when
    /// bCompulsion is set. For example, arms 200 changing to 200 is skipped, while 200 changing to
    /// 0 is also skipped because the id is not positive, which leaves the old part attached. Face
    /// is not handled, and Costume is replaced at the end in every case.
    /// </summary>
    public void ChangePartWithCostume(SkeletalModel model_, NetLookInfo costume_, bool bCompulsion = false)
    {
        NetLookInfo before = model_.Costume;

        CharacterPartsData _helmetPart;

        if (before.arms != costume_.arms || bCompulsion)
        {
            if (costume_.arms > 0)
            {
                CharacterPartsData _armPart = FindPrefabWithId(costume_.arms, model_.ModelBodyType, ItemMainCategory.Armor, ItemSubCategory.Vambrace);
                model_.Attach(_armPart, CharacterPartsType.ARMS, true);
                Pools.Despawn(_armPart.transform);
            }
        }

        if (before.boots != costume_.boots || bCompulsion)
        {
            if (costume_.boots > 0)
            {
                CharacterPartsData _legsPart = FindPrefabWithId(costume_.boots, model_.ModelBodyType, ItemMainCategory.Armor, ItemSubCategory.Boots);
                model_.Attach(_legsPart, CharacterPartsType.LEGS, true);
                Pools.Despawn(_legsPart.transform);
            }
        }

        if (before.chest != costume_.chest || bCompulsion)
        {
            if (costume_.chest > 0)
            {
                CharacterPartsData _bodyPart = FindPrefabWithId(costume_.chest, model_.ModelBodyType, ItemMainCategory.Armor, ItemSubCategory.Chest);
                model_.Attach(_bodyPart, CharacterPartsType.BODY, true);
                Pools.Despawn(_bodyPart.transform);
            }
        }

        if (before.helmet != costume_.helmet || bCompulsion)
        {
            if (costume_.helmet > 0)
            {
                l_Item helmetItem = l_Item.List.Find(x => x.Id == costume_.helmet);

                _helmetPart = FindPrefabWithId(costume_.helmet, model_.ModelBodyType, ItemMainCategory.Costume, ItemSubCategory.Hair);
                
                model_.Attach(_helmetPart, CharacterPartsType.HEAD, true);
                Pools.Despawn(_helmetPart.transform);
            }
        }

        if (before.weapon != costume_.weapon || bCompulsion)
        {
            if (costume_.weapon > 0)
            {
                CharacterPartsData weaponPart_ = FindPrefabWithId(costume_.weapon, model_.ModelBodyType, ItemMainCategory.Weapon, ItemSubCategory.ShortBow);
                model_.Attach(weaponPart_, CharacterPartsType.WEAPON_ALL, true);
                Pools.Despawn(weaponPart_.transform);
            }
        }

        model_.Costume = costume_;
    }
    
    /// <summary>
    /// Applies costume_.vehicle to a vehicle. The same body type swaps parts on the existing
    /// skeleton, while a different one builds a new skeleton and writes it back through the ref
    /// parameter. VehicleItemid is updated in both cases.
    /// </summary>
    public void ChangeVechicleWithCostume(SkeletalModel owner_, ref VehicleModel model_, NetLookInfo costume_)
    {
        if (model_.VehicleItemid != costume_.vehicle)
        {
            Transform parent_ = model_.SkeletalGameObject.transform.parent;
            SkeletalModel dest_model = model_.LinkedModel;
            VehicleModel srcModel_ = model_;

            l_Item src_item = l_Item.List.Find(x => x.Id == srcModel_.VehicleItemid);
            l_Item dest_items = l_Item.List.Find(x => x.Id == costume_.vehicle);

            // Body types come from the item table, so, for example, two horse items swap parts
            // while a horse to a wolf rebuilds the skeleton.
            if (src_item.BodyType == dest_items.BodyType)
            {
                // swap parts.
                VehiclePartsData dest_parts = FindPrefabWithId(costume_.vehicle, ItemMainCategory.Vehicle, (VehicleBodyType)dest_items.BodyType);
                model_.Attach(dest_parts);

                Pools.Despawn(dest_parts.transform);
            }
            else
            {
                // swap bone.
                model_.Unlink();

                VehicleModel vm = ChangeSkeleton(owner_, model_, costume_, BodyType.None);
                model_ = vm;
                if (parent_ != null)
                {
                    vm.SkeletalGameObject.transform.parent = parent_;
                    // Called after re-parenting, so it acts on the transform under its new parent.
                    SkeletalModel.InitializeTransform(vm.SkeletalGameObject.transform);
                }
                if (dest_model != null)
                {
                    vm.Link(dest_model);
                }

                model_.SkeletalGameObject.GetComponent<VehicleRunEffect>().EnableRunEffect(false);

                // The rebuilt vehicle is stored under the selected player's id, whichever owner
                // was passed in.
                ChangeVehicleModel(Cache.Me.SelectedPlayer.PlayerId, model_);
            }
            model_.VehicleItemid = costume_.vehicle;

            // This plays on MyVechicle rather than model_; the two are the same object when this
            // runs through ChangeMyVechicleWithCostume, which passes myvechicle by ref.
            MyVechicle.PlayAnimation("Equip", 0f);
        }
    }

    /// <summary>
    /// Only despawns; the vehicle stays in listVehicleModel and DicMyVehicles until those are
    /// cleared separately.
    /// </summary>
    public void FreeModel(VehicleModel model_)
    {
        if (model_ == null)
            return;

        if (model_.SkeletalGameObject == null)
            return;

        Pools.Despawn(model_.SkeletalGameObject.transform);
    }
    /// <summary>
    /// Removes the registry entry before despawning, so the pooled skeleton can be registered again
    /// when it is reused.
    /// </summary>
    public void FreeModel(SkeletalModel model_ )
    {
        if (model_ == null)
            return;

        if (model_.SkeletalGameObject == null)
            return;
        
        if (modelContainer.ContainsKey(model_.SkeletalGameObject))
        {
            modelContainer.Remove(model_.SkeletalGameObject);
        }

        Pools.Despawn(model_.SkeletalGameObject.transform);
    }

    /// <summary>
    /// Frees only objects registered in modelContainer; any other GameObject is left untouched.
    /// </summary>
    public void FreeModel(GameObject model_)
    {
        if (model_ == null)
            return;

        if (modelContainer.ContainsKey(model_))
        {
            FreeModel(modelContainer[model_]);
        }
    }

    /// <summary>
    /// Returns null for unregistered objects; a null argument makes ContainsKey throw
    /// ArgumentNullException.
    /// </summary>
    public SkeletalModel FindSkeletalModelBy(GameObject selected_)
    {
        if (modelContainer.ContainsKey(selected_))
        {
            return modelContainer[selected_];
        }

        return null;
    }

    /// <summary>
    /// First match by account id, or null.
    /// </summary>
    internal SkeletalModel GetHumanModelWithAccount(long accountId)
    {
        return ListHumanModel.FirstOrDefault(x => x.accountId == accountId);
    }

    /// <summary>
    /// First match by player index, or null.
    /// </summary>
    internal SkeletalModel GetHumanModel(long playeridx)
    {
        return ListHumanModel.FirstOrDefault(x => x.playeridx == playeridx);
    }

    /// <summary>
    /// Dresses the local character and vehicle in the practice match's look for replay playback.
    /// </summary>
    public void PushForReplay()
    {
        MatchUserInfo matchUserInfo = Cache.Practice.MeMatch;
        NetLookInfo costume_ = new NetLookInfo(matchUserInfo.player.BodyType, matchUserInfo.playerLook);

        ChangeMyPartWithCostume(costume_);
        ChangeMyVechicleWithCostume(costume_);
    }

    /// <summary>
    /// Reverses PushForReplay by applying Cache.Practice.SavedLook with the selected player's body
    /// type.
    /// </summary>
    public void PopFromReplay()
    {
        PlayerLook playerLook_ = Cache.Practice.SavedLook;
        NetLookInfo costume_ = new NetLookInfo(Cache.Me.SelectedPlayer.BodyType, playerLook_);

        ChangeMyPartWithCostume(costume_);
        ChangeMyVechicleWithCostume(costume_);
    }
}
