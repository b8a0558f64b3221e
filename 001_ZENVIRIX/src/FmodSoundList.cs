using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sound list prefab (Resources "Prefab/Sound/FmodSoundList"): the bank names, and for each
/// bank, in the same order, its type and events.
/// </summary>
public class FmodSoundList : MonoBehaviour
{
	public List<string> BankList = new List<string>();
	public List<FmodAssetList> SoundAssetList = new List<FmodAssetList>();
}
