using System.Drawing;

namespace cyteVik
{
    /// <summary>
    /// A user action: a simulation or a live show stops here and asks the user before going on.
    /// </summary>
    public class UserTool : ToolBase
    {
        public UserTool() : base(Langue.userTool)
        {
        }

        protected override Color BarColor { get { return Color.Plum; } }

        internal override string getEffectInfo()
        {
            return Langue.expectingUserAction;
        }
    }
}
