using UnityEngine;
using System;

/// <summary>
/// 보스 랭킹 상자 - 보스 가디언 종료 후 출연
/// </summary>
public class BossRankingBox : BaseDialog
{
    public override EPopUpType Type { get { return EPopUpType.BossRankingBox; } }

    public override void Show()
    {
        base.Show();
    }
}
