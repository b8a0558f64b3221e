// Stand-in for Kender's uGUI ComboBox: a drop-down that keeps its items and reports a chosen index to OnSelectionChanged.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Kender.uGUI
{
    public class ComboBoxItem
    {
        public string Caption;
        public ComboBoxItem(string caption) { Caption = caption; }
    }

    public class ComboBox : MonoBehaviour
    {
        readonly List<ComboBoxItem> items = new List<ComboBoxItem>();

        public Action<int> OnSelectionChanged;

        public ComboBoxItem[] Items { get { return items.ToArray(); } }

        // Each item is a ComboBoxItem or anything else shown by its text.
        public void AddItems(params object[] list)
        {
            foreach (object o in list)
                items.Add(o as ComboBoxItem ?? new ComboBoxItem(o == null ? "" : o.ToString()));
        }

        public void ClearItems() { items.Clear(); }
    }
}
