/*
 * Holds the UI root registered for the current scene and routes popups, the fade view and the
 * loading view through it. SceneSelect clears the scene list and registers the root object found
 * for the new scene type, and BaseScene reads that entry for every popup call. The loading view is
 * reference-counted so that nested show and hide calls only hide it on the last hide. It also
 * loads profile pictures and nation flags from the image bundle, either as coroutines started on
 * GameManager or as synchronous loads passed to a callback, and reports new inventory items
 * through OnCheckNewItemCallback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIManager : Singleton<UIManager>
{
	//image assetbundle path
	private const string ImageUrl = "image.assetbundle";
	private const string DefaultFlagName1 = "cp_icon_n_Default";
	private const string DefaultFlagName2 = "cp_icon_n_TW";

	//profile 이미지.
	private const string DefaultPictureName = "Profile_Horse";
	public delegate void LocalChange();

	/// <summary>
	/// Number of ShowLoadingView calls not yet matched by HideLoadingView; ClearPopup and ClearData
	/// reset it to zero.
	/// </summary>
	private int loadingBoxRefCount = 0;

	private LoadingView loadingBox;
	private FadeView _fadeView;

	private SceneType NowScene = SceneType.None;

	public LocalChange LanguageChangeCallback;

	private List<BaseFormScene> formScenes = new List<BaseFormScene>();
	public List<BaseFormScene> FormScenes { get { return formScenes; } }

	private static int activeSceneIndex = 0;
	/// <summary>
	/// Indexing an empty formScenes throws, so callers such as ShowLoadingView and ClearPopup check
	/// Count first.
	/// </summary>
	public static BaseFormScene BaseScene { get { return Singleton<UIManager>.Instance.formScenes[activeSceneIndex]; } }

	/// <summary>Indexes of the form scenes for GetScene; the battle UI is the only scene of its root.</summary>
	public static class Scene
	{
		public const int Battle = 0;
	}

	/// <summary>
	/// Returns null when no scene is registered or the entry is not a T; only emptiness is checked,
	/// not the index range.
	/// </summary>
	public T GetScene<T>(int index = 0) where T : class
	{
		if (formScenes.Count > 0)
		{
			return formScenes[index] as T;
		}

		return null;
	}


	public SceneType GetNowScene { get { return NowScene; } }
	
	public int test = 0;

	public void LanguageChangeStart()
	{
		// Does nothing if nothing has subscribed.
		if (LanguageChangeCallback != null)
		{
			LanguageChangeCallback();
		}
	}

	public void AddLanguageChangeList(LocalChange callback)
	{
		LanguageChangeCallback += callback;
	}

	public void RemoveLanguageChangeList(LocalChange callback)
	{
		LanguageChangeCallback -= callback;
	}

	public void Destroy()
	{
		ClearData();
	}

	/// <summary>
	/// Zeroing the count first makes HideLoadingView go to -1, clamp to 0 and hide, whatever the
	/// number of outstanding show calls.
	/// </summary>
	public void ClearPopup()
	{
		if (formScenes.Count == 0) { return; }
		formScenes[activeSceneIndex].ClearDialog();
		loadingBoxRefCount = 0;
		HideLoadingView();
	}

	/// <summary>
	/// Only scene references are dropped; loadingBox and _fadeView keep their objects.
	/// </summary>
	private void ClearData()
	{
		loadingBoxRefCount = 0;
		formScenes.Clear();
	}

	/// <summary>
	/// The change event fires only when the scene differs, but the scene list is rebuilt on every
	/// call. ClearData must run before SetRootUI so the new root lands at index 0, which BaseScene
	/// reads.
	/// </summary>
	public void SceneSelect(SceneType scene)
	{
		if (NowScene != scene)
		{
			UnitySingletonPersistent<GameManager>.Instance.FireSceneChangeEvent(scene);
		}

		ClearData();

		switch (scene)
		{
			case SceneType.CI:
			case SceneType.LoginNetTest:
				SetRootUI("RootUI");
				break;
			case SceneType.LobbyNew:
				SetRootUI("RootUI");
				// If "RootUI" was not found, formScenes is empty here and BaseScene throws.
				UIManager.BaseScene.Initialize();
				break;
			case SceneType.Pvp:
			case SceneType.Pve:
				SetRootUI("BattleRootUI");
				break;
			case SceneType.Survival:
				SetRootUI("SurvivalBattleRootUI");
				break;
		}

		// Updated after the switch so the comparison above sees the previous scene.
		NowScene = scene;
	}

	/// <summary>
	/// A missing object adds nothing; a found object is added with whatever GetComponent returns,
	/// null included.
	/// </summary>
	private void SetRootUI(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) { return; }
		BaseFormScene formscene = go.GetComponent<BaseFormScene>();

		formScenes.Add(formscene);
	}
	#region LabelOnlyPopup
	/// <summary>
	/// Instantiates its own popup under parentTr and resets its position and scale, whereas the
	/// Show methods below go through BaseScene and keep the result in msgLabelPopup.
	/// </summary>
	public Popup_LabelOnlyPopup CreateLabelOnlyPopup(string title, string contents, Transform parentTr, E_BUTTONSTYLE buttontype = E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE style = E_LABELSTYLE.LABEL_ONLY, Action LinkFunc = null, Action LinkCancleFunc = null, string btnLabel = null)
	{
		GameObject go = GameObjectAllocator.ResAllocate("Prefab/UI/Popup_LabelOnlyPopup", parentTr);

		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;

		Popup_LabelOnlyPopup msgLabelPopup = go.GetComponent<Popup_LabelOnlyPopup>();

		msgLabelPopup.Show();
		msgLabelPopup.SetTitleLabel(title);
		msgLabelPopup.SetButtonStyle(buttontype, LinkFunc, LinkCancleFunc);
		msgLabelPopup.SetLabeStyle(style, contents);

        // The OK button text is replaced only when a non-empty label is given.
        if (!string.IsNullOrEmpty(btnLabel)) msgLabelPopup.SetOkBtnLabel(btnLabel);

		return msgLabelPopup;
	}

	/// <summary>
	/// Overwritten by each Show method, so it always refers to the latest of those popups.
	/// </summary>
	private Popup_LabelOnlyPopup msgLabelPopup;
	public Popup_LabelOnlyPopup ShowLabelOnlyPopupWithPosChanage(string title, string contents, E_BUTTONSTYLE buttontype = E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE style = E_LABELSTYLE.LABEL_ONLY, Action LinkFunc = null, Action LinkCancelFunc = null, string okBtnLabel = null, string cancelBtnLabel = null)
	{
		msgLabelPopup = BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;

		msgLabelPopup.SetTitleLabel(title);
		msgLabelPopup.SetButtonStyle(buttontype, LinkFunc, LinkCancelFunc);
		msgLabelPopup.SetLabeStyle(style, contents);
		msgLabelPopup.SetOkCancelButtonLabel(okBtnLabel, cancelBtnLabel);
		// Swapping the button positions, along with the custom button labels, is what sets this
		// variant apart from ShowLabelOnlyPopup.
		msgLabelPopup.ButtonPositionSwap();

		return msgLabelPopup;
	}

	public Popup_LabelOnlyPopup ShowLabelOnlyPopup(string title, string contents, E_BUTTONSTYLE buttontype = E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE style = E_LABELSTYLE.LABEL_ONLY, Action LinkFunc = null, Action LinkCancelFunc = null)
	{
		msgLabelPopup = BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;

		msgLabelPopup.SetTitleLabel(title);
		msgLabelPopup.SetButtonStyle(buttontype, LinkFunc, LinkCancelFunc);
		msgLabelPopup.SetLabeStyle(style, contents);

		return msgLabelPopup;
	}

	public Popup_LabelOnlyPopup ShowLabelOnlyWithUIString(UI_MESSAGE titleid, UI_MESSAGE contentsid, Action LinkFunc = null, Action LinkCancelFunc = null, E_BUTTONSTYLE buttontype = E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE style = E_LABELSTYLE.LABEL_ONLY)
	{
		msgLabelPopup = BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;

		// Message enum values are cast to int and used as ids for localized strings.
		msgLabelPopup.SetTitleLabel(LocalSwitch.GetLocalUIString((int)titleid));
		msgLabelPopup.SetButtonStyle(buttontype, LinkFunc, LinkCancelFunc);
		msgLabelPopup.SetLabeStyle(style, LocalSwitch.GetLocalUIString((int)contentsid));

		return msgLabelPopup;
	}
	#endregion
	public static void AllocatePrePool(EFormType eType)
	{
		string url = BaseFormScene.GetFormResourceUrl(eType);

		GameObject go = ResourceLoader.LoadResourcePrefab("" + eType, url);
	}

	public static void AllocateAddPool(string prefabName, string url)
	{
		GameObject go = ResourceLoader.LoadPool(prefabName, url, false);
	}

	/// <summary>
	/// Returns null when the prefab does not load, after pausing the editor. The copy takes the
	/// prefab's name, without Unity's clone suffix, and is parented with worldPositionStays false
	/// so its local transform is kept.
	/// </summary>
	public static GameObject Allocate(string PrefabName, string url, Transform rootTrans)
	{
		GameObject go = ResourceLoader.LoadResourcePrefab(PrefabName,url);

		if (go == null)
		{
			Debug.Break();
			return null;
		}

		GameObject res = GameObject.Instantiate(go) as GameObject;
		res.name = go.name;
		res.transform.SetParent(rootTrans, false);

		return res;
	}

	public static void InitializeTransform(Transform tm)
	{
		tm.localPosition = Vector3.zero;
		tm.localRotation = Quaternion.identity;
		tm.localScale = Vector3.one;
	}

	/// <summary>
	/// The fade view is created through BaseScene once and shown again on later calls.
	/// </summary>
	public void ShowFadeView()
	{
		if (_fadeView == null)
		{
			_fadeView = BaseScene.ShowResourcePopUp(EPopUpType.FadeView) as FadeView;
		}
		else
		{
			_fadeView.Show();
		}
	}

	/// <summary>
	/// Coroutine variant that yields for the fade-in time so a caller can wait for the fade to
	/// finish.
	/// </summary>
	public IEnumerator ShowFadeView2()
	{
		if (_fadeView == null)
		{
			_fadeView = BaseScene.ShowResourcePopUp(EPopUpType.FadeView) as FadeView;
		}
		else
		{
			_fadeView.Show();
		}
		yield return new WaitForSeconds(_fadeView.GetFadeInTime());
	}

	/// <summary>
	/// Does nothing if the fade view was never created.
	/// </summary>
	public IEnumerator HideFadeView2()
	{
		if (_fadeView == null)
			yield break;
	   
		_fadeView.OnFadeClose();
		yield return new WaitForSeconds(_fadeView.GetFadeOutTime());
	}

	public void ShowFadeView(System.Action onAction)
	{
		if (_fadeView == null)
		{
			_fadeView = BaseScene.ShowResourcePopUp(EPopUpType.FadeView) as FadeView;
		}
		else
		{
			_fadeView.Show();
		}
		// Replaces any previous after-fade-in action on each call.
		_fadeView._afterFadeIn = onAction;
	}

	public void HideFadeView()
	{
		if (_fadeView == null)
		{
			return;
		}

		_fadeView.OnFadeClose();
	}

	/// <summary>
	/// The first call creates the view with count 1 and later calls add one. For example, two shows
	/// then one hide leave count 1 and the view visible; the second hide hides it.
	/// </summary>
	public void ShowLoadingView(bool _isRecconect = false)
	{
		if (formScenes.Count == 0 || BaseScene == null) { return; }

		if (loadingBox == null)
		{
			loadingBox = BaseScene.ShowResourcePopUp(EPopUpType.LoadingView) as LoadingView;
			loadingBoxRefCount = 1;
		}
		else
		{
			loadingBoxRefCount += 1;
		}

		if (!loadingBox.IsShow)
		{
			loadingBox.Show();
		}

		if(_isRecconect)
		{
			loadingBox.TurnOnLabel();
		}
	}

	/// <summary>
	/// Clamping at zero means extra hides leave the count at zero instead of going negative.
	/// </summary>
	public void HideLoadingView()
	{
		if (loadingBox != null)
		{
			loadingBoxRefCount -= 1;
			if (loadingBoxRefCount <= 0)
			{
				loadingBoxRefCount = 0;
				loadingBox.OnHide();
			}
		}
	}
	
	public bool IsLoadingView()
	{
		if(loadingBox == null) { return false; }

		return loadingBox.gameObject.active;
	}

	/// <summary>
	/// Hwal2Exception text is shown with an empty title, and any other exception is shown under the
	/// title "Exception".
	/// </summary>
	public static void ErrorCodePopup(Exception ex)
	{
		if (ex is Hwal2Exception)
		{
			Singleton<UIManager>.Instance.ShowLabelOnlyPopup(string.Empty, ex.ToString(), E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);
		}
		else if (ex is Exception)
		{
			Singleton<UIManager>.Instance.ShowLabelOnlyPopup("Exception", ex.ToString(), E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);
		}
	}

	/// <summary>
	/// BodyType values outside the three cases give an empty string; the overload below uses the
	/// same mapping.
	/// </summary>
	public string GetFaceName(vt_Player playerData)
	{
		string temp = string.Empty;

		switch (playerData.BodyType)
		{
			case BodyType.Small:
				temp = "profile_hs";
				break;
			case BodyType.Normal:
				temp = "profile_hn";
				break;
			case BodyType.Big:
				temp = "profile_hb";
				break;
		}

		return temp;
	}

	public string GetFaceName(BodyType bodyType)
	{
		string temp = string.Empty;

		switch (bodyType)
		{
			case BodyType.Small:
				temp = "profile_hs";
				break;
			case BodyType.Normal:
				temp = "profile_hn";
				break;
			case BodyType.Big:
				temp = "profile_hb";
				break;
		}

		return temp;
	}

	/// <summary>
	/// When the player's country option is "CN", the codes TW, MO and HK use the CN entry. An
	/// unknown code falls back to a default flag picked by isNational. The texture loads
	/// asynchronously on GameManager, so it is applied to texNation after this returns.
	/// </summary>
	private void GetNationFlag(string iso, bool isNational, UITexture texNation)
	{
		if(Singleton<OptionInfo>.I.Country.Equals("CN"))
		{
			if(iso.Equals("TW") || iso.Equals("MO") || iso.Equals("HK"))
			{
				iso = "CN";
			}
		}

		l_NationalFlag data = l_NationalFlag.List.Find(x => x.IsoCode == iso);

		if (data != null)
		{
			UnitySingletonPersistent<GameManager>.I.StartCoroutine(ResourceLoader.LoadTypeAsync<Texture2D>(data.FlagImg, ImageUrl, (tex) =>
			{
				texNation.mainTexture = tex;
			}));
		}
		else
		{
			string flagName = isNational ? DefaultFlagName2 : DefaultFlagName1;

			UnitySingletonPersistent<GameManager>.I.StartCoroutine(ResourceLoader.LoadTypeAsync<Texture2D>(flagName, ImageUrl, (tex) =>
			{
				texNation.mainTexture = tex;
			}));
		}
	}

	private void GetNationFlagSync(string iso, bool isNational, Action<Texture2D> cb)
	{
		if (Singleton<OptionInfo>.I.Country.Equals("CN"))
		{
			if (iso.Equals("TW") || iso.Equals("MO") || iso.Equals("HK"))
			{
				iso = "CN";
			}
		}

		l_NationalFlag data = l_NationalFlag.List.Find(x => x.IsoCode == iso);

		// Unlike the async version, an entry with an empty FlagImg also falls back to the default
		// flag.
		if (data != null && !StringUtilEx.IsNullOrEmpty(data.FlagImg))
		{
			cb(ResourceLoader.LoadType<Texture2D>(data.FlagImg, ImageUrl));
		}
		else
		{
			string flagName = isNational ? DefaultFlagName2 : DefaultFlagName1;
			cb(ResourceLoader.LoadType<Texture2D>(flagName, ImageUrl));
		}
	}

	public string GetBattleGradeImgName(int wincount)
	{
		// Takes the last entry in list order whose threshold is at or below wincount. With
		// thresholds 0, 10, 30 in that order and wincount 15, that is the 10 entry. If none
		// qualifies, the result is an empty string.
		l_BattleGrade data = l_BattleGrade.List.FindLast(x => x.PromotionWinPoint <= wincount);

		if (data == null)
		{
			return string.Empty;
		}

		return data.AssetName;
	}

	/// <summary>
	/// The default picture is used when the profile table is not loaded or has no entry with this
	/// id. Otherwise GetProfilePicture loads the picture and falls back to the default if the
	/// texture comes back null.
	/// </summary>
	public void GetPicture(int pictureID, UITexture picture)
	{
		if (l_CharacterProfile.List == null)
		{
			GetDefaultPicture(picture);
		}
		else
		{
			l_CharacterProfile pictureData = l_CharacterProfile.List.Find(x => x.Id == pictureID);

			if (pictureData == null)
			{
				GetDefaultPicture(picture);
			}
			else
			{
				GetProfilePicture(pictureData, picture);
			}
		}
	}

	/// <summary>
	/// Calls cb once, with the default picture when the table is not loaded, the id is missing, or
	/// the icon fails to load.
	/// </summary>
	public void GetPictureSync(int pictureID, Action<Texture2D> cb)
	{
		if (l_CharacterProfile.List == null)
		{
			cb(ResourceLoader.LoadType<Texture2D>(DefaultPictureName, ImageUrl));
		}
		else
		{
			l_CharacterProfile pictureData = l_CharacterProfile.List.Find(x => x.Id == pictureID);

			if (pictureData == null)
			{
				cb(ResourceLoader.LoadType<Texture2D>(DefaultPictureName, ImageUrl));
			}
			else
			{
				Texture2D temp = ResourceLoader.LoadType<Texture2D>(pictureData.IconAssetName, ImageUrl);

				if (temp == null)
				{
					cb(ResourceLoader.LoadType<Texture2D>(DefaultPictureName, ImageUrl));
				}
				else
				{
					cb(temp);
				}
			}
		}
	}

	public void GetProfilePicture(l_CharacterProfile profile, UITexture picture)
	{
		UnitySingletonPersistent<GameManager>.I.StartCoroutine(ResourceLoader.LoadTypeAsync<Texture2D>(profile.IconAssetName, ImageUrl, (tex) =>
		{
		if (tex == null)
			{
				GetDefaultPicture(picture);
			}
			else
			{
				picture.mainTexture = tex;
			}
		}));
	}

	public void GetDefaultPicture(UITexture picture)
	{
		UnitySingletonPersistent<GameManager>.I.StartCoroutine(ResourceLoader.LoadTypeAsync<Texture2D>(DefaultPictureName, ImageUrl, (tex) =>
		{
			picture.mainTexture = tex;
		}));
	}

	public void GetMyPictureAndNationFlag(UITexture picture, UITexture nation)
	{
		// Uses the player's own country option and the selected player's profile image id.
		GetPictureAndNationFlag(picture, nation, Singleton<OptionInfo>.I.Country, Cache.Me.SelectedPlayer.ProfileImage);
	}

	public void GetPictureAndNationFlag(UITexture picture, UITexture nation, vt_Profile profile)
	{
		// A null profile leaves both textures untouched.
		if (profile == null) { return; }
		GetPictureAndNationFlag(picture, nation, profile.Country, profile.ProfileImage);
	}

	public void GetPictureAndNationFlag(UITexture picture, UITexture nation, string country, int pictureID, bool isNational = false)
	{
		if (nation != null)
		{
			GetNationFlag(country, isNational, nation);
		}

		if (picture != null)
		{
			GetPicture(pictureID, picture);
		}
	}

	public void GetPictureAndNationFlagSync(UITexture picture, UITexture nation, string country, int pictureID, bool isNational = false)
	{
		if (nation != null)
		{
			GetNationFlagSync(country, isNational, tex =>
			{
				nation.mainTexture = tex;
			});
		}

		if (picture != null)
		{
			GetPictureSync(pictureID, tex =>
			{
				picture.mainTexture = tex;
			});
		}
	}

	/// <summary>
	/// Refreshes the inventory through RPC. On error it shows a common popup and skips the
	/// callback. Otherwise the callback gets true if any of the weapon, armor, costume or vehicle
	/// categories has a new item.
	/// </summary>
	public void CheckNewItem()
	{
		InventoryRpcHelper.GetInventoryItem(e => {
			if(e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
			else
			{
				bool hasNewItem = false;
				hasNewItem |= Cache.Me.HasNewItem(ItemMainCategory.Weapon);
				hasNewItem |= Cache.Me.HasNewItem(ItemMainCategory.Armor);
				hasNewItem |= Cache.Me.HasNewItem(ItemMainCategory.Costume);
				hasNewItem |= Cache.Me.HasNewItem(ItemMainCategory.Vehicle);
				if (OnCheckNewItemCallback != null)
				{
					OnCheckNewItemCallback(hasNewItem);
				}
			}


		});
	}

	public System.Action<bool> OnCheckNewItemCallback;
	public System.Action<bool> OnCheckNewAchievementDailyCallback;
	public System.Action<bool> OnCheckNewSkillCallback;
	public System.Action<bool> OnCheckNewMiniGameCallback;

	/// <summary>
	/// Last selected inventory tab, Weapon until SetLastInvenTab is called.
	/// </summary>
	private ItemMainCategory _invenTabSelect = ItemMainCategory.Weapon;
	public void SetLastInvenTab(ItemMainCategory invenTabSel) 
	{ _invenTabSelect = invenTabSel; }
	public ItemMainCategory GetLastInvenTab() { return _invenTabSelect; }

}
