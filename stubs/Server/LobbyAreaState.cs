// Stands in for the game's lobby server: the lobby area's look-ups over its state.
using System.Linq;

namespace GameServer
{
    public partial class Lobby
    {
        /// <summary>A player of any account, or null.</summary>
        public Player FindAnyPlayer(long playerId)
        {
            return accounts.Values.SelectMany(a => a.Players).FirstOrDefault(p => p.Row.PlayerId == playerId);
        }
    }
}
