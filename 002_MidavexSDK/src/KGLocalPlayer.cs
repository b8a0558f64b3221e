// Stand-in for the Midavex SDK's absent KGLocalPlayer: the signed-in player, null while nobody is signed in.
using System.Collections.Generic;
using Midavex.SDK.Internal;

namespace Midavex.SDK
{
    public sealed class KGLocalPlayer : KGPlayer
    {
        KGLocalPlayer(Dictionary<string, object> dic) : base(dic) { }

        public static KGLocalPlayer currentPlayer
        {
            get
            {
                var dic = InterfaceBroker.RequestGet<Dictionary<string, object>>("Zinny://Player.getCurrentPlayer");
                return dic == null ? null : new KGLocalPlayer(dic);
            }
        }
    }
}
