// Stand-in for the U8SDK channel SDK and its TalkingData calls: no channel account signs in, and nothing is reported.
using System;

public class U8LoginResult
{
    public bool isSuc;
    public string userID;
    public string sdkUserID;
    public string token;
}

// The game-data kinds that SubmitGameData reports.
public static class GameDataType
{
    public const int QUIT = 5;
}

public class U8SDKInterface
{
    static U8SDKInterface instance;
    public static U8SDKInterface Instance { get { return instance ?? (instance = new U8SDKInterface()); } }

    public event Action<U8LoginResult> OnLoginSuc;
    public event Action<string> OnLoginFail;

    // No channel SDK is on this device: the login fails at once.
    public void Login()
    {
        var fail = OnLoginFail;
        if (fail != null) fail("no channel SDK");
    }

    public void Logout()
    {
    }

    // Game data goes to the channel's servers, which are not reached here.
    public void SubmitGameData(int dataType)
    {
    }
}

// The iOS side of the U8SDK with its TalkingData analytics calls; nothing is reported here.
public class U8SDKInterfaceIOS
{
    public void SetTDAccount(string account) { }
    public void SetTDAccountType(int accountType) { }
    public void SetTDAccountName(string accountName) { }
    public void SetTDLevel(int level) { }
    public void SetTDGameServer(string server) { }
    public void OnTDChargeRequst(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType) { }
    public void OnTDChargeSuccess(string orderId) { }
    public void OnTDReward(double virtualCurrencyAmount, string reason) { }
    public void OnTDPurchase(string item, int itemNumber, double priceInVirtualCurrency) { }
    public void OnTDUse(string item, int itemNumber) { }
    public void OnTDBegin(string missionId) { }
    public void OnTDCompleted(string missionId) { }
    public void OnTDFailed(string missionId, string cause) { }
    public void OnTDUserEvent(string eventId, string eventData) { }
}
