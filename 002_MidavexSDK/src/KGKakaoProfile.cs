/*
 * Represents a Kakao identity-provider profile as a KGIdpProfile over a dictionary. Every property
 * reads a fixed key and falls back to a default (null, 0, false or KGOSType.Unknown) when the key
 * is absent. The two friend loaders send offset and limit through InterfaceBroker, turn the
 * reply's kakaoProfiles array into KGKakaoProfile objects and pass totalCount with that list to
 * the caller's callback. Age verification runs on Internal.Async and reports its KGResult.
 */
using System;
using System.Collections.Generic;

using Midavex.Base;
using Midavex.Base.Unity;

namespace Midavex.SDK {
    public sealed class KGKakaoProfile : KGIdpProfile {
        /// <summary>
        /// These are the dictionary keys for the properties below. keyIsMessageAllowed holds the
        /// string isAllowedMessage, so the key matches the property name even though the field name
        /// differs.
        /// </summary>
        private static readonly string keyNickname              = "nickname";
        private static readonly string keyThumbnailImageUrl     = "thumbnailImageUrl";
        private static readonly string keyCountryISO            = "countryISO";
        private static readonly string keyKakaoTalkOS           = "kakaoTalkOS";
        private static readonly string keyRemainingInviteCount  = "remainingInviteCount";
        private static readonly string keyRemainingGroupMessageCount = "remainingGroupMessageCount";
        private static readonly string keyIsMessageAllowed      = "isAllowedMessage";
        private static readonly string keyIsAppRegistered           = "isAppRegistered";
        private static readonly string keyServiceUserId         = "serviceUserId";
        private static readonly string keyUuid                  = "uuid";
        private static readonly string keyCi                    = "ci";



        public string nickname
        {
            get{
                return this.GetValueOrDefault(keyNickname, null as string);
            }
        }

        public string thumbnailImageUrl{
            get{
                return this.GetValueOrDefault(keyThumbnailImageUrl, null as string);
            }
        }

        private string countryISO{
            get{
                return this.GetValueOrDefault(keyCountryISO, null as string);
            }
        }

        public KGOSType kakaoTalkOS{
            get {
                return this.GetValueOrDefault(keyKakaoTalkOS, KGOSType.Unknown);
            }
        }

        public int remainingInviteCount{
            get {
                return this.GetValueOrDefault(keyRemainingInviteCount, 0);
            }
        }

        public int remainingGroupMessageCount{
            get {
                return this.GetValueOrDefault(keyRemainingGroupMessageCount, 0);
            }
        }

        public bool isAllowedMessage{
            get {
                return this.GetValueOrDefault(keyIsMessageAllowed, false);
            }
        }

        public bool isAppRegistered{
            get {
                return this.GetValueOrDefault(keyIsAppRegistered, false);
            }
        }

        /// <summary>
        /// A missing serviceUserId reads as 0L, so a stored 0 cannot be told apart from an absent
        /// key.
        /// </summary>
        public long serviceUserId{
            get {
                return this.GetValueOrDefault(keyServiceUserId, 0L);
            }
        }

        public string uuid{
            get {
                return this.GetValueOrDefault(keyUuid, null as string);
            }
        }

        public string ci {
            get {
                return this.GetValueOrDefault(keyCi, null as string);
            }
        }
        /// <summary>
        /// The constructor is internal, so profiles are created inside the assembly, as the friend
        /// loaders below do for each entry in a reply.
        /// </summary>
        internal KGKakaoProfile(Dictionary<string, object> dic) : base(dic) {}

        /// <summary>
        /// Lists the base idp fields and the Kakao properties; countryISO is not included.
        /// </summary>
        public override string ToString() {
            return string.Format("<KGKakaoProfile(idpCode:{0}, idpUserId:{1}, idpAccessToken:{2}, nickname:{3}, serviceUserId:{4}, uuid:{5}, thumbnailImageUrl:{6}, isAppRegistered:{7}, isAllowedMessage:{8}, kakaoTalkOS:{9}, remainingInviteCount:{10}, remainingGroupMessageCount:{11}, CI:{12})",
                    this.idpCode, this.idpUserId, this.idpAccessToken, this.nickname, this.serviceUserId, this.uuid, this.thumbnailImageUrl, this.isAppRegistered, this.isAllowedMessage, this.kakaoTalkOS, this.remainingInviteCount, this.remainingGroupMessageCount, this.ci);
        }

