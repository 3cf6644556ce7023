using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;
using ExpPrintViewer;
using ctlFileSizeLib;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DetailedTable
{
    [Obfuscation(Exclude = true)]
    public class column
    {
        /// <summary>
        /// Written as attributes, not child elements; changing this breaks existing files.
        /// </summary>
        [XmlAttribute]
        public string attrname;
        [XmlAttribute]
        public string caption;
        [XmlAttribute]
        public bool enabled;
    }

    [Obfuscation(Exclude = true)]
    public class Indent
    {
        [XmlAttribute]
        public bool Ditem;
        [XmlAttribute]
        public bool Fitem;
        [XmlAttribute]
        public double Multiplier;
    }

    [Obfuscation(Exclude = true)]
    public class Fullpath
    {
        [XmlAttribute]
        public bool Fitem;
        [XmlAttribute]
        public bool Ditem;
    }

    [Obfuscation(Exclude = true)]
    public class ListingSettings
    {
        [XmlAttribute]
        public bool OnlyDirs;
        [XmlAttribute]
        public bool HideDirs;
        [XmlAttribute]
        public bool HideHeading;
        [XmlAttribute]
        public bool SkipUnlisted;
        [XmlAttribute]
        public int SubDirDepth;
        [XmlAttribute]
        public bool NoDirTotals;
        [XmlAttribute]
        public bool ShowHidden;
        [XmlAttribute]
        public bool NoDspacer;
        [XmlAttribute]
        public bool CreateAsLinks;
        [XmlAttribute]
        public bool UseTitleForName;
    }

    [Obfuscation(Exclude = true)]
    public class SortBy
    {
        [XmlAttribute]
        public string Column;
        [XmlAttribute]
        public string Type;
        [XmlAttribute]
        public bool Ascending;
    }

    /// <summary>
    /// Root of the saved settings, read and written with XmlSerializer; public field names become
    /// element names, so renaming one orphans values in existing settings files.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class CfgDoc
    {
        public List<column> columns;
        public Indent Indent;
        public long MinFileSize;
        public long MinDirTotalFileSize;
        public long HighMarkSize;
        public long HighDirMarkSize;
        public Fullpath FullPath;
        /// <summary>
        /// With [XmlElement] each entry is written as a repeated CSSFileName element with no
        /// wrapping list element.
        /// </summary>
        [XmlElement]
        public List<string> CSSFileName = null;
        public ListingSettings ListingSettings;
        public string TimeFmt;
        public string DateFmt;
        public UInt64 SizeRange;
        public string SizeFmt;
        public SortBy SortBy;
    }

    public class DetailedTablePI : IExpPrintViewerPlugIn1
    {
        /// <summary>
        /// Excluded so the host can find the entry point by its name.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public void ProcessExpPrintListing(EpvXmlDox dox, Point SuggestedDisplayLocation)
        {
            DetailedTableForm f = new DetailedTableForm(dox);
            f.Location = SuggestedDisplayLocation;
            // Modal: the call returns only after the dialog closes.
            f.ShowDialog();
        }
    }


}
