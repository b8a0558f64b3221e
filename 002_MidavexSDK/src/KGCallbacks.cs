// Stand-in for the Midavex SDK's absent callback delegates.
using System.Collections.Generic;

namespace Midavex.SDK
{
    public delegate void KGResultCallback(KGResult result);
    public delegate void KGResultWithIsAuthorized(KGResult result, bool isAuthorized);
    public delegate void KGResultCallbackWithPermissionGranted(KGResult result, bool granted);
    public delegate void KGResultWithIsUpdateRequired(KGResult result, bool isUpdateRequired);
    public delegate void KGResultWithDeepLinkUrlCallback(KGResult result, string deepLinkUrl);
    public delegate void KGResultWithPlayersCallback(KGResult result, List<KGPlayer> players);
    public delegate void KGResultWithPlayerMapCallback(KGResult result, Dictionary<string, KGPlayer> players);
    public delegate void KGResultWithRankingDataCallback(KGResult result, List<KGRankingInfo> rankingInfos, int totalPlayerCount);
    public delegate void KGResultWithMyRankingDataCallback(KGResult result, KGRankingInfo rankingInfo, int totalPlayerCount);
    public delegate void KGResultWithFriendRankingDataCallback(KGResult result, List<KGFriendRankingInfo> friendRankingInfos);
    public delegate void KGResultCallbackWithKakaoProfiles(KGResult result, int totalCount, List<KGKakaoProfile> profiles);
}
