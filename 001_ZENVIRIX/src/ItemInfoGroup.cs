using UnityEngine;
using System.Collections.Generic;

internal class ItemInfoGroup
{
    public const string c_strRankOptionCol = "[c6f2d1]";
	public const string c_strInnatOptionCol = "[d5d5c0]";
    public const string c_strSetOptionActiveCol = "[c6f5ff]";
    public const string c_strSetOptionInactiveActiveCol = "[aaaaaa]";

    public static void CompareSlider(UISlider baseSlider, UISlider negativeSlider, UISlider positiveSlider,
        int baseData, int compareData, int maxData)
    {
        if (baseData > compareData)
        {
            positiveSlider.gameObject.SetActive(true);
            positiveSlider.value = baseData == 0 ? 0 : baseData / (float)maxData;
            baseSlider.value = compareData == 0 ? 0 : compareData / (float)maxData;
        }
        else
        {
            negativeSlider.gameObject.SetActive(true);
            baseSlider.value = baseData == 0 ? 0 : baseData / (float)maxData;
            negativeSlider.value = compareData == 0 ? 0 : compareData / (float)maxData;
        }
    }

    /// <summary>
    /// 해당 라벨리스트를 기본 오브젝트를 카피하여 붙인다
    /// maxCount 이하 경우 항목갯수를 maxCount 만큼 증가시킨다
    /// </summary>
    public static void AutoLabelAttach(ref List<UILabel> labelList, int maxCount)
    {
        if (labelList.Count < 1)
            return;

        if (labelList.Count >= maxCount)
            return;

        UILabel baseOptLabel = labelList[0];
        baseOptLabel.gameObject.SetActive(true);

        Vector3 vOptLocPos = baseOptLabel.transform.localPosition;
        int nOptLabelHeight = baseOptLabel.height;

        for (int i = labelList.Count; i < maxCount; i++)
        {
            GameObject newOptLabelObj = GameObject.Instantiate(baseOptLabel.gameObject) as GameObject;
            UILabel newOptLabel = newOptLabelObj.GetComponent<UILabel>();
            newOptLabelObj.transform.parent = baseOptLabel.transform.parent;
            newOptLabelObj.transform.localPosition = new Vector3(vOptLocPos.x, vOptLocPos.y - (nOptLabelHeight * i), vOptLocPos.z);
            newOptLabelObj.transform.localRotation = Quaternion.identity;
            newOptLabelObj.transform.localScale = Vector3.one;
            labelList.Add(newOptLabel);
        }
    }



    public class ItemOptionSldier
    {
        public UILabel optionLabel;
        private UISlider baseOptionSlider;
        private UISlider compareIncreaseOptionSlider;
        private UISlider compareDecreaseOptionSlider;
        private GameObject increaseSpriteObj;
        private GameObject decreaseSpriteObj;

        public float optionMin = 0;
        public float optionMax = 0;
        private bool isReverseCompare = false;

        protected bool isValid = false;
        /// <summary>
        /// object name
        /// </summary>
        private string baseOptionSliderName;
        /// <summary>
        /// default constructor
        /// </summary>
        public ItemOptionSldier(UISlider baseSlider)
        {
            baseOptionSlider = baseSlider;

            if (baseSlider != null)
            {
                baseOptionSliderName = baseSlider.name;

                compareDecreaseOptionSlider = baseSlider.transform.FindChild("DiffValSlider01").GetComponent<UISlider>();
                compareIncreaseOptionSlider = baseSlider.transform.FindChild("DiffValSlider02").GetComponent<UISlider>();
                increaseSpriteObj = baseSlider.transform.FindChild("IconUpSprite").gameObject;
                decreaseSpriteObj = baseSlider.transform.FindChild("IconDownSprite").gameObject;
                optionLabel = baseSlider.transform.FindChild("OptionNameLabel").GetComponent<UILabel>();

                if (compareIncreaseOptionSlider != null && compareDecreaseOptionSlider != null
                    && increaseSpriteObj != null && decreaseSpriteObj != null)
                {
                    isValid = true;

                    compareIncreaseOptionSlider.gameObject.SetActive(false);
                    compareDecreaseOptionSlider.gameObject.SetActive(false);
                    increaseSpriteObj.gameObject.SetActive(false);
                    decreaseSpriteObj.gameObject.SetActive(false);
                }
            }

            ClassVerification();
        }

        //역비교시 사용 ( 높을수록 나쁜 것 )
        public void SetReverseCompare(bool bReverse)
        {
            isReverseCompare = bReverse;
        }

        public float GetSliderRate(float value)
        {
            float tmpValue = value - optionMin;
            float tmpMax = optionMax - optionMin;
            float rate = tmpValue / tmpMax;

            if (isReverseCompare)
            {
                rate = 1.0f - rate;
            }

            return rate;
        }

