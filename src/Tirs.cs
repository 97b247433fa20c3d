using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace cyteVik
{
    /// <summary>
    /// The rows of the show, in the panel that shows them. Each row holds one tool; the handlers
    /// given here are the ones of a row and of a cue's bar.
    /// </summary>
    public class Tirs
    {
        private Control parent;
        private EventHandler panelClick;
        private EventHandler toolClick;

        public List<Tir> Items { get; private set; }

        public int Count { get { return Items.Count; } }

        internal Tirs(Control _parent, EventHandler _panelClick, EventHandler _toolClick)
        {
            parent = _parent;
            panelClick = _panelClick;
            toolClick = _toolClick;
            Items = new List<Tir>();
        }

        internal Tir Add(TimeSpan start, Type tool)
        {
            ToolBase t = (ToolBase)Activator.CreateInstance(tool);
            t.StartTime = start;
            return Add(t);
        }

        internal Tir Add(ToolBase tool)
        {
            Tir t = new Tir(parent, Items.Count, panelClick, null, toolClick, null, null, null);
            tool.IndexTir = Items.Count;
            Items.Add(t);
            t.Assign(tool);
            t.UpdateInfos();
            return t;
        }

        /// <summary>
        /// Sorts the rows by absolute start (equal starts keep their order) and numbers the tools
        /// from 0. The numbers and labels are refreshed when the order changed or when forced.
        /// Returns true when the order changed.
        /// </summary>
        internal bool reorderTir(bool force)
        {
            List<Tir> sorted = Items.OrderBy(t => t).ToList();
            bool changed = !sorted.SequenceEqual(Items);
            if (changed || force)
            {
                Items.Clear();
                Items.AddRange(sorted);
                for (int i = 0; i < Items.Count; i++)
                {
                    Items[i].Item.IndexTir = i;
                    Items[i].UpdateInfos();
                }
            }
            return changed;
        }

        /// <summary>
        /// The first row whose absolute start is after ts, or null.
        /// </summary>
        internal Tir NextTir(TimeSpan ts)
        {
            return Items.FirstOrDefault(t => t.Item.getAbsoluteStart().CompareTo(ts) > 0);
        }

        internal void UpdateSize()
        {
            foreach (Tir t in Items)
                t.UpdateSize();
        }
    }
}
