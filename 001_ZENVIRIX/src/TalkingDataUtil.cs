/*
 * Static wrappers that forward account, level, server, payment, reward, purchase, mission and
 * custom analytics events to the U8 iOS interface. Every reporting method calls initTalkingData
 * first and forwards only when it returns true. The payment and purchase helpers also look up the
 * product tables and report only gold-bar items. GetRaidId and GetStageId only build mission id
 * strings and are not gated.
 */
using System;

/// <summary>
/// talking data 유틸리티 스크립트
/// </summary>
public class TalkingDataUtil
{
    /// <summary>
    /// Anonymous is 0 and the six members after it count up to 6; the custom types jump to 11
    /// through 20, and SetTDAccountType sends these numbers as ints.
    /// </summary>
    public enum TDAccountType
    {
        TDAccountAnonymous = 0,    //匿名帐号类型
        TDAccountRegistered,       //注册账户类型
        TDAccountSinaWeibo,        //新浪微博
        TDAccountQQ,               //QQ账户类型
        TDAccountTencentWeibo,     //腾讯微博
        TDAccountND91,             //ND91账户类型
        TDAccountTypeWeiXin,    //微信账户

        TDAccountType1 = 11,	    //自定义帐号类型-1
        TDAccountType2 = 12,	    //自定义帐号类型-2
        TDAccountType3 = 13,	    //自定义帐号类型-3
        TDAccountType4 = 14,	    //自定义帐号类型-4
        TDAccountType5 = 15,	    //自定义帐号类型-5
        TDAccountType6 = 16,	    //自定义帐号类型-6
        TDAccountType7 = 17,	    //自定义帐号类型-7
        TDAccountType8 = 18,	    //自定义帐号类型-8
        TDAccountType9 = 19,	    //自定义帐号类型-9
        TDAccountType10 = 20	    //自定义帐号类型-10
    }
    
    private static U8SDKInterfaceIOS u8Ios;
    /// <summary>
    /// Gate for every reporting call and the only guard before u8Ios is dereferenced; as written it
    /// returns false, so the guarded forwarding calls are skipped.
    /// </summary>
    private static bool initTalkingData()
    {
        return false;
    }
    

    /// <summary>
    /// 设置当前登录的玩家账户
    /// </summary>
    /// <param name="account"></param>
    public static void SetTDAccount(long account)
    {
        if (initTalkingData())
        {
            u8Ios.SetTDAccount(account.ToString());
        }
    }

    /// <summary>
    /// 设置当前登录的玩家账户类型
    /// </summary>
    /// <param name="accountType"></param>
    public static void SetTDAccountType(TalkingDataUtil.TDAccountType accountType)
    {
        if (initTalkingData())
        {
            u8Ios.SetTDAccountType((int)accountType);
        }
    }
    /// <summary>
    /// 设置玩家姓名
    /// </summary>
    /// <param name="accountName"></param>
    public static void SetTDAccountName(string accountName)
    {
        if (initTalkingData())
        {
            u8Ios.SetTDAccountName(accountName);
        }
    }

  
    /// <summary>
    /// 设置玩家等级
    /// </summary>
    /// <param name="level"></param>
    public static void SetTDLevel(int level)
    {
        if (initTalkingData())
        {
            u8Ios.SetTDLevel(level);
        }
    }

