/*
 * Checks the dialog's output paths on sample-listing.xml: copying the table to the clipboard,
 * writing it to a chosen file, sorting by a column, and refusing empty indent or depth fields with
 * their messages. The expected content comes from names in that listing, such as plan.txt and
 * budget.xlsx.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DetailedTable.Tests
{
    public class PlugInTests
    {
        [Fact]
        public void ListingBecomesTableOnClipboard()
        {
            string message = null, html = null;
            // The clipboard step comes after the confirmation box is answered, so it reads what
            // the copy just placed there.
            Ui.Dialog(
                Ui.Click("DetailedTableForm", "btnClipboard"),
                Ui.Answer(DialogResult.OK, t => message = t),
                () => { html = Clipboard.GetText(); return true; });
            Assert.Equal(Properties.Resources.CopiedNowPaste, message);
            Assert.Contains("<th class=\"DName\">Name</th>", html);
            Assert.Contains("plan.txt", html);
        }

        [Fact]
        public void TableIsWrittenToTheChosenFile()
        {
            var path = Path.Combine(Path.GetTempPath(), "dt-table-test.htm");
            // Deleted first so the wait below cannot be satisfied by a file left from an earlier
            // run.
            File.Delete(path);
            Form form = null;
            // The form is kept for checks after the dialog closes. The last step waits for both
            // the file and the output group to be enabled again.
            Ui.Dialog(
                Ui.Do(f => form = f),
                Ui.Click("DetailedTableForm", "btnFileOutput"),
                Ui.ChooseFile(path),
                Ui.Until(() => File.Exists(path) && Ui.Get<GroupBox>(form, "groupBoxOutputTo").Enabled));
            Assert.Contains("budget.xlsx", File.ReadAllText(path));
            Assert.False(Ui.Get<ProgressBar>(form, "progBar").Visible);
            File.Delete(path);
        }

        [Fact]
        public void TableIsSortedByTheChosenColumnAndDirection()
        {
            string html = null;
            Ui.Dialog(
                Ui.Do(f =>
                {
                    var sort = Ui.Get<ComboBox>(f, "SortCombo");
                    sort.SelectedIndex = sort.FindStringExact("Size");
                    Ui.Get<CheckBox>(f, "chkDescending").Checked = true;
                    Ui.Get<Button>(f, "btnClipboard").PerformClick();
                }),
                Ui.Answer(DialogResult.OK),
                () => { html = Clipboard.GetText(); return true; });
            // Sorting descending by Size must put budget.xlsx ahead of plan.txt. The HTML is
            // passed as the failure message.
            Assert.True(html.IndexOf("budget.xlsx") < html.IndexOf("plan.txt"), html);
        }

        [Fact]
        public void EmptyIndentOrDepthIsRefusedWithItsMessage()
        {
            string indentMessage = null, depthMessage = null;
            Ui.Dialog(
                Ui.Do(f =>
                {
                    Ui.Get<TextBox>(f, "IndentScaling").Text = "";
                    Ui.Get<Button>(f, "btnClipboard").PerformClick();
                }),
                Ui.Answer(DialogResult.OK, t => indentMessage = t),
                Ui.Do(f =>
                {
                    // Indent is set back to 1 so that only the depth is wrong. The empty indent is
                    // tried on the copy button and the empty depth on the save button.
                    Ui.Get<TextBox>(f, "IndentScaling").Text = "1";
                    Ui.Get<TextBox>(f, "txtSubDirDepth").Text = "";
                    Ui.Get<Button>(f, "btnSave").PerformClick();
                }),
                Ui.Answer(DialogResult.OK, t => depthMessage = t));
            Assert.Equal(Properties.Resources.PleaseEnterIndent, indentMessage);
            Assert.Equal(Properties.Resources.PleaseEnterSubDirDepth, depthMessage);
        }
    }
}
