using System.Drawing;
using System.Windows.Forms;
using ExpPrintViewer;
using Xunit;

namespace DetailedTable.Tests
{
    public class PlugInTests
    {
        [Fact]
        public void ListingBecomesTableOnClipboard()
        {
            string message = null, html = null;
            Ui.Sta(() =>
            {
                Ui.Script(
                    Ui.Click("DetailedTableForm", "btnClipboard"),
                    Ui.Answer(DialogResult.OK, t => message = t),
                    () => { html = Clipboard.GetText(); return true; },
                    Ui.Click("DetailedTableForm", "btnClose"));
                new DetailedTablePI().ProcessExpPrintListing(new EpvXmlDox("sample-listing.xml"), new Point(10, 10));
            });
            Assert.Null(Ui.Failure);
            Assert.Equal(Properties.Resources.CopiedNowPaste, message);
            Assert.Contains("<th class=\"DName\">Name</th>", html);
            Assert.Contains("plan.txt", html);
        }
    }
}
