/// <summary>
/// Names which table a reward comes from; None is 0 and is the default.
/// </summary>
public enum ERewardTable
{
    None,
    Item,
    RewardGroup,
    Product,
    Complex
}
