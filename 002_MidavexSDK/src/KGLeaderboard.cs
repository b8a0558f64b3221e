/*
 * Wraps the native leaderboard API. Write calls for scores and ranking properties block on the
 * broker with Acquire inside Async.RunAsync and pass the KGResult to the callback. Load calls use
 * the broker's callback form: a parser turns the returned dictionary into KGRankingInfo objects
 * and a total player count and resolves them for the callback. Each public method only adapts its
 * SDK delegate type to the Action the private helper expects.
 */
using System;
using System.Collections.Generic;
using Midavex.SDK.Internal;
using Midavex.Internal;

namespace Midavex.SDK
{
public class KGLeaderboard
{
  /// <summary>
  /// Acquire waits for the broker's result; ReportScore calls this only inside Async.RunAsync.
  /// </summary>
  private static KGResult _ReportScore(string leaderboardId, long score) {
    return InterfaceBroker.Request("Zinny://Leaderboard.reportScore", ()=>new Dictionary<string, object>{
      {"leaderboardId", leaderboardId},
      {"score", score},
    }).Acquire();
  }
  public static void ReportScore(string leaderboardId, long score, KGResultCallback callback) {
    Async.RunAsync<KGResult>(() => _ReportScore(leaderboardId, score), (x) => {
      callback(x);
    });
  }
  /// <summary>
  /// Only the route differs from _ReportScore; both send leaderboardId and a long score under the
  /// same keys.
  /// </summary>
  private static KGResult _AccumulateScore(string leaderboardId, long score) {
    return InterfaceBroker.Request("Zinny://Leaderboard.accumulateScore", ()=>new Dictionary<string, object>{
      {"leaderboardId", leaderboardId},
      {"score", score},
    }).Acquire();
  }
  public static void AccumulateScore(string leaderboardId, long score, KGResultCallback callback) {
    Async.RunAsync<KGResult>(() => _AccumulateScore(leaderboardId, score), (x) => {
      callback(x);
    });
  }
  /// <summary>
  /// Any object type is accepted here, and the payload holds it as given under the "value" key.
  /// </summary>
  private static KGResult _SaveRankingProperty(string key, object value) {
    return InterfaceBroker.Request("Zinny://Leaderboard.saveRankingProperty", ()=>new Dictionary<string, object>{
      {"key", key},
      {"value", value},
    }).Acquire();
  }
  public static void SaveRankingProperty(string key, object value, KGResultCallback callback) {
    Async.RunAsync<KGResult>(() => _SaveRankingProperty(key, value), (x) => {
      callback(x);
    });
  }
  /// <summary>
  /// Sends the whole dictionary as one "properties" entry, so several properties go in a single
  /// request rather than one per key.
  /// </summary>
  private static KGResult _SaveRankingProperties(Dictionary<string, object> properties) {
    return InterfaceBroker.Request("Zinny://Leaderboard.saveRankingProperties", ()=>new Dictionary<string, object>{
      {"properties", properties},
    }).Acquire();
  }
  public static void SaveRankingProperties(Dictionary<string, object> properties, KGResultCallback callback) {
    Async.RunAsync<KGResult>(() => _SaveRankingProperties(properties), (x) => {
      callback(x);
    });
  }
  private static void _LoadMyRanking(string leaderboardId, Action<KGResult, KGRankingInfo, int> callback) {
    InterfaceBroker.Request<KGRankingInfo, int>("Zinny://Leaderboard.loadMyRanking", ()=>new Dictionary<string, object>{
      {"leaderboardId", leaderboardId},
    }, (content, resolver) => {
      // The (int) cast unboxes, so totalPlayerCount must arrive boxed as exactly int; a boxed long
      // throws InvalidCastException. rankingInfo must be a Dictionary<string, object>.
      resolver(new KGRankingInfo((Dictionary<string, object>)content["rankingInfo"]), (int)content["totalPlayerCount"]);
    }, callback);
  }
  public static void LoadMyRanking(string leaderboardId, KGResultWithMyRankingDataCallback callback) {
    _LoadMyRanking(leaderboardId, (a, b, c) => {
      callback(a, b, c);
    });
  }
  private static void _LoadLastSeasonMyRanking(string leaderboardId, Action<KGResult, KGRankingInfo, int> callback) {
    InterfaceBroker.Request<KGRankingInfo, int>("Zinny://Leaderboard.loadLastSeasonMyRanking", ()=>new Dictionary<string, object>{
      {"leaderboardId", leaderboardId},
    }, (content, resolver) => {
      resolver(new KGRankingInfo((Dictionary<string, object>)content["rankingInfo"]), (int)content["totalPlayerCount"]);
    }, callback);
  }
  public static void LoadLastSeasonMyRanking(string leaderboardId, KGResultWithMyRankingDataCallback callback) {
    _LoadLastSeasonMyRanking(leaderboardId, (a, b, c) => {
      callback(a, b, c);
    });
  }
  /// <summary>
  /// beginRanking and endRanking are sent as "beginRank" and "endRank" with no check here, so a
  /// begin greater than its end is sent as is.
  /// </summary>
  private static void _LoadRankings(string leaderboardId, int beginRanking, int endRanking, Action<KGResult, List<KGRankingInfo>, int> callback) {
    InterfaceBroker.Request<List<KGRankingInfo>, int>("Zinny://Leaderboard.loadRankings", ()=>new Dictionary<string, object>{
      {"leaderboardId", leaderboardId},
      {"beginRank", beginRanking},
      {"endRank", endRanking},
    }, (content, resolver) => {
      var rankingInfos = new List<KGRankingInfo>();
      // An empty array yields an empty list rather than null. Every element must be a
      // Dictionary<string, object>, or the foreach cast throws.
      if (((Array)content["rankingInfos"]).Length > 0) {
        foreach (Dictionary<string, object> x in (Array)content["rankingInfos"]) {
          rankingInfos.Add(new KGRankingInfo(x));
        }
      }
      resolver(rankingInfos, (int)content["totalPlayerCount"]);
    }, callback);
  }
  public static void LoadRankings(string leaderboardId, int beginRanking, int endRanking, KGResultWithRankingDataCallback callback) {
    _LoadRankings(leaderboardId, beginRanking, endRanking, (a, b, c) => {
      callback(a, b, c);
    });
  }
  /// <summary>
  /// Same as _LoadRankings except for the last-season route.
  /// </summary>
  private static void _LoadLastSeasonRankings(string leaderboardId, int beginRanking, int endRanking, Action<KGResult, List<KGRankingInfo>, int> callback) {
    InterfaceBroker.Request<List<KGRankingInfo>, int>("Zinny://Leaderboard.loadLastSeasonRankings", ()=>new Dictionary<string, object>{
      {"leaderboardId", leaderboardId},
      {"beginRank", beginRanking},
      {"endRank", endRanking},
    }, (content, resolver) => {
      var rankingInfos = new List<KGRankingInfo>();
      if (((Array)content["rankingInfos"]).Length > 0) {
        foreach (Dictionary<string, object> x in (Array)content["rankingInfos"]) {
          rankingInfos.Add(new KGRankingInfo(x));
        }
      }
      resolver(rankingInfos, (int)content["totalPlayerCount"]);
    }, callback);
  }
  public static void LoadLastSeasonRankings(string leaderboardId, int beginRanking, int endRanking, KGResultWithRankingDataCallback callback) {
    _LoadLastSeasonRankings(leaderboardId, beginRanking, endRanking, (a, b, c) => {
      callback(a, b, c);
    });
  }
}
}