        public void UpdateSlider(float baseValue, float compareValue, bool bCompare)
        {
            if (ClassVerification())
            {
                compareIncreaseOptionSlider.gameObject.SetActive(false);
                compareDecreaseOptionSlider.gameObject.SetActive(false);
                increaseSpriteObj.gameObject.SetActive(false);
                decreaseSpriteObj.gameObject.SetActive(false);

                baseOptionSlider.value = GetSliderRate(baseValue);

                if (bCompare)
                {
                    //up carrot
                    if (baseValue > compareValue)
                    {
                        baseOptionSlider.value = GetSliderRate(compareValue);

                        increaseSpriteObj.gameObject.SetActive(true);
                        compareIncreaseOptionSlider.gameObject.SetActive(true);
                        compareIncreaseOptionSlider.value = GetSliderRate(baseValue);
                    }
                    //down carrot
                    else if (baseValue < compareValue)
                    {
                        decreaseSpriteObj.gameObject.SetActive(true);
                        compareDecreaseOptionSlider.gameObject.SetActive(true);
                        compareDecreaseOptionSlider.value = GetSliderRate(compareValue);
                    }
                }
            }
        }

        public bool ClassVerification()
        {
            if (!isValid)
            {
#if HELP_DEBUG
                Debug.LogWarning(baseOptionSliderName + " is not valid!");
#endif
            }

            return isValid;
        }
    }

    public class VehicleClosenessSlider : ItemOptionSldier
    {
        private UILabel closenessPercentLabel;

        //constructor
        public VehicleClosenessSlider(UISlider baseSlider)
            : base(baseSlider)
        {
            if (ClassVerification())
            {
                this.closenessPercentLabel = baseSlider.transform.FindChild("ClosenessNumLabel").GetComponent<UILabel>();
                
                if (this.closenessPercentLabel == null)
                {
                    isValid = false;
                }
            }

            ClassVerification();
        }

        new public void UpdateSlider(float baseValue, float compareValue, bool bCompare)
        {
            base.UpdateSlider(baseValue, compareValue, bCompare);

            if (ClassVerification())
            {
                int closenessRate = (int)((compareValue / this.optionMax) * 100);

                this.closenessPercentLabel.text = closenessRate.ToString();
            }
        }
    }

    public class ValueCompareLabel
    {
        private const string increaseColor = "[33b400]";  //녹색
        private const string decreaseColor = "[e21c1d]";  //빨간색 

        UILabel valueNameLabel;
        UILabel baseValueLabel;
        UILabel compareValueLabel;
        UISprite increaseSprite;
        UISprite decreaseSprite;

        public GameObject rootObject;

        public ValueCompareLabel(GameObject _rootObject)
        {
            rootObject = _rootObject;
            valueNameLabel = rootObject.transform.FindChild("ValueNameLabel").GetComponent<UILabel>();
            baseValueLabel = rootObject.transform.FindChild("BaseValueLabel").GetComponent<UILabel>();
            compareValueLabel = rootObject.transform.FindChild("CompareValueLabel").GetComponent<UILabel>();
            increaseSprite = rootObject.transform.FindChild("IconUpSprite").GetComponent<UISprite>();
            decreaseSprite = rootObject.transform.FindChild("IconDownSprite").GetComponent<UISprite>();
        }

        public void SetActive(bool isActive)
        {
            valueNameLabel.gameObject.SetActive(isActive);
            baseValueLabel.gameObject.SetActive(isActive);
            compareValueLabel.gameObject.SetActive(false);
            increaseSprite.gameObject.SetActive(false);
            decreaseSprite.gameObject.SetActive(false);

        }

        public void Update(bool isCompare, string valueName, int baseValue, int compareValue = -1)
        {
            valueNameLabel.text = valueName;
            baseValueLabel.text = baseValue.ToString();

            if (isCompare && (baseValue != compareValue))
            {
                decreaseSprite.gameObject.SetActive(baseValue < compareValue);
                increaseSprite.gameObject.SetActive(baseValue > compareValue);

                string deltaColor = (baseValue > compareValue) ? increaseColor : decreaseColor;
                int deltaValue = baseValue - compareValue;

                compareValueLabel.gameObject.SetActive(true);
                compareValueLabel.text = deltaColor + "(" +deltaValue.ToString() + ")[-]";
            }
            else
            {
                compareValueLabel.gameObject.SetActive(false);
                increaseSprite.gameObject.SetActive(false);
                decreaseSprite.gameObject.SetActive(false);
            }
            
        }
    }


	public class GroupBase
	{
        protected GameObject root = null;

        public GroupBase()
        {
           
        }

        /// <summary>
        /// UI 그룹 활성 / 비활성
        /// </summary>
        /// <param name="isActive"></param>
        public void SetActive(bool isActive)
		{
			root.SetActive(isActive);
		}
		
        /// <summary>
        /// UI 그룹 활성 여부
        /// </summary>
        public bool IsActive
		{
			get { return root.activeSelf; }
		}
		
		//virtual function
		virtual public void UpdateInfo(vt_PlayerItem itemInfo, vt_PlayerItem compareItem)
		{
			
		}
    }

	/// <summary>
	/// 방어구 정보 UI 그룹
	/// </summary>
    public class ArmorGroup : GroupBase
	{
		private const int c_nBowOptinCount = 4;
        
		//option 애니메이션에서 사용할 y 위치 값
		private float yPos = 0f;		

