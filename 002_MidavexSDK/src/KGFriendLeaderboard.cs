/*
 * Fetches friend and player rankings for a leaderboard, for the current or last season, through
 * four near-identical broker requests. Each private helper sends the leaderboard id, plus a player
 * id list in the player variants. Its parser then turns the "friendRankingInfos" array into
 * KGFriendRankingInfo objects and resolves them, and the broker reports the KGResult and list to
 * the callback. The public methods only adapt KGResultWithFriendRankingDataCallback to the Action
 * the helpers take.
 */
using System;
using System.Collections.Generic;
using Midavex.SDK.Internal;
using Midavex.Internal;

namespace Midavex.SDK
{
public sealed class KGFriendLeaderboard
{
  /// <summary>
  /// The parse lambda works on the broker's response content, and resolver hands the built list on
  /// with the callback given as the last argument.
  /// </summary>
  private static void _LoadFriendRankings(string leaderboardId, Action<KGResult, List<KGFriendRankingInfo>> callback) {
    InterfaceBroker.Request<List<KGFriendRankingInfo>>("Zinny://FriendLeaderboard.loadFriendRankings", ()=>new Dictionary<string, object>{
      {"leaderboardId", leaderboardId},
    }, (content, resolver) => {
      var friendRankingInfos = new List<KGFriendRankingInfo>();
      // A zero-length array skips the loop and resolves an empty list, not null. Each element must
      // be a Dictionary<string, object>, or the foreach cast throws InvalidCastException.
      if (((Array)content["friendRankingInfos"]).Length > 0) {
        foreach (Dictionary<string, object> x in (Array)content["friendRankingInfos"]) {
          friendRankingInfos.Add(new KGFriendRankingInfo(x));
        }
      }
      resolver(friendRankingInfos);
    }, callback);
  }
  public static void LoadFriendRankings(string leaderboardId, KGResultWithFriendRankingDataCallback callback) {
    _LoadFriendRankings(leaderboardId, (x, y) => {
      callback(x, y);
    });
  }
  /// <summary>
  /// Parses the same way as _LoadFriendRankings; only the route differs, naming last season.
  /// </summary>
  private static void _LoadLastSeasonFriendRankings(string leaderboardId, Action<KGResult, List<KGFriendRankingInfo>> callback) {
    InterfaceBroker.Request<List<KGFriendRankingInfo>>("Zinny://FriendLeaderboard.loadLastSeasonFriendRankings", ()=>new Dictionary<string, object>{
      {"leaderboardId", leaderboardId},
    }, (content, resolver) => {
      var friendRankingInfos = new List<KGFriendRankingInfo>();
      if (((Array)content["friendRankingInfos"]).Length > 0) {
        foreach (Dictionary<string, object> x in (Array)content["friendRankingInfos"]) {
          friendRankingInfos.Add(new KGFriendRankingInfo(x));
        }
      }
      resolver(friendRankingInfos);
    }, callback);
  }
  public static void LoadLastSeasonFriendRankings(string leaderboardId, KGResultWithFriendRankingDataCallback callback) {
    _LoadLastSeasonFriendRankings(leaderboardId, (x, y) => {
      callback(x, y);
    });
  }
  private static void _LoadPlayersRankings(List<string> playerIds, string leaderboardId, Action<KGResult, List<KGFriendRankingInfo>> callback) {
    // The player id list goes into the payload as the List itself, so an empty or null list is
    // sent with no check here.
    InterfaceBroker.Request<List<KGFriendRankingInfo>>("Zinny://FriendLeaderboard.loadPlayersRankings", ()=>new Dictionary<string, object>{
      {"playerIds", playerIds},
      {"leaderboardId", leaderboardId},
    }, (content, resolver) => {
      var friendRankingInfos = new List<KGFriendRankingInfo>();
      if (((Array)content["friendRankingInfos"]).Length > 0) {
        foreach (Dictionary<string, object> x in (Array)content["friendRankingInfos"]) {
          friendRankingInfos.Add(new KGFriendRankingInfo(x));
        }
      }
      resolver(friendRankingInfos);
    }, callback);
  }
  public static void LoadPlayersRankings(List<string> playerIds, string leaderboardId, KGResultWithFriendRankingDataCallback callback) {
    _LoadPlayersRankings(playerIds, leaderboardId, (x, y) => {
      callback(x, y);
    });
  }
  private static void _LoadLastSeasonPlayersRankings(List<string> playerIds, string leaderboardId, Action<KGResult, List<KGFriendRankingInfo>> callback) {
    // Last-season form of _LoadPlayersRankings, with the same payload keys and parsing.
    InterfaceBroker.Request<List<KGFriendRankingInfo>>("Zinny://FriendLeaderboard.loadLastSeasonPlayersRankings", ()=>new Dictionary<string, object>{
      {"playerIds", playerIds},
      {"leaderboardId", leaderboardId},
    }, (content, resolver) => {
      var friendRankingInfos = new List<KGFriendRankingInfo>();
      if (((Array)content["friendRankingInfos"]).Length > 0) {
        foreach (Dictionary<string, object> x in (Array)content["friendRankingInfos"]) {
          friendRankingInfos.Add(new KGFriendRankingInfo(x));
        }
      }
      resolver(friendRankingInfos);
    }, callback);
  }
  public static void LoadLastSeasonPlayersRankings(List<string> playerIds, string leaderboardId, KGResultWithFriendRankingDataCallback callback) {
    _LoadLastSeasonPlayersRankings(playerIds, leaderboardId, (x, y) => {
      callback(x, y);
    });
  }
}
}
