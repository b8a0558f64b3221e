using UnityEngine;

/// <summary>
/// 유틸 클래스.
/// </summary>
public class ProfileHelpUtils
{

}
