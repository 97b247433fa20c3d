using System;
using System.Drawing;

namespace cyteVik
{
    /// <summary>
    /// A pause of the run: a simulation or a live show waits Duration here, then goes on.
    /// </summary>
    public class DelayTool : ToolBase
    {
        public DelayTool() : base(Langue.delayTool)
        {
            Duration = TimeSpan.FromSeconds(1);
        }

        protected override Color BarColor { get { return Color.SkyBlue; } }

        internal override string getEffectInfo()
        {
            return Langue.delayTool + " " + Helper.ToNiceTime(Duration);
        }
    }
}
