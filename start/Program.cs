// The start: plays the host viewer's part. It loads the listing XML named on the command line
// (the sample listing by default) and hands it to the plug-in, whose dialog opens.
using System;
using System.Drawing;
using System.Windows.Forms;
using DetailedTable;
using ExpPrintViewer;

internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        var dox = new EpvXmlDox(args.Length > 0 ? args[0] : "sample-listing.xml");
        new DetailedTablePI().ProcessExpPrintListing(dox, new Point(100, 100));
    }
}
