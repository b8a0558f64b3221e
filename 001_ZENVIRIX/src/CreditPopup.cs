using System;
using System.Xml.Serialization;

/// <summary>
/// Credits popup with no logic of its own; only its type is needed to open it.
/// </summary>
public class CreditPopup : BaseDialog
{
    /// <summary>
    /// 이곳은 타입명을 리턴합니다 프로젝트 전반에 걸쳐 이 값을 이용해 팝업을 열기 때문에 이름을 지키기 바랍니다.
    /// </summary>
    public override EPopUpType Type { get { return EPopUpType.CreditPopup; } }
}
