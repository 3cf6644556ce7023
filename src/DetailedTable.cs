/*
 * Holds the settings of a detailed table listing as types built for XmlSerializer, plus the
 * plug-in entry point that shows the table form. CfgDoc is the root: it gathers the column list,
 * indent and full-path flags, size limits, formats, listing options and sort order. The smaller
 * types store their values as XML attributes. DetailedTablePI receives the listing document and
 * opens DetailedTableForm modally at the suggested location.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
        [XmlAttribute]
        public string attrname;
        [XmlAttribute]
        public string caption;
        [XmlAttribute]
        public bool enabled;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild each settings type from
        /// XML; the other types keep one for the same reason.
        /// </summary>
        public column() { }

        public column(string attrname, string caption, bool enabled)
        {
            this.attrname = attrname;
            this.caption = caption;
            this.enabled = enabled;
        }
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

        public Indent() { }

        public Indent(bool Ditem, bool Fitem, double Multiplier)
        {
            this.Ditem = Ditem;
            this.Fitem = Fitem;
            this.Multiplier = Multiplier;
        }
    }

    [Obfuscation(Exclude = true)]
    public class Fullpath
    {
        [XmlAttribute]
        public bool Fitem;
        [XmlAttribute]
        public bool Ditem;

        public Fullpath() { }

        public Fullpath(bool Fitem, bool Ditem)
        {
            this.Fitem = Fitem;
            this.Ditem = Ditem;
        }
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
        [XmlAttribute]
        public bool HideEmptyFolders;
        /// <summary>
        /// One character per map link provider, a space where that provider is off.
        /// </summary>
        [XmlAttribute]
        public string DisplayLatDecAsMapLinks;

        public ListingSettings() { }

        /// <summary>
        /// Parameters follow a different order from the fields, for example NoDirTotals comes
        /// before SkipUnlisted. Positional callers must match this order, or booleans of the same
        /// type are silently swapped.
        /// </summary>
        public ListingSettings(bool OnlyDirs, bool HideDirs, bool HideHeading, bool NoDirTotals, bool SkipUnlisted,
            bool ShowHidden, bool NoDspacer, bool CreateAsLinks, bool UseTitleForName, bool HideEmptyFolders,
            int SubDirDepth, string DisplayLatDecAsMapLinks)
        {
            this.OnlyDirs = OnlyDirs;
            this.HideDirs = HideDirs;
            this.HideHeading = HideHeading;
            this.NoDirTotals = NoDirTotals;
            this.SkipUnlisted = SkipUnlisted;
            this.ShowHidden = ShowHidden;
            this.NoDspacer = NoDspacer;
            this.CreateAsLinks = CreateAsLinks;
            this.UseTitleForName = UseTitleForName;
            this.HideEmptyFolders = HideEmptyFolders;
            this.SubDirDepth = SubDirDepth;
            this.DisplayLatDecAsMapLinks = DisplayLatDecAsMapLinks;
        }
    }

    [Obfuscation(Exclude = true)]
    public class SortBy
    {
        [XmlAttribute]
        public string Column;
        [XmlAttribute]
        public string Type;
        /// <summary>
        /// Marked XmlIgnore because it only reads and writes Type, so the value is serialized once,
        /// as the Type attribute.
        /// </summary>
        [XmlIgnore]
        public string SortType { get => Type; set => Type = value; }
        [XmlAttribute]
        public bool Ascending;

        public SortBy() { }

        /// <summary>
        /// Assigning SortType here sets Type.
        /// </summary>
        public SortBy(string Column, string SortType, bool Ascending)
        {
            this.Column = Column;
            this.SortType = SortType;
            this.Ascending = Ascending;
        }
    }

    [Obfuscation(Exclude = true)]
    public class CfgDoc
    {
        public Collection<column> columns;
        public Indent Indent;
        public long MinFileSize;
        public long MinDirTotalFileSize;
        public long HighMarkSize;
        public long HighDirMarkSize;
        public Fullpath FullPath;
        /// <summary>
        /// XmlElement writes each name as its own repeated CSSFileName element with no wrapper. A
        /// null list writes nothing.
        /// </summary>
        [XmlElement]
        public List<string> CSSFileName = null;
        /// <summary>
        /// CSSFileName seen as a collection; adding to it adds to CSSFileName.
        /// </summary>
        [XmlIgnore]
        public Collection<string> CSSFileNames
        {
            get => CSSFileName == null ? null : new Collection<string>(CSSFileName);
            // The setter copies the given collection into a new list, so later changes to that
            // collection do not reach CSSFileName. Assigning null clears it. The getter also
            // returns null while CSSFileName is null, so callers must check before adding.
            set => CSSFileName = value == null ? null : new List<string>(value);
        }
        public ListingSettings ListingSettings;
        public string TimeFmt;
        public string DateFmt;
        public UInt64 SizeRange;
        public string SizeFmt;
        public SortBy SortBy;
    }

    public class DetailedTablePI : IExpPrintViewerPlugIn1
    {
        [Obfuscation(Exclude = true)]
        public void ProcessExpPrintListing(EpvXmlDox dox, Point SuggestedDisplayLocation)
        {
            DetailedTableForm f = new DetailedTableForm(dox);
            f.Location = SuggestedDisplayLocation;
            // ShowDialog blocks until the form closes. A modal form is not disposed when it
            // closes, so the next line releases it.
            f.ShowDialog();
            f.Dispose();
        }
    }


}
