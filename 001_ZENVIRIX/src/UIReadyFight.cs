/*
 * Drives the pre-battle UI from a waiting indicator through the ready and fight effects, then
 * hands control back through callbacks. SetReadyState shows the wait indicator after half a
 * second. SetFightState cancels that and runs the fight sequence, which invokes onReady, waits
 * until every participant is ready, and then invokes onFight. Single battles are ready at once;
 * other battles wait for the network callback, or for recorded packets in replay mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Hwal2;
using Hwal2.Replay;
using PELVEDEX.Hwal2.Net;

public class UIReadyFight : MonoBehaviour
{
    public Transform waitPlayerUI;
    public GameObject ReadyFx;
    public GameObject FightFx;
    public Animation ReadyAnim;
    public AnimationClip ReadyAnimClip;
    public AnimationClip ReadyloopAnimClip;

    /// <summary>
    /// Handle of the PlayReadyLoop coroutine, kept so a finished ready check can stop it before it
    /// switches to the loop clip.
    /// </summary>
    private Coroutine readyloopco;

    void Awake()
    {
        ShowWaitPlayerUI(false);
    }

    void ShowWaitPlayerUI(bool show)
    {
        waitPlayerUI.gameObject.SetActive(show);
    }

    public void SetReadyState()
    {
        StartCoroutine(SetReadyStateImpl());
    }

    public void SetReadyWithOutWaitPlayer()
    {
    }
    IEnumerator SetReadyStateImpl()
    {
        yield return new WaitForSeconds(0.5f);
        ShowWaitPlayerUI(true);
    }

    void StopSetReadyStateImpl()
    {
        // Stops every coroutine on this component, which cancels both a pending wait-indicator
        // display and a running ready loop.
        StopAllCoroutines();
    }

    public void SetFightState(Action onReady, Action onFight, bool isSingleBattle)
    {
        StopSetReadyStateImpl();
        StartCoroutine(SetFightStateImpl(onReady, onFight, isSingleBattle));
    }

    /// <summary>
    /// Once the one-shot ready clip has had time to finish, this switches the animation to the
    /// looping clip.
    /// </summary>
    IEnumerator PlayReadyLoop()
    {
        yield return new WaitForSeconds(ReadyAnimClip.length);
        ReadyAnim.Play(ReadyloopAnimClip.name);
    }

    IEnumerator SetFightStateImpl(Action onReady, Action onFight, bool isSingleBattle)
    {
        ShowWaitPlayerUI(false);

        // During the tutorial the ready effects and the readiness wait are skipped, and both
        // callbacks run in the same frame.
        if(!BattleTutorial.I.TutorialStart)
        {
            // The network callback below captures this flag, and the polling loop reads it every
            // frame.
            var isAllReady = false;

            NGUITools.SetActive(this.ReadyFx, true);
            ReadyAnim.Play(ReadyAnimClip.name);
            BattleUIManager.BaseScene.Refresh(Time.deltaTime);
            onReady.Invoke();
            yield return new WaitForSeconds(0.2f);


            if (isSingleBattle)
            {
                if (readyloopco != null)
                {
                    StopCoroutine(readyloopco);
                }

                NGUITools.SetActive(this.ReadyFx, false);
                NGUITools.SetActive(this.FightFx, true);

                isAllReady = true;
            }
            else
            {
                //Ready
                readyloopco = StartCoroutine(PlayReadyLoop());
                // On success the callback swaps the ready effect for the fight effect and ends the
                // wait. On an error it only shows the exception, so the loop keeps waiting until
                // the connection check fails.
                BattleUtil.NetworkReadyAndWaitAllReady(e =>
                {
                    if (e == null)
                    {
                        if (readyloopco != null)
                        {
                            StopCoroutine(readyloopco);
                        }

                        NGUITools.SetActive(this.ReadyFx, false);
                        NGUITools.SetActive(this.FightFx, true);

                        isAllReady = true;
                    }
                    else
                    {
                        RpcExceptionHandling.ShowBattleException(e);
                    }
                });

                // In replay mode the recorded Ready response and OnAllReady notification are
                // replayed in that order, and a missing record shows an unknown-error exception.
                if (Hwal2.Replay.ReplayManager.Instance.IsReplayMode)
                {
                    yield return Hwal2.Replay.ReplayManager.Instance.ReplayPacketTo(Hwal2.Replay.ERecordKind.Response, typeof(BattleRoomRpc.Ready_result), true, re =>
                    {
                        if(re == null)
                        {
                            RpcExceptionHandling.ShowBattleException(new Hwal2Exception { ErrorCode = ContentsErrorCode.UnKnownError });
                        }

                        return true;
                    });

                    yield return Hwal2.Replay.ReplayManager.Instance.ReplayPacketTo(Hwal2.Replay.ERecordKind.Request, typeof(BattleRoomNotiRpc.OnAllReady_args), true, re =>
                    {
                        if (re == null)
                        {
                            RpcExceptionHandling.ShowBattleException(new Hwal2Exception { ErrorCode = ContentsErrorCode.UnKnownError });
                        }

                        return true;
                    });
                }
            }

            while (!isAllReady)
            {
                // Losing the battle connection ends the sequence without calling onFight.
                if (!BattleTutorial.Instance.TutorialStart && !PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.BattleConnected)
                {
                    RpcExceptionHandling.ShowBattleException(new Hwal2NetException());
                    yield break;
                }

                yield return null;
            }

            // Leaves the fight effect on screen for one second before onFight runs.
            yield return new WaitForSeconds(1.0f);
        }
        else
        {
            BattleUIManager.BaseScene.Refresh(Time.deltaTime);
            onReady.Invoke();
        }

        onFight.Invoke();
    }
}
