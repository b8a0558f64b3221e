// Stand-in for the Midavex SDK's absent KGRankingInfo: one player's place on a leaderboard.
using System.Collections.Generic;
using Midavex.Base;

namespace Midavex.SDK
{
    public class KGRankingInfo : KGObject<string, object>
    {
        internal KGRankingInfo(Dictionary<string, object> dic) : base(dic) { }

        public bool isLocalPlayer { get { return GetValueOrDefault("isLocalPlayer", false); } }
        public string playerId { get { return GetValueOrDefault("playerId", default(string)); } }
        public int rank { get { return GetValueOrDefault("rank", 0); } }
        public long score { get { return GetValueOrDefault("score", 0L); } }
        public Dictionary<string, object> rankingProperties { get { return GetValueOrDefault("rankingProperties", new Dictionary<string, object>()); } }
    }
}
