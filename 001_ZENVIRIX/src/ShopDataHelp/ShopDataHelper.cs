/*
 * Static helpers for the shop: buying with in-game currency, showing purchase results, price
 * icons, tab lookups and guest billing confirmation. RequestBuy checks the balance and opens a
 * charge popup when short. Otherwise it calls the buy RPC, adds returned items to the cache, fires
 * BuyCallback, and shows either a toast or the gacha result popup; for non-money items it reloads
 * the inventory first. OpenShop writes the static tab and product selection before opening or
 * redirecting the shop form. CheckGuestBilling keeps a market code and callbacks in static fields
 * until BuyProduct or ClearBillingData uses them.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System;

namespace ShopDataHelp
{
	public class ShopDataHelper
	{

		/// <summary>
		/// Zero means both "no tab" and "no product", so OpenShop replaces a tab id of 0 with the
		/// first tab.
		/// </summary>
		public const int NoneSelect = 0;
		/// <summary>
		/// Called with the purchased product after each buy that returns a result; the product is
		/// null if the returned table does not list it. Unlike ShopCallback it is not cleared after
		/// use.
		/// </summary>
		static public Action<ShopProduct> BuyCallback = null;
		static public int SelectTab = NoneSelect;
		static public int SelectbeforeTab = NoneSelect;
		static public int SelectProductId = NoneSelect;
		/// <summary>
		/// A one-shot callback: OpenShop invokes it once and then sets it to null.
		/// </summary>
		static public Action ShopCallback = null;
		/// <summary>
		/// Refreshed with null and cleared by ClearBillingData.
		/// </summary>
		static public BaseShopListItem BuyShopListItem = null;

		const int cGoldId = 2;
		const int cCashId = 1;

		public static void RequestBuy(l_Product productData)
		{
			if (productData == null)
				return ;

			//Gold, Cash에 대한 검사
			if (!UIHelp.UIHelper.IsEnoughGoods((int)productData.MoneyType, productData.MoneyAmount))
			{
			
				// The shortfall comes from GetDifferenceGoods for the product's currency; the same
				// id is cast back to ItemSubCategory for the charge popup.
				int coinId = (int)productData.MoneyType;
				long differenceValue = UIHelp.UIHelper.GetDifferenceGoods(coinId, productData.MoneyAmount);
				ShowGoodsCharge (differenceValue, (ItemSubCategory)coinId);
				return;
			}

			ShopRpcHelper.Buy(productData.ProductId, (ShopResult result, Exception exception) =>
			                  {
				// On an RPC exception it returns without adding items or running purchase tracking
				// and the achievement count.
				if (exception != null)
				{
					return;
				}

				if (result != null)
				{
					// Every returned item goes into the cache; Goldbar entries are also reported
					// as a reward with their count.
					for (int i = 0; i < result.ItemList.Count; i++) {
						Cache.Me.AddNewItem(result.ItemList[i]);
						if (result.ItemList[i].Item.SubCategory == ItemSubCategory.Goldbar)
							TalkingDataUtil.OnTDReward(result.ItemList[i].Count, "Buy Shop Item");

					}

					// The product is looked up in the table the server returned, so its status
					// reflects the state after this purchase.
					ShopProduct purchaseProduct = result.Table.Products.Find(x => x.ProductId == productData.ProductId);

					if (BuyCallback != null)
					{
						BuyCallback(purchaseProduct);
					}

					// A product missing from the returned table is treated as sold out; this
					// status later decides whether the gacha popup gets the product for buying
					// again.
					ProductStatus retryStatus = ProductStatus.SoldOut;

					if (purchaseProduct != null)
					{
						retryStatus = purchaseProduct.Status;
					}
					else
					{
						retryStatus = ProductStatus.SoldOut;
					}
				
					l_Item itemData = l_Item.List.Find(x=>x.Id == productData.ItemId);
				
					// Money items update the result at once; other items first reload the
					// inventory, show the common error popup if that fails, and update only on
					// success.
					if (itemData.MainCategory == ItemMainCategory.Money)
					{
						UpdateShopResultData(productData, itemData, result.ItemList, retryStatus);
					}
					else
					{
						InventoryRpcHelper.GetInventoryItem((exception1)=>
						                                    {
							if (exception1 != null)
							{
								RpcExceptionHandling.ShowCommonPopup(exception1, null);
							}
							else
							{
								UpdateShopResultData(productData, itemData, result.ItemList, retryStatus);
							}
						});
					}	
				}

				// Runs whenever there was no exception, even with a null result, and before the
				// asynchronous inventory reload completes.
				TalkingDataUtil.OnTDPurchase(productData.ProductId);

				if (productData.ProductType == ProductType.FreeGacha)
					AchievementUtil.IncreaseAchievementCount(AchievementCode.UseMagicCard);

			});
		}

		/// <summary>
		/// Refreshes the top HUD's energy display first. Gacha products get the result popup; all
		/// other products get a toast, with a separate message for buffs.
		/// </summary>
		private static void UpdateShopResultData(l_Product productData, l_Item itemData, List<vt_PlayerItem> itemList, ProductStatus retryStatus)
		{
			if (itemData == null)
				return ;
			
			if (UIManager.BaseScene.topHud != null)
			{
				UIManager.BaseScene.topHud.UpdateEnergyInfo();
			}

			if (productData.ProductType != ProductType.Gacha)
			{

				if(productData.ProductType == ProductType.Buff)
				{
					SimpleToastPopup.CreateSimpleToastPopup(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BuyResultPopup_03), null,2300);
				}
				else
				{
					SimpleToastPopup.CreateSimpleToastPopup(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BuyResultPopup_02), null,2300);
				}
			}
			else
			{
				UpdateGachaResult(itemList, productData, retryStatus);
			}
		}
		private static void UpdateGachaResult(List<vt_PlayerItem> playerItemList, l_Product productData, ProductStatus retryStatus)
		{
			string itemList = CheckItemID(playerItemList);
			_UpdateResultData(playerItemList, productData, retryStatus);
		}

		/// <summary>
		/// An empty or null item list shows no popup. The product is handed to the popup only when
		/// the status is Normal; otherwise null is passed.
		/// </summary>
		private static void _UpdateResultData(List<vt_PlayerItem> playerItemList, l_Product productData, ProductStatus retryStatus)
		{
			if (playerItemList == null || playerItemList.Count <= 0)
				return ;

			ShopGatchyaPopup item = UIManager.BaseScene.ShowPopUpType(EPopUpType.ShopGatchyaPopup) as ShopGatchyaPopup;


			if (item == null)
				return ;


			if(retryStatus != ProductStatus.Normal)
			{
				item.OnInit(playerItemList, productData.ItemId, null);

			}
			else
			{
				item.OnInit(playerItemList, productData.ItemId, productData);

			}
		}

		/// <summary>
		/// Joins item ids with ", " after each one, so ids 10 and 20 give "10, 20, ".
		/// </summary>
		private static string CheckItemID(List<vt_PlayerItem> itemList)
		{
			StringBuilder str = new StringBuilder();
			
			for(int i = 0; i < itemList.Count; i++)
			{
				str.Append(itemList[i].ItemId);
				str.Append(", ");
			}

			return str.ToString();
		}

		public static string GetTabTilteStr(int tabId)
		{
			string tabName = string.Empty;
			
			tabName =TabMessage.GetTabName( tabId).TabName;
			
			return tabName;
		}

		public static l_Product GetProductData(int productId)
		{
			return l_Product.List.Find(x=>x.ProductId == productId);
		}
		
		/// <summary>
		/// Takes the first item whose sub-category equals the product's currency and loads its
		/// texture from "image.assetbundle"; returns null when no item matches or the load fails.
		/// </summary>
		public static Texture2D GetPriceIcon(l_Product data) 
		{
			Texture2D texture = null;
			
			
			l_Item itemData = l_Item.List.Find(x=>x.SubCategory == data.MoneyType);
			
			if (itemData != null)
			{
				texture = ResourceLoader.LoadType<Texture2D>(itemData.AssetName, "image.assetbundle");
				
				if (texture != null)
				{
					return texture;
				}
			}
			return texture;
		}

		/// <summary>
		/// Same lookup as GetPriceIcon, but loads the asset name with the "_a" suffix.
		/// </summary>
		public static Texture2D GetPriceIconAlpha(l_Product data)
		{
			Texture2D texture = null;
			
			
			l_Item itemData = l_Item.List.Find(x=>x.SubCategory == data.MoneyType);
			
			if (itemData != null)
			{
				texture = ResourceLoader.LoadType<Texture2D>(itemData.AssetName + "_a", "image.assetbundle");
				
				if (texture != null)
				{
					return texture;
				}
			}
			return texture;
		}

		/// <summary>
		/// Same as the product overload, with the currency given as an integer compared to the cast
		/// sub-category.
		/// </summary>
		public static Texture2D GetPriceIconAlpha(int coinType)
		{
			Texture2D texture = null;
			
			
			l_Item itemData = l_Item.List.Find(x=>(int)x.SubCategory == coinType);
			
			if (itemData != null)
			{
				texture = ResourceLoader.LoadType<Texture2D>(itemData.AssetName + "_a", "image.assetbundle");
				
				if (texture != null)
				{
					return texture;
				}
			}
			return texture;
		}


		/// <summary>
		/// A product is free only when its price is at most 0 and its currency is not IAP. With an
		/// extra amount above 0 it is free only while Sales is at most 0, e.g. MoneyAmount 0,
		/// MoneyExtraAmount 100, Sales 0 gives free, and Sales 1 gives not free. shopdata is read
		/// only in that branch.
		/// </summary>
		public static bool IsFree(l_Product productdata, ShopProduct shopdata)
		{
			bool isFree = false;

			//무료 뽑기
			if(productdata.MoneyAmount <= 0 && productdata.MoneyType != ItemSubCategory.IAP)
			{
				if(productdata.MoneyExtraAmount <= 0)
				{
					isFree = true;
				}
				else
				{
					//유상 찬스
					if (shopdata.Sales <= 0)
					{
						isFree = true;
					}
				}
			}

			return isFree;
		}

		/// <summary>
		/// The popup shows a Charge button that opens the shop when some product sells this
		/// currency. Otherwise it shows OK with an explanation; for chargeable currencies the label
		/// message stays empty.
		/// </summary>
		public static void ShowGoodsCharge(long differenceVlaue, ItemSubCategory coinType)
		{
			

			Popup_IconLabelPopup item = UIManager.BaseScene.ShowPopUpType(EPopUpType.Popup_IconLabelPopup) as Popup_IconLabelPopup;
			
			//UI_MESSAGE
			if (item != null)
			{

				Texture2D coinIcon = item.GetIconTexture((int)coinType);			
				Texture2D goodsIcon = GetPriceIconAlpha((int)coinType);
				string labelMessage = string.Empty;

				if(IsPossibleCharegeGoods(coinType))
				{
					item.SetButtonType(Popup_IconLabelPopup.EButtonType.Charge,item.OnOpenShop);
				}
				else
				{
					labelMessage = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ChargeResourceMessage2);
					item.SetButtonType(Popup_IconLabelPopup.EButtonType.Ok);
				}

				item.ChargeLabelSetting(coinIcon, goodsIcon, (int)coinType,differenceVlaue, labelMessage);
			}
		}


		/// <summary>
		/// For example, OpenShop() picks the lowest-ordered Normal tab. SelectbeforeTab mirrors the
		/// chosen tab. A closed shop is opened after dialogs are cleared; an open one jumps with
		/// DirectGoTab. ShopCallback then runs once.
		/// </summary>
		public static void OpenShop(int tabIndex = NoneSelect, int ProductId = NoneSelect)
		{
			//기본 탭은 첫번째 탭
			if(tabIndex == NoneSelect)
			{
				SelectTab = GetFirstTabId();
			}
			else
			{
				SelectTab = tabIndex;
			}

			SelectbeforeTab = SelectTab;
			SelectProductId = ProductId;

			if(ShopForm2.IsAlive == false)
			{
				UIManager.BaseScene.ClearDialog();
				UIManager.BaseScene.ShowFormType(EFormType.ShopForm, false); 
			}
			else
			{
				ShopForm2.Instance.DirectGoTab();
			}
			if (ShopCallback != null) { ShopCallback(); ShopCallback = null; }

		}


		/// <summary>
		/// Sorts Normal-view tabs by ascending Order and returns the first tab id; with no such tab
		/// it returns 0, the same value as NoneSelect.
		/// </summary>
		public static int GetFirstTabId()
		{
			int firstTabId = 0;
			
			List<l_Tab> itemList = l_Tab.List.FindAll(x=> x.ViewPlace == ViewPlace.Normal);
			
			if(itemList != null && itemList.Count > 0)
			{
				//order로 정렬
				itemList.Sort((a, b) => a.Order.CompareTo(b.Order));
				
				firstTabId = itemList[0].TabId;
			}
			
			return firstTabId;
		}

		/// <summary>
		/// Goldbar maps to the Cash direct type and Gold to Money; any other value logs a warning
		/// and stays on Cash. Returns the first matching tab's id, or 1 with an error log when none
		/// exists.
		/// </summary>
		public static int GetShopTabIndex(ItemSubCategory subCategory)
		{
			int tapIndex = 1;

			DirectType directtype = DirectType.Cash;
			switch (subCategory)
			{
			case ItemSubCategory.Goldbar:
				directtype = DirectType.Cash;
				break;
			case ItemSubCategory.Gold:
				directtype = DirectType.Money;
				break;
			default:
				Debug.LogWarning("subCategory default!");
				break;
			}

			l_Tab tabdate = l_Tab.List.Find(x => x.DirectType == directtype);
			if(tabdate != null)
			{
				tapIndex = tabdate.TabId;
			}
			else
			{
				Debug.LogError("l_Tab is NULL!");
			}

			return tapIndex;
		}

		/// <summary>
		/// Chargeable means some product sells the first item of this sub-category.
		/// </summary>
		public static bool IsPossibleCharegeGoods(ItemSubCategory subCategory)
		{
			bool isPosible = false;
			l_Item item = l_Item.List.Find(x => x.SubCategory == subCategory);
			if(item != null)
			{
				l_Product product = l_Product.List.Find(x => x.ItemId == item.Id);
				if(product != null)
				{
					isPosible = true;
				}
			}
			return isPosible;
		}


		//해당 상품이 탭에 있는지 확인
		public static bool IsContainItemTab(int tabId, ItemSubCategory subCategory)
		{
			bool isContain = false;
			l_Item itemdate = l_Item.List.Find(x => x.SubCategory == subCategory);
			if(itemdate != null)
			{
				l_Product productdate = l_Product.List.Find(x => x.ItemId == itemdate.Id);
				if(productdate != null)
				{
					l_TabView tabviewdate = l_TabView.List.Find(x=>x.Id == productdate.ProductId);
					if(tabviewdate != null && tabviewdate.TabId == tabId)
					{
						isContain = true;
					}
				}
			}
			else
			{
				Debug.LogError("l_Item is NULL!");
			}
			return isContain;
		}
		//해당상품과 화폐가 같은 탭에 있는지 확인
		public static bool IsSameMoneyType(int tabId, ItemSubCategory subCategory)
		{
			bool isContain = false;
			l_Product productdate = l_Product.List.Find(x => x.MoneyType == subCategory);
			if(productdate != null)
			{
				l_TabView tabviewdate = l_TabView.List.Find(x=>x.Id == productdate.ProductId);
				if(tabviewdate != null && tabviewdate.TabId == tabId)
				{
					isContain = true;
				}
			}
			return isContain;
		}

		//DirectType으로 Tab검색
		public static int GetShopTabIndex(DirectType type)
		{
			int tapIndex = 1;

			l_Tab tabdate = l_Tab.List.Find(x => x.DirectType == type);
			if(tabdate != null)
			{
				tapIndex = tabdate.TabId;
			}
			
			return tapIndex;
		}

		//GuestBilling Check
		private static string _tempMarketCode = string.Empty;
		private static Action _tempBillingFunc = null;
		private static Action<ShopProduct> _tempBillingFuncCancel = null;	
		/// <summary>
		/// Acts only when nothing is pending, so a second call during a pending request is ignored.
		/// Kakao guest and guest logins get a caution popup: OK buys and close clears. Other logins
		/// buy at once.
		/// </summary>
		public static void CheckGuestBilling(string marketCode, Action func = null, Action<ShopProduct> funcCancel = null)
		{
			if (IsMarketCodeEmpty())
			{
				_tempMarketCode = marketCode;
				_tempBillingFunc = func;
				_tempBillingFuncCancel = funcCancel;

				if(UnitySingletonPersistent<SocialManager>.Instance.GetConnectIdpType() == LoginCode.KakaoGuest
				   || UnitySingletonPersistent<SocialManager>.Instance.GetConnectIdpType() == LoginCode.Guest)
				{
					Popup_LabelOnlyPopup popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
					popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.PaymentsCaution), string.Empty);
					popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCLOSE, BuyProduct, ClearBillingData);
				}
				else
				{
					BuyProduct();
				}
			}
		}

		/// <summary>
		/// Passes the stored market code and success callback to the store manager, then clears the
		/// pending state. That clear also refreshes BuyShopListItem and calls the cancel callback
		/// with null.
		/// </summary>
		private static void BuyProduct()
		{
			if (IsMarketCodeEmpty() == false)
			{
				
				UnitySingletonPersistent<GameManager>.Instance.StoreMgr.RequestBuy(_tempMarketCode, _tempBillingFunc);
				ClearBillingData();
			}
		}

		private static void ClearBillingData()
		{
			_tempMarketCode = string.Empty;
			_tempBillingFunc = null;

			if (BuyShopListItem != null)
			{
				BuyShopListItem.RefreshAfter(null);
				BuyShopListItem = null;
			}

			if (_tempBillingFuncCancel != null)
			{
				_tempBillingFuncCancel(null);
				_tempBillingFuncCancel = null;
			}
		}

		private static bool IsMarketCodeEmpty()
		{
			if (string.IsNullOrEmpty(_tempMarketCode))
				return true;
			
			return false;
		}

		/// <summary>
		/// SoldOut, Ended and Empty map to their button texts; every other status returns an empty
		/// string.
		/// </summary>
		public static string GetBuyString(ProductStatus status)
		{
			string str = string.Empty;
			
			switch (status)
			{
			case ProductStatus.SoldOut:
				str = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.JustSoldOut);
				break;
			case ProductStatus.Ended:
				str = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ShopDayOffButton);
				break;
			case ProductStatus.Empty:
				str = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.PackageBuyButton);
				break;
			default:
				break;
			}
			
			return str;
		}

		#region NGUI에서 사용하는 Acc
		//상품 정보를 불러와 타이틀에 알맞은 값을 설정해서 돌려준다
		public static string GetTitleStr(l_Product productData, ShopMessage shopMsg)
		{
			string titleStr = string.Empty;
			
			
			if (productData.ItemId == 1 || productData.ItemId == 2)
			{
				if (IsContainFormat(shopMsg.ProductName))
				{
					titleStr = string.Format(shopMsg.ProductName, productData.ItemCount.ToString("N0"));
				}
				else
				{
					titleStr = shopMsg.ProductName;
				}
			}
			else
			{
				titleStr = shopMsg.ProductName;
			}
			return titleStr;
		}
		
		/// <summary>
		/// A plain substring check for "{0}"; other placeholders are not detected.
		/// </summary>
		private static bool IsContainFormat(string text)
		{
			bool containFormat = false;
			containFormat = text.Contains("{0}");
			return containFormat;
		}

		#endregion NGUI에서 사용하는 Acc


		/// <summary>
		/// Weapon, armor, costume and vehicle main categories count as inventory items.
		/// </summary>
		public static bool IsItemContainInven(l_Product productData)
		{
			bool IsContainInven = false;

			if(productData.MainCategory == ItemMainCategory.Weapon
			   || productData.MainCategory == ItemMainCategory.Armor
			   || productData.MainCategory == ItemMainCategory.Costume
			   || productData.MainCategory == ItemMainCategory.Vehicle)
			{
				IsContainInven = true;
			}

			//Box 인벤에 들어간다.
			if(productData.MainCategory == ItemMainCategory.Etc)
			{
				if(productData.SubCategory == ItemSubCategory.RandomBox
				   || productData.SubCategory == ItemSubCategory.ExchangeBox
				   || productData.SubCategory == ItemSubCategory.ArenaBox
				   || productData.SubCategory == ItemSubCategory.AllGiveBox
				   || productData.SubCategory == ItemSubCategory.FreeBox)
					IsContainInven = true;
			}
			return IsContainInven;
		}
	}

}
