/*
 * Keeps a child Toggle in step with the ArrowManager dynamic path update flag: Start copies the
 * flag into the toggle, and the handler writes later changes back.
 */
using UnityEngine;

namespace InGameTool
{
	/// <summary>
	/// 적화살의 정보 패널
	/// </summary>
	public class ArrowPanel : MonoBehaviour {
		// Use this for initialization
		void Start () {
			UnityEngine.UI.Toggle t = GetComponentInChildren<UnityEngine.UI.Toggle>();
			if (Singleton<ArrowManager>.Instance.DynamicPathUpdateOn)
			{
				t.isOn = true;
			}
			else
			{
				t.isOn = false;
			}
		}

		public void OnToggleDynamicPathUpdate(bool on)
		{
			Singleton<ArrowManager>.Instance.DynamicPathUpdateOn = on;
		}
	}
}
