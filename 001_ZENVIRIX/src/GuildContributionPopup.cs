/*
 * Lets a player turn gold into guild fund in fixed steps read from system variables. Each plus
 * adds GuildCoinBuyGoldValue gold and GuildCoinBuyCoinValue fund, each minus removes one step, and
 * confirm sends the gold total to the server. The START_CHARGE_TIME packet flag blocks all three
 * buttons while a contribution is in flight. The player's gold is read into MyGoldValue on Awake
 * and again after the server sync.
 */
using System;
using UnityEngine;

public class GuildContributionPopup : BaseDialog
{
    public UILabel FundLabel;
    public UILabel GoldLabel;

    private long CurGold;
    private long CurFund;

    private int GuildCoinBuyGoldValue;
    private int GuildCoinBuyCoinValue;

    private long MyGoldValue;

    [NonSerialized]
    public Action OnChangeFund;

    public override EPopUpType Type { get { return EPopUpType.GuildContributionPopup; } }

    private void Awake()
    {
        // Shows 0 for both amounts, since the counters start at their default values.
        FundLabel.text = CurFund.ToString();
        GoldLabel.text = CurGold.ToString();

        GuildCoinBuyGoldValue = l_SystemVariable.GetData<int>("GuildCoinBuyGoldValue");
        GuildCoinBuyCoinValue = l_SystemVariable.GetData<int>("GuildCoinBuyCoinValue");

        MyGoldValue = Cache.Me.SelectedPlayer.Gold;
    }

    void Start()
    {

    }
	
    void Update()
    {

    }

    public void OnPlus()
    {
        if (Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.START_CHARGE_TIME))
            return;

        // With steps of 1000 gold and 10 fund and 2500 gold owned, two presses give 2000 and 20. A
        // third press would need 3000, so a not-enough-gold toast shows and nothing changes.
        if (CurGold >= MyGoldValue)
            return;

        long gold = CurGold + GuildCoinBuyGoldValue;

        if (MyGoldValue >= gold)
        {
            CurGold = gold;
            CurFund = CurFund + GuildCoinBuyCoinValue;
        }
        else
        {
            SimpleToastPopup.CreateSimpleToastPopup(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.GoldNotEnough), null, 2300);
            return;
        }

        SetLabel();
    }

    public void OnMinus()
    {
        if (Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.START_CHARGE_TIME))
            return;

        if (CurGold <= 0)
            return;

        // A step that would go below zero resets both counters to 0 instead of leaving a partial
        // step.
        long gold = CurGold - GuildCoinBuyGoldValue;

        if (gold >= 0)
        {
            CurGold = gold;
            CurFund = CurFund - GuildCoinBuyCoinValue;
        }
        else
        {
            CurGold = 0;
            CurFund = 0;
        }


        SetLabel();
    }

    private void SetLabel()
    {
        GoldLabel.text = CurGold.ToString();
        FundLabel.text = CurFund.ToString();
    }

    public void OnConfirm()
    {
        // Nothing is sent when no gold is chosen.
        if (CurGold <= 0)
            return;

        if (Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.START_CHARGE_TIME))
            return;

        // This flag blocks the plus, minus and confirm buttons until OnCompleteSync clears it
        // after the energy sync, or until the request fails.
        Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.START_CHARGE_TIME, true);

        // CurGold is sent as an int.
        GuildRpcHelper.GuildContribution((int)CurGold, (r, e) =>
        {
            if (e == null)
            {
                // On success the top HUD reloads energy info and then calls OnCompleteSync, which
                // clears the flag and rereads the gold. The fund listener is told, and the chosen
                // amounts reset to 0.
                if (UIManager.BaseScene.topHud != null)
                    UIManager.BaseScene.topHud.UpdateEnergyInfo(OnCompleteSync);

                if (OnChangeFund != null)
                    OnChangeFund();

                CurGold = 0;
                CurFund = 0;

                SetLabel();

                SimpleToastPopup.CreateSimpleToastPopup(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildCoinBuy_Toast), null, 2300);
            }
            else
            {
                // On failure the flag is cleared here so the buttons work again, and then the
                // error popup shows.
                Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.START_CHARGE_TIME, false);
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }

    public void OnCompleteSync()
    {
        Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.START_CHARGE_TIME, false);

        MyGoldValue = Cache.Me.SelectedPlayer.Gold;
    }
}
