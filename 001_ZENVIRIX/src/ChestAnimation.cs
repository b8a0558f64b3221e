/*
 * Sets up a chest prop's textures and plays its named animation states. SetBoxInfo stores the icon
 * name and one target widget, a sprite or a texture, and clears the other. It then calls
 * BoxInfoSetting, which loads the main texture and a "_a" alpha texture and puts the box three
 * depth levels above the target. Each Play method attaches an optional end callback to its state
 * and then plays that state.
 */
using System;
using UnityEngine;

/// <summary>
/// Quest UI-Props Chest 어니메이션 재생.
/// </summary>
public class ChestAnimation : MonoBehaviour
{
	private const string Jump1State = "Box Animation2";
	private const string Jump2State = "Box AnimationButton";
	private const string OpenState = "Box AnimationOpen";
	private const string IdleState = "Box AnimationIdle";

	[SerializeField]
	private AnimationWrapper _boxAnimation;
	[SerializeField]
	private GameUITexture _boxTexture;

	private bool _isStart;
	private string _boxIconName;
	private UITexture _targetTexture;
	private UISprite _targetSprite;

	public void SetBoxInfo(string boxIconName,UISprite targetSprite)
	{
		_boxIconName = boxIconName;
		_targetSprite = targetSprite;
		// The other target is cleared so that the depth comes from the widget just passed.
		_targetTexture = null;
		BoxInfoSetting();
	}
	public void SetBoxInfo(string boxIconName, UITexture targetTexture)
	{
		_boxIconName = boxIconName;
		_targetTexture = targetTexture;
		_targetSprite = null;
		BoxInfoSetting();
	}
	private void BoxInfoSetting()
	{
		Texture2D maintexture = ResourceLoader.LoadType<Texture2D>(_boxIconName, "image.assetbundle");
		Texture2D alphaTexture = ResourceLoader.LoadType<Texture2D>(_boxIconName + "_a", "image.assetbundle");

		// A texture that fails to load leaves the previous one in place.
		if(maintexture != null)
		{
			_boxTexture.mainTexture = maintexture;
		}
		if(alphaTexture != null)
		{
			_boxTexture.alphaTexture = alphaTexture;
		}

		int depth = 0;
		if(_targetTexture != null)
		{
			depth = _targetTexture.depth;
		}
		else if(_targetSprite != null)
		{
			depth = _targetSprite.depth;
		}

		// For example, a target depth of 10 gives the box depth 13; with no target it gets 3.
		_boxTexture.depth = depth + 3;
	}

	public void PlayJumpAnimation(Action eventEndCallback = null)
	{
		// The end callback is attached before Play, so it is in place when the state starts. A
		// null callback is passed on as is.
		_boxAnimation.AddEndEvent(Jump1State,eventEndCallback);
		_boxAnimation.Play(Jump1State);
	}

	public void PlayLowJumpAnimation(Action eventEndCallback = null)
	{
		_boxAnimation.AddEndEvent(Jump2State, eventEndCallback);
		_boxAnimation.Play(Jump2State);
	}

	public void PlayOpenAnimation(Action eventEndCallback = null)
	{
		_boxAnimation.AddEndEvent(OpenState, eventEndCallback);
		_boxAnimation.Play(OpenState);
	}

	public void PlayIdleAnimation(Action eventEndCallback = null)
	{
		_boxAnimation.AddEndEvent(IdleState, eventEndCallback);
		_boxAnimation.Play(IdleState);
	}			
}
