// Stands in for the game's lobby server: its state, kept in memory (accounts, players, items), and the lock its calls run under.
namespace GameServer
{
    public partial class Lobby
    {
    }
}
