// Stands in for the game's lobby server: its state, kept in memory (accounts, players, items); calls run one at a time under its lock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameServer
{
    public partial class Lobby
    {
        readonly string tablesFolder;

        /// <summary>Set by Server.Stop: work waiting to run later (a battle's end, a match's start) is dropped.</summary>
        public readonly System.Threading.ManualResetEvent Stopped = new System.Threading.ManualResetEvent(false);

        public Lobby(string dataFolder)
        {
            tablesFolder = Path.Combine(dataFolder, "Tables");
            LoadTables();
            ScheduleShippedEvents();
        }

        /// <summary>The rows of a shipped table, by column name ("{comma}" stands for a comma).</summary>
        public List<Dictionary<string, string>> Rows(string table)
        {
            string file = Path.Combine(tablesFolder, table + ".csv");
            if (!File.Exists(file))
                return new List<Dictionary<string, string>>();
            return new CSVReader(File.ReadAllText(file)).Rows
                .Select(r => r.ToDictionary(kv => kv.Key, kv => kv.Value.Replace("{comma}", ","))).ToList();
        }

        /// <summary>Fills the game's tables that the lobby's rules read (LobbyState.cs).</summary>
        partial void LoadTables();

        /// <summary>Runs the hot times, event gachas and rival ranking that the stand-in ships (ShopState.cs).</summary>
        partial void ScheduleShippedEvents();
    }
}
