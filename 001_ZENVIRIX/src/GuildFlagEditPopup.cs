/*
 * Popup that lists every guild flag in a scroll panel, tracks one selected flag, and hands it to a
 * caller-supplied callback on confirm. MarkList stores the callback, selects the starting flag and
 * builds the list. OnSelectMark and SetTumbMark keep the highlight and the preview texture in step
 * with SelectedFlagInfo.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class GuildFlagEditPopup : BasePopupForm {
	private Action<l_GuildFlag> OnChangeFlag = null;
	
	public UIDraggablePanel2 scrollContent;
	public UITexture ThumbGradeTexture;
	public UITexture ThumbMarkTexture;
	
	private l_GuildFlag SelectedFlagInfo = null;
	
	#region implemented abstract members of BasePopupForm

	public override EFormType Type {
		get {
			return EFormType.GuildFlagEditPopup;
		}
	}
	
	#endregion

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void MarkList(Action<l_GuildFlag> onChangeFlag, int gradeIdx, int markIdx)
	{
		OnChangeFlag = onChangeFlag;

		SetTumbMark(markIdx);
					
		int totalCount = l_GuildFlag.List.Count;
		
		// The bind callback runs for each item as it is filled with a row. It clears the highlight
		// first and then marks only the row whose Id matches SelectedFlagInfo.
		scrollContent.Init(totalCount,
		                   	(item, index) =>
						   	{
								var listItemComponent = item.Target.GetComponent<GuildFlagListItem>();
							    if (index >= 0)
							    {		
									var itemData = l_GuildFlag.List[index];

									listItemComponent.OnSetItemData(this, itemData);
									listItemComponent.OnSelected(false);

									if (SelectedFlagInfo != null && itemData.Id == SelectedFlagInfo.Id) {
										listItemComponent.OnSelected(true);
									}
						        }
                        	},
		                   	null,
		                   	null,
		                   	true);
        scrollContent.ResetPosition();
	}
	
    /// <summary>
    /// Only items currently held in ItemList are updated here. Rows bound later get their highlight
    /// from the bind callback, which reads the SelectedFlagInfo that SetTumbMark sets.
    /// </summary>
    public void OnSelectMark(int markIdx)
    {
        for (int i = 0; i < scrollContent.ItemList.Count; ++i)
        {
			var item = scrollContent.ItemList[i];
            var comp = item.Target.GetComponent<GuildFlagListItem>();
            if (comp.MarkIdx != markIdx)
            {
                comp.OnSelected(false);
            }
            else
            {
                comp.OnSelected(true);
            }
        }
		
		SetTumbMark(markIdx);
    }
	
    /// <summary>
    /// markIdx is looked up as a flag Id. If nothing matches, SelectedFlagInfo becomes null and the
    /// preview keeps its previous texture.
    /// </summary>
    public void SetTumbMark(int markIdx)
    {
		SelectedFlagInfo = l_GuildFlag.List.FirstOrDefault(x => x.Id == markIdx);
		
		if (SelectedFlagInfo != null) {
			ThumbMarkTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(SelectedFlagInfo.AssetName, "image.assetbundle");
			UIHelp.UIHelper.LoadAlphaTexture(ThumbMarkTexture, SelectedFlagInfo.AssetName, "image.assetbundle");
		}
	}
	
	/// <summary>
	/// The callback receives SelectedFlagInfo as it is, which can be null if the last lookup found
	/// no flag. The popup closes either way.
	/// </summary>
	public void OnConfirm()
	{
		if (OnChangeFlag != null)
		{
			OnChangeFlag(SelectedFlagInfo);
		}
		
		OnClose();
	}
}
