using UnityEngine;
using System;

/// <summary>
/// Base for UI forms that show one data record.
/// </summary>
public class BaseDataForm : MonoBehaviour {

    [Serializable]
    public class BaseData
    {
        /// <summary>
        /// Does nothing here. A derived BaseData must override it for UpdateItemData to copy
        /// anything.
        /// </summary>
        public virtual void Copy(BaseDataForm.BaseData data)
        {

        }
    }

    public BaseDataForm.BaseData itemList; 

    protected UIDepthControl depthController;

    public GameObject listObj;

    public virtual void Awake () 
    {
        itemList = new BaseDataForm.BaseData();
        // Runs after itemList is set, so an override can replace it with a derived BaseData. It
        // runs before depthController exists.
        Initialize();
        depthController = gameObject.AddComponent<UIDepthControl>();
    }
	
    public virtual void Initialize()
    {

    }

    public void ChangeDepthOffset(int depth)
    {
        // A depth set before Awake has added the controller is ignored.
        if (depthController != null)
        {

            depthController.Depth = depth;
        }
    }


    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public virtual void UpdateItemData(BaseData data)
    {
        // Null data hides the form instead of showing stale content.
        if( data == null || itemList == null )
        {
            SetActive( false );
            return;
        }

        itemList.Copy(data);

        UpdateInfo();
    }

    public virtual void UpdateInfo()
    {
      
    }


    public virtual void VisibleData(bool isVisible)
    {

    }
}
