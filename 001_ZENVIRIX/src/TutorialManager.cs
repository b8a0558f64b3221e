/*
 * Tracks tutorial completion as bit flags in the cached account's FinishedTutorial integer and
 * runs one TutorialPopupSystem for the tutorial being played. PlayTutorial starts a tutorial,
 * rebuilds the popup at CurStep when one is playing without a popup, or otherwise re-arms the
 * existing popup. ClearTutorial() and ForceStopTutorial both end in CloseTutorial, which resets
 * the shared IsPlaying, CurStep and popup fields.
 */
using PELVEDEX.Hwal2.Net;using UnityEngine;using System.Collections;using  System.Collections.Generic;
 using System;  public  class TutorialManager:Singleton<TutorialManager>
 {
   [System.NonSerialized]
   public TutorialPopupSystem TutorialPopupSystemObj;

  public bool IsPlaying;

  public TutorialUIBase CurrentTutorialUIBase;
  public int CurStep;

   /// <summary>
   /// True only when every bit of code is set: with finished 0b0101, code 0b0100 gives 0b0100 and
   /// returns true, while code 0b0110 gives 0b0100 and returns false.
   /// </summary>
   public bool CheckTutorial(TutorialCode code)
   {
     int finished=Cache.Me.Account.FinishedTutorial;
     int result=finished&(int)code;
     return result==(int)code?true:false;
   }

   /// <summary>
   /// Sets the bits only in the cached account, with no server call; setting a bit that is already
   /// set changes nothing.
   /// </summary>
   public  void ClearTutorial(TutorialCode code)
   {
     int finished=Cache.Me.Account.FinishedTutorial;
     int finishedTutorial=finished|(int)code;     Cache.Me.Account.FinishedTutorial=finishedTutorial;
   } public void PlayTutorial(TutorialUIBase tutorialUIBase=null)
   {
     if(!IsPlaying)
     {
       if(UIManager.BaseScene.currentForm.Type==UIPaintType.P2M)
       UIManager.BaseScene.ClearDialog();

       CurrentTutorialUIBase=tutorialUIBase;
       IsPlaying=true;

       GameObject popupObj=
       GameObjectAllocator.Allocate("Tutorial_Popup_System","commonui.assetbundle",
       UIManager.BaseScene.UIRoot.gameObject);
       TutorialPopupSystemObj=popupObj.GetComponent<TutorialPopupSystem>();
       TutorialPopupSystemObj.TutorialUI=CurrentTutorialUIBase;
       TutorialPopupSystemObj.Play();
    }
    else if(TutorialPopupSystemObj==null)
    {
      GameObject popupObj=
      GameObjectAllocator.Allocate("Tutorial_Popup_System","commonui.assetbundle",
      UIManager.BaseScene.UIRoot.gameObject);
      TutorialPopupSystemObj=popupObj.GetComponent<TutorialPopupSystem>();
      TutorialPopupSystemObj.TutorialUI=CurrentTutorialUIBase;
      TutorialPopupSystemObj.CurStepIndex=CurStep;
      TutorialPopupSystemObj.Play();
    }else if(TutorialPopupSystemObj.TitleAnimation.isPlaying)
     return;
     else
     {
       // An existing popup whose title animation has stopped gets its click action removed and its
       // box collider enabled again.
       TutorialPopupSystemObj.RemoveClickAction();
       TutorialPopupSystemObj.SetBoxColliderEnable();
     }

   }   public void ForceStopTutorial()
   {
     if(TutorialPopupSystemObj!=null)
     {
       TutorialPopupSystemObj.RemoveAllActionAndIndicator();
       TutorialPopupSystemObj.RelieveBoxColiderEnable();
     }
     CloseTutorial();

   }
  public void ClearTutorial()
   {

     // CurrentTutorialUIBase is dereferenced, so a tutorial must have been started; when its bit
     // is already set, the server call is skipped.
     if(CheckTutorial(CurrentTutorialUIBase.TutorialCode))
     {
       CloseTutorial();
       RefreshNewMark();
     }else
     {
       AuthRpcHelper.FinishedTutorials(CurrentTutorialUIBase.TutorialCode,(Exception e)=>
       {
         if(e==null)
        {
           ClearTutorial(CurrentTutorialUIBase.TutorialCode);
           CloseTutorial();
           RefreshNewMark();
         }else
         {
           // On failure the tutorial stays open, with IsPlaying still true and the local bit
           // unset.
           RpcExceptionHandling.ShowCommonPopup(e,null);
         }
      });
     }
   }

  void CloseTutorial()
   {
     CurStep=0;
     IsPlaying=false;
     // Only the reference is dropped; the popup object is not destroyed here.
     TutorialPopupSystemObj=null;
     if(CurrentTutorialUIBase!=null)
     CurrentTutorialUIBase.OnStopCallback();
   }

  /// <summary>
  /// Reports completion to the server only; it neither sets the local bit nor closes the tutorial.
  /// </summary>
  public void FinishedTutorial(TutorialCode code)
   {
     AuthRpcHelper.FinishedTutorials(code,(Exception e)=>
     {
       if(e!=null)
       RpcExceptionHandling.ShowCommonPopup(e,null);
     }
     );
   }
  void RefreshNewMark()
  {
    LobbyMainForm lobbyMainForm=UIManager.BaseScene.GetActiveForm<LobbyMainForm>();
    if(lobbyMainForm!=null)
    {
      lobbyMainForm.OnShowNewMark(true);
    }else{
      NetHwal2.UiNewDirty();
    }
  }
}
