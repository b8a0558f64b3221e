using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class UiListTests
    {
        // A vertical list of ten entries in a view three cells high makes rows for the lines shown plus
        // one, puts entry i in line i (cell centres one CellHeight apart from the view's top), and on scrolling
        // moves the rows that left the view to the lines that came in, binding them to their new entries; fewer
        // entries drop the extra rows.
        [Fact]
        public void DraggablePanelLaysOutAndRecyclesItsRows()
        {
            EngineLoop.Reset();
            try
            {
                var list = new GameObject("List").AddComponent<UIDraggablePanel2>();
                list.movement = UIScrollView.Movement.Vertical;
                list.panel.clipping = UIDrawCall.Clipping.SoftClip;
                list.panel.baseClipRegion = new Vector4(0f, 0f, 200f, 300f);
                list.CellWidth = 200f;
                list.CellHeight = 100f;
                list.TemplatePrefab = new GameObject("Row");
                list.TemplatePrefab.transform.SetParent(list.transform, false);
                var bound = new Dictionary<GameObject, int>();
                list.Init(10, (item, index) => bound[item.Target] = index);

                Assert.False(list.TemplatePrefab.activeSelf);
                Assert.Equal(new[] { 0, 1, 2, 3 }, list.ItemList.Select(i => i.Index));
                foreach (UIListItem item in list.ItemList)
                {
                    Assert.Equal(item.Index, bound[item.Target]);
                    Assert.Equal(new Vector3(0f, 100f - 100f * item.Index, 0f), item.Target.transform.localPosition);
                }
                GameObject firstRow = list.ItemList[0].Target;

                list.MoveRelative(new Vector3(0f, 250f, 0f));
                Assert.Equal(new[] { 2, 3, 4, 5 }, list.ItemList.Select(i => i.Index));
                Assert.Equal(4, list.ItemList.Select(i => i.Target).Distinct().Count());
                Assert.Equal(4, bound[firstRow]);
                foreach (UIListItem item in list.ItemList)
                    Assert.Equal(100f - 100f * item.Index, item.Target.transform.localPosition.y);

                list.SetCount(3);
                Assert.Equal(new[] { 0, 1, 2 }, list.ItemList.Select(i => i.Index));
                Assert.All(list.ItemList, i => Assert.True(i.Target.activeSelf));
            }
            finally { EngineLoop.Reset(); }
        }
    }
}
