/*
 * Reports and changes the Google Games sign-in state through the broker. Login and Logout each
 * pair a private parameterless overload, which blocks on Acquire, with a public one that runs it
 * through Async.RunAsync. Inside that lambda, Login() binds to the private overload, not back to
 * the public one.
 */
using System;
using System.Collections.Generic;
using Midavex.SDK.Internal;
using Midavex.Internal;

namespace Midavex.SDK
{

public sealed class KGGoogleGames
{
  public static bool isLoggedIn {
    get {
      return InterfaceBroker.RequestGet<bool>("Zinny://GoogleGames.isLoggedIn");
    }
  }
  private static KGResult Login() {
    using (new Logger())    {
      return InterfaceBroker.Request("Zinny://GoogleGames.login", ()=>new Dictionary<string, object>{
      }).Acquire();
    }
  }
  public static void Login(Action<KGResult> callback)  {
    Async.RunAsync(() => Login(), callback);
  }
  private static KGResult Logout() {
    using (new Logger())    {
      return InterfaceBroker.Request("Zinny://GoogleGames.logout", ()=>new Dictionary<string, object>{
      }).Acquire();
    }
  }
  public static void Logout(Action<KGResult> callback)  {
    Async.RunAsync(() => Logout(), callback);
  }
}
}
