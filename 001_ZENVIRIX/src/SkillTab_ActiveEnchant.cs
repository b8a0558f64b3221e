using UnityEngine;
using UnityEngine.UI;
using GameContentsLib_Core;
using ProtocolData;

/// <summary>
/// Empty component. The constructor sets nothing, and Unity creates instances itself.
/// </summary>
public class SkillTab_ActiveEnchant : MonoBehaviour
{
	public SkillTab_ActiveEnchant()
	{
	}
}
