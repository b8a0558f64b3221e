/*
 * Builds tab content lazily from prefab names and shows one tab at a time. Show destroys any tab
 * objects left from an earlier showing and resets TabControls to an array of nulls sized to
 * TabPrefabs. It then reselects currentType. SelectTab creates the chosen tab on first use through
 * MakeTab, shows it, and hides every other tab that has been created. Toggles map to tabs by
 * index. Shadow, tween and delayed destroy apply only when Style is POPUP.
 */
using UnityEngine;

public class BaseTabForm : BaseForm 
{
    public UIToggle[] toggles;
    public BaseTab[] TabControls;
    public string[] TabPrefabs;
    public Transform TabRoot;
    bool hasTween = false;

    protected int currentType = 0;


    public override void Show()
    {
        base.Show();
        if (Style == E_STYLE.POPUP)
        {
            rootMain.ShowShadow(true);
            hasTween = TweenPlay(gameObject);
        }

        // When TabPrefabs is empty, TabControls keeps the tabs assigned in the inspector, and
        // those tabs are only shown or hidden, never created.
        if( TabPrefabs.Length > 0 )
        {
            if (TabControls != null)
            {
                foreach (BaseTab old in TabControls)
                {
                    if (old != null)
                        NGUITools.Destroy(old.gameObject);
                }
            }
            TabControls = new BaseTab[TabPrefabs.Length];
            for (int i = 0; i < TabPrefabs.Length; ++i )
            {
                TabControls[i] = null;
            }
        }
            
        SelectTab(currentType);
    }

    public override void OnClose()
    {
        base.OnClose();

        if( rootMain.IsOpen == false )
        {
            NGUITools.DestroyImmediate(this.gameObject);
            return;
        }

        if (Style == E_STYLE.POPUP)
        {
            rootMain.ShowShadow(false);

            if( hasTween == true )
                StartCoroutine(DelayHide(0.5f, this.gameObject));            
            else if ( this != null)
                NGUITools.DestroyImmediate(this.gameObject);
        }

    }

    public void OnChangeToggle()
    {

        // The first toggle whose value is true wins, and toggle i selects tab i.
        for( int i = 0; i < toggles.Length; ++i )
        {
            if( toggles[i].value == true )
            {
                SelectTab(i);
                break;
            }
        }
    }

    public void UpdateData()
    {
        if( TabControls[currentType] != null )
            TabControls[currentType].UpdateData();
    }

    protected BaseTab MakeTab(int i)
    {
        GameObject go = UIManager.Allocate(TabPrefabs[i], "newui.assetbundle", TabRoot);
        Transform t = go.GetComponent<Transform>();
        t.localPosition = Vector3.zero;
        t.localScale = Vector3.one;

        BaseTab bt = go.GetComponent<BaseTab>();
        bt.parentForm = this;
        return bt;
    }

    public void SelectTab(int index)
    {
        currentType = index;

        // Example: with three prefabs, selecting index 2 for the first time builds TabControls[2]
        // here. Slots 0 and 1 stay null and the loop below skips them.
        if (TabPrefabs.Length > 0 && TabControls[index] == null)
        {
            TabControls[index] = MakeTab(index);
        }
        
        for (int i = 0; i < TabControls.Length; ++i)
        {
            if( TabControls[i] == null )
                continue;
            if (i == index)
                TabControls[i].Show();
            else
                TabControls[i].Hide();
        }
        OnSelect();
    }

    public void SetToggleChange(int Index)
    {
        for( int i = 0; i < toggles.Length; ++i )
        {
            if (i == Index)
                toggles[i].value = true;
            else
                toggles[i].value = false;
        }

        SelectTab(Index);
    }

    public virtual void OnSelect()
    {

    }
}
