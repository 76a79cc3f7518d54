using System.Windows.Forms;

namespace XenAdmin
{
    /// <summary>
    /// One page of a wizard. The wizard's body is a TabControl with hidden headers, so each step
    /// is a tab page that the wizard selects as the user moves through the steps.
    /// </summary>
    public class XenTabPage : TabPage
    {
        public XenTabPage()
        {
        }
    }
}
