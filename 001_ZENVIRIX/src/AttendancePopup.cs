using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attendance entry of the lobby menus: loads the player's attendance and shows the monthly
/// (accrued) attendance dialog for it, then gives the screen back to the form it was opened over.
/// </summary>
public class AttendancePopup : BasePopupForm
{
	public override EFormType Type { get { return EFormType.AttendancePopup; } }

	public override void Show()
	{
		base.Show();

		AttendanceRpcHelper.GetAttendanceList((list, e) =>
		{
			if (this == null)
				return;

			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
			else
			{
				vt_Attendance accrue = list == null ? null : list.Find(x => x.Type == AttendanceType.Accrue);
				AttendancePopup_Month popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.AttendancePopup_Month) as AttendancePopup_Month;
				if (popup != null)
					popup.Init(accrue);
			}

			StartCoroutine(CloseNextFrame());
		});
	}

	/// <summary>The form closes once the scene has finished showing it, a frame later.</summary>
	private IEnumerator CloseNextFrame()
	{
		yield return null;
		OnClose();
	}
}
