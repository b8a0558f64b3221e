using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    public class ShopTests
    {
        readonly ITestOutputHelper output;
        public ShopTests(ITestOutputHelper output) { this.output = output; }

        [Fact]
        public void Explore()
        {
            using (var f = new LobbyFixture())
            {
                f.Frames(30);
                output.WriteLine("open: " + string.Join(", ", f.OpenScreens()));
                f.Click("StoreButton");
                f.RunUntil(() => f.Open<ShopForm2>() != null && Cache.Me.ShopDisplayResult.Tables != null, 2000); output.WriteLine("got " + (Cache.Me.ShopDisplayResult.Tables != null));
                f.Frames(30);
                output.WriteLine("open: " + string.Join(", ", f.OpenScreens()));
                var shop = f.Open<ShopForm2>();
                if (shop != null) output.WriteLine(f.Tree(shop));
                output.WriteLine("tables " + string.Join(";", Cache.Me.ShopDisplayResult.Tables.Select(t => t.TabId + ":" + t.Products.Count)));
                output.WriteLine("dic " + string.Join(";", shop.ShopDic.Select(kv => kv.Key + ":" + kv.Value.Count)) + " sel " + ShopDataHelp.ShopDataHelper.SelectTab + " ltab " + (l_Tab.List == null ? -1 : l_Tab.List.Count) + " msg " + TabMessage.GetTabName(101).TabName);
            }
        }
    }
}
