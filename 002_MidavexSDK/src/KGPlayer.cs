using System.Collections.Generic;
using Midavex.Base;
using Midavex.SDK.Internal;
using Midavex.Internal;

namespace Midavex.SDK
{
    /// <summary>MidaVex.Player API에서 사용되는 클래스 입니다.</summary>
    [System.Serializable]
    public class KGPlayer : KGObject<string, object>
    {
        /// <summary>
        /// Player-specific result codes, kept apart from the shared KGResultCode table.
        /// </summary>
        private class NZPlayerResultCode
        {
            public static readonly int PlayerPunishment = 461;
            public static readonly int PlayerUnregistered = 463;
        }

        /// <summary>
        /// These keys must match the field names in the dictionary the player is built from.
        /// </summary>
        private static readonly string keyPlayerId = "playerId";
        private static readonly string keyIdpProfile = "idpProfile";
        private static readonly string keyCustomProperty = "customProperty";
        private static readonly string keyIsOnline = "isOnline";

        /// <summary>해당 플레이어의 ID를 반환합니다.</summary>
        /// <remarks>MidaVex의 고유한 정책에 의해 ID를 생성 합니다.</remarks>
        /// <returns>플레이어 ID</returns>
        public string playerId { get { return GetValueOrDefault(keyPlayerId, default(string)); } }

        /// <summary>해당 플레이어의 IdpProfile을 반환합니다.</summary>
        /// <remarks>
        /// MidaVex.Player.localPlayer,
        /// MidaVex.Player.downloadedRankerPlayer 로 호출한 경우에만 이 값이 null이 아닙니다.
        /// </remarks>
        /// <returns>ID 연동 프로필</returns>
        public KGIdpProfile idpProfile
        {
            get
            {
                // A missing or empty idpProfile yields null. Any non-empty map goes to
                // CreateProfile, which throws if idpCode is absent or unknown. A new profile
                // object is built on every read.
                var profileDic = GetValueOrDefault(keyIdpProfile, new Dictionary<string, object>());
                if (profileDic == null || profileDic.Count == 0) return null;
                return KGIdpProfile.CreateProfile(profileDic);
            }
        }

        /// <summary>해당 플레이어의 CustomProperty를 반환합니다.</summary>
        /// <remarks>CustomProperty는 MidaVex.Player.setLocalCustomProperty 를 이용하여 설정 된 값입니다.</remarks>
        /// <returns>유저가 관리하는 유저의 커스텀 속성값</returns>
        internal Dictionary<string, object> customProperty
        {
            get
            {
                var ret = GetValueOrDefault(keyCustomProperty, new Dictionary<string, object>());
                // A stored null is replaced so callers always receive a dictionary, never null.
                if (ret == null) return new Dictionary<string, object>();
                else return ret;
            }
        }

        /// <summary>해당 플레이어가 온라인 인지 오프라인인지를 반환합니다.</summary>
        /// <remarks>MidaVex.Player.localPlayer 로 호출한 경우에만 유효합니다.</remarks>
        /// <returns>KakaoTalk OnlineStatus (online | offline)</returns>
        public bool isOnline { get { return GetValueOrDefault(keyIsOnline, default(bool)); } }

        internal KGPlayer() { }

        internal KGPlayer(Dictionary<string, object> dic)
            : base(dic)
        {

        }

        /// <summary>KGPlayer의 내용을 문자열로 반환합니다.</summary>
        /// <remarks>
        /// KGPlayer 안에 보유하고 있는 playerId, IdpProfile, CustomProperty, isOnline을 문자열로 포함하여 반환합니다.
        /// </remarks>
        /// <returns>KGPlayer의 playerId, IdpProfile, CustomProperty, isOnline 값</returns>
        public override string ToString()
        {
            // Reading idpProfile here builds a new profile object, so ToString can throw for an
            // unknown idpCode.
            return string.Format(
                    "<KGPlayer(playerId:{0}, idpProfile:{1}, customProperty:{2}, isOnline:{3})>",
                    playerId, idpProfile, KGJson.ObjectToJson(customProperty), isOnline);
        }

