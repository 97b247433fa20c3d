using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace cyteVik
{
    /// <summary>
    /// One cue of the show, held by a Tir row. Its public properties are what the XML of a
    /// project and of the clipboard carries and what the property grid edits; the bar and the
    /// owning row stay out of both.
    /// </summary>
    public abstract class ToolBase : IDisposable
    {
        internal Tir _Tir;
        internal Panel _pTotal;

        public string Name { get; set; }
        public string Information { get; set; }

        [XmlIgnore]
        public TimeSpan StartTime { get; set; }
        [XmlIgnore]
        public TimeSpan Duration { get; set; }

        [Browsable(false)]
        public int IndexTir { get; set; }

        // TimeSpan ne passe pas par XmlSerializer : les temps voyagent en ticks
        [Browsable(false), XmlElement("StartTime")]
        public string StartTimeTicks
        {
            get { return Helper.SerializeTimeSpan(StartTime); }
            set { StartTime = Helper.DeserializeTimeSpan(value); }
        }

        [Browsable(false), XmlElement("Duration")]
        public string DurationTicks
        {
            get { return Helper.SerializeTimeSpan(Duration); }
            set { Duration = Helper.DeserializeTimeSpan(value); }
        }

        protected ToolBase(string name)
        {
            Name = name;
            Information = string.Empty;
        }

        /// <summary>
        /// Colour of the cue's bar.
        /// </summary>
        protected abstract Color BarColor { get; }

        /// <summary>
        /// Builds the bar in the drawing panel of the owning row; its Tag leads back to the tool.
        /// </summary>
        internal void Create()
        {
            _pTotal = new Panel();
            _pTotal.Parent = _Tir.Pdessin;
            _pTotal.Top = 3;
            _pTotal.Height = Tir.TirPanelHeight - 6;
            _pTotal.Tag = this;
            updateContent();
            UpdateSize();
        }

        internal void assignHandler(EventHandler click, MouseEventHandler down, MouseEventHandler up, MouseEventHandler move)
        {
            _pTotal.Click += click;
            _pTotal.MouseDown += down;
            _pTotal.MouseUp += up;
            _pTotal.MouseMove += move;
        }

        /// <summary>
        /// Places the bar from StartTime to StartTime + Duration at the waveform's scale, the
        /// waveform starting where the row does, left of the drawing panel.
        /// </summary>
        internal void UpdateSize()
        {
            int offset = _Tir.Pdessin.Left;
            int x1 = Math.Max(-offset - 1, Parameters.TimeSpanToPositionEcran(StartTime) - offset);
            int x2 = Math.Min(Parameters.panelWidth + 1, Parameters.TimeSpanToPositionEcran(StartTime.Add(Duration)) - offset);
            _pTotal.Left = x1;
            _pTotal.Width = Math.Max(4, x2 - x1);
        }

        internal void updateContent()
        {
            _pTotal.BackColor = isValid() ? BarColor : Color.LightSalmon;
            _pTotal.BringToFront();
        }

        internal virtual bool isValid()
        {
            return true;
        }

        // l'instant où la commande part
        internal virtual TimeSpan getAbsoluteStart()
        {
            return StartTime;
        }

        internal TimeSpan getAbsoluteEnd()
        {
            return StartTime.Add(Duration);
        }

        // l'instant de l'effet
        internal TimeSpan getEffectStart()
        {
            return StartTime;
        }

        internal abstract string getEffectInfo();

        public void Dispose()
        {
            if (_pTotal != null)
                _pTotal.Dispose();
        }
    }
}
