// Stands in for the game's lobby server: the item services (InventoryRpc's item calls and ItemRpc), answered from the lobby's item rules (ItemState.cs) for the caller's selected player.
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>ItemRpc's processor (the other lobby services are registered in LobbyServices.cs).</summary>
        partial void RegisterItemServices(TMultiplexedProcessor processor)
        {
            Lobby.LoadItemTables();
            processor.RegisterProcessor(typeof(ItemRpc).Name, new ItemRpc.Processor(LobbyService.Create(Lobby, () => lobby.Sessions)));
        }
    }

    public partial class LobbyService : ItemRpc.Iface
    {
        SellResult Sold(Lobby.Account account, Lobby.Player player)
        {
            return new SellResult { Player = player.Row, Account = account.Row };
        }

        // ---- InventoryRpc

        public new EquipResult Equip(long itemuiid)
        {
            return new EquipResult { PlayerCostume = lobby.Equip(Selected(), itemuiid) };
        }

        public new EquipResult UnEquip(long itemuiid)
        {
            return new EquipResult { PlayerCostume = lobby.UnEquip(Selected(), itemuiid) };
        }

        public new vt_PlayerItem SetItemLock(long itemUiid, bool isLock)
        {
            return lobby.SetLock(Selected(), itemUiid, isLock);
        }

        public new vt_Player SetCostumeLook(bool helmet, bool chest, bool arms, bool boots)
        {
            return lobby.SetCostumeLook(Selected(), helmet, chest, arms, boots);
        }

        public new SellResult SellItem(long itemuiid)
        {
            Lobby.Player player = Selected();
            lobby.Sell(Joined(), player, new[] { itemuiid });
            return Sold(Joined(), player);
        }

        public new SellResult SellItemList(List<long> SellItemList)
        {
            Lobby.Player player = Selected();
            lobby.Sell(Joined(), player, SellItemList);
            return Sold(Joined(), player);
        }

        public new SellResult SellMaterialItem(int itemId)
        {
            Lobby.Player player = Selected();
            lobby.SellMaterial(Joined(), player, itemId);
            return Sold(Joined(), player);
        }

        public new vt_Player BuyInventory()
        {
            return lobby.BuyInventory(Joined(), Selected());
        }

        /// <summary>The player's arena chests and its wins toward the next one (no star box counts are kept).</summary>
        public new GetTimeBoxResult GetTimeBoxes()
        {
            Lobby.Player player = Selected();
            return new GetTimeBoxResult
            {
                Boxes = lobby.TimeBoxes(player).ToList(),
                ArenaBoxRewardBattleCount = player.ArenaBoxWins,
                StarBoxRewardStarCount = 0,
                StarBoxGotRewardCount = 0,
                StarBoxRewardCoolTimeStamp = DateTime.Now,
                Extras = new List<Extra>(),
                Buffs = new List<Buff>(),
            };
        }

        public new void StartTimeBox(long itemuiid)
        {
            lobby.StartTimeBox(Selected(), itemuiid);
        }

        public new List<vt_PlayerItem> OpenTimeBox(long itemuiid)
        {
            return lobby.OpenTimeBox(Joined(), Selected(), itemuiid);
        }

        public new List<vt_PlayerItem> ChangeTimeBox(long itemuiid)
        {
            return lobby.OpenTimeBoxNow(Joined(), Selected(), itemuiid);
        }

        public new List<vt_PlayerItem> ShowAdTimeBox(long itemuiid)
        {
            return lobby.OpenTimeBoxForAd(Joined(), Selected(), itemuiid);
        }

        // ---- ItemRpc

        public EnchantResult Enchant(long itemuiid, List<long> itemList)
        {
            Lobby.Player player = Selected();
            lobby.Enchant(player, itemuiid, itemList);
            return new EnchantResult { Player = player.Row, Account = Joined().Row };
        }

        public EnchantResult EnchantImmediately(long itemuiid)
        {
            Lobby.Player player = Selected();
            lobby.EnchantImmediately(player, itemuiid);
            return new EnchantResult { Player = player.Row, Account = Joined().Row };
        }

        public EvolutionResult Evolution(long itemuiid, List<long> materialList)
        {
            Lobby.Player player = Selected();
            lobby.Evolve(player, itemuiid, materialList);
            return new EvolutionResult { Player = player.Row, Account = Joined().Row };
        }

        public ItemMixResult Mix(int itemId, int itemCount)
        {
            Lobby.Player player = Selected();
            lobby.Mix(Joined(), player, itemId, itemCount);
            return new ItemMixResult { Player = player.Row, Account = Joined().Row };
        }

        public ItemBreakResult Break(int itemId, int itemCount)
        {
            Lobby.Player player = Selected();
            lobby.Break(Joined(), player, itemId, itemCount);
            return new ItemBreakResult { Player = player.Row, Account = Joined().Row };
        }
    }
}
