/*
 * Builds one horizontal row of a timeline and pairs it with a ToolBase item. The row is a
 * top-docked panel holding a number label, a name label and a drawing area. The constructor stores
 * the click and mouse handlers, and Assign later passes them to the item, so events from both the
 * row and the item reach the same caller code. Every control's Tag points back to the Tir, so
 * shared handlers can find the row from the sender. Select and Unselect switch the look of the
 * row, and UpdateSize and UpdateInfos refresh it from the item once one is assigned.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace cyteVik
{
    [XmlRoot("RootConfigurationTir", IsNullable=false)]
    public class Tir : System.IComparable<Tir>, IDisposable
    {
        /// <summary>
        /// Counter shared by all rows; each call to the full constructor takes the next value as
        /// its id, while the parameterless constructor leaves id at 0.
        /// </summary>
        private static int GID=0;

        internal static Tir Inside = null;
        internal static int TirPanelHeight = 23;
        internal static int InfoTirWidth = 35;
        internal static int InfoPanelWidth = 55;

        private Panel panel;
        private Label numberLabel;
        private Label nameLabel;
        private Panel pdessin;
        private bool selected;
        private MouseEventHandler panelMove;
        private MouseEventHandler panelDown;
        private MouseEventHandler panelUp;
        private EventHandler toolClick;

        private ToolBase item;
        private int id=0;
        private int tag = 0;

        public Panel DrawPanel { get { return panel; } }
        internal bool Selected { get { return selected; } }
        internal Panel Pdessin { get { return pdessin; } }
        public ToolBase Item { get { return item; } set { item = value; } }
        public int Id { get { return id; } }
        public int Tag { get { return tag; } }

        public void Dispose()
        {
            if (item != null)
                item.Dispose();
            if (panel != null)
                panel.Dispose();
            if (numberLabel != null)
                numberLabel.Dispose();
            if (nameLabel != null)
                nameLabel.Dispose();
            if (pdessin != null)
                pdessin.Dispose();
        }

        public Tir()
        {
        }
        public Tir(Control parent, int _tag, EventHandler panelClick, EventHandler panelDblClick, EventHandler _toolClick, MouseEventHandler _panelDown, MouseEventHandler _panelUp, MouseEventHandler _panelMove)
        {
            // Post-increment, so the first row built gets id 0, the next gets 1, and so on.
            id = GID++;
            tag = _tag;
            item = null;
            selected = false;
            toolClick = _toolClick;
            panelMove = _panelMove;
            panelDown = _panelDown;
            panelUp = _panelUp;

            panel = new Panel();
            panel.Parent = parent;
            panel.Dock = DockStyle.None;
            // Bringing the panel to front before docking it Top makes it dock after the rows
            // already there, so it sits below them.
            panel.BringToFront();
            panel.Dock = DockStyle.Top;
            panel.Height = Tir.TirPanelHeight;
            // Setting Top to the parent's current client height starts the new panel at the bottom
            // edge of the parent.
            panel.Top = parent.ClientSize.Height;
            panel.Click += panelClick;
            panel.Tag = this;

            nameLabel = new Label();
            nameLabel.Parent = panel;
            nameLabel.AutoSize = false;
            nameLabel.Font = Parameters.SmallFont;
            nameLabel.Text = string.Empty;
            nameLabel.TextAlign = ContentAlignment.MiddleLeft;
            nameLabel.Width = Tir.InfoPanelWidth;
            nameLabel.Dock = DockStyle.Left;
            nameLabel.BackColor = Color.LightGray;
            nameLabel.Click += panelClick;
            nameLabel.DoubleClick += panelDblClick;
            nameLabel.Tag = this;

            numberLabel = new Label();
            numberLabel.Parent = panel;
            numberLabel.AutoSize = false;
            numberLabel.Font = Parameters.SmallFont;
            // D3 pads to three digits, so tag 7 shows as "007"; UpdateInfos later replaces this
            // with the item's IndexTir.
            numberLabel.Text = string.Format("{0}", tag.ToString("D3"));
            numberLabel.TextAlign = ContentAlignment.MiddleLeft;
            numberLabel.Width = Tir.InfoTirWidth;
            numberLabel.Dock = DockStyle.Left;
            numberLabel.BackColor = Color.Silver;
            numberLabel.Click += panelClick;
            numberLabel.DoubleClick += panelDblClick;
            numberLabel.Tag = this;

            pdessin = new Panel();
            pdessin.Parent = panel;
            pdessin.Dock = DockStyle.Fill;
            pdessin.Click += panelClick;
            pdessin.Tag = this;

            // Item is still null here, so this call changes nothing until Assign has run.
            UpdateInfos();
        }
        internal void Select()
        {
            selected = true;
            numberLabel.BackColor = Color.LightGray;
            panel.BorderStyle = BorderStyle.FixedSingle;
            // Mono recreates the panel on a border change and puts the drawing above the labels
            numberLabel.BringToFront(); nameLabel.BringToFront();
            panel.BackColor = Color.LightGray;
            panel.Invalidate();
            panel.Refresh();
        }
        internal void Unselect()
        {
            selected = false;
            numberLabel.BackColor = Color.Silver;
            panel.BorderStyle = BorderStyle.None;
            // Same label reordering as in Select, needed again after the border is removed.
            numberLabel.BringToFront(); nameLabel.BringToFront();
            panel.Invalidate();
            panel.Refresh();
            UpdateBackColor();
        }
        internal void UpdateBackColor()
        {
            // Alternates row colours by position: Top 23 gives row 1, which is odd, so
            // BlanchedAlmond; Top 46 gives row 2, so Pink.
            panel.BackColor = ((panel.Top / Tir.TirPanelHeight) & 1) == 1 ? Color.BlanchedAlmond : Color.Pink;
        }
        /// <summary>
        /// The item gets a back-reference before Create, then receives the handlers stored by the
        /// constructor, and the row is unselected so its colours are reset.
        /// </summary>
        internal void Assign(ToolBase t)
        {
            item = t;
            t._Tir = this;
            t.Create();
            t.assignHandler(toolClick, panelDown, panelUp, panelMove);
            Unselect();
        }

        /// <summary>
        /// Hides the item when its whole span [StartTime, StartTime+Duration] lies outside the
        /// visible window visuStart..visuStop; any overlap keeps it shown and resized. Requires an
        /// assigned item.
        /// </summary>
        internal void UpdateSize()
        {
            TimeSpan tsItemStopTime = item.StartTime.Add(item.Duration);
            if ( (item.StartTime.CompareTo(Parameters.visuStop) > 0) || (tsItemStopTime.CompareTo(Parameters.visuStart) < 0))
                item._pTotal.Visible = false;
            else
            {
                item._pTotal.Visible = true;
                item.UpdateSize();
            }
        }

        internal void UpdateInfos()
        {
            if (item!=null && numberLabel!=null && nameLabel!=null)
            {
                numberLabel.Text = string.Format("{0}", item.IndexTir.ToString("D3"));
                nameLabel.Text = item.Name;
                // LightSalmon marks an item that fails isValid.
                nameLabel.BackColor = item.isValid() ? Color.LightGray : Color.LightSalmon;
            }

        }


        /// <summary>
        /// Orders rows by their items' absolute start, so sorting a list of rows puts them in start
        /// order; both rows need an assigned item.
        /// </summary>
        public int CompareTo(Tir t)
        {
            return this.item.getAbsoluteStart().CompareTo(t.item.getAbsoluteStart());
        }
    }
}
