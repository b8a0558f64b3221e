/*
 * Turns the boss model toward the player agent with coroutines. CheckTurn polls the agent's angle
 * each frame and calls back once it leaves a forward cone. StartLookAt rotates the model until it
 * faces the agent and then calls back. A stun timer waits and then calls back. Both agents are
 * read once in Awake, and EnemyModel is cached by the coroutines for later use by
 * CheckNeedToTurnToAttack and ResetAngle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossMove : MonoBehaviour
{
    public IdleLookType idleLookType = IdleLookType.TurnAfterAngle;
    GameObject Agent;
    GameObject EnemyAgent;
    GameObject EnemyModel;
    IEnumerator turnEm;
    IEnumerator lookatEm;
    public int AngleToTurn = 47;
    public int AngleAllowToEndCheck = 1;
    public float LookAtSpeed = 3;
    public float QuickTurnStartAngle = 20;
    public int QuickTurnAdjustValue = 5;

    void Awake()
    {
        // Read only once here, so if BattleField swaps its agents later, this component keeps the
        // old objects.
        Agent = BattleField.Instance.Agent;
        EnemyAgent = BattleField.Instance.EnemyAgent;
    }

    public void DoIdleLookAt(bool start, System.Action<IdleLookType> onDone) {
        switch (idleLookType) {
            case IdleLookType.AlwaysLookAt:
                break;
            case IdleLookType.TurnAfterAngle:
                DoCheckTurnCoroutine(start, onDone);
                break;
        }
    }

    public void DoLookAtAgentCoroutine(bool start, System.Action onDone) {
        if (start) {
            lookatEm = StartLookAt(onDone);
            StartCoroutine(lookatEm);
        } else {
            // Stops only the enumerator stored by the latest start call, so the start branch must
            // have run first.
            StopCoroutine(lookatEm);
        }
    }

    public void DoCheckTurnCoroutine(bool start, System.Action<IdleLookType> onDone) {
        if (start) {
            turnEm = CheckTurn(onDone);
            StartCoroutine(turnEm);
        } else {
            StopCoroutine(turnEm);
        }
    }

    public IEnumerator CheckTurn(System.Action<IdleLookType> onDone) {
        while (true) {
            if (EnemyAgent == null) {
                // 대기상태
                yield return null;
                continue;
            }

            // The model is looked up again each frame, so a replaced child model is picked up.
            var em = EnemyAgent.GetComponentInChildren<PlayerComposition>();
            if (em == null) {
                // 대기상태
                yield return null;
                continue;
            }

            EnemyModel = em.gameObject;
            
            // 각도 검사
            var dirToAgent = (Agent.transform.position - EnemyAgent.transform.position).normalized;
            var angle = Vector3.Angle(dirToAgent, EnemyModel.transform.forward);
            var dir = AngleDir(EnemyModel.transform.forward, dirToAgent, Vector3.up);
            // Vector3.Angle gives 0 to 180, so left-side angles are mirrored into 180 to 360. When
            // AngleDir returns 0, the agent is straight ahead or straight behind. Both cases
            // become 0 here, so an agent directly behind never ends the check.
            if (dir == -1) {
                angle = 360 - angle;
            } else if (dir == 0) {
                angle = 0;
            }
            
            var compareAngle = 360 - AngleToTurn;

            // Left-side angles pass in the window 180 to 313 with AngleToTurn 47, so 300 ends the
            // check, while 330 (30° left) keeps waiting. Right-side angles pass above AngleToTurn.
            if ((angle < compareAngle && angle > 180) || (angle > AngleToTurn && angle <= 180)) {
                onDone?.Invoke(idleLookType);
                yield break;
            }
            yield return null;
        }
    }

    public IEnumerator StartLookAt(System.Action onDone) {
        while (true) {
            if (EnemyAgent == null) {
                // 대기상태
                yield return null;
                continue;
            }

            var em = EnemyAgent.GetComponentInChildren<PlayerComposition>();
            if (em == null) {
                // 대기상태
                yield return null;
                continue;
            }

            EnemyModel = em.gameObject;
            
            // Aims at a point QuickTurnAdjustValue units ahead of the agent along MoveField's
            // forward.
            var agentRefinedPos = Agent.transform.position + MoveField.I.transform.forward * QuickTurnAdjustValue;

            // 각도 검사
            var dirToAgent = (agentRefinedPos - EnemyAgent.transform.position).normalized;
            var angle = Vector3.Angle(dirToAgent, EnemyModel.transform.forward);

            // 회전시키기
            float step = LookAtSpeed * Time.deltaTime;
            var newDir = Vector3.RotateTowards(EnemyModel.transform.forward, dirToAgent, step, 0.0f);
            EnemyModel.transform.rotation = Quaternion.LookRotation(newDir);

            // The angle was measured before this frame's rotation, so the check ends on the first
            // frame that starts within tolerance.
            if (angle < AngleAllowToEndCheck) {
                onDone?.Invoke();
                yield break;
            }
            yield return null;
         }
    }

    public bool CheckNeedToTurnToAttack() {
        var dir = (Agent.transform.position - EnemyAgent.transform.position).normalized;
        var angle = Vector3.Angle(dir, EnemyModel.transform.forward);
        // The unsigned angle treats left and right alike.
        if (angle > AngleToTurn) {
            return true;
        }

        return false;
    }
    // 해당 벡터가 오른쪽에 있는지 왼쪽에 있는지
    public int AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up) {
        Vector3 perp = Vector3.Cross(fwd, targetDir);
        float dir = Vector3.Dot(perp, up);

        if (dir > 0.1f) {
            return 1; // right
         } else if (dir < -0.1f) {
            return -1; // left
        }

        return 0; // if dir is zero then direction vector is parallel to forward vector
    }

    public void ResetAngle() {
        // Sets a world-space identity rotation.
        if (EnemyModel) EnemyModel.transform.rotation = Quaternion.identity;
    }

    public void DoStunCoroutine(int loopSec, System.Action onDone) {
        StartCoroutine(StartStun(loopSec, onDone));
    }

    IEnumerator StartStun(int loopSec, System.Action onDone) {
        // WaitForSeconds uses scaled time, so the stun stretches when Time.timeScale drops.
        yield return new WaitForSeconds(loopSec);
        onDone();
    }
}
