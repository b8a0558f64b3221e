/// <summary>
/// Whether a gift goes to the account or to one player; no member is 0.
/// </summary>
public enum GiftType{
	AccountGift = 1,
	PlayerGift = 2,
}