		//포지션 임시 저장용 벡터 		
		private Vector3 vPos;

        //기본 스텟 그룹
        private UISprite baseStatTypeSprite;
        private ValueCompareLabel hpCompareLabel;
        private ValueCompareLabel shieldCompareLabel;

        //옵션 그룹
        private OptionContainer options;

        //스페셜 옵션 그룹
        private SpecialOptionContainer specialOption;
        
        //아이템 설명 그룹
        private ItemDescriptionContainer descOption;

        public ArmorGroup(GameObject _root)
		{
			//root 설정
			//------------------------------
			root = _root;
			Transform rootTrans = root.transform;

            //뎁스 설정 
            //------------------------------
            int rootPanelDepth = NGUITools.FindInParents<UIPanel>(root).depth;
            UIScrollView itemInfoPanel = (rootTrans.FindChild("ItemDetailGroup/ScrollView").GetComponent<UIScrollView>());
            itemInfoPanel.panel.depth = rootPanelDepth + 1;

            //기본 스텟 그룹 설정
            //------------------------------
			
            baseStatTypeSprite = rootTrans.FindChild("BaseStatGroup/HPSprite").GetComponent<UISprite>();
            hpCompareLabel = new ValueCompareLabel(rootTrans.FindChild("BaseStatGroup/HpCompareLabel").gameObject);
            shieldCompareLabel = new ValueCompareLabel(rootTrans.FindChild("BaseStatGroup/ForceCompareLabel").gameObject);

            //주 스크롤뷰 트랜스폼
            UIScrollView scollView = (rootTrans.FindChild("ItemDetailGroup/ScrollView").GetComponent<UIScrollView>());

            rootTrans = scollView.transform;

            //일반 옵션
            //------------------------------
            options.optionLabelList = new List<UILabel>();
			Transform optionGroup = rootTrans.FindChild("OptionGroup");
            options.rootObj = optionGroup.gameObject;
            
			options.optionLabelList.Add(optionGroup.FindChild("ItemOptionLabel01").GetComponent<UILabel>());
			options.optionLabelList.Add(optionGroup.FindChild("ItemOptionLabel02").GetComponent<UILabel>());
			options.optionLabelList.Add(optionGroup.FindChild("ItemOptionLabel03").GetComponent<UILabel>());

            //강화옵션 설명
			options.rankOptionInfomationLabel = optionGroup.FindChild("DescOptionLabel").GetComponent<UILabel>();

            //스페셜 옵션
            //------------------------------
			Transform specialOptionTrans = rootTrans.FindChild("SpecialOptionGroup");
            specialOption.rootObj = specialOptionTrans.gameObject;
			specialOption.descLabel = specialOptionTrans.FindChild("DescLabel").GetComponent<UILabel>();


            //설명
            //------------------------------
			Transform itemDescTrans = rootTrans.FindChild("ItemDescGroup");
            descOption.rootObj = itemDescTrans.gameObject;
			descOption.descLabel = itemDescTrans.FindChild("DescLabel").GetComponent<UILabel>();
		}

		/// <summary>
		/// 2번째 인자값은 비교대상
		/// </summary>
        override public void UpdateInfo(vt_PlayerItem itemInfo, vt_PlayerItem compareItem)
		{
			//비교 대상이 없는 설정 
			bool isCompare = true;
			
			//비교대상 아이템 정보 테이블
			l_Item compareItemInfo = null;

			//비교대상 없는 경우
			if (compareItem == null)
			{
				isCompare = false;
			}
			else
			{
				isCompare = true;
				compareItemInfo = l_Item.List.Find(x => x.Id == compareItem.ItemId);
			}

			//나의 아이템 정보 테이블
			l_Item itemInfoData = l_Item.List.Find(x=>x.Id == itemInfo.ItemId);
            
            //일반 옵션
			yPos = 0f;

			for (int i=0; i < options.optionLabelList.Count; i++)
            {
                options.optionLabelList[i].gameObject.SetActive(false);
            }

            int optionLabelIndex = 0;

            //옵션 라벨 위치 수정
            //------------------------------
            {
                if (optionLabelIndex > 0)
                {
                    yPos = options.optionLabelList[optionLabelIndex - 1].transform.localPosition.y;
                    yPos -= options.optionLabelList[optionLabelIndex - 1].height;
                }
                else
                {
                    yPos = options.optionLabelList[0].transform.localPosition.y;
                    yPos -= options.optionLabelList[0].height;
                }
            }

            //강화옵션 라벨도 비활성
            options.rankOptionInfomationLabel.gameObject.SetActive(false);

            //위치 정리
            //------------------------------
			yPos += options.rootObj.transform.localPosition.y;
            {
				descOption.rootObj.SetActive(true);
				
                //설명
				descOption.descLabel.text = LocalSwitch.GetLocalItemMessage(itemInfoData.Id).Desc;

				vPos = descOption.rootObj.transform.localPosition;
                descOption.rootObj.transform.localPosition = new Vector3(vPos.x, yPos, vPos.z);
			}
        }




