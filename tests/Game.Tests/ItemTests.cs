using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ItemTests
    {
        [Fact]
        public void Scratch()
        {
            using (var f = new LobbyFixture())
            {
                f.Frames(30);
                var mm = Singleton<ModelManager>.Instance;
                Console.WriteLine("char " + (mm.MyCharacter == null) + " veh " + (mm.MyVechicle == null) + " vehgo " + (mm.MyVechicle?.SkeletalGameObject == null) + " shadow " + (mm.MyVechicle?.shadowCtrler == null));
                f.Click(f.Lobby, "lobbyMenu/BagButton");
                f.RunUntil(() => f.Open<InventoryForm>() != null, 300, "the inventory");
                f.Frames(30);
                Console.WriteLine("open: " + string.Join(", ", f.OpenScreens()));
                
            }
        }
    }
}
