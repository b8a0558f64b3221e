/*
 * State machine for the login screen. SetState records a View_State and, one frame later, builds
 * the matching SocialViewState and runs it with this context. States reach the SocialConnectView
 * only through the helper methods here, and they share one ServerLoginController taken from the
 * view's GameObject. The context also formats login errors into a toast popup.
 */
using System.Collections;
using UnityEngine;
using System;

public class SocialViewContext : MonoBehaviour
{
    public enum View_State {Agreement, Logo, Notice, SocialLogin, CheckEmulator, Touch, NoticeBoard, ServerConnect }

    public SocialConnectView socialConnectView { get; private set; }
    private ServerLoginController serverLoginController;

    /// <summary>
    /// Each transition replaces this with a new instance, and the previous state gets no End or
    /// cleanup call.
    /// </summary>
    private SocialViewState state = null;

    public void SetSocialConnectView(SocialConnectView _socialConnectView)
    {
        socialConnectView = _socialConnectView;
    }

    #region StateMethod
    private View_State eViewState;

    public void StartState()
    {
        SetState(View_State.Agreement);
    }

    public void SetState(View_State state)
    {
        eViewState = state;

        // Each SetState starts its own coroutine and the enum is read after the wait, so two calls
        // in the same frame both run the state that was set last.
        StartCoroutine(RunState());
    }
    
    public IEnumerator RunState()
    {
        // The one-frame wait keeps a state that calls SetState from Run or from a callback from
        // starting the next state re-entrantly.
        yield return null;
        switch (eViewState)
        {
            case View_State.Agreement :
                state = new AgreementState();
                break;
            case View_State.Logo :
                state = new LogoState();
                break;
            case View_State.Notice :
                state = new NoticeState();
                break;
            case View_State.SocialLogin :
                state = new SocialLoginState();
                break;
            case View_State.CheckEmulator:
                state = new CheckEmulatorState();
                break;
            case View_State.NoticeBoard:
                state = new NoticeBoardState();
                break;
            case View_State.Touch:
                state = new TouchStandByState();
                break;
            case View_State.ServerConnect:
                state = new ServerConnectState();
                break;
        }

        // Run receives this context; each state stores it because its End and its callbacks use
        // it.
        state.Run(this);
    }
    #endregion

    #region TouchAction
    public Action TouchCallback;
    #endregion

    public ServerLoginController GetServerLoginController()
    {
        if(serverLoginController == null)
        {
            // AddMissingComponent returns the component that SocialConnectView.Initialize added,
            // so both sides share one controller and its callback slots.
            serverLoginController = NGUITools.AddMissingComponent<ServerLoginController>(socialConnectView.gameObject);
        }

        return serverLoginController;
    }

    public void JoinCallback()
    {
        socialConnectView.OnNextScene();
    }

    public void StartSocialAutoLogin()
    {       
        socialConnectView.StartSocialAutoLogin();
    }

    public void HideSocialConnectViewButton()
    {
        socialConnectView.HideButton();
    }

    public void ShowSocialConnectViewButton(bool isLoginButton)
    {
        socialConnectView.SetButton(isLoginButton);
    }
    
    public void OnTouch()
    {
        if (TouchCallback != null)
        {
            TouchCallback();
        }
    }

    public void GoToSocialLoginState()
    {
        SetState(View_State.SocialLogin);
    }

    public void GoToTouchStandByState()
    {
        // This sets CheckEmulator, not Touch; the tap-to-start path begins with that state.
        SetState(View_State.CheckEmulator);
    }

    public void ShowServerConnectFailPopUp(Exception e, Action callback)
    {
        // The system message is a format string. Its placeholder gets the error code, or -1 when
        // the error is null or not a Hwal2Exception, as with the null passed by TouchStandByState.
        string errorMsg = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LoginError);

        Hwal2Exception hwal2Exception = e as Hwal2Exception;
        if (hwal2Exception != null)
        {
            // During server maintenance, the server's trimmed Why text replaces the message when
            // there is one; a null or empty reason falls back to the coded message.
            if (hwal2Exception.ErrorCode == ContentsErrorCode.ServerOnChecking)
            {
                // 서버 점검 메시지 구성.
                string reason = hwal2Exception.Why;
                if (reason != null) reason = reason.Trim();
                if (string.IsNullOrEmpty(reason))
                {
                    errorMsg = string.Format(errorMsg, hwal2Exception.ErrorCode);
                }
                else
                {
                    errorMsg = reason;
                }
            }
            else
            {
                errorMsg = string.Format(errorMsg, hwal2Exception.ErrorCode);
            }
        }
        else
        {
            errorMsg = string.Format(errorMsg, -1);
        }

        // callback runs from the toast and may be null.
        SimpleToastPopup.CreateSimpleToastPopup(errorMsg, callback, 2300);
        
    }
}

/// <summary>
/// Contract for login-screen states: Run must set context, because End and the callbacks use it,
/// and End moves on by calling SetState.
/// </summary>
public abstract class SocialViewState
{
    protected SocialViewContext context;
    public abstract void Run(SocialViewContext _context);
    public abstract void End();
}
