/*
 * Shows a popup without its shadow and fills it with a stat item. UpdateData(isLeft) allocates a
 * "StatInfoItem" object from the UI asset bundle under the left or right anchor and keeps its
 * StatInfoItem component. It then enters the arena over RPC and calls Refresh from the reply
 * callback.
 */
using UnityEngine;

public class CharacterStatInfoDetailPopup : BasePopupForm
{
    public GameObject LeftPositionObj;
    public GameObject RightPositionObj;


    private StatInfoItem StatInfo;


    public override EFormType Type
    {
        get
        {
            return EFormType.CharacterStatInfoDetailPopup;
        }
    }


    public override void Show()
    {
        base.Show();

        ShowShadow(false);
    }


    public void UpdateData(bool isLeft)
    {
        GameObject newObj = null;

        if (isLeft == true)
        {
            newObj = GameObjectAllocator.Allocate("StatInfoItem", "newui.assetbundle", LeftPositionObj);
        }
        else
        {
            newObj = GameObjectAllocator.Allocate("StatInfoItem", "newui.assetbundle", RightPositionObj);
        }

        StatInfo = newObj.GetComponent<StatInfoItem>();


        UpdateData();
    }


    void UpdateData()
    {
        // The result and error arguments are not checked, so Refresh runs after any reply.
        ArenaRpcHelper.EnterArena(
                (r, e) =>
                {
                    Refresh();
                });
    }

    public void Refresh()
    {
    }
}
