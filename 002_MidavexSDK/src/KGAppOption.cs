/*
 * Reads app settings from the native side through InterfaceBroker and shows an
 * update-recommendation popup. The three properties and GetValue wait for the broker's answer and
 * return it directly. The popup call is asynchronous and passes a KGResult plus an update-required
 * flag to a callback.
 */
using System.Collections.Generic;
using UnityEngine;
using Midavex.Base;
using Midavex.SDK.Internal;
using Midavex.Internal;

namespace Midavex.SDK
{

public sealed class KGAppOption
{
  public static bool isInReview {
    get {
      return InterfaceBroker.RequestGet<bool>("Zinny://AppOption.isInReview");
    }
  }
  public static string gameServerAddress {
    get {
      return InterfaceBroker.RequestGet<string>("Zinny://AppOption.getGameServerAddress");
    }
  }
  public static string cdnAddress {
    get {
      return InterfaceBroker.RequestGet<string>("Zinny://AppOption.getCDNAddress");
    }
  }
  public static string GetValue(string key) {
    if (Application.isEditor) {
      return Impl.KGAppOption.GetValue(key);
    } else {
      // Only this branch turns an empty string into null. On device, missing and empty values both
      // read as null, while the editor branch returns Impl's answer as is.
      var value = InterfaceBroker.RequestGet<string>(
        "Zinny://AppOption.getValue",
        new Dictionary<string, object>{
          {"key", key},
        });
      if (string.IsNullOrEmpty(value)) return null;

      return value;
    }
  }
  private static void _ShowUpdateRecommendedPopupWithTitleMessage(string titleMessage, string updateButton, string laterButton, System.Action<KGResult, bool> callback) {
    // Both lambdas share this flag: the content handler sets it and the result handler reads it,
    // so false reaches the callback unless content is handled first.
    bool isUpdateRequired = false;
    InterfaceBroker.RequestAsync("Zinny://AppOption.showUpdateRecommendedPopup", ()=>new Dictionary<string, object>{
      {"titleMessage", titleMessage},
      {"updateButton", updateButton},
      {"laterButton", laterButton},
    }, content=>{
      // Convert.ToBoolean accepts a bool, a "True"/"False" string or a number, where any nonzero
      // number is true.
      isUpdateRequired = System.Convert.ToBoolean(content["isUpdateRequired"]);
    }, result=>{
      if (callback != null) callback(result, isUpdateRequired);
    });
  }
  public static void ShowUpdateRecommendedPopupWithTitleMessage(
    string titleMessage, string updateButton, string laterButton,
    KGResultWithIsUpdateRequired callback)
  {
    _ShowUpdateRecommendedPopupWithTitleMessage(titleMessage, updateButton, laterButton, (x, y) => {
      callback(x, y);
    });
  }
}
}
