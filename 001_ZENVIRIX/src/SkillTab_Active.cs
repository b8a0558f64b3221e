using UnityEngine;
using UnityEngine.UI;
using GameContentsLib_Core;
using ProtocolData;

/// <summary>
/// Empty component. The constructor sets nothing, and Unity creates instances itself.
/// </summary>
public class SkillTab_Active : MonoBehaviour
{
	public SkillTab_Active()
	{
	}
}
