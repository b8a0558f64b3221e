/*
 * Cut scene for receiving an arena box. SetBox looks up the box item, sets its localised name and
 * loads a body texture plus an alpha texture whose asset name has "_a" appended. Each loaded
 * texture is applied to the first material of both the box renderer and the plane renderer.
 * OnClose runs the stored callback and destroys the cut-scene object.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UIHelp;

public class GetArenaBoxCutSceen : MonoBehaviour
{
	public Animation CutSceenAni;
	[SerializeField] private MeshRenderer BoxRender;
	[SerializeField] private MeshRenderer PlaneRender;
	public UILabel BoxNameLabel;

	private Action OnCloseCallback = null;

	public void SetBox(int boxId, Action onClose)
	{
		OnCloseCallback = onClose;
		// A box id of 0 skips the lookup and leaves the name and textures unchanged, though the
		// callback is still stored.
		if (boxId != 0)
		{
			l_Item arenaBoxTable = l_Item.List.Find(x => x.Id == boxId);
			if (arenaBoxTable != null)
			{
				BoxNameLabel.text = LocalSwitch.GetLocalItemMessage(arenaBoxTable.Id).Name;
				Texture2D bodyTexture = ResourceLoader.LoadType<Texture2D>(arenaBoxTable.AssetName, "image.assetbundle");
				Texture2D alphaTexture = ResourceLoader.LoadType<Texture2D>(arenaBoxTable.AssetName + "_a", "image.assetbundle");

				// Renderer.materials returns per-renderer material instances, so these texture
				// changes do not alter the shared material.
				Material boxMat = BoxRender.materials[0];
				Material planMat = PlaneRender.materials[0];

				if (bodyTexture != null)
				{
					boxMat.SetTexture(ShaderPropertyIDs._MainTex, bodyTexture);
					planMat.SetTexture(ShaderPropertyIDs._MainTex, bodyTexture);
				}
				if (alphaTexture != null)
				{
					boxMat.SetTexture(ShaderPropertyIDs._AlphaMap, alphaTexture);
					planMat.SetTexture(ShaderPropertyIDs._AlphaMap, alphaTexture);
				}
			}
		}
	}

	public void OnClose()
	{
		if (OnCloseCallback != null)
			OnCloseCallback();

		NGUITools.Destroy(this.gameObject);
	}
}
