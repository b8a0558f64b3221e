/// <summary>
/// Sets how an idle unit turns to face its target.
/// </summary>
public enum IdleLookType {
    AlwaysLookAt = 0,   //타겟을 항상 응시
    TurnAfterAngle = 1, //각도값 이상일 때 회전
}
