using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace cyteVik
{
    /// <summary>
    /// An effect fired on a line of the module. The line is fired BombStartBefore ahead of the
    /// effect, so its absolute start comes before its effect start.
    /// </summary>
    public class BombTool : ToolBase
    {
        /// <summary>
        /// Module line 0..599, -1 while not assigned.
        /// </summary>
        public int Ligne { get; set; }

        [XmlIgnore]
        public TimeSpan BombStartBefore { get; set; }

        [Browsable(false), XmlElement("BombStartBefore")]
        public string BombStartBeforeTicks
        {
            get { return Helper.SerializeTimeSpan(BombStartBefore); }
            set { BombStartBefore = Helper.DeserializeTimeSpan(value); }
        }

        public BombTool() : base(Langue.bombTool)
        {
            Ligne = -1;
        }

        protected override Color BarColor { get { return Color.Orange; } }

        internal override bool isValid()
        {
            return Ligne >= 0 && Ligne <= 599;
        }

        internal override TimeSpan getAbsoluteStart()
        {
            return StartTime.Subtract(BombStartBefore);
        }

        internal override string getEffectInfo()
        {
            return Langue.tortefenLine + " " + (Ligne == -1 ? "x" : Ligne.ToString("D3")) + " - " + Langue.selecterPre + " " + Helper.ToNiceTime(BombStartBefore);
        }
    }
}