        private struct ItemDescriptionContainer
        {
            public GameObject rootObj;
            public UILabel descLabel;            
        }


        private struct OptionContainer
        {
            public GameObject rootObj;
            public List<UILabel> optionLabelList;
            public UILabel rankOptionInfomationLabel;
        }
        

        private struct SpecialOptionContainer
        {
            public GameObject rootObj;
            public UILabel descLabel;
        }        
    }


    /// <summary>
    /// 악세서리 정보 UI 그룹
    /// </summary>
    public class AccessoryGroup : GroupBase
    {
        //option 애니메이션에서 사용할 y 위치 값
        private float yPos = 0f;

        //포지션 임시 저장용 벡터 
        private Vector3 vPos;
        
        private ValueCompareLabel optionCompareLabel;


        //옵션 그룹
        private OptionContainer options;
        
        //아이템 설명 
        private ItemDescriptionContainer descOption;

        public AccessoryGroup(GameObject _root)
        {
            //root 설정
            //------------------------------
            root = _root;

            //뎁스 설정 
            //------------------------------
            int rootPanelDepth = NGUITools.FindInParents<UIPanel>(root).depth;
            UIScrollView itemInfoPanel = (root.transform.FindChild("ItemDetailGroup/ScrollView").GetComponent<UIScrollView>());
            itemInfoPanel.panel.depth = rootPanelDepth + 1;



            //기본 스텟 그룹 설정
            //------------------------------
            optionCompareLabel = new ValueCompareLabel(root.transform.FindChild("BaseStatGroup/OptionCompareLabel").gameObject);

            Transform rootTrans = root.transform;

            //주 스크롤뷰 트랜스폼
            UIScrollView scollView = (rootTrans.FindChild("ItemDetailGroup/ScrollView").GetComponent<UIScrollView>());

            rootTrans = scollView.transform;

            //일반옵션 설정
            //------------------------------
            Transform optionGroup = rootTrans.FindChild("OptionGroup");

            //대상편하게 컨테이너 이용
            options.optionLabelList = new List<UILabel>();
            options.rootObj = optionGroup.gameObject;
            options.optionLabelList.Add(optionGroup.FindChild("ItemOptionLabel01").GetComponent<UILabel>());
            options.optionLabelList.Add(optionGroup.FindChild("ItemOptionLabel02").GetComponent<UILabel>());
            options.optionLabelList.Add(optionGroup.FindChild("ItemOptionLabel03").GetComponent<UILabel>());

            options.rankOptionInfomationLabel = optionGroup.FindChild("DescOptionLabel").GetComponent<UILabel>();


            //설명 그룹
            //------------------------------
            Transform itemDescTrans = rootTrans.FindChild("ItemDescGroup");
            descOption.rootObj = itemDescTrans.gameObject;
            descOption.descLabel = itemDescTrans.FindChild("DescLabel").GetComponent<UILabel>();
        }

        override public void UpdateInfo(vt_PlayerItem itemInfo, vt_PlayerItem compareItem)
        {
            //비교 대상이 없는 설정 
            bool isCompare = true;

            //비교대상 아이템 정보 테이블
            l_Item compareItemInfo = null;

            //비교대상 없는 경우
            if (compareItem == null)
            {
                isCompare = false;
            }
            else
            {
                isCompare = true;
                compareItemInfo = l_Item.List.Find(x => x.Id == compareItem.ItemId);
            }

            //나의 아이템 정보 테이블
            l_Item itemInfoData = l_Item.List.Find(x => x.Id == itemInfo.ItemId);


            //일반 옵션 위치 수정
            yPos = 0f;

            //일반 옵션 갱신
            //------------------------------
            {
                for (int i = 0; i < options.optionLabelList.Count; i++)
                {
                    options.optionLabelList[i].gameObject.SetActive(false);
                }
            }

            int optionLabelIndex = 0;

            //옵션 라벨 위치 수정
            //------------------------------
            {
                if (optionLabelIndex > 0)
                {
                    yPos = options.optionLabelList[optionLabelIndex - 1].transform.localPosition.y;
                    yPos -= options.optionLabelList[optionLabelIndex - 1].height;
                }
                else
                {
                    yPos = options.optionLabelList[0].transform.localPosition.y;
                    yPos -= options.optionLabelList[0].height;
                }
            }

            //강화옵션 라벨도 비활성
            options.rankOptionInfomationLabel.gameObject.SetActive(false);


            //위치 정리
            //------------------------------
            yPos += options.rootObj.transform.localPosition.y;
            {
                descOption.rootObj.SetActive(true);

                //설명
                descOption.descLabel.text = LocalSwitch.GetLocalItemMessage(itemInfoData.Id).Desc;

                vPos = descOption.rootObj.transform.localPosition;
                descOption.rootObj.transform.localPosition = new Vector3(vPos.x, yPos, vPos.z);
            }

            
        }
        

        private struct ItemDescriptionContainer
        {
            public GameObject rootObj;
            public UILabel descLabel;
        }


        private struct OptionContainer
        {
            public GameObject rootObj;
            public List<UILabel> optionLabelList;
            public UILabel rankOptionInfomationLabel;
        }       
    }


