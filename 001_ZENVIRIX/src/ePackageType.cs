/// <summary>Package tab of the shop; the value is the tab's index (ShopPackageListItem).</summary>
public enum ePackageType
{
}
