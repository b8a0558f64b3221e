/*
 * Win tab that hides all star sprites, then, for a rank from 1 to the sprite count, loads the
 * "Win{rank}" prefab under starPos, so rank 2 loads "Win2"; label and sprite arrays of different
 * lengths stop it before anything changes.
 */
using System;
using UnityEngine;
using UIHelp;

public class WinResultInfoTab : UserResultInfoTab
{
    public GameObject starPos = null;
	public UILabel[] starInfoLabel = null;
	public UISprite[] starInfoSprite = null;

	[Serializable]
	public class AniMessageLabel
	{
		public GameObject ParentsObj = null;
		public UILabel DescLabel = null;
		public UILabel PointLabel = null;
	}

	public void WinSetCommonInfo(int rank)
	{
		if(starInfoLabel.Length != starInfoSprite.Length)
			return;

		for(int i = 0; i < starInfoSprite.Length; i++)
		{
			starInfoSprite[i].gameObject.SetActive(false);
		}

		if(rank <= starInfoSprite.Length && rank > 0)
		{
			GameObject jointObj = GameObjectAllocator.Allocate(string.Format("Win{0}", rank), "commonui.assetbundle", starPos);
			GameObjectAllocator.InitializeTransform(jointObj.transform);
		}
	}
}