    /// <summary>
    /// 의상 정보 UI 그룹
    /// </summary>
    public class CostumeGroup : GroupBase
    {
        //option 애니메이션에서 사용할 y 위치 값
        private float yPos = 0f;

        //포지션 임시 저장용 벡터 
        private Vector3 vPos;

        private ValueCompareLabel optionCompareLabel;

        //옵션 그룹
        private OptionContainer options;
        
        //셋 옵션 그룹
        private SetOptionContianer SetOption;

        //아이템 설명 
        private ItemDescriptionContainer descOption;


        public CostumeGroup(GameObject _root)
        {
            //root 설정
            //------------------------------
            root = _root;

            Transform rootTrans = root.transform;
			
            //뎁스 설정 
            //------------------------------
            UIPanel rootPan = (rootTrans.FindChild("ItemDetailGroup/ScrollView").GetComponent<UIPanel>());
            rootPan.depth = rootPan.depth + 1;


			int rootPanelDepth = NGUITools.FindInParents<UIPanel>(root).depth;
			UIScrollView itemInfoPanel = (rootTrans.FindChild("ItemDetailGroup/ScrollView").GetComponent<UIScrollView>());
    		itemInfoPanel.panel.depth = rootPanelDepth + 1;
            
			


			//기본 스텟 그룹 설정
            //------------------------------
            optionCompareLabel = new ValueCompareLabel(rootTrans.FindChild("BaseStatGroup/OptionCompareLabel").gameObject);
			
			//주 스크롤뷰 트랜스폼
            UIScrollView scollView = (rootTrans.FindChild("ItemDetailGroup/ScrollView").GetComponent<UIScrollView>());

            rootTrans = scollView.transform;

            //일반옵션 설정
            //------------------------------
            Transform optionGroup = rootTrans.FindChild("OptionGroup");

            //대상편하게 컨테이너 이용
            options.optionLabelList = new List<UILabel>();
            options.rootObj = optionGroup.gameObject;
            options.optionLabelList.Add(optionGroup.FindChild("ItemOptionLabel01").GetComponent<UILabel>());
            options.optionLabelList.Add(optionGroup.FindChild("ItemOptionLabel02").GetComponent<UILabel>());
            options.optionLabelList.Add(optionGroup.FindChild("ItemOptionLabel03").GetComponent<UILabel>());

            options.rankOptionInfomationLabel = optionGroup.FindChild("DescOptionLabel").GetComponent<UILabel>();
			
			//셋 옵션 그룹
			//------------------------------
			SetOption.optionList = new List<UILabel>();
            Transform setOptionTrans = rootTrans.FindChild("SetOptionGroup");
            SetOption.rootObj = setOptionTrans.gameObject;
			SetOption.optionList.Add(setOptionTrans.FindChild("ItemOptionLabel01").GetComponent<UILabel>());
			SetOption.optionList.Add(setOptionTrans.FindChild("ItemOptionLabel02").GetComponent<UILabel>());
			SetOption.optionList.Add(setOptionTrans.FindChild("ItemOptionLabel03").GetComponent<UILabel>());

            //설명 그룹
            //------------------------------
            Transform itemDescTrans = rootTrans.FindChild("ItemDescGroup");
            descOption.rootObj = itemDescTrans.gameObject;
            descOption.descLabel = itemDescTrans.FindChild("DescLabel").GetComponent<UILabel>();
        }

        override public void UpdateInfo(vt_PlayerItem itemInfo, vt_PlayerItem compareItem)
        {
            //비교 대상이 없는 설정 
            bool isCompare = true;

            //비교대상 아이템 정보 테이블
            l_Item compareItemInfo = null;

            //나의 아이템 정보 테이블
            l_Item itemInfoData = l_Item.List.Find(x => x.Id == itemInfo.ItemId);


            //일반 옵션 위치 수정
            yPos = 0f;

            //일반 옵션 갱신
            //------------------------------
            {
                for (int i = 0; i < options.optionLabelList.Count; i++)
                {
                    options.optionLabelList[i].gameObject.SetActive(false);
                }
            }

            int optionLabelIndex = 0;

            //옵션 라벨 위치 수정
            //------------------------------
            {
                if (optionLabelIndex > 0)
                {
                    yPos = options.optionLabelList[optionLabelIndex - 1].transform.localPosition.y;
                    yPos -= options.optionLabelList[optionLabelIndex - 1].height;
                }
                else
                {
                    yPos = options.optionLabelList[0].transform.localPosition.y;
                    yPos -= options.optionLabelList[0].height;
                }
            }

            //강화옵션 라벨도 비활성
            options.rankOptionInfomationLabel.gameObject.SetActive(false);

            //위치 정리
            //------------------------------
            yPos += options.rootObj.transform.localPosition.y;

            SetOption.rootObj.SetActive(false);
            {
                descOption.rootObj.SetActive(true);

                //설명
                descOption.descLabel.text = LocalSwitch.GetLocalItemMessage(itemInfoData.Id).Desc;

                vPos = descOption.rootObj.transform.localPosition;
                descOption.rootObj.transform.localPosition = new Vector3(vPos.x, yPos, vPos.z);
            }
        }

