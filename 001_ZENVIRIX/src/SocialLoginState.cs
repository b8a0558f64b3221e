/*
 * First login state: hides the buttons, initializes SocialManager and, once it reports back,
 * either logs in automatically or shows the provider buttons. With auto login it logs in to the
 * lobby server. Without a cached certificate it then starts a social auto login through the view;
 * with one it goes straight to the CheckEmulator state.
 */
using UnityEngine;
using System;

public class SocialLoginState : SocialViewState
{
    private ServerLoginController serverLoginController;

    public override void Run(SocialViewContext _context)
    {
        context = _context;
        context.HideSocialConnectViewButton();
 
        serverLoginController = context.GetServerLoginController();
        // The callback is set before Initialize so a completion that fires right away is still
        // caught.
        UnitySingletonPersistent<SocialManager>.I.InitializeCallback = OnAutoSocialLogin;
        UnitySingletonPersistent<SocialManager>.I.Initialize();
    }

    public override void End()
    {
        context.SetState(SocialViewContext.View_State.CheckEmulator);
    }

    private void OnAutoSocialLogin()
    {
        if(UnitySingletonPersistent<SocialManager>.I.IsAutoLogin)
        {            
            context.HideSocialConnectViewButton();
            if (Cache.Me.recentCertificate == null)
            {
                serverLoginController.SuccessServerLoginCallback = StartSocialLogin;
                serverLoginController.FailServerLoginCallback = ShowServerConnectFailPopUp;
                serverLoginController.ServerLogin();
            }
            else 
            {
                serverLoginController.SuccessServerLoginCallback = End;
                serverLoginController.FailServerLoginCallback = ShowServerConnectFailPopUp;
                serverLoginController.ServerLogin();
            }
        }
        else
        {
            // In this branch IsAutoLogin is false, so the argument is always true and the provider
            // buttons are shown.
            context.ShowSocialConnectViewButton(!UnitySingletonPersistent<SocialManager>.I.IsAutoLogin);
        }
    }

    private void ShowServerConnectFailPopUp(Exception e)
    {        
        // After a server login failure the popup's callback moves the flow on to CheckEmulator.
        context.ShowServerConnectFailPopUp(e, context.GoToTouchStandByState);
    }

    private void StartSocialLogin()
    {        
        context.StartSocialAutoLogin();
    }
    	
}
