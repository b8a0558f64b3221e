/*
 * Lobby popup step that asks the server which event popup, if any, to show, and opens it. Run
 * either ends at once or calls GetLobbyEventControl. An error, an empty answer, unreadable JSON or
 * a popup that cannot open all reach End so the controller moves on; otherwise End is handed to
 * the popup that opens.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
public class EventPopupState : LobbyPopupState {

	public EventPopupState(LobbyPopupController _controller)
	{
        controller = _controller;
    }

    public override void Run()
    {
        // The step is skipped when the lobby popups already ran, when a tutorial is playing, or
        // when the ArenaBox tutorial check returns false.
        if (LobbyPopupController.HaveAlreadyDone || Singleton<TutorialManager>.I.IsPlaying || !Singleton<TutorialManager>.I.CheckTutorial(TutorialCode.ArenaBox))
        {
            End();
            return;
        }

        AuthRpcHelper.GetLobbyEventControl((result, e) =>
        {
            if (e != null)
            {
                // A Hwal2Exception ends the step quietly. Any other error first shows the common
                // error popup and ends the step when that popup closes.
                if (e is Hwal2Exception)
                {
                    End();
                }
                else
                {
                    RpcExceptionHandling.ShowCommonPopup(e, () => { End(); });
                }
                return;
            }

            if (string.IsNullOrEmpty(result))
            {
                End();
            }
            else
            {
                // This starts true and is cleared only once a popup type has been parsed. A bad
                // JSON body, a missing or null showPopup key, or a name that is not an EPopUpType
                // therefore ends the step through the finally block.
                bool isFailed = true;
                try
                {
                    var jsonObj = JObject.Parse(result);
                    var showPopup = jsonObj["showPopup"];
                    if (showPopup != null && showPopup.Type != JTokenType.Null)
                    {
                        var popupStr = (string)showPopup;
                        try
                        {
                            // Enum.Parse is case-sensitive here, so the server value must match an
                            // EPopUpType member name exactly.
                            var type = (EPopUpType)System.Enum.Parse(typeof(EPopUpType), popupStr);
                            if (EventPopupBase.CanOpenPopup(type) && !Singleton<TutorialManager>.I.IsPlaying)
                            {
                                // The popup gets both End and EndController, and both of them call
                                // controller.End().
                                EventPopupBase.CreatePopup(type, End, EndController);
                            }
                            else
                            {
                                End();
                            }
                            isFailed = false;
                        }
                        catch { }
                    }
                }
                catch (System.Exception) { }
                finally
                {
                    if (isFailed)
                        End();
                }
            }
        });
    }

    public override void End()
    {
        controller.End();
    }

    public void EndController()
    {
        controller.End();
    }
}
