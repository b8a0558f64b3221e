using System;
using UnityEngine;

/// <summary>
/// Notice that a game content (the guild, ...) has opened: shows the content's icon image and
/// calls OnCloseCallback when the player closes it.
/// </summary>
public class ContentsEventPopup : BasePopupForm
{
	public UITexture IconTexture;

	public Action OnCloseCallback;

	public override EFormType Type { get { return EFormType.ContentsEventPopup; } }

	/// <summary>iconName names the icon image in image.assetbundle.</summary>
	public void Init(string iconName)
	{
		if (IconTexture == null)
			return;

		IconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(iconName, "image.assetbundle");
		UIHelp.UIHelper.LoadAlphaTexture(IconTexture, iconName, "image.assetbundle");
	}

	public override void OnClose()
	{
		base.OnClose();

		if (OnCloseCallback != null)
		{
			Action callback = OnCloseCallback;
			OnCloseCallback = null;
			callback();
		}
	}
}
