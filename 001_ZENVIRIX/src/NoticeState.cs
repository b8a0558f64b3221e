using System.Collections;

/// <summary>
/// Step of the start screen: the notice and event pages of the day (UdwNoticeSystem), one popup
/// after another; without any, or when they cannot be fetched, it passes on to the notice board.
/// </summary>
public class NoticeState : SocialViewState
{
    private UdwNoticeSystem noticeSystem;

    public override void Run(SocialViewContext _context)
    {
        context = _context;
        noticeSystem = NGUITools.AddMissingComponent<UdwNoticeSystem>(context.gameObject);
        context.StartCoroutine(ShowNotice());
    }

    private IEnumerator ShowNotice()
    {
        yield return context.StartCoroutine(noticeSystem.RequestUdwNotice());

        if (!noticeSystem.UDWSuccess || !noticeSystem.IsNoticeReady)
        {
            End();
            yield break;
        }

        noticeSystem.EndNoticeCallback = End;
        noticeSystem.ShowNoticePopup();
    }

    public override void End()
    {
        context.SetState(SocialViewContext.View_State.NoticeBoard);
    }
}
