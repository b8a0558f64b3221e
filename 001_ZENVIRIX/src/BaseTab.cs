using UnityEngine;

/// <summary>
/// One page of a tab form (BaseTabForm, AsyncBaseTabForm): the form shows the selected page,
/// hides the others and asks the shown one to refresh its data.
/// </summary>
public class BaseTab : MonoBehaviour
{
	[System.NonSerialized]
	public BaseForm parentForm;

	public virtual void Awake()
	{
	}

	public virtual void Show()
	{
		NGUITools.SetActive(gameObject, true);
	}

	public virtual void Hide()
	{
		NGUITools.SetActive(gameObject, false);
	}

	public virtual void UpdateData()
	{
	}
}
