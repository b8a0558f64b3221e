/// <summary>
/// Revive cost grows linearly with revives already used: the system-variable base for Gold or
/// GoldBar times (count + 1), e.g. base 100 after two revives costs 300; other revival types cost
/// 0.
/// </summary>
public class l_Mode
{
	public l_Mode()
    {
	}

	public static long CalculateReviveMoney(int playerLevel, int currentReviveCountForRevivalType, RevivalType revivalType, int modeId)
    {
        long BaseGoldBar = l_SystemVariable.GetData<int>("RevivleGoldBarDefaultMoney");
        long BaseGoldCoin = l_SystemVariable.GetData<int>("RevivleGoldCoinDefaultMoney");
        long RevivleCountRate = l_SystemVariable.GetData<int>("RevivleGoldCoinRevivleCountRate");

        switch (revivalType)
        {
            case RevivalType.Gold:
                return BaseGoldCoin * (currentReviveCountForRevivalType + 1);
            case RevivalType.GoldBar:
                return BaseGoldBar * (currentReviveCountForRevivalType + 1);
        }

        return 0;
    }
}