    /// <summary>
    /// 设置玩家游戏区服
    /// </summary>
    /// <param name="server"></param>
    public static void SetTDGameServer(MigrationConfig.Migration server)
    {
        // The server is sent as the ToString text of the Migration value.
        if (initTalkingData())
        {
            u8Ios.SetTDGameServer(server.ToString());
        }
    }
    /// <summary>
    /// 监测充值请求
    /// </summary>
    /// <param name="orderId"></param>
    /// <param name="pi"></param>
    public static void OnTDChargeRequst(string orderId, Pelvedex.ProductInfo pi)
    {
        // Only gold-bar products are reported. The price is parsed from the store row's default
        // price with invariant culture, so "4.99" reads as 4.99 whatever the device locale. If no
        // store row matches or the text does not parse, the exception is swallowed and the price
        // stays 0. The account field is sent as "anonymous".
        if (initTalkingData())
        {
            if (pi != null)
            {
                l_ProductStore ps = l_ProductStore.List.Find((l_ProductStore x) => { return x.MarketPid == pi.marketProductId; });
                l_Product product = l_Product.List.Find((l_Product x) => { return x.ProductId == pi.productId; });
                if (product != null && product.SubCategory == ItemSubCategory.Goldbar)
                {
                    double price = 0;
                    try
                    {
                        price = double.Parse(ps.DefaultPrice, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                    }

                    u8Ios.OnTDChargeRequst(orderId, pi.marketProductId, price, pi.priceCurrencyCode, product.ItemCount, "anonymous");
                }
            }
        }
    }

    /// <summary>
    /// 监测充值成功
    /// </summary>
    /// <param name="tid"></param>
    /// <param name="a_param"></param>
    public static void OnTDChargeSuccess(long tid, PurchaseParam a_param)
    {
        // Unlike the request method, this finds the product through the store row's ProductId. It
        // reports the success, then the gold-bar item count as an in-app purchase reward.
        if (initTalkingData())
        {
            l_ProductStore ps = l_ProductStore.List.Find((l_ProductStore x) => { return x.MarketPid == a_param.marketProductId; });
            l_Product product = ps != null ? l_Product.List.Find((l_Product x) => { return x.ProductId == ps.ProductId; }) : null;
            if (product != null && product.SubCategory == ItemSubCategory.Goldbar)
            {
                u8Ios.OnTDChargeSuccess(tid.ToString());
                u8Ios.OnTDReward(product.ItemCount, "In app purchase");
            }
        }
    }
    /// <summary>
    /// 监测玩家虚拟币获取
    /// </summary>
    /// <param name="reward"></param>
    /// <param name="reason"></param>
    public static void OnTDReward(System.Collections.Generic.List<vt_PlayerItem> reward, string reason)
    {
        // Each gold-bar entry is reported as a separate reward event with the same reason; other
        // items are ignored.
        if (initTalkingData())
        {
            if (reward!=null)
            {
                for (int i=0;i<reward.Count;i++)
                {
                    if (reward[i].Item.SubCategory == ItemSubCategory.Goldbar)
                    {
                        u8Ios.OnTDReward(reward[i].Count, reason);
                    }
                }
            }
        }
    }

    public static void OnTDReward(double virtualCurrencyAmount, string reason)
    {
        if (initTalkingData())
        {
            u8Ios.OnTDReward(virtualCurrencyAmount, reason);
        }
    }
    /// <summary>
    /// 监测游戏中的物品购买
    /// </summary>
    public static void OnTDPurchase(int productId)
    {
        if (initTalkingData())
        {
            // Only products paid in gold bars that also have a CN message row are reported, using
            // that row's name, the item count and the money amount.
            l_Product product = l_Product.List.Find((l_Product x) => { return x.ProductId == productId; });
            if (product != null)
            {
                if (product.MoneyType == ItemSubCategory.Goldbar)
                {
                    l_ItemMessageCN messageCn = null;
                    l_ItemMessageCN.DicTable.TryGetValue(product.ItemId, out messageCn);
                    if (messageCn != null)
                    {
                        u8Ios.OnTDPurchase(messageCn.Name, product.ItemCount, product.MoneyAmount);
                    }
                }
            }
        }
    }

    public static void OnTDPurchase(string item, int itemNum, double price)
    {
        if (initTalkingData())
        {
            u8Ios.OnTDPurchase(item, itemNum, price);
        }
    }

    /// <summary>
    /// 监测游戏中虚拟币支出
    /// </summary>
    /// <param name="item"></param>
    /// <param name="itemNum"></param>
    public static void OnTDUse(string item, int itemNum)
    {
        if (initTalkingData())
        {
            u8Ios.OnTDUse(item, itemNum);
        }

    }

    /// <summary>
    /// 监测游戏中任务开始活动
    /// </summary>
    /// <param name="missionId"></param>
    public static void OnTDBegin(string missionId)
    {
        if (initTalkingData())
        {
            u8Ios.OnTDBegin(missionId);
        }
    }
    /// <summary>
    /// 监测游戏中任务成功完成
    /// </summary>
    /// <param name="missionId"></param>
    public static void OnTDCompleted(string missionId)
    {
        if (initTalkingData())
        {
            u8Ios.OnTDCompleted(missionId);
        }
    }
    /// <summary>
    /// 监测游戏中任务失败
    /// </summary>
    /// <param name="missionId"></param>
    /// <param name="cause"></param>
    public static void OnTDFailed(string missionId, string cause)
    {
        if (initTalkingData())
        {
            u8Ios.OnTDFailed(missionId, cause);
        }
    }
    /// <summary>
    /// 漫游任务ID获取
    /// </summary>
    /// <param name="raidId"></param>
    /// <returns></returns>
    public static string GetRaidId(int raidId)
    {
        // Ids above 100 get a "Hero" prefix. Example: 105 gives "Hero" plus the name of row 105,
        // while 100 returns the name unchanged.
        l_RaidMessageCN messageCn = l_RaidMessageCN.List.Find((l_RaidMessageCN x) => { return x.Id == raidId; });
        if(raidId > 100)
        {
            return "Hero" + messageCn.Name;
        }
        return messageCn.Name;
    }
    /// <summary>
    /// 章节任务ID获取
    /// </summary>
    /// <param name="stageId"></param>
    /// <returns></returns>
    public static string GetStageId(int stageId)
    {
        // Example: 7 gives "Stage7".
        return string.Format("Stage{0}", stageId);
    }
    /// <summary>
    /// 自定义监测事件，用户在游戏中以ID加少量参数的方式监测到的自定义事件，如玩家玩游戏开始、玩游戏结束，战斗开始、战斗结束
    /// </summary>
    /// <param name="eventId"></param>
    /// <param name="eventdata"></param>
    public static void OnTDUserEvent(string eventId, string eventdata)
    {
        if (initTalkingData())
        {
            u8Ios.OnTDUserEvent(eventId, eventdata);
        }

    }

}
