using System.Linq;
using System.Windows.Forms;
using XenAdmin.DotNetVnc;
using Xunit;

namespace XenAdmin.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartsWithTheRootNodeAndTheRootTabs()
        {
            using (var window = new MainWindow())
            {
                Assert.Single(window.treeView.Nodes);
                Assert.Equal(new[] { "Home", "Logs" },
                    window.TheTabControl.Controls.Cast<TabPage>().Select(t => t.Text).ToArray());
            }
        }

        [Fact]
        public void KeyMapReturnsItsValues()
        {
            Assert.Equal("0d1c", KeyMap.Enter);
            Assert.Equal("$back", KeyMap.Back);
        }
    }
}
