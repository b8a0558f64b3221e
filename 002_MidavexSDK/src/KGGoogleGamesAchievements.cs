/*
 * Sends achievement commands to the native Google Games layer: reveal, unlock, step increment,
 * step set and opening the achievement view. Each private helper builds a payload, waits on the
 * broker with Acquire inside a parameterless Logger scope, and returns the KGResult. Its public
 * twin runs it through Async.RunAsync with an empty callback, so callers receive no result or
 * error.
 */
using System.Collections.Generic;
using Midavex.SDK.Internal;
using Midavex.Internal;

namespace Midavex.SDK
{
public sealed class KGGoogleGamesAchievements
{
  private static KGResult _Reveal(string id) {
    using (new Logger())    {
      return InterfaceBroker.Request("Zinny://GoogleGamesAchievements.reveal", ()=>new Dictionary<string, object>{
        {"id", id},
      }).Acquire();
    }
  }
  public static void Reveal(string id)  {
    Async.RunAsync(() => _Reveal(id), _=>{
    });
  }
  private static KGResult _Unlock(string id) {
    using (new Logger())    {
      return InterfaceBroker.Request("Zinny://GoogleGamesAchievements.unlock", ()=>new Dictionary<string, object>{
        {"id", id},
      }).Acquire();
    }
  }
  public static void Unlock(string id)  {
    Async.RunAsync(() => _Unlock(id), _=>{
    });
  }
  /// <summary>
  /// numSteps is sent as an int. This route and _SetSteps send identical keys, so the only
  /// difference between them here is the route name.
  /// </summary>
  private static KGResult _Increment(string id, int numSteps) {
    using (new Logger())    {
      return InterfaceBroker.Request("Zinny://GoogleGamesAchievements.increment", ()=>new Dictionary<string, object>{
        {"id", id},
        {"numSteps", numSteps},
      }).Acquire();
    }
  }
  public static void Increment(string id, int numSteps)  {
    Async.RunAsync(() => _Increment(id, numSteps), _=>{
    });
  }
  private static KGResult _SetSteps(string id, int numSteps) {
    using (new Logger())    {
      return InterfaceBroker.Request("Zinny://GoogleGamesAchievements.setSteps", ()=>new Dictionary<string, object>{
        {"id", id},
        {"numSteps", numSteps},
      }).Acquire();
    }
  }
  public static void SetSteps(string id, int numSteps)  {
    Async.RunAsync(() => _SetSteps(id, numSteps), _=>{
    });
  }
  /// <summary>
  /// The payload is empty, so the route alone identifies the request.
  /// </summary>
  private static KGResult _ShowAchievementView() {
    using (new Logger())    {
      return InterfaceBroker.Request("Zinny://GoogleGamesAchievements.showAchievementView", ()=>new Dictionary<string, object>{
      }).Acquire();
    }
  }
  public static void ShowAchievementView()  {
    Async.RunAsync(() => _ShowAchievementView(), _=>{
    });
  }
}
}