        private static void _LoadInvitableFriendProfiles(int offset, int limit, Action<KGResult, int, List<KGKakaoProfile>> callback){
            // The request carries offset and limit as given. The reply handler below turns
            // contents into the (int, List) pair that reaches callback along with the KGResult.
            Internal.InterfaceBroker.Request<int, List<KGKakaoProfile>>("Zinny://KakaoProfile.loadInvitableFriendProfiles", ()=>{ 
                Dictionary<string, object> request = new Dictionary<string, object>();
                request.Add("offset", offset);
                request.Add("limit", limit);
                return request;
            }, (contents, resolver)=>{
                List<KGKakaoProfile> friends = new List<KGKakaoProfile>();
                // A null kakaoProfiles value gives an empty list. The foreach casts each element
                // to Dictionary<string, object>, so any other element type throws
                // InvalidCastException.
                var profiles = (object[])contents["kakaoProfiles"];
                if(profiles!=null && profiles.Length>0){
                    foreach (Dictionary<string, object> profile in profiles) {
                        friends.Add(new KGKakaoProfile(profile));
                    }
                }

                // Convert.ToInt32 accepts a boxed number of any numeric type: a totalCount of 25L
                // becomes 25, and a null value becomes 0.
                resolver(Convert.ToInt32(contents["totalCount"]), friends);
            }, callback);
        }
        /// <summary>
        /// Adapts the public KGResultCallbackWithKakaoProfiles delegate to the Action the private
        /// method takes; callback is invoked without a null check.
        /// </summary>
        public static void LoadInvitableFriendProfiles(int offset, int limit, KGResultCallbackWithKakaoProfiles callback){
            _LoadInvitableFriendProfiles(offset, limit, (x, y, z)=>{
                callback(x, y, z);
            });
        }

        /// <summary>
        /// Works the same way as _LoadInvitableFriendProfiles with only the route changed, so any
        /// change to reply parsing has to be made in both.
        /// </summary>
        private static void _LoadRecommendedInvitableFriendProfiles(int offset, int limit, Action<KGResult, int, List<KGKakaoProfile>> callback){
            Internal.InterfaceBroker.Request<int, List<KGKakaoProfile>>("Zinny://KakaoProfile.loadRecommendedInvitableFriendProfiles", ()=>{ 
                Dictionary<string, object> request = new Dictionary<string, object>();
                request.Add("offset", offset);
                request.Add("limit", limit);
                return request;
            }, (contents, resolver)=>{
                List<KGKakaoProfile> friends = new List<KGKakaoProfile>();
                var profiles = (object[])contents["kakaoProfiles"];
                if(profiles!=null && profiles.Length>0){
                    foreach (Dictionary<string, object> profile in profiles) {
                        friends.Add(new KGKakaoProfile(profile));
                    }
                }

                resolver(Convert.ToInt32(contents["totalCount"]), friends);
            }, callback);
        }
        public static void LoadRecommendedInvitableFriendProfiles(int offset, int limit, KGResultCallbackWithKakaoProfiles callback){
            _LoadRecommendedInvitableFriendProfiles(offset, limit, (x, y, z)=>{
                callback(x, y, z);
            });
        }

        private static KGResult _RequestAgeVerification(){
            // Sends an empty request and returns the KGResult from Acquire(); it runs inside
            // RunAsync, called from RequestAgeVerification.
            return Internal.InterfaceBroker.Request<KGResult>("Zinny://KakaoProfile.requestAgeVerification", ()=>{
                return new Dictionary<string, object>();
            }, null).Acquire();
        }
        /// <summary>
        /// Unlike the leaderboard wrappers, this completion lambda forwards the result, so callback
        /// must not be null.
        /// </summary>
        public static void RequestAgeVerification(KGResultCallback callback){
            Internal.Async.RunAsync(()=>
            {
                return _RequestAgeVerification();
            },x=>{
                callback(x);
            });
        }
    }
}
