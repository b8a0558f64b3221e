using System;
using System.Collections.Generic;

/// <summary>
/// The events of one bank. bankType holds a BANKTYPE value. ListToDictionary indexes the events by
/// name for GetAssetGUID.
/// </summary>
[Serializable]
public class FmodAssetList
{
	public string bankname;
	public int bankType;
	public List<FmodAssetInfo> list = new List<FmodAssetInfo>();

	[NonSerialized]
	Dictionary<string, FmodAssetInfo> assetDic;

	public void ListToDictionary()
	{
		assetDic = new Dictionary<string, FmodAssetInfo>();
		foreach (FmodAssetInfo info in list)
		{
			if (info != null && !string.IsNullOrEmpty(info.assetName))
				assetDic[info.assetName] = info;
		}
	}

	/// <summary>
	/// The GUID of the named event of this bank, or null when the bank has no such event.
	/// </summary>
	public string GetAssetGUID(string assetName)
	{
		if (assetDic == null)
			ListToDictionary();

		FmodAssetInfo info;
		if (assetName != null && assetDic.TryGetValue(assetName, out info))
			return info.guid;
		return null;
	}
}

/// <summary>
/// One event of a bank: its name and its GUID.
/// </summary>
[Serializable]
public class FmodAssetInfo
{
	public string assetName;
	public string guid;
}
