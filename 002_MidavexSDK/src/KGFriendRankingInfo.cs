/*
 * Ranking entry for a friend. The base KGRankingInfo constructor reads the common fields from the
 * dictionary, then the "player" sub-dictionary becomes a KGPlayer, or an empty KGPlayer when it is
 * absent, so player is never null after construction. ToString prints both parts.
 */
using System.Collections.Generic;
using Midavex.Base;

namespace Midavex.SDK
{
public sealed class KGFriendRankingInfo : KGRankingInfo
{
  private static readonly string keyPlayer = "player";
  public KGPlayer player {get; private set;}
  internal KGFriendRankingInfo(Dictionary<string, object> dic) : base(dic) {
    var playerDic = this.GetValueOrDefault<string, Dictionary<string, object>>(keyPlayer, null);
    if (playerDic != null) player = new KGPlayer(playerDic);
    else player = new KGPlayer();
  }

  public override string ToString()
  {
    return string.Format("<KGFriendRankingInfo(isLocalPlayer:{0}, playerId:{1}, rank:{2}, score:{3}, rankingProperties:{4}, player:{5})>",
      isLocalPlayer.ToString(),
      playerId,
      rank,
      score,
      KGJson.ObjectToJson(rankingProperties),
      player.ToString());
  }
}
}