        private struct ItemDescriptionContainer
        {
            public GameObject rootObj;
            public UILabel descLabel;
        }


        private struct OptionContainer
        {
            public GameObject rootObj;
            public List<UILabel> optionLabelList;
            public UILabel rankOptionInfomationLabel;
        }
        
        private struct SetOptionContianer
        {
            public GameObject rootObj;
            public List<UILabel> optionList;
        }
    }
    
    /// <summary>
    /// 일반아이템 정보 UI 그룹
    /// </summary>
    public class EtcGroup : GroupBase
    {
        //option 애니메이션에서 사용할 y 위치 값
        private float yPos = 0f;

        //포지션 임시 저장용 벡터 
        private Vector3 vPos;
        
        //옵션 그룹
        private OptionContainer options;

        //아이템 설명 
        private ItemDescriptionContainer descOption;


        public EtcGroup(GameObject _root)
        {
            //root 설정
            //------------------------------
            root = _root;

            Transform rootTrans = root.transform;

            //뎁스 설정 
            //------------------------------
            UIPanel rootPan = (rootTrans.FindChild("ItemDetailGroup/ScrollView").GetComponent<UIPanel>());
            rootPan.depth = rootPan.depth + 1;


			int rootPanelDepth = NGUITools.FindInParents<UIPanel>(root).depth;
			UIScrollView itemInfoPanel = (rootTrans.FindChild("ItemDetailGroup/ScrollView").GetComponent<UIScrollView>());
    		itemInfoPanel.panel.depth = rootPanelDepth + 1;


            //주 스크롤뷰 트랜스폼
            UIScrollView scollView = (rootTrans.FindChild("ItemDetailGroup/ScrollView").GetComponent<UIScrollView>());

            rootTrans = scollView.transform;

            //일반옵션 설정
            //------------------------------
            options.optionLabelList = new List<UILabel>();
			
            //설명 그룹
            //------------------------------
            Transform itemDescTrans = rootTrans.FindChild("ItemDescGroup");
            descOption.rootObj = itemDescTrans.gameObject;
            descOption.descLabel = itemDescTrans.FindChild("DescLabel").GetComponent<UILabel>();
        }

        override public void UpdateInfo(vt_PlayerItem itemInfo, vt_PlayerItem compareItem)
        {
            //비교 대상이 없는 설정 
            bool isCompare = true;

            //비교대상 없는 경우
            if (compareItem == null)
            {
                isCompare = false;
            }
            else
            {
                isCompare = true;
            }

            //나의 아이템 정보 테이블
            l_Item itemInfoData = l_Item.List.Find(x => x.Id == itemInfo.ItemId);


            //일반 옵션 위치 수정
            yPos = 0f;

            {
                descOption.rootObj.SetActive(true);

                //설명
                descOption.descLabel.text = LocalSwitch.GetLocalItemMessage(itemInfoData.Id).Desc;

                vPos = descOption.rootObj.transform.localPosition;
                descOption.rootObj.transform.localPosition = new Vector3(vPos.x, yPos, vPos.z);
            }
        }



        private struct ItemDescriptionContainer
        {
            public GameObject rootObj;
            public UILabel descLabel;
        }


        private struct OptionContainer
        {
            public GameObject rootObj;
            public List<UILabel> optionLabelList;
        }
    }


    /// <summary>
    /// 탈것 정보 UI 그룹 
    /// </summary>
    public class VehicleGroup : GroupBase
    {
    
        private const int c_nMoveOptionCnt = 3;
        
        //option 애니메이션에서 사용할 y 위치 값
        private float yPos = 0f;

        //포지션 임시 저장용 벡터 
        private Vector3 vPos;

        //기본 스텟 그룹
        private UILabel baseStatTypeLabel;
        private UILabel baseStatValuelabel;
        private UISlider intimacyExpSlider;
        private UILabel intimacyLevelLabel;

        //옵션 그룹
        private OptionContainer options;

        //탈것 스페셜 옵션 그룹
        private VehicleGearOptionContainer specialOption;

        //아이템 설명 
        private ItemDescriptionContainer descOption;


