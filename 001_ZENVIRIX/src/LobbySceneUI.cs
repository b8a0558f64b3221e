/*
 * Drives the lobby scene's UI: it allocates two top bars, one used while the current form has the
 * LOBBY style and one for every other style, and routes the back action. The topHud property reads
 * and writes whichever bar bLobby selects, and ShowTobBar is what flips bLobby, so topHud follows
 * a new form only after ShowTobBar has run. FormHistorySetting calls ShowTobBar after each
 * non-popup form change. Initialize must run before the bars are used, and Clear destroys them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

public class LobbySceneUI : BaseFormScene
{
	private DateTime succesiveEndTime;

	private TimeSpan deltaTime = default(TimeSpan);

	/// <summary>
	/// Index 0 holds the LobbyTop bar and index 1 the TopMenuBar bar; both are filled in
	/// Initialize.
	/// </summary>
	private LobbyTopHud[] topHuds = new LobbyTopHud[2];

	private bool bLobby = true;

	public override LobbyTopHud topHud
	{
		get
		{
			return bLobby ? topHuds[0] : topHuds[1];
		}
		set
		{
			if (bLobby)
			{
				topHuds[0] = value;
			}
			else
			{
				topHuds[1] = value;
			}
		}
	}

	public LobbyTopHud HudOfLobby => topHuds[0];

	/// <summary>
	/// Back is ignored while a tutorial plays, an async open is pending or a loading view shows. An
	/// open dialog comes first, and only the first entry the dictionary enumerator yields gets
	/// OnBack. With no form, the close popup opens only in the LoginNetTest scene with a connected
	/// IdP. On LobbyMainForm2 it always opens, and any other form falls back to the base handler.
	/// </summary>
	public override void OnBack()
	{
		if (Singleton<TutorialManager>.Instance.IsPlaying || bAsyncOpen || bAsyncOpenPopup || Singleton<UIManager>.I.IsLoadingView())
		{
			return;
		}
		if (mDictDialog.Count > 0)
		{
			Dictionary<EPopUpType, BaseDialog>.Enumerator enumerator = mDictDialog.GetEnumerator();
			if (enumerator.MoveNext())
			{
				enumerator.Current.Value.OnBack();
			}
		}
		else if (currentForm == null)
		{
			if (UnitySingletonPersistent<GameManager>.I.currentSceneType == SceneType.LoginNetTest && UnitySingletonPersistent<SocialManager>.I.GetIdpPlatformState() == ConnectState.CONNECTED)
			{
				StartCoroutine(GameClosePopup.CreateClosePopup());
			}
		}
		else if (currentForm.Type == EFormType.LobbyMainForm2)
		{
			StartCoroutine(GameClosePopup.CreateClosePopup());
		}
		else
		{
			base.OnBack();
		}
	}

	public override void Initialize()
	{
		// IsOpen keeps a second call from allocating a second pair of bars.
		if (!IsOpen)
		{
			UIManager.BaseScene.UIRoot = base.gameObject.GetComponent<UIRoot>();
			topHuds[0] = UIManager.Allocate("LobbyTop", "newui.assetbundle", uiCamera.transform).GetComponent<LobbyTopHud>();
			topHuds[1] = UIManager.Allocate("TopMenuBar", "newui.assetbundle", anchors[0]).GetComponent<LobbyTopHud>();
			topHuds[0].Init(this);
			topHuds[1].Init(this);
			bLobby = true;
			// Both bars start hidden, and ShowTobBar decides which one appears.
			topHuds[0].Show(bShow: false);
			topHuds[1].Show(bShow: false);
			IsOpen = true;
		}
	}

	private void OnDestroy()
	{
		IsOpen = false;
		Clear();
		StopAllCoroutines();
	}

	public override void Clear()
	{
		base.Clear();
		if (topHuds[0] != null)
		{
			GameObjectAllocator.Destroy(topHuds[0].gameObject, true);
		}
		if (topHuds[1] != null)
		{
			GameObjectAllocator.Destroy(topHuds[1].gameObject, true);
		}
	}

	public void ShowTobBar(bool bShow, [Optional][DefaultParameterValue(EFormType.MAX)] EFormType eType)
	{
		// Both bars are hidden first, so at most one is visible after the call, and with bShow
		// false none is. topHud is read only after bLobby is set, so it names the newly chosen
		// bar.
		if (!(topHud == null))
		{
			topHuds[0].Show(bShow: false);
			topHuds[1].Show(bShow: false);
			if (bShow)
			{
				if (currentForm.Style == BaseForm.E_STYLE.LOBBY)
				{
					bLobby = true;
					ArenaInfoRpc();
					topHud.UpdateCharacterInfo();
					succesiveEndTime = DateTime.Now;
				}
				else
				{
					bLobby = false;
				}
				topHud.Show(bShow: true);
				topHud.UpdateTitle(eType);
			}
		}
	}

	protected override void FormHistorySetting(BaseForm newForm, bool bHistory)
	{
		base.FormHistorySetting(newForm, bHistory);
		// Popups keep the current bar. For other forms the bar is shown only when showTopBar is
		// set on currentForm, which is read after the base call.
		if (newForm.Style != BaseForm.E_STYLE.POPUP)
		{
			ShowTobBar(currentForm.showTopBar, newForm.Type);
		}
	}

	private void ArenaInfoRpc()
	{
	}
}