        /// <summary>해당 플레이어의 로컬 커스텀 속성값을 리턴합니다.</summary>
        /// <returns>유저가 관리하는 유저의 커스텀 속성값</returns>
        public string GetCustomProperty(string key)
        {
            var customProp = customProperty;
            if (customProp == null) return null;
            // An absent key returns null. A stored value that is not a string makes the cast below
            // throw InvalidCastException.
            if (!customProp.ContainsKey(key)) return null;
            return (string)customProp[key];
        }

        #region Player.loadFriendPlayers

        private static void _LoadFriendPlayers(System.Action<KGResult, List<KGPlayer>> callback)
        {
            using (new Logger())
            {
                // Stays null when the content handler does not run, so the callback then receives
                // a null list.
                List<KGPlayer> playerList = null;
                InterfaceBroker.RequestAsync(
                    "Zinny://Player.loadFriendPlayers",
                    () =>
                    {
                        return new Dictionary<string, object>();
                    },
                    (Dictionary<string, object> content) =>
                    {
                        playerList = new List<KGPlayer>();

                        // A missing "players" key throws, and an empty array gives an empty list.
                        // Each element must be a Dictionary<string, object> or the foreach cast
                        // throws.
                        object[] responsePlayers = (object[])content["players"];
                        if (responsePlayers != null && responsePlayers.Length != 0)
                        {
                            foreach (Dictionary<string, object> p in responsePlayers)
                            {
                                playerList.Add(new KGPlayer(p));
                            }
                        }
                    },
                    (KGResult result) =>
                    {
                        if (callback != null)
                            callback(result, playerList);
                    }
                );
            }
        }

        /// <summary>
        /// 호출한 유저의 친구 플레이어 목록을 가져옵니다.
        /// </summary>
        /// <param name="callback">MidaVex.Player.loadFriendPlayers 결과 타입이 파라미터로 들어오는 콜백</param>
        public static void LoadFriendPlayers(KGResultWithPlayersCallback callback)
        {
            // callback must not be null. The wrapping lambda is never null, so the check inside
            // _LoadFriendPlayers does not cover it.
            _LoadFriendPlayers((KGResult x, List<KGPlayer> y) => { callback(x, y); } );
        }

        #endregion

        #region Player.loadPlayers

        private static void _LoadPlayers(
                List<string> playerIds, System.Action<KGResult, Dictionary<string, KGPlayer>> callback)
        {
            using (new Logger())
            {
                // Null unless the content handler runs, as with loadFriendPlayers.
                Dictionary<string, KGPlayer> players = null;
                InterfaceBroker.RequestAsync(
                    "Zinny://Player.loadPlayers",
                    () =>
                    {
                        var map = new Dictionary<string, object>();
                        // The id list is sent as given, with no null or empty check here.
                        map.Add("playerIds", playerIds);
                        return map;
                    },
                    (Dictionary<string, object> content) =>
                    {
                        players = new Dictionary<string, KGPlayer>();

                        // A missing "players" key throws. Result keys are the keys of the response
                        // map, so Add cannot meet a duplicate.
                        var contentPlayers = (Dictionary<string, object>)content["players"];
                        if (contentPlayers != null && contentPlayers.Count > 0)
                        {
                            foreach (string key in contentPlayers.Keys)
                            {
                                KGPlayer player = new KGPlayer((Dictionary<string, object>)contentPlayers[key]);
                                players.Add(key, player);
                            }
                        }
                    },
                    (KGResult result) =>
                    {
                        if (callback != null)
                            callback(result, players);
                    }
                );
            }
        }

        /// <summary>
        /// 파라미터로 들어온 플레이어 ID 리스트를 기준으로 플레이어 정보를 가져옵니다.
        /// </summary>
        /// <param name="playerIds">조회할 플레이어 ID 리스트</param>
        /// <param name="callback">MidaVex.Player.loadPlayers 결과 타입이 파라미터로 들어오는 콜백</param>
        public static void LoadPlayers(List<string> playerIds, KGResultWithPlayerMapCallback callback)
        {
            // callback must not be null, for the same reason as LoadFriendPlayers.
            _LoadPlayers(playerIds, (KGResult x, Dictionary<string, KGPlayer> y) => { callback(x, y); } );
        }

        #endregion
    }
}
