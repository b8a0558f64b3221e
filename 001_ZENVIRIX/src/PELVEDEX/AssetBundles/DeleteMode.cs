namespace PELVEDEX.AssetBundles
{
    /// <summary>
    /// What happens to a bundle whose last reference is released: Delay keeps it loaded until
    /// AssetBundleManager.FlushAssetsBundleHeap, Immidiate unloads it at once.
    /// </summary>
    public enum DeleteMode
    {
        Delay,
        Immidiate,
    }
}
