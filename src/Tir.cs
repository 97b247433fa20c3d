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
    /// <summary>
    /// Root element name used when a Tir is written to or read from XML; the parameterless
    /// constructor exists so the serializer can create instances.
    /// </summary>
    [XmlRoot("RootConfigurationTir", IsNullable=false)]
    public class Tir : System.IComparable<Tir>, IDisposable
    {
        private static int GID=0;

        internal static Tir Inside = null;
        internal static int TirPanelHeight = 23;
        internal static int InfoTirWidth = 35;
        internal static int InfoPanelWidth = 55;

        private Panel p;
        private Label l;
        private Label lInfo;
        private Panel pdessin;
        private bool selected;
        private MouseEventHandler panelMove;
        private MouseEventHandler panelDown;
        private MouseEventHandler panelUp;
        private EventHandler toolClick;

        private ToolBase item;
        private int id=0;
        private int tag = 0;

        public Panel DrawPanel { get { return p; } }
        internal bool Selected { get { return selected; } }
        internal Panel Pdessin { get { return pdessin; } }
        public ToolBase Item { get { return item; } set { item = value; } }
        public int Id { get { return id; } }
        public int Tag { get { return tag; } }

        public void Dispose()
        {
            if (item != null)
                item.Dispose();
            if (p != null)
                p.Dispose();
            if (l != null)
                l.Dispose();
            if (lInfo != null)
                lInfo.Dispose();
            if (pdessin != null)
                pdessin.Dispose();
        }

        public Tir()
        {
        }
        public Tir(Control parent, int _tag, EventHandler panelClick, EventHandler panelDblClick, EventHandler _toolClick, MouseEventHandler _panelDown, MouseEventHandler _panelUp, MouseEventHandler _panelMove)
        {
            // Each constructed row takes the next value of a process-wide counter, so ids are
            // unique per run but restart at zero on each launch and are never reused.
            id = GID++;
            tag = _tag;
            item = null;
            selected = false;
            toolClick = _toolClick;
            panelMove = _panelMove;
            panelDown = _panelDown;
            panelUp = _panelUp;

            p = new Panel();
            p.Parent = parent;
            p.Dock = DockStyle.None;
            // Docking to Top stacks controls by z-order, so the panel is brought to front with
            // docking off and then docked, placing each new row below the existing ones.
            p.BringToFront();
            p.Dock = DockStyle.Top;
            p.Height = Tir.TirPanelHeight;
            // Starting at the bottom of the parent's client area keeps the new row after the rows
            // already docked.
            p.Top = parent.ClientSize.Height;
            p.Click += panelClick;
            // Every sub-control's Tag points back to this Tir, so the shared click handlers can
            // find the row from the sender.
            p.Tag = this;

            lInfo = new Label();
            lInfo.Parent = p;
            lInfo.AutoSize = false;
            lInfo.Font = Parameters.SmallFont;
            lInfo.Text = string.Empty;
            lInfo.TextAlign = ContentAlignment.MiddleLeft;
            lInfo.Width = Tir.InfoPanelWidth;
            lInfo.Dock = DockStyle.Left;
            lInfo.BackColor = Color.LightGray;
            lInfo.Click += panelClick;
            lInfo.DoubleClick += panelDblClick;
            lInfo.Tag = this;

            l = new Label();
            l.Parent = p;
            l.AutoSize = false;
            l.Font = Parameters.SmallFont;
            l.Text = string.Format("{0}", tag.ToString("D3"));
            l.TextAlign = ContentAlignment.MiddleLeft;
            l.Width = Tir.InfoTirWidth;
            l.Dock = DockStyle.Left;
            l.BackColor = Color.Silver;
            l.Click += panelClick;
            l.DoubleClick += panelDblClick;
            l.Tag = this;

            pdessin = new Panel();
            pdessin.Parent = p;
            pdessin.Dock = DockStyle.Fill;
            pdessin.Click += panelClick;
            pdessin.Tag = this;

            // Shows only the padded tag until a tool is assigned, because UpdateInfos does nothing
            // while item is null.
            UpdateInfos();
        }
        internal void Select()
        {
            selected = true;
            l.BackColor = Color.LightGray;
            p.BorderStyle = BorderStyle.FixedSingle;
            // Mono recreates the panel on a border change and puts the drawing above the labels
            l.BringToFront(); lInfo.BringToFront();
            p.BackColor = Color.LightGray;
            p.Invalidate();
            p.Refresh();
        }
        internal void Unselect()
        {
            selected = false;
            l.BackColor = Color.Silver;
            p.BorderStyle = BorderStyle.None;
            l.BringToFront(); lInfo.BringToFront();
            p.Invalidate();
            p.Refresh();
            // Restores the alternating row colour, since Select overwrote the panel background
            // with LightGray.
            UpdateBackColor();
        }
        internal void UpdateBackColor()
        {
            // Row parity comes from the vertical position, e.g. Top 46 with height 23 gives row 2,
            // which is even and so Pink.
            p.BackColor = ((p.Top / Tir.TirPanelHeight) & 1) == 1 ? Color.BlanchedAlmond : Color.Pink;
        }
        internal void Assign(ToolBase t)
        {
            item = t;
            t._Tir = this;
            t.Create();
            t.assignHandler(toolClick, panelDown, panelUp, panelMove);
            // Unselect also refreshes the background, so a newly assigned row never starts out
            // highlighted.
            Unselect();
        }

        /// <summary>
        /// Requires item to be set. The tool is hidden when it starts after visuStop or ends before
        /// visuStart, and otherwise it is shown and resized.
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
            if (item!=null && l!=null && lInfo!=null)
            {
                l.Text = string.Format("{0}", item.IndexTir.ToString("D3"));
                lInfo.Text = item.Name;
                lInfo.BackColor = item.isValid() ? Color.LightGray : Color.LightSalmon;
            }

        }


        /// <summary>
        /// Orders rows by the tool's absolute start time. Both rows must have an item assigned.
        /// </summary>
        public int CompareTo(Tir t)
        {
            return this.item.getAbsoluteStart().CompareTo(t.item.getAbsoluteStart());
        }
    }
}