        public VehicleGroup(GameObject _root)
        {
            //root 설정
            //------------------------------
            root = _root;

            Transform rootTrans = root.transform;
			
            //뎁스 설정 
            //------------------------------
            UIPanel rootPan = (rootTrans.FindChild("ItemDetailGroup/ScrollView").GetComponent<UIPanel>());
            rootPan.depth = rootPan.depth + 1;


			int rootPanelDepth = NGUITools.FindInParents<UIPanel>(root).depth;
			UIScrollView itemInfoPanel = (rootTrans.FindChild("ItemDetailGroup/ScrollView").GetComponent<UIScrollView>());
    		itemInfoPanel.panel.depth = rootPanelDepth + 1;



            //기본 스텟 그룹 설정
            //------------------------------
            baseStatTypeLabel = rootTrans.FindChild("BaseStatGroup/BaseStatTypeLabel").GetComponent<UILabel>();
            baseStatValuelabel = rootTrans.FindChild("BaseStatGroup/BaseStatNumLabel").GetComponent<UILabel>();

            intimacyLevelLabel = rootTrans.FindChild("BaseStatGroup/IntimacyLevelLabel").GetComponent<UILabel>();
            intimacyExpSlider = rootTrans.FindChild("BaseStatGroup/IntimacySlider").GetComponent<UISlider>();

            //주 스크롤뷰 트랜스폼
            UIScrollView scollView = (rootTrans.FindChild("ItemDetailGroup/ScrollView").GetComponent<UIScrollView>());

            rootTrans = scollView.transform;


            //일반옵션 설정
            //------------------------------
            options.optionLabelList = new List<UILabel>();
            Transform optionGroup = rootTrans.FindChild("OptionGroup");
            options.rootObj = optionGroup.gameObject;
            
			options.optionLabelList.Add(optionGroup.FindChild("ItemOptionLabel01").GetComponent<UILabel>());


            //탈것 기어 옵션 설정
            //------------------------------
			Transform vehicleGearOptionTrans = rootTrans.FindChild("VehicleGearOptionGroup");
            specialOption.rootObj = vehicleGearOptionTrans.gameObject;
			specialOption.saddleLabel = vehicleGearOptionTrans.FindChild("OptionLabel01").GetComponent<UILabel>();
			specialOption.dressLabel = vehicleGearOptionTrans.FindChild("OptionLabel02").GetComponent<UILabel>();
			specialOption.hoofLabel = vehicleGearOptionTrans.FindChild("OptionLabel03").GetComponent<UILabel>();


            //설명 그룹
            //------------------------------
            Transform itemDescTrans = rootTrans.FindChild("ItemDescGroup");
            descOption.rootObj = itemDescTrans.gameObject;
            descOption.descLabel = itemDescTrans.FindChild("DescLabel").GetComponent<UILabel>();
        }

        override public void UpdateInfo(vt_PlayerItem itemInfo, vt_PlayerItem compareItem)
        {
            //비교 대상이 없는 설정 
            bool isCompare = true;

            //비교대상 아이템 정보 테이블
            l_Vehicle compareItemInfo = null;

            //비교대상 없는 경우
            if (compareItem == null)
            {
                isCompare = false;
            }
            else
            {
                isCompare = true;
                compareItemInfo = l_Vehicle.List.Find(x => x.Id == compareItem.ItemId);
            }

            //나의 아이템 정보 테이블
            l_Vehicle itemInfoData = l_Vehicle.List.Find(x => x.Id == itemInfo.ItemId);

            intimacyExpSlider.value = itemInfo.Exp == 0 ? 0 : itemInfo.Exp / (float)itemInfoData.Exp;
        }


        private struct ItemDescriptionContainer
        {
            public GameObject rootObj;
            public UILabel descLabel;
        }


        private struct OptionContainer
        {
            public GameObject rootObj;
            public List<UILabel> optionLabelList;
        }
        
        private struct SliderOptionContainer
        {
            public List<UILabel> OptionNmaeLabel;
            public List<UISlider> OptionValueSlider;
            public List<UISlider> NagativeSlider;
            public List<UISlider> PositiveSlider;
        }
        
        private struct VehicleGearOptionContainer
        {
            public GameObject rootObj;
            public UILabel saddleLabel;
            public UILabel dressLabel;
            public UILabel hoofLabel;
        }
    }



    /// <summary>
    /// 방어구 미니툴팁
    /// </summary>
    public class MiniToolTipArmorGroup : GroupBase
    {
        //기본 스텟 그룹
        private ValueCompareLabel hpCompareLabel;
        private ValueCompareLabel shieldCompareLabel;

        public MiniToolTipArmorGroup(GameObject _root)
        {
            //root 설정
            //------------------------------
            root = _root;
            Transform rootTrans = root.transform;

            //기본 스텟 그룹 설정
            //------------------------------
            hpCompareLabel = new ValueCompareLabel(rootTrans.FindChild("HpCompareLabel").gameObject);
            shieldCompareLabel = new ValueCompareLabel(rootTrans.FindChild("ForceCompareLabel").gameObject);
        }

        override public void UpdateInfo(vt_PlayerItem itemInfo, vt_PlayerItem compareItem)
        {
            //비교 대상이 없는 설정 
            bool isCompare = (compareItem == null) ? false : true;

			int baseHp = 0;
			int compareHp = 0;
		}
    }

    /// <summary>
    /// 악세서리 미니툴팁
    /// </summary>
    public class MiniToolTipAccessoryGroup : GroupBase
    {       
        private ValueCompareLabel optionCompareLabel;

        public MiniToolTipAccessoryGroup(GameObject _root)
        {
            //root 설정
            //------------------------------
            root = _root;
            Transform rootTrans = root.transform;

            //기본 스텟 그룹 설정
            //------------------------------
            optionCompareLabel = new ValueCompareLabel(rootTrans.FindChild("OptionCompareLabel").gameObject);
        }

