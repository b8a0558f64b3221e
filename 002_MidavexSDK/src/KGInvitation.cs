/*
 * Internal helpers for invitation UI. One shows a share-coupon popup that reports only a KGResult.
 * The other shows an invitation web view whose response content yields a deep-link string for the
 * callback.
 */
using System;
using System.Collections.Generic;
using Midavex.SDK.Internal;
using Midavex.Internal;

namespace Midavex.SDK
{
internal class KGInvitation
{
  private static KGResult ShowShareCouponPopup() {
    using (new Logger())    {
      return InterfaceBroker.Request("Zinny://Invitation.showShareCouponPopup", ()=>new Dictionary<string, object>{
      }).Acquire();
    }
  }
  public static void ShowShareCouponPopup(Action<KGResult> callback)  {
    Async.RunAsync(() => ShowShareCouponPopup(), callback);
  }
  private static void _ShowInvitationWebView(Action<KGResult, string> callback) {
    using (new Logger())    {
      InterfaceBroker.Request<string>("Zinny://Invitation.showInvitationWebView", ()=>new Dictionary<string, object>{
      }, (content, resolver) => {
        // The cast needs deepLinkUrl to be a string or null; any other type throws
        // InvalidCastException.
        resolver((string) content["deepLinkUrl"]);
      }, callback);
    }
  }
  public static void ShowInvitationWebView(Action<KGResult, string> callback) {
    _ShowInvitationWebView(callback);
  }
}
}
