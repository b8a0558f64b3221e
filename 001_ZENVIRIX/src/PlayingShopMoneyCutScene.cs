/*
 * A cut scene backed by a shop money animation object; only reverse play, stop, activation and
 * destroy act on that object here. IsPlaying follows the object's Animation. When firstAni is set,
 * it plays an extra "End" clip after the first clip finishes, so the manager keeps waiting.
 */
using System.Collections.Generic;
using System.Text;

using UnityEngine;

public class PlayingShopMoneyCutScene : ICutScene
{
    #region Constants
    
    private const float c_fNumAniTime = 0.5f;

    private const float c_fNumAniDelay = 0.5f;

    private const string c_strGoldArw = "Shop_GoldArrow0";

    private const string c_strGoldBar = "Shop_Gold0";

    private const string c_strGoldCoin = "Shop_Coin0";

    private const string c_strHonor = "Shop_Silver0";

    private const string c_strEnchantSton = "Shop_Stone0";
    #endregion
    #region Private Variables

    private GameObject cutSceneObject;

    private GameObject Fx;

    private Animation animation;

    private Dictionary<string, Animation> moneyAniDic = new Dictionary<string, Animation>();

    private ItemSubCategory Category;

    private long before;

    private long after;

    private System.Text.StringBuilder SB = new StringBuilder();

    private bool firstAni;
    #endregion
    #region Public Properties

    public Camera CutSceneCamera { get; private set; }

    public bool IsPlaying { get { if (!IsAnimationPlaying()) return false; return true; } }
    #endregion
    #region Private Method

    /// <summary>
    /// Example with firstAni true: the first poll after the main clip stops plays "End", clears the
    /// flag and returns true. The next poll after End finishes returns false, and the manager then
    /// stops this cut scene.
    /// </summary>
    private bool IsAnimationPlaying()
    {
        if (animation == null) return false;

        if (this.animation.isPlaying) return true;

        if (firstAni)
        {
            firstAni = false;

            animation.Play("End");

            LobbyTopHud popup = Singleton<UIManager>.Instance.GetScene<LobbySceneUI>(0).topHud;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Hides every money animation object registered in moneyAniDic.
    /// </summary>
    private void InitAnimation()
    {
        foreach (var moneyAni in moneyAniDic)
        {
            moneyAni.Value.gameObject.SetActive(false);
        }
    }

    #endregion
    #region Public Method

    public void Play()
    {
    }

    /// <summary>
    /// Does nothing when the object is missing; otherwise it shows the object and plays its default
    /// clip.
    /// </summary>
    public void PlayReverse()
    {
        if (cutSceneObject == null)
        {
            return;
        }

        cutSceneObject.SetActive(true);

        animation.Play();
    }

    public void Stop()
    {
        // Dropping the Animation reference makes IsPlaying return false from now on.
        this.animation = null;

        SetActive(false);
    }

    public void SetActive(bool isActive)
    {
        if (cutSceneObject != null)
        {
            cutSceneObject.SetActive(isActive);
        }
    }

    /// <summary>
    /// Releases the object through GameObjectAllocator, but keeps the reference.
    /// </summary>
    public void Destroy()
    {
        if (cutSceneObject != null)
        {
            GameObjectAllocator.Destroy(cutSceneObject);
        }
    }
    #endregion
}
