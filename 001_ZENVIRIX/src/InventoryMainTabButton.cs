/*
 * Swaps between the on and off tab graphics according to the UIToggle value. Start caches the
 * toggle and both children, so UpdateTabState must run after it.
 */
using UnityEngine;

public class InventoryMainTabButton : BaseTabForm
{
    GameObject tabOnObj;
    GameObject tabOffObj;

    UIToggle tabToggle;

    void Start()
    {
        tabToggle = transform.GetComponent<UIToggle>();
        tabOnObj = transform.FindChild("TapEquipON").gameObject;
        tabOffObj = transform.FindChild("TapEquipOFF").gameObject;
    }

    /// <summary>
    /// 버튼 상태에 따라 보이고 안보이도록 처리합니다.
    /// </summary>
    public void UpdateTabState()
    {
        tabOnObj.SetActive(tabToggle.value);
        tabOffObj.SetActive(!tabToggle.value);
    }
}
