/*
 * Plays up to five reusable part-break effects at once. Each effect is a spawn flash at a start
 * point, followed by a trail that flies along a Bezier curve to an end point. StartBezier claims
 * the first idle slot, spawns that slot's two pooled effects on its first use, and sets up the
 * timing. Update runs every frame: it holds the trail still for a configured delay, then moves it
 * with constant acceleration until it arrives, and then notifies the battle UI. Destroy returns
 * the pooled effects and drops the slots, so neither StartBezier nor Update may be called after
 * it.
 */
using UnityEngine;

public class PartsBreakEffect : UnitySingleton<PartsBreakEffect>
{
    /// <summary>
    /// This is a fixed set of five slots; when all five are in use, StartBezier drops the request
    /// without any effect.
    /// </summary>
    private BreakItem[] breakitems = new BreakItem[5];

    public const string FX_Partsbirth_FileName = "FX_partsbirth";
    public const string FX_Partsrun_FileName = "FX_partsrun";

    static string bankName = "Effect_Battle";

    void Awake()
    {
        // StartBezier and Update index the slots directly, so every slot must exist before either
        // of them runs.
        for (int i = 0; i < breakitems.Length; i++)
            breakitems[i] = new BreakItem();
    }

    public void StartBezier(Vector3 _startPos, Vector3 _endPos,Transform parentTr)
    {

        Random.Range(0.5f, 1.0f);
        // This is a random start direction with x in [0.5, 1], y in [0.1, 0.5] and z of zero,
        // passed as the second Bezier argument after scaling by the start power.
        Vector3 dirVec = new Vector3(Random.Range(0.5f,1.0f), Random.Range(0.1f,0.5f));
        for (int i = 0; i < breakitems.Length; i++)
        {
            if (breakitems[i].IsUsing == false)
            {
                // The effects are spawned once per slot and kept; later uses of the slot only
                // reposition and restart them.
                if (breakitems[i].IsCreated == false)
                {
                    breakitems[i].SpawnEffect = Pools.Spawn(FX_Partsbirth_FileName, "scenebattle.assetbundle");
                    breakitems[i].SpawnEffect.SetParent(parentTr);
                    breakitems[i].MoveEffect = Pools.Spawn(FX_Partsrun_FileName, "scenebattle.assetbundle");
                    breakitems[i].MoveEffect.SetParent(parentTr);
                    breakitems[i].IsCreated = true;
                }

                breakitems[i].SpawnEffect.transform.position = _startPos;
                // Turning the object off and then on restarts the effect even if it was still
                // active.
                breakitems[i].SpawnEffect.gameObject.SetActive(false);
                breakitems[i].SpawnEffect.gameObject.SetActive(true);

                breakitems[i].MoveEffect.gameObject.SetActive(false);
                breakitems[i].MoveEffect.gameObject.SetActive(true);

                breakitems[i].MoveEffect.transform.position = _startPos;
                breakitems[i].MyBezier = new Bezier(_startPos, dirVec * GameManager.I.PartsBreakStartPower, Vector3.up * GameManager.I.PartsBreakEndPower, _endPos);

                Vector3 posLength = _startPos - _endPos;
                breakitems[i].Length = posLength.magnitude;
				// The initial speed is chosen so that length = v0*T + a*T²/2 over the configured
				// lifetime T; for example, length 10, acceleration 4 and T 2 give v0 = (10 - 8) /
				// 2 = 1.
				breakitems[i].Firstspeed = (posLength.magnitude - 0.5f * GameManager.I.PartsBreakAcceleration * Mathf.Pow(GameManager.I.PartsBreakLifeTime, 2.0f)) / GameManager.I.PartsBreakLifeTime;
                breakitems[i].ElapsedTime = 0.0f;
                // The trail waits this long at the start point before it begins to move.
                breakitems[i].DontMoveTime = GameManager.I.PartsBreakStoppedTime;

                breakitems[i].IsUsing = true;
                // Each call claims at most one slot.
                break;
            }
        }
    }

    public void Update()
    {
        for (int i = 0; i < breakitems.Length; i++)
        {
            if (breakitems[i].IsUsing == true)
            {
                if (breakitems[i].DontMoveTime <= 0.0f)
                {
                    breakitems[i].ElapsedTime += Time.deltaTime;
                    breakitems[i].Speed = breakitems[i].Firstspeed + GameManager.I.PartsBreakAcceleration * breakitems[i].ElapsedTime;
                    // The curve parameter is elapsed time times current speed over path length;
                    // for example, v0 1 and acceleration 4 give a speed of 5 after 1 s, so t = 1 *
                    // 5 / 10 = 0.5.
                    float t = breakitems[i].ElapsedTime * breakitems[i].Speed;
                    t /= breakitems[i].Length;
                    if (t <= 1.0f)
                    {
                        Vector3 bezierPoint = breakitems[i].MyBezier.GetPointAtTime(t);
                        // The depth is fixed at 10 whatever z the curve gives.
                        breakitems[i].MoveEffect.transform.position = new Vector3(bezierPoint.x, bezierPoint.y, 10);
                    }
                    // At arrival the slot becomes free, the trail is hidden and the battle UI is
                    // told to show the broken-part effect.
                    if (t >= 1.0f)
                    {
                        breakitems[i].IsUsing = false;
                        breakitems[i].MoveEffect.gameObject.SetActive(false);
                        BattleSceneUI battleSceneUi = Singleton<UIManager>.Instance.GetScene<BattleSceneUI>(0);
                        battleSceneUi.partsBreakGroup.SetBrokenPartsEffect();
                    }
                }
                else
                {
                    breakitems[i].DontMoveTime -= Time.deltaTime;
                    // When the hold ends, the spawn flash is hidden and the trail sound plays
                    // once; movement starts on the next frame.
                    if (breakitems[i].DontMoveTime <= 0.0f)
                    {
                        breakitems[i].SpawnEffect.gameObject.SetActive(false);

                        FmodAudioController.Instance.playOneShot(bankName, "UI_Parts_Trail", 0);
                    }
                }
            }
        }
    }

    public void Destroy()
    {
        for (int i = 0; i < breakitems.Length; i++)
        {
            if (breakitems[i].SpawnEffect != null)
                Pools.Despawn(breakitems[i].SpawnEffect);
            if (breakitems[i].MoveEffect != null)
                Pools.Despawn(breakitems[i].MoveEffect);
        }

        // After this, any call to StartBezier or Update throws, because the array is null.
        breakitems = null;
    }
}
