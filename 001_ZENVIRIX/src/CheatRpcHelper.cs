/*
 * Wraps each cheat request in one static call that checks the transport first and clears the
 * loading view when the server answers. Every method asks Rpc.I whether the service's output
 * transport is Remote and returns at once if not. Otherwise it forwards its arguments to the
 * matching CheatRpc or CheatBattleRpc send method, with a handler that hides the loading view and
 * then hands the reply's exception to resultCallback. Each method carries
 * Conditional("CHEAT_ENABLE"), so the compiler drops calls to it wherever that symbol is
 * undefined, and the arguments at those call sites are not evaluated. No state is kept here.
 */
using Hwal2;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

// 모든 치트 : Conditional(CHEAT_ENABLE) 로 치트 코드 미포함 표현

public static class CheatRpcHelper
{
    #region SEND_CHEAT

    /// <summary>
    /// 치트 아이템
    /// </summary>
    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatItem(List<CheatItem> itemList, Action<Exception> resultCallback)
    {
        // The gate reads CheatRpc's own output transport, so any remote type other than Remote
        // turns this call into a no-op.
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            // Returning here skips resultCallback entirely, so a caller waiting on the callback
            // gets no reply and cannot rely on it for cleanup.
            return;
        }

        // The list is handed to CheatRpc as is, with no null or empty check made on the client.
        Rpc.I.CheatRpc.SendCheatItem(itemList, e =>
        {
            // The loading view is hidden before the caller's callback runs, so a callback that
            // opens a popup or a new loading view is not undone by this step.
            UIManager.I.HideLoadingView();
            // resultCallback is invoked without a null check, so it must be non-null; the same
            // holds for every method in this class.
            resultCallback(e);
        });
    }

    /// <summary>
    /// 치트 재화
    /// </summary>
    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatGoods(CheatGoods goods, Action<Exception> resultCallback)
    {
        // Same gate as SendCheatItem: the goods object reaches the server only when the cheat
        // transport is Remote.
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // goods is passed through as one object; none of its fields are read or validated here.
        Rpc.I.CheatRpc.SendCheatGoods(goods, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    /// <summary>
    /// 치트 아레나 포인트
    /// </summary>
    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatArenaPoint(int arenaPoint, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // The point value is sent as given; zero or negative numbers are not stopped on the
        // client.
        Rpc.I.CheatRpc.SendCheatArenaPoint(arenaPoint, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    /// <summary>
    /// 치트 레벨 변경
    /// </summary>
    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatChangeLevel(int level, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // level is forwarded without a range check, so the client does not block out-of-range
        // levels.
        Rpc.I.CheatRpc.SendCheatChangeLevel(level, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    /// <summary>
    /// 치트 스테이지 오픈
    /// </summary>
    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatOpenStage(Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // Parameterless cheats still pass through the same transport gate and the same
        // hide-then-callback handler.
        Rpc.I.CheatRpc.SendCheatOpenStage(e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    /// <summary>
    /// 치트 스테이지 닫기
    /// </summary>
    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatCloseStage(Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        Rpc.I.CheatRpc.SendCheatCloseStage(e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    /// <summary>
    /// 치트 계정 초기화
    /// </summary>
    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatResetAccount(Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // No local cache is cleared here after an account reset, so any refresh of client data is
        // left to resultCallback.
        Rpc.I.CheatRpc.SendCheatResetAccount(e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatTestMatching(bool on, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // The flag is sent as is; this helper keeps no record of whether test matching is on, so
        // callers have to track it themselves.
        Rpc.I.CheatRpc.SendCheatTestMatching(on, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatBotMatching(bool on, bool mirror, long targetplayer, string aicontrol, string aiaccuracy, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // All five settings go in one request in this order; the two strings are forwarded without
        // null or format checks.
        Rpc.I.CheatRpc.SendCheatBotMatching(on, mirror, targetplayer, aicontrol, aiaccuracy, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatClearStage(int chapter, int stage, int clearRank, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // chapter, stage and clearRank are all ints sent by position, so swapping two of them at a
        // call site still compiles and sends a different stage.
        Rpc.I.CheatRpc.SendCheatClearStage(chapter, stage, clearRank, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatGuildExp(int level, int exp, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // level and exp travel together in one request rather than as two separate cheats.
        Rpc.I.CheatRpc.SendCheatGuildExp(level, exp, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatGuildMoney(int moneyCount, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // moneyCount goes out as a plain int; large or negative values are not clamped before
        // sending.
        Rpc.I.CheatRpc.SendCheatGuildMoney(moneyCount, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatItemEnchant(int itemId, int level, int exp, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // itemId, level and exp share the int type, so the compiler cannot catch them being passed
        // in the wrong order.
        Rpc.I.CheatRpc.SendCheatItemEnchant(itemId, level, exp, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatSpecialItem(int itemId, int value, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // value is sent alongside itemId unchanged; this method neither looks up nor validates the
        // item.
        Rpc.I.CheatRpc.SendCheatSpecialItem(itemId, value, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatClearStat(Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // No arguments are sent, and no local state is touched; the outcome reaches only
        // resultCallback.
        Rpc.I.CheatRpc.SendCheatClearStat(e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatArenaWinningStreak(int count, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // This forwards to SendCheatArenaWinninStreak on CheatRpc, so a search by the public
        // method name alone will not find the service call.
        Rpc.I.CheatRpc.SendCheatArenaWinninStreak(count, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatArenaWinCount(int count, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        Rpc.I.CheatRpc.SendCheatArenaWinCount(count, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatCharacterExp(int count, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        Rpc.I.CheatRpc.SendCheatCharacterExp(count, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatArenaToken(int count, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        Rpc.I.CheatRpc.SendCheatArenaToken(count, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatArenaTotalPoint(int point, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        Rpc.I.CheatRpc.SendCheatArenaTotalPoint(point, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatRivalRankingResult(int rank, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // rank is sent as given, with no bounds check on the client.
        Rpc.I.CheatRpc.SendCheatRivalRankingResult(rank, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatTimeBoxCount(int arena, int start, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // arena and start are both ints passed by position to SendCheatTimeBoxCount; this helper
        // gives them no meaning of its own.
        Rpc.I.CheatRpc.SendCheatTimeBoxCount(arena, start, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatClearTutorial(Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // Takes no arguments and updates nothing locally; only resultCallback learns the outcome.
        Rpc.I.CheatRpc.SendCheatClearTutorial(e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatOptionPoint( int point, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        Rpc.I.CheatRpc.SendCheatOptionPoint(point, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatClearInven(Action <Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // No inventory cache is changed here, so any refresh of the shown inventory is left to
        // resultCallback.
        Rpc.I.CheatRpc.SendCheatClearInven(e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatAggroPoint(  int point, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        Rpc.I.CheatRpc.SendCheatAggroPoint(point, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatBattle(int whom, bool onImmortal, Action<Exception> resultCallback)
    {
        // From here on the cheats go to CheatBattleRpc, and the gate checks that service's
        // transport instead of CheatRpc's.
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatBattleRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // Despite its general name, SendCheatBattle only forwards to SendCheatBattleImmortal with
        // whom and the onImmortal switch.
        Rpc.I.CheatBattleRpc.SendCheatBattleImmortal(whom, onImmortal, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatBattleEnd(int type, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatBattleRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // type is forwarded unchanged; this helper neither maps nor checks it.
        Rpc.I.CheatBattleRpc.SendCheatBattleEnd(type, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatBattleUseSkillResource(int whom, bool onSkillUseResource, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatBattleRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        Rpc.I.CheatBattleRpc.SendCheatBattleUseSkillResource(whom, onSkillUseResource, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatBattleWithOutTimeOut(Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatBattleRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // The callback is the only thing passed; the request itself carries no arguments.
        Rpc.I.CheatBattleRpc.SendCheatBattleWithOutTimeOut(e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }

    [Conditional("CHEAT_ENABLE")]
    public static void SendCheatBattleSetUserGauge(int whom, int type, Action<Exception> resultCallback)
    {
        if (Rpc.I.GetRemoteTypeWith(Rpc.I.CheatBattleRpc.OutputProtocol.Transport) != RpcRemoteType.Remote)
        {
            return;
        }

        // whom and type are both ints, so their order at call sites is not checked by the
        // compiler.
        Rpc.I.CheatBattleRpc.SendCheatBattleSetUserGauge(whom, type, e =>
        {
            UIManager.I.HideLoadingView();
            resultCallback(e);
        });
    }
    #endregion
}
