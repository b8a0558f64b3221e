using System;

/// <summary>
/// A bought product that lasts for a term. The client only keeps the list in
/// UserCache.BuyTermList and reads none of its values.
/// </summary>
[Serializable]
public class TermProduct
{
}
