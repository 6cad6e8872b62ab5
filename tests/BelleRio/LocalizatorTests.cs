using System.IO;
using System.Windows.Forms;
using BelleRio.Localization;
using Xunit;

namespace BelleRio.Tests
{
    public class LocalizatorTests
    {
        static Localizator Slovak()
        {
            string dir = Support.ScratchFolder();
            // One key=value pair per line; english.mb is what control names fall back to.
            File.WriteAllText(Path.Combine(dir, "english.mb"), "labelPilot=Pilot name\nError!=Error!\n");
            // Keys may hold spaces and colons, values keep a trailing space, and a backslash is
            // kept as written.
            File.WriteAllText(Path.Combine(dir, "slovak.mb"), "Error!=Chyba!\nAltitude filter value : =Filter výšky : \nlabelPilot=Meno pilota\nback\\slash=riadok\\dva\n");
            var loc = new Localizator(dir);
            loc.SetLanguage("Slovak");
            return loc;
        }

        [Fact]
        public void TranslatesKeysAndReturnsUnknownKeysUnchanged()
        {
            var loc = Slovak();

            Assert.Equal("Slovak", loc.ActualLanguage);
            Assert.Equal("Chyba!", loc.GetLocalizedText("Error!", true));
            Assert.Equal("Chyba!", loc.GetLocalizedText("Error!", false));
            Assert.Equal("Filter výšky : ", loc.GetLocalizedText("Altitude filter value : "));
            Assert.Equal("riadok\\dva", loc.GetLocalizedText("back\\slash", true));
            Assert.Equal("No such key", loc.GetLocalizedText("No such key", true));
            Assert.Equal("", loc.GetLocalizedText("", true));
        }

        [Fact]
        public void ControlNamesFallBackToEnglishAndAMissingLanguageLeavesTexts()
        {
            var loc = Slovak();
            // No file exists for this language, yet it still becomes the actual language.
            loc.SetLanguage("FRENCH");

            Assert.Equal("FRENCH", loc.ActualLanguage);
            Assert.Equal("Pilot name", loc.GetLocalizedText("labelPilot", true));
            // "Error!" is not a control name, so it does not fall back and stays as given.
            Assert.Equal("Error!", loc.GetLocalizedText("Error!", true));
        }

        [Fact]
        public void UpdateTextInControlsTranslatesByNameOrTextAndSwitchesBack()
        {
            var loc = Slovak();
            var form = new Form { Name = "form", Text = "Error!" };
            var group = new GroupBox { Text = "Error!" };
            var label = new Label { Name = "labelPilot", Text = "Pilot" };
            var status = new Label { Text = "Error!" };
            var box = new TextBox { Text = "Error!" };
            group.Controls.Add(label);
            form.Controls.AddRange(new Control[] { group, status, box });

            // With both flags false only the group's text changes: the form title, the label found
            // by name and the text box keep theirs.
            loc.UpdateTextInControls(form, false, false);
            Assert.Equal("Error!", form.Text);
            Assert.Equal("Chyba!", group.Text);
            Assert.Equal("Pilot", label.Text);
            Assert.Equal("Error!", box.Text);

            // Not a key, so it must survive the update.
            status.Text = "SN: 42";
            loc.UpdateTextInControls(form, true, true);
            Assert.Equal("Chyba!", form.Text);
            Assert.Equal("Meno pilota", label.Text);
            Assert.Equal("SN: 42", status.Text);

            // Switching back turns the Slovak texts into English again, including the one set by
            // name.
            loc.SetLanguage("English");
            loc.UpdateTextInControls(form, true, true);
            Assert.Equal("Error!", form.Text);
            Assert.Equal("Error!", group.Text);
            Assert.Equal("Pilot name", label.Text);
        }
    }
}
