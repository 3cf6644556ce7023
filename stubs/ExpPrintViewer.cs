// Stand-in for the host print-listing viewer's plug-in API (the real host is not here): the
// plug-in interface, the listing document with its XSLT transform, and the transform parameter.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace ExpPrintViewer
{
    /// <summary>What the host calls on a listing plug-in.</summary>
    public interface IExpPrintViewerPlugIn1
    {
        void ProcessExpPrintListing(EpvXmlDox dox, Point SuggestedDisplayLocation);
    }

    /// <summary>A named parameter handed to the listing stylesheet.</summary>
    public class XSLTParam
    {
        internal readonly string Name;
        internal readonly object Value;

        public XSLTParam(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }

    /// <summary>
    /// The host's listing document. The transform applies the stand-in's own plain stylesheet
    /// (Listing.xslt) to the listing XML and writes the HTML to a file or the clipboard.
    /// </summary>
    public class EpvXmlDox
    {
        private readonly XPathDocument m_listing;

        public EpvXmlDox(string listingFile)
        {
            m_listing = new XPathDocument(listingFile);
        }

        public async Task ApplyXsltTransformWithParametersAsync(Collection<XSLTParam> args, IWin32Window owner, bool toFile, CancellationToken ct)
        {
            var html = await Task.Run(() => Transform(args, ct), ct);
            ct.ThrowIfCancellationRequested();
            Output(html, owner, toFile);
        }

        public void ApplyXsltTransformWithParameters(Collection<XSLTParam> args)
        {
            Output(Transform(args, CancellationToken.None), null, true);
        }

        private string Transform(Collection<XSLTParam> args, CancellationToken ct)
        {
            var xslt = new XslCompiledTransform();
            using (var s = typeof(EpvXmlDox).Assembly.GetManifestResourceStream("Listing.xslt"))
            using (var r = XmlReader.Create(s))
                xslt.Load(r);
            var list = new XsltArgumentList();
            foreach (var p in args)
            {
                // A document goes in as a node set; the other values as XPath strings, numbers or booleans.
                list.AddParam(p.Name, "", p.Value is IXPathNavigable n ? n.CreateNavigator() : p.Value ?? "");
            }
            ct.ThrowIfCancellationRequested();
            using (var sw = new StringWriter())
            {
                xslt.Transform(m_listing, list, sw);
                return sw.ToString();
            }
        }

        private static void Output(string html, IWin32Window owner, bool toFile)
        {
            if (!toFile)
            {
                Clipboard.SetText(html);
                return;
            }
            using (var dlg = new SaveFileDialog { Filter = "HTML Files|*.htm;*.html", DefaultExt = "htm" })
            {
                if (dlg.ShowDialog(owner) == DialogResult.OK)
                    File.WriteAllText(dlg.FileName, html);
            }
        }
    }
}