        override public void UpdateInfo(vt_PlayerItem itemInfo, vt_PlayerItem compareItem)
        {
        }
    }

    /// <summary>
    /// 의상 미니툴팁
    /// </summary>
    public class MiniToolTipCostumeGroup : GroupBase
    {
        private ValueCompareLabel optionCompareLabel;
        private UISprite attOptionSprite;
        private UISprite defOptionSprite;
		private UISprite addtionalOptionSprite;

        public MiniToolTipCostumeGroup(GameObject _root)
        {
            //root 설정
            //------------------------------
            root = _root;
            Transform rootTrans = root.transform;
            
            //기본 스텟 그룹 설정
            //------------------------------
            optionCompareLabel = new ValueCompareLabel(rootTrans.FindChild("OptionCompareLabel").gameObject);

            attOptionSprite = rootTrans.FindChild("StatIcon01Sprite").GetComponent<UISprite>();
            defOptionSprite = rootTrans.FindChild("StatIcon02Sprite").GetComponent<UISprite>();
			addtionalOptionSprite = rootTrans.FindChild("StatIcon03Sprite").GetComponent<UISprite>();
        }

        override public void UpdateInfo(vt_PlayerItem itemInfo, vt_PlayerItem compareItem)
        {
			attOptionSprite.gameObject.SetActive(false);
			defOptionSprite.gameObject.SetActive(false);
			addtionalOptionSprite.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 탈것 미니툴팁
    /// </summary>
    public class MiniToolTipVehicleGroup : GroupBase
    {
        private const int maxClosenessPercent = 100;

        //슬라이더
        private VehicleClosenessSlider closenessSlider;

        private ItemOptionSldier moveSlider;
        private ItemOptionSldier acceleratorSlider;
        private ItemOptionSldier directionSlider;
        private ValueCompareLabel optionCompareLabel;

        private UILabel defaultOptionLabel;
        private UILabel defaultOptionNameLabel;

        private UILabel enchantAdditionalOptionLabel;

        public MiniToolTipVehicleGroup(GameObject _root)
        {
            //root 설정
            //------------------------------
            root = _root;
            Transform rootTrans = root.transform;


            //슬라이더
            //------------------------------
            closenessSlider = new VehicleClosenessSlider(rootTrans.FindChild("ClosenessSlider").GetComponent<UISlider>());
            closenessSlider.optionMax = 10000;

            moveSlider = new ItemOptionSldier(rootTrans.FindChild("MoveSlider").GetComponent<UISlider>());
            moveSlider.optionMax = 10000;

            acceleratorSlider = new ItemOptionSldier(rootTrans.FindChild("AcceleratorSlider").GetComponent<UISlider>());
            acceleratorSlider.optionMax = 10000;

            directionSlider = new ItemOptionSldier(rootTrans.FindChild("DirectionSlider").GetComponent<UISlider>());
            directionSlider.optionMax = 10000;

            optionCompareLabel = new ValueCompareLabel(rootTrans.FindChild("OptionCompareLabel").gameObject);
        }

        override public void UpdateInfo(vt_PlayerItem itemInfo, vt_PlayerItem compareItem)
        {
            //비교 대상이 없는 설정 
            bool isCompare = (compareItem == null) ? false : true;

            //비교대상 아이템 정보 테이블
            l_Vehicle compareItemInfo = isCompare ? l_Vehicle.List.Find(x => x.Id == compareItem.ItemId) : null;

            //나의 아이템 정보 테이블
            l_Vehicle itemInfoData = l_Vehicle.List.Find(x => x.Id == itemInfo.ItemId);
            
            //옵션 업데이트
            //------------------------------
            //속도
            float compareMoveValue = 0f;
            float compareAcceleratorValue = 0f;
            float compareDirectionValue = 0f;

            if (compareItemInfo != null)
            {
                compareMoveValue = compareItemInfo.Speed;
                compareAcceleratorValue = compareItemInfo.Acceleration;
                compareDirectionValue = compareItemInfo.DirectionSwitch;
            }

            moveSlider.UpdateSlider(itemInfoData.Speed, compareMoveValue, isCompare);
            acceleratorSlider.UpdateSlider(itemInfoData.Acceleration, compareAcceleratorValue, isCompare);
            directionSlider.UpdateSlider(itemInfoData.DirectionSwitch, compareDirectionValue, isCompare);
        }
    }
    
    /// <summary>
    /// 소비템 미니툴팁
    /// </summary>
    public class MiniToolTipConsumeGroup : GroupBase
    {
        private UILabel optionNameLabel;
        private UILabel optionValueLabel;

        public MiniToolTipConsumeGroup(GameObject _root)
        {
            //root 설정
            //------------------------------
            root = _root;
            Transform rootTrans = root.transform;
            
            //기본 스텟 그룹 설정
            //------------------------------
            optionNameLabel = rootTrans.FindChild("StatLabel").GetComponent<UILabel>();
            optionValueLabel = rootTrans.FindChild("StatNumLabel").GetComponent<UILabel>();
        }

        override public void UpdateInfo(vt_PlayerItem itemInfo, vt_PlayerItem compareItem)
        {
        }
    }
}
