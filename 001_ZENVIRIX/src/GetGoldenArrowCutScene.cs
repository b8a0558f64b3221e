/*
 * Cut scene for a golden arrow reward. It shows the amount gained and the resulting total against
 * a maximum; on close it runs the callback and destroys itself.
 */
using UnityEngine;
using System;
using UIHelp;

class GetGoldenArrowCutScene : MonoBehaviour
{
	public Animation CutSceenAni;
	[SerializeField] private MeshRenderer BoxRender;
	[SerializeField] private MeshRenderer PlaneRender;

	public UILabel RewardCountLabel;
	public UILabel CurrentCountLabel;
	
	private Action OnCloseCallback = null;

	public void SetInfo(int a_iRewardCount, Action onClose)
	{
		OnCloseCallback = onClose;

		int iMax = 0;
		// A reward of zero leaves both labels untouched.
		if(a_iRewardCount != 0)
		{
			RewardCountLabel.text = string.Format("+{0}", a_iRewardCount);
			try
			{
				iMax = l_SystemVariable.GetData<int>("GoldenArrowMax");
				// The total is the cached count plus the reward; for example, holding 12 and
				// gaining 3 shows 15 over the maximum.
				CurrentCountLabel.text = string.Format("{0}/{1}", Cache.Me.SelectedPlayer.GoldenArrow + a_iRewardCount, iMax);
			}
			catch (Exception)
			{
				// If reading the maximum throws, 30 is shown as the maximum.
				CurrentCountLabel.text = string.Format("{0}/{1}", Cache.Me.SelectedPlayer.GoldenArrow + a_iRewardCount, 30);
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
