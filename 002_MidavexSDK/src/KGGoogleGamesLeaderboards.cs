/*
 * Sends leaderboard actions to the native side through InterfaceBroker. Each public method queues
 * its private twin on Internal.Async.RunAsync. The private method builds a request dictionary,
 * sends it to a named route and returns the KGResult from Acquire(). The completion lambdas are
 * empty, so callers never get a result back.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Midavex.Base;

using Midavex.Internal;

namespace Midavex.SDK {
    public sealed class KGGoogleGamesLeaderboards {
        private static KGResult _SubmitScore(string id, long score, string tag){
            // The Logger scope is disposed once Acquire() has returned the result.
            using(new Logger()){
                return Internal.InterfaceBroker.Request<KGResult>("Zinny://GoogleGamesLeaderboards.submitScore",()=>{
                    var request = new Dictionary<string, object>();
                    request.Add("id", id);
                    request.Add("score", score);
                    request.Add("tag", tag);
                    return request;
                },null).Acquire();
            }
        }
        /// <summary>
        /// Returns at once, and whatever KGResult the submission produces is dropped by the empty
        /// completion lambda.
        /// </summary>
        public static void SubmitScore(string id, long score, string tag){
            Internal.Async.RunAsync(()=>
            {
                return _SubmitScore(id, score, tag);
            },_=>{});
        }

        private static KGResult _ShowLeaderboardView(string id, int timeSpan){
            using(new Logger()){
                return Internal.InterfaceBroker.Request<KGResult>("Zinny://GoogleGamesLeaderboards.showLeaderboardView",()=>{
                    var request = new Dictionary<string, object>();
                    request.Add("id", id);
                    request.Add("timeSpan", timeSpan);
                    return request;
                }, null).Acquire();
            }
        }
        public static void ShowLeaderboardView(string id, int timeSpan){
            Internal.Async.RunAsync(()=>{
                return _ShowLeaderboardView(id, timeSpan);
            },_=>{});
        }
    }
}
