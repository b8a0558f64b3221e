/*
 * Shows gacha results. OnInit picks the single layout for up to five results and the many layout
 * otherwise, then plays a cut-scene prefab under the UI camera. After the clip's length, OnNext
 * reveals results one at a time on a shared CardEffect card. Once every result has been shown, or
 * on a skip, the result grid is filled, and after a one-second wait either the retry or the OK
 * button appears. isClosePossible gates OnCustomClose and OnBack, and OnClose runs the caller's
 * callback and destroys the cut-scene object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ShopDataHelp;
using UIHelp;
using CardEffectHelp;

public class ShopGatchyaPopup : BaseDialog
{
    public enum GaChaType
    {
        single = 0,
        Many = 1,
    }

    [System.Serializable]
    class ShopEffectContents
    {
        public GameObject Parent;
        public UIDraggablePanel2 CardScroll01;
        public UIDraggablePanel2 CardScroll02;
    }

    [SerializeField]
    ShopEffectContents SingleResult;

    [SerializeField]
    ShopEffectContents ManyResult;

    [SerializeField]
    GameObject RetryButtonObj;
    [SerializeField]
    GameObject OkButtonObj;

    [SerializeField]
    UILabel RetryButtonLabel;
    [SerializeField]
    UITexture RetryIconTexture;

    /// <summary>
    /// Because this is a struct kept in a field, assigning CardEffect.itemCard writes straight into
    /// the field, so a card created once is reused on later calls.
    /// </summary>
    [System.Serializable]
    struct CardEffectInfo
    {        
        public Animation animation;
        public Transform pos;
        public GameObject redFx;
        public GameObject whiteFx;
        public UILabel nextLabel;
        public ItemCard itemCard;
    }

    [SerializeField]
    private CardEffectInfo CardEffect;

    [SerializeField]
    GameObject FxPrefabs;

    [SerializeField]
    GameObject EffectObj;

    /// <summary>
    /// 연출스킵관련 추가
    /// </summary>
    [SerializeField]
    private GameObject SkipBtnObj;


    private ShopEffectContents _ResultInfo;
    private List<vt_PlayerItem> _ResultList = new List<vt_PlayerItem>();
    private bool _IsIntroPlaying = true;
    private bool _IsAllOpenPlaying = false;
    private GameObject ManyCutScene;
    private GameObject OneCutScene;

    private bool isClosePossible = false;

    private Action CloseCallback;
    private l_Product _ReTryProductData;
    private int _BoxItemId;
    private int _CardIndex = 0;
    private int _SpecialEffect = 0;

    public override EPopUpType Type
    {
        get { return EPopUpType.ShopGatchyaPopup; }
    }

    public override void Show()
    {
        base.Show();

        // Show resets the reveal index and the close gate, so a popup reused for a new result set
        // starts from the first card and cannot be closed during the intro.
        _SpecialEffect = l_SystemVariable.GetData<int>("ItemGroupEffect_Special");

        _CardIndex = 0;

        isClosePossible = false;

        DefaultSetting();
    }
    
    void DefaultSetting()
    {
        NGUITools.SetActive(CardEffect.animation.gameObject, false);
        NGUITools.SetActive(SingleResult.Parent, false);
        NGUITools.SetActive(ManyResult.Parent, false);

        NGUITools.SetActive(RetryButtonObj, false);
        NGUITools.SetActive(OkButtonObj, false);      
    }

    public void OnInit(List<vt_PlayerItem> resultList, int boxItemId, l_Product retryProductData = null, Action closeCallback = null)
    {
        // Five results or fewer use SingleResult, more use ManyResult. The retry product, box id
        // and close callback are all stored before _Init starts the cut scene.
        _ResultInfo = (resultList.Count <= 5) ? SingleResult : ManyResult;
        _ResultList = resultList;
        _ReTryProductData = retryProductData;
        _BoxItemId = boxItemId;
        
        if (null == _ResultInfo)
        {
            return;
        }

        if (null == _ResultList)
        {
            return;
        }

        CloseCallback = closeCallback;
        _Init();
    }

    void _Init()
    {
        PlayCutScene(_ResultList.Count);
    }

    /// <summary>
    /// Reuses one big ItemCard: the first call allocates it from the pool, and later calls update
    /// it. The red effect shows when the item group's Effect equals the configured special value,
    /// white otherwise; an item with no group leaves both hidden.
    /// </summary>
    void CardEffSetting(vt_PlayerItem item)
    {
        NGUITools.SetActive(CardEffect.redFx, false);
        NGUITools.SetActive(CardEffect.whiteFx, false);

        CardEffect.animation.Rewind();
        CardEffect.animation.Play();

        if (null == CardEffect.itemCard)
        {
            CardEffect.itemCard = CreateCard(CardEffect.pos, item);
        }
        else
        {
            CardEffect.itemCard.UpdateItem(ItemCard.ItemCardSize.Big, item, true, BodyType.None, 0);
        }

        l_ItemGroup ig = CardEffectHelper.GetItemGroup(item.ItemId);
        if (null != ig)
        {
            bool isSpecial = (ig.Effect == _SpecialEffect) ? true : false;
            NGUITools.SetActive(CardEffect.redFx, isSpecial);
            NGUITools.SetActive(CardEffect.whiteFx, !isSpecial);  
        }

        // _CardIndex is incremented only after this call in OnNext, so adding 1 makes the first
        // card read 1 of N.
        CardEffect.nextLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NextReward, _CardIndex + 1, _ResultList.Count);

        //튜토리얼 부분 해결
        if (Singleton<TutorialManager>.Instance.IsPlaying == true)
        {
            SkipBtnObj.SetActive(false);
            Singleton<TutorialManager>.Instance.PlayTutorial();
        }

        NGUITools.SetActive(EffectObj, false);
    }

    /// <summary>
    /// The cut-scene prefab is instantiated once and reused. The coroutine runs on the cut scene's
    /// own component, and without a ShopGachaCutSceen component nothing further happens, so OnNext
    /// is never reached from here.
    /// </summary>
    private void PlayCutScene(int resultCount)
    {
        string uiFxName = "Fx_GachaCutScene";

        if (null == ManyCutScene)
        {
            ManyCutScene = GameObject.Instantiate(FxPrefabs) as GameObject;
            ManyCutScene.transform.parent = rootMain.uiCamera.transform;
            ManyCutScene.transform.localScale = Vector3.one;
            ManyCutScene.transform.localPosition = Vector3.zero;          
        }

        ShopGachaCutSceen cutSceen = ManyCutScene.GetComponent<ShopGachaCutSceen>();
        AnimationWrapper wrapAni = ManyCutScene.GetComponent<AnimationWrapper>();

        if (null != cutSceen)
        {
            cutSceen.SetBox(_BoxItemId);        
            cutSceen.StartCoroutine(WaitForCutSceen(wrapAni, ManyCutScene, resultCount));
        }
    }

    /// <summary>
    /// Waits the wrapped clip's length, hides the cut scene, then calls OnNext to show the first
    /// card.
    /// </summary>
    IEnumerator WaitForCutSceen(AnimationWrapper animation, GameObject go, int resultCount)
    {
        animation.Play();
        float lenth = animation.Clip.length;

        yield return new WaitForSeconds(lenth);

        NGUITools.SetActive(go, false);

        OnNext();
    }

    void StartIntro()
    {
        StartSetting();
        StartCoroutine(Refresh());
    }

    void StartSetting()
    {
        if (false == _ResultInfo.Parent.activeSelf)
        {
            NGUITools.SetActive(_ResultInfo.Parent, true);
        }

        CreateTotalCard();
    }

    /// <summary>
    /// The first scroll shows the first min(5, count) results, and the second shows the rest with a
    /// +5 index offset. Example: 8 results put indexes 0–4 in the first scroll and map 0–2 of the
    /// second to 5–7. Negative list indexes are ignored.
    /// </summary>
    void CreateTotalCard()
    {
        int count = (_ResultList.Count > 5) ? 5 : _ResultList.Count ;
        _ResultInfo.CardScroll01.Init(count, (UIListItem item, int index) =>
        {
            if (0 <= index)
            {
                ShopGatchyaListItem data = item.Target.GetComponent<ShopGatchyaListItem>();
                if (null == data) return;
                data.SetData(_ResultList[index]);
            }
        });
        _ResultInfo.CardScroll01.CenterSetting();

        if ((null != _ResultInfo.CardScroll02) && (5 < _ResultList.Count))
        {
            count = _ResultList.Count - 5;
            _ResultInfo.CardScroll02.Init(count, (UIListItem item, int index) =>
            {
                if (0 <= index)
                {
                    ShopGatchyaListItem data = item.Target.GetComponent<ShopGatchyaListItem>();
                    if (null == data) return;
                    data.SetData(_ResultList[index + 5]);
                }
            });
            _ResultInfo.CardScroll02.CenterSetting();
        }
    }

    /// <summary>
    /// Returns null when pool allocation fails or the object has no ItemCard; the item's effect is
    /// attached only when the card exposes an effect transform.
    /// </summary>
    ItemCard CreateCard(Transform pos, vt_PlayerItem item)
    {
        GameObject targetGo = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
        ItemCard targetCard = null;

        if (null != targetGo)
        {
            targetCard = targetGo.GetComponent<ItemCard>();
            if (null != targetCard)
            {
                targetCard.UpdateItem(ItemCard.ItemCardSize.Big, item, false, BodyType.None);
                targetCard.CreateSetting(pos);

                Transform tEffectTrans = targetCard.GetEffectTrans();
                if(null != tEffectTrans)
                {
                    CardEffectHelper.CreateEffect(item.ItemId, tEffectTrans);
                }
            }
        }

        return targetCard;

    }

    /// <summary>
    /// After a one-second pause closing is enabled and the end buttons appear.
    /// </summary>
    IEnumerator Refresh()
    {
        yield return new WaitForSeconds(1.0f);

        float playTime = 0f;

        yield return new WaitForSeconds(playTime);        

        isClosePossible = true;
        ShowEndButton();
    }

    /// <summary>
    /// Exactly one of retry and OK is shown: retry when a retry product exists with a MoneyType
    /// other than None. The retry price and icon are still set whenever retry data exists, even if
    /// the button stays hidden.
    /// </summary>
    void ShowEndButton()
    {
        bool retryActive = IsRetryPossible();

        if (RetryButtonObj.activeSelf != retryActive)
        {
            NGUITools.SetActive(RetryButtonObj, retryActive);
        }

        if (OkButtonObj.activeSelf != !retryActive)
        {
            NGUITools.SetActive(OkButtonObj, !retryActive);
        }

        //button
        if (null != _ReTryProductData)
        {
            RetryButtonLabel.text = _ReTryProductData.MoneyAmount.ToString();

            Texture2D iconT = ShopDataHelper.GetPriceIcon(_ReTryProductData);
            Texture2D iconTAlpha = ShopDataHelper.GetPriceIconAlpha(_ReTryProductData);

            if (null != iconT)
            {
                RetryIconTexture.mainTexture = iconT;
                GameUITexture gameTexture = RetryIconTexture as GameUITexture;
                gameTexture.alphaTexture = iconTAlpha;
            }
        }

        if(Singleton<TutorialManager>.Instance.IsPlaying == true)
        {
            Singleton<TutorialManager>.Instance.PlayTutorial();
        }
    }

    bool IsRetryPossible()
    {
        bool isRetry = false;

        if (null != _ReTryProductData)
        {
            isRetry = (_ReTryProductData.MoneyType == ItemSubCategory.None) ? false : true;
        }

        return isRetry;
    }

    /// <summary>
    /// Jumps straight to the grid and the delayed end buttons, whatever card the reveal had
    /// reached.
    /// </summary>
    public void OnSkip()
    {
        NGUITools.SetActive(CardEffect.animation.gameObject, false);
        StartIntro();
    }

    /// <summary>
    /// Like OnSkip, but the end buttons appear at once without the one-second wait.
    /// </summary>
    public void OnSkipForTutorial()
    {
        NGUITools.SetActive(CardEffect.animation.gameObject, false);
        StartSetting();

        isClosePossible = true;
        ShowEndButton();
    }
    
    /// <summary>
    /// With N results, calls 1 to N show cards 0 to N-1, and call N+1 hides the card effect and
    /// starts the grid intro.
    /// </summary>
    public void OnNext()
    {
        if (false == CardEffect.animation.gameObject.activeSelf)
        {
            NGUITools.SetActive(CardEffect.animation.gameObject, true);
        }

        if (_CardIndex >= _ResultList.Count)
        {
            NGUITools.SetActive(CardEffect.animation.gameObject, false);
            StartIntro();
            return;
        }
        else
        {
            CardEffSetting(_ResultList[_CardIndex]);
            _CardIndex++;        
            
        }
    }

    /// <summary>
    /// Ignored until the end buttons are ready.
    /// </summary>
    public void OnCustomClose()
    {
        if( isClosePossible == true)
        {
            OnClose();
        }
    }

    /// <summary>
    /// A full inventory stops the rebuy with the popup left open; without retry data nothing
    /// happens.
    /// </summary>
    public void OnReBuy()
    {
        //checkInventory
        if(UIManager.BaseScene.CheckInventoryFull() == true)
        {
            return;
        }

        if (null != _ReTryProductData)
        {
            ShopDataHelper.RequestBuy(_ReTryProductData);
            OnClose();
        }
    }

    public override void OnClose()
    {
        // The close callback runs after the base close, and the cut-scene objects are destroyed
        // last.
        base.OnClose();

        if (null != CloseCallback)
        {
            CloseCallback();
        }

        if (ManyCutScene != null)
            GameObject.DestroyObject(ManyCutScene);

        if (OneCutScene != null)
            GameObject.DestroyObject(OneCutScene);
    }

    public override void OnBack()
    {
        // Back is ignored until closing is allowed.
        if (false == isClosePossible) return;

        base.OnBack();
    }
    
}
