using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BelleRio.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowStartsOnTheStartPageWithLocalizedTexts()
        {
            using (var form = Support.MainWindow())
            {
                var tabs = (TabControl)form.Controls.Find("mainTabControlMain", true)[0];
                Assert.Equal("mainTabPageStartPage", tabs.SelectedTab.Name);
                Assert.DoesNotContain(tabs.TabPages.Cast<TabPage>(), p => p.Name == "mainTabPageGoogleEarth");
                Assert.Equal("...", form.Controls.Find("labelRW1", true)[0].Text);

                // Series names come from the language file by the menu items' names.
                var series = (CheckedListBox)form.Controls.Find("showCheckedBoxItems", true)[0];
                Assert.Equal("Show altitude", series.Items[0]);
                Assert.Equal(13, series.Items.Count);
                // Support.MainWindow made a fresh scratch folder the current directory, so a
                // config.alc here can only have been written by this window.
                Assert.True(System.IO.File.Exists("config.alc"));
            }
        }
    }
}
