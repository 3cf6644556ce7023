using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IO = System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Globalization;
using System.Text;
using ExpPrintViewer;
using Microsoft.Win32;

namespace DetailedTable
{
    internal class DetailedTableForm : Form
    {
		private const string sSettingsFilter = "ExpPrint Detailed Table Settings Files|*.dt_settings";
		private const string sCSSFilter = "CSS Files|*.css";

		private static string sEPUserSettingsDirectory =
            Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
            IO.Path.DirectorySeparatorChar +
            "ExpPrint";

        internal const uint ECM_FIRST = 0x1500;
        internal const uint EM_SETCUEBANNER = (ECM_FIRST + 1);
        internal const uint CB_SETCUEBANNER = 0x1703;

        private const string strRegistryKey = "Software\\BelteNo\\ExpPrint";
        private const string strDefaultSettings = "DetailedTemplateDefaultSettings";

        private static string sDefaultCSS_Directory;

        enum AttributeClassification
        {
            None,
            Media,
            Audio,
            Music,
            Image,
            Photo,
            Video,
            TV,
            Document
        }


        /// <summary>
        /// Describes one listing attribute: the XML attribute name, the caption and the XSLT sort
        /// data type ("number" or "text").
        /// </summary>
        class ColumnDefinition
        {
            public string m_sAttrName;
            public string m_sDispName;
            public AttributeClassification m_AttrType;
            public string m_sXSLTSortTypeName;

            public ColumnDefinition(string Attr, AttributeClassification AttrType, string DispName, bool bSortAsNumber)
            {
                m_sAttrName = Attr;
                m_sDispName = DispName;
                m_AttrType = AttrType;
                if(bSortAsNumber)
                    m_sXSLTSortTypeName = "number";
                else
                    m_sXSLTSortTypeName = "text";
            }

            /// <summary>
            /// A definition built this way has no caption and no sort type until the caller sets
            /// them.
            /// </summary>
            public ColumnDefinition(string Attr)
            {
                m_sAttrName = Attr;
                m_AttrType = AttributeClassification.None;
            }
            public override string ToString()
            {
                if (string.IsNullOrEmpty(m_sDispName))
                    return m_sAttrName;
                else
                    return m_sDispName;
            }
        }

        /// <summary>
        /// A master column also records whether it is checked in a fresh column list.
        /// </summary>
        class MasterColumnDefinition : ColumnDefinition
        {
            public bool bDefaultCheckedState;
            public MasterColumnDefinition(bool DefaultCheckState, string Attr, AttributeClassification AttrType, string DispName, bool bSortAsNumber)
                : base(Attr, AttrType, DispName, bSortAsNumber)
            {
                bDefaultCheckedState = DefaultCheckState;
            }
        }

        /// <summary>
        /// The order here sets the default column order, the sort list order and the menu order.
        /// Menu items store their index into this array.
        /// </summary>
        MasterColumnDefinition[] m_MasterColumns = new MasterColumnDefinition[]  
        {
            new MasterColumnDefinition(true,  "Indicator", AttributeClassification.None, "", false),	
            new MasterColumnDefinition(true,  "DName", AttributeClassification.None, "Name", false),	
            new MasterColumnDefinition(true,  "Size", AttributeClassification.None, "Size", true),
            new MasterColumnDefinition(true,  "Type", AttributeClassification.None, "Type", false),     
            new MasterColumnDefinition(true,  "MTime", AttributeClassification.None, "Modified", false),
            new MasterColumnDefinition(false, "CTime", AttributeClassification.None, "Created", false),
            new MasterColumnDefinition(false, "ATime", AttributeClassification.None, "Accessed", false),
            new MasterColumnDefinition(false, "Owner", AttributeClassification.None, "Owner", false),   
            new MasterColumnDefinition(false, "Attrs", AttributeClassification.None, "Attributes", false),   
            new MasterColumnDefinition(false, "Ver", AttributeClassification.None, "Version", true),   
            new MasterColumnDefinition(false, "Crc", AttributeClassification.None, "Crc32", false),
            new MasterColumnDefinition(false, "MD5", AttributeClassification.None, "MD5", false),    
            new MasterColumnDefinition(false, "SHA1", AttributeClassification.None, "SHA-1", false), 
            new MasterColumnDefinition(false, "Title", AttributeClassification.None, "Title", false), 
            new MasterColumnDefinition(false, "Author", AttributeClassification.None, "Author", false),         
            new MasterColumnDefinition(false, "Rating", AttributeClassification.None, "Rating", true),
            new MasterColumnDefinition(false, "SimpleRating", AttributeClassification.None, "Simple Rating", true),         
            new MasterColumnDefinition(false, "Comment", AttributeClassification.None, "Comment", false),          
            new MasterColumnDefinition(false, "DateAcquired", AttributeClassification.None, "Date Acquired", false),          
            new MasterColumnDefinition(false,  "Media_Duration", AttributeClassification.Media, "Duration", true),	
            new MasterColumnDefinition(false,  "Media_Year", AttributeClassification.Media, "Year", true),	
            new MasterColumnDefinition(false,  "Media_DateEncoded", AttributeClassification.Media, "Encoded Date", false),	
            new MasterColumnDefinition(false,  "Media_DateReleased", AttributeClassification.Media, "Release Date", false),	
            new MasterColumnDefinition(false,  "Media_SubTitle", AttributeClassification.Media, "Subtitle", false),	
            new MasterColumnDefinition(false,  "Audio_EncodingBitrate", AttributeClassification.Audio, "Bit Rate", true),	
            new MasterColumnDefinition(false,  "Audio_SampleRate", AttributeClassification.Audio, "Sample Rate", true),	
            new MasterColumnDefinition(false,  "Music_AlbumTitle", AttributeClassification.Music, "Album Title", false),	
            new MasterColumnDefinition(false,  "Music_AlbumArtist", AttributeClassification.Music, "Album Artist", false),	
            new MasterColumnDefinition(false,  "Music_Artist", AttributeClassification.Music, "Artist", false),	
            new MasterColumnDefinition(false,  "Music_BeatsPerMinute", AttributeClassification.Music, "BPM", true),	
            new MasterColumnDefinition(false,  "Music_TrackNumber", AttributeClassification.Music, "Track #", true),	
            new MasterColumnDefinition(false,  "Music_Genre", AttributeClassification.Music, "Genre", false),	
            new MasterColumnDefinition(false,  "Music_Composer", AttributeClassification.Music, "Composer", false),	
            new MasterColumnDefinition(false,  "Video_Director", AttributeClassification.Video, "Director", false),	
            new MasterColumnDefinition(false,  "Video_EncodingBitrate", AttributeClassification.Video, "Encoding Bit Rate", true),	
            new MasterColumnDefinition(false,  "Video_FrameWidth", AttributeClassification.Video, "Frame Width", true),	
            new MasterColumnDefinition(false,  "Video_FrameHeight", AttributeClassification.Video, "Frame Height", true),	
            new MasterColumnDefinition(false,  "Video_FrameRate", AttributeClassification.Video, "Frame Rate", true),	
            new MasterColumnDefinition(false,  "Image_BitDepth", AttributeClassification.Image, "Bit Depth", true),	
            new MasterColumnDefinition(false,  "Image_Dimensions", AttributeClassification.Image, "Dimensions", false),	
            new MasterColumnDefinition(false,  "Image_HorizontalSize", AttributeClassification.Image, "Horiz. Size", true),	
            new MasterColumnDefinition(false,  "Image_VerticalSize", AttributeClassification.Image, "Vert. Size", true),	
            new MasterColumnDefinition(false,  "Photo_DateTaken", AttributeClassification.Photo, "Date Taken", false),	
            new MasterColumnDefinition(false,  "Photo_FocalLengthInFilm", AttributeClassification.Photo, "35mm Focal Length", true),	
            new MasterColumnDefinition(false,  "Photo_ExposureBias", AttributeClassification.Photo, "Exposure Bias", true),	
            new MasterColumnDefinition(false,  "Photo_ExposureProgram", AttributeClassification.Photo, "Exposure Program", false),	
            new MasterColumnDefinition(false,  "Photo_ExposureTimeDenominator", AttributeClassification.Photo, "Exposure Time", true),	
            new MasterColumnDefinition(false,  "Photo_FNumber", AttributeClassification.Photo, "F-stop", true),	
            new MasterColumnDefinition(false,  "Photo_ISOSpeed", AttributeClassification.Photo, "ISO", true),	
            new MasterColumnDefinition(false,  "RecordedTV_EpisodeName", AttributeClassification.TV, "Episode Name", false),	
            new MasterColumnDefinition(false,  "RecordedTV_ProgramDescription", AttributeClassification.TV, "Program Description", false),	
            new MasterColumnDefinition(false,  "Document_DateCreated", AttributeClassification.Document, "Date Created", false),	
            new MasterColumnDefinition(false,  "Document_DatePrinted", AttributeClassification.Document, "Date Printed", false),	
            new MasterColumnDefinition(false,  "Document_DateSaved", AttributeClassification.Document, "Date Saved", false),	
            new MasterColumnDefinition(false,  "Document_LastAuthor", AttributeClassification.Document, "Last Author", false),	
            new MasterColumnDefinition(false,  "Document_LineCount", AttributeClassification.Document, "# Lines", true),	
            new MasterColumnDefinition(false,  "Document_Manager", AttributeClassification.Document, "Manager", false),	
            new MasterColumnDefinition(false,  "Document_RevisionNumber", AttributeClassification.Document, "Revision", false),	
            new MasterColumnDefinition(false,  "Document_Version", AttributeClassification.Document, "Version", false),	
            new MasterColumnDefinition(false,  "Document_WordCount", AttributeClassification.Document, "# Words", true)
        };

        /// <summary>
        /// Braces are doubled because this text is spliced into strings that go through
        /// string.Format. A single brace here would throw a FormatException.
        /// </summary>
        private string sHtmlCommonStyles = @"<style type='text/css'>
        body, table
        {{
            margin:0px;
            font-size: 8pt;
            font-family:Tahoma, Verdana;
            background-color:#FFFFE0;
        }}
        th
        {{
	        text-align: left;
        }}
        th.Size, td.Size
        {{
	        text-align: right;
	        white-space:nowrap;
        }}
        td
        {{
	        vertical-align: top;
        }}
        td, th
        {{
	        padding: 1pt 6pt 1pt 6pt;
        }}
        th
        {{
	        padding-bottom: 3pt;
        }}
        tr.Dtotal td.Size
        {{
        	font-weight:bold;
        }}
        tr.Dtotal td.DName
        {{
	        color: #808080;
	        font-style: italic;
        }}
        tr.Ditem td.DName
        {{
        	font-weight:bold;
        }}
        tr.Dspacer
        {{
        	line-height: 2px;
        }}
      </style>";

        /// <summary>
        /// The CSS directory is static, so each new form resets it to the folder of this module.
        /// The menu items built here keep their index into m_MasterColumns in Tag.
        /// </summary>
        public DetailedTableForm(EpvXmlDox dox)
        {
            sDefaultCSS_Directory = Path.GetDirectoryName(GetType().Module.FullyQualifiedName);
            m_dox = dox;
            InitializeComponent();

            // Create menu items
            for (int i = 0; i < m_MasterColumns.Length; ++i)
            {
                MasterColumnDefinition m = m_MasterColumns[i];
                // Every shown master entry has a name. A null attribute name would produce a menu
                // separator instead of an item.
                if (m.m_sAttrName != null)
                {
                    ToolStripMenuItem t = new ToolStripMenuItem();
                    t.CheckOnClick = true;
                    t.Size = new System.Drawing.Size(202, 22);
                    // Tag holds the index into m_MasterColumns. The ItemClicked and Opened
                    // handlers depend on it.
                    t.Tag = i;
                    t.Name = m.m_sAttrName;
                    ColumnListItem cli = new ColumnListItem(m.m_sAttrName, m.m_AttrType, m.m_sDispName);
                    t.Text = cli.SpecialDisplay;
                    AddColumns.Items.Add(t);
                }
                else
                {
                    System.Windows.Forms.ToolStripSeparator toolStripSeparator1 = new ToolStripSeparator();
 
                    AddColumns.Items.Add(toolStripSeparator1);
                }
            }

            Font = SystemFonts.DialogFont;
        }

		private void btnCSSBrowse_Click(object sender, EventArgs e)
		{
			openFileDialog1.Filter = sCSSFilter;
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				ListPathItem p = new ListPathItem(openFileDialog1.FileName);

				cbStyles.Items.Add(p);
			}
		}

        /// <summary>
        /// Exchanges two entries together with their check states, since assigning Items[] alone
        /// would not carry the check state.
        /// </summary>
        private void SwapListItem(int from, int to)
        {
            // The source state is saved before it is overwritten by the target's state.
            CheckState c = columnsListBox.GetItemCheckState(from);
            DetailedTableForm.ColumnListItem tempItem = (ColumnListItem)(columnsListBox.Items[from]);
            columnsListBox.Items[from] = columnsListBox.Items[to];
            columnsListBox.SetItemCheckState(from, columnsListBox.GetItemCheckState(to));

            columnsListBox.Items[to] = tempItem;
            columnsListBox.SetItemCheckState(to, c);

            columnsListBox.SetSelected(to, true);

            UpdateColumnPreview();
        }
        private void btnColumnUp_Click(object sender, EventArgs e)
        {
            int iSelectedIndex = columnsListBox.SelectedIndex;
            if(iSelectedIndex != -1)
            {
                if (iSelectedIndex != 0)
                    SwapListItem(iSelectedIndex, iSelectedIndex - 1);
            }
            else
            {
                MessageBox.Show("Select a column in the list", Text);
            }
        }

        private void btnColumnDown_Click(object sender, EventArgs e)
        {
            int iSelectedIndex = columnsListBox.SelectedIndex;
            if (iSelectedIndex != -1)
            {
                if (iSelectedIndex < (columnsListBox.Items.Count - 1))
                    SwapListItem(iSelectedIndex, iSelectedIndex + 1);
            }
            else
            {
                MessageBox.Show("Select a column in the list", Text);
            }
        }

        private void EditColumnDisplayName_Click(object sender, EventArgs e)
        {
            ColumnListItem cli = (ColumnListItem)columnsListBox.SelectedItem;
            if (cli != null)
            {
                EditColumnName edit = new EditColumnName();
                edit.txtAttrName.Text = cli.AttrName;
                edit.txtDisplayName.Text = cli.DispName;

                if (edit.ShowDialog() == DialogResult.OK)
                {
                    cli.DispName = edit.txtDisplayName.Text;
                    columnsListBox.SelectedItem = cli;
                    columnsListBox.Invalidate();
                    for (int i = 0; i < SortCombo.Items.Count; ++i)
                    {
                        ColumnDefinition cd = (ColumnDefinition)SortCombo.Items[i];
                        if (cd.m_sAttrName == edit.txtAttrName.Text)
                        {
                            cd.m_sDispName = edit.txtDisplayName.Text;
                            // The item is removed and reinserted so the ComboBox picks up the new
                            // ToString text. Changing the field alone does not redraw the entry.
                            SortCombo.Items.RemoveAt(i);
                            SortCombo.Items.Insert(i, cd);
                            break;
                        }
                    }
                    UpdateColumnPreview();
                }
            }
            else
            {
                MessageBox.Show("Select a column in the list", Text);
            }
        }

        /// <summary>
        /// Fills xmlcfg from the controls. It returns false and focuses the offending box if the
        /// indent or depth text is not numeric, and in that case leaves xmlcfg unfilled.
        /// </summary>
        private bool GetCommonValues(CfgDoc xmlcfg)
        {
            bool bAllOk = true;
            double d;
            // The initial value is only a placeholder, because TryParse overwrites it. A depth is
            // stored only after the text parses.
            int iSubDirDepth = 99;

            // First, validate numeric values
            if (!double.TryParse(IndentScaling.Text, out d))
            {
                bAllOk = false;
                MessageBox.Show("Please enter a value for the indent width", Text);
                IndentScaling.Focus();
            }
            if (bAllOk)
            {
                if (!int.TryParse(txtSubDirDepth.Text, out iSubDirDepth))
                {
                    bAllOk = false;
                    MessageBox.Show("Please enter a value for the sub-directory depth limit", Text);
                    txtSubDirDepth.Focus();
                }
            }
            if (bAllOk)
            {
            	xmlcfg.columns = new List<column>(columnsListBox.Items.Count);
                int i = 0;
                foreach (ColumnListItem cli in columnsListBox.Items)
                {
                    column c = new column();
                    c.attrname = cli.AttrName;
                    c.caption = cli.DispName;
                    // The checked state is read by index, so i has to advance in step with the
                    // enumeration.
                    c.enabled = columnsListBox.GetItemChecked(i);
                    xmlcfg.columns.Add(c);
                    ++i;
                }
                xmlcfg.Indent = new Indent();
                xmlcfg.Indent.Ditem = chkIndentDirs.Checked;
                xmlcfg.Indent.Fitem = chkIndentFiles.Checked;
                xmlcfg.Indent.Multiplier = d;

                xmlcfg.MinFileSize = (long)MinFileSizeParam.FileSize;
                xmlcfg.MinDirTotalFileSize = (long)MinDirSizeParam.FileSize;
                xmlcfg.HighMarkSize = (long)HighFilesParam.FileSize;
                xmlcfg.HighDirMarkSize = (long)HighDirsParam.FileSize;

                xmlcfg.FullPath = new Fullpath();
                xmlcfg.FullPath.Ditem = chkFullNameDir.Checked;
                xmlcfg.FullPath.Fitem = chkFullNameFiles.Checked;
                
                xmlcfg.ListingSettings = new ListingSettings();
                xmlcfg.ListingSettings.OnlyDirs = chkOnlyDirs.Checked;
                xmlcfg.ListingSettings.HideDirs = chkHideDirs.Checked;
                xmlcfg.ListingSettings.HideHeading = chkHideHeading.Checked;
                xmlcfg.ListingSettings.NoDirTotals = chkHideTotals.Checked;
                xmlcfg.ListingSettings.SkipUnlisted = chkSkipUnlisted.Checked;
                xmlcfg.ListingSettings.ShowHidden = !chkHideHidden.Checked;
                xmlcfg.ListingSettings.NoDspacer = chkDspacer.Checked;
                xmlcfg.ListingSettings.CreateAsLinks = chkHyperLinked.Checked;
                xmlcfg.ListingSettings.UseTitleForName = chkUseTitleForName.Checked;
                xmlcfg.ListingSettings.SubDirDepth = iSubDirDepth;

                ColumnDefinition cd = (ColumnDefinition)SortCombo.SelectedItem;
                if (cd != null)
                {
                    xmlcfg.SortBy = new SortBy();
                    xmlcfg.SortBy.Column = cd.m_sAttrName;
                    xmlcfg.SortBy.Type = cd.m_sXSLTSortTypeName;
                    xmlcfg.SortBy.Ascending = !chkDescending.Checked;
                }

                // CSSFileName is only created when at least one style is selected. When none are
                // selected the loop never runs, so the list is not touched.
                if (cbStyles.SelectedItems.Count > 0)
                    xmlcfg.CSSFileName = new List<string>(cbStyles.SelectedItems.Count);
                foreach (ListPathItem lpi in cbStyles.SelectedItems)
                {
                    string s = lpi.GetPath();
                    // change to just filename in case it's in the same directory of root CSS
                    if (Path.GetDirectoryName(s) == sDefaultCSS_Directory)
                        s = Path.GetFileName(s);
                    xmlcfg.CSSFileName.Add(s);
                }

                xmlcfg.TimeFmt = TimeFormatCombo.Text;
                xmlcfg.DateFmt = DateFormatCombo.Text;
                xmlcfg.SizeFmt = cbSizeFormat.Text;
                // Index 0 is the blank entry and maps to 0. Index n above that maps to 1024^(n-1):
                // "bytes" gives 1, "KB" 1024, "MB" 1048576, "GB" 1073741824. This is the inverse
                // of the loop that restores cbSizeRange on load.
                if (cbSizeRange.SelectedIndex > 0)
                {
                    xmlcfg.SizeRange = 1;
                    // The loop starts at 1, so "bytes" (index 1) keeps the multiplier at 1 and
                    // each later entry adds one factor of 1024.
                    for (int j = 1; j < cbSizeRange.SelectedIndex; ++j)
                    {
                        xmlcfg.SizeRange *= 1024;
                    }
                }
                else
                    xmlcfg.SizeRange = 0;
            }
            return bAllOk;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            CfgDoc xmlcfg = new CfgDoc();
            
            if(GetCommonValues(xmlcfg))
            {
                saveFileDialog1.Filter = sSettingsFilter;
                saveFileDialog1.InitialDirectory = sEPUserSettingsDirectory;
                // fn stays null if the dialog is cancelled. PopulateSettingsList then falls back
                // to the current selection.
                string fn = null;
                if(saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    fn = saveFileDialog1.FileName;
                    try
                    {
                        using (StreamWriter sw = new StreamWriter(fn))
                        {
                            XmlSerializer xmls = new XmlSerializer(typeof(CfgDoc));
                            xmls.Serialize(sw, xmlcfg);
                        }
                    }
                    catch (InvalidOperationException ex)
                    {
                        MessageBox.Show(ex.ToString(), Text);
                    }
                }
                // Update the settings drop-down list
                PopulateSettingsList(fn);
            }
        }

        private void LoadAndPopulateFormFromSettingsFile(string xmlcfgfname)
        {
            CfgDoc xmlcfg = new CfgDoc();
            try
            {
                using (XmlReader xmls = XmlReader.Create(xmlcfgfname))
                {
                    XmlSerializer reader = new XmlSerializer(typeof(CfgDoc));
                    xmlcfg = (CfgDoc)reader.Deserialize(xmls);
                }

                columnsListBox.Items.Clear();
                // The columns list is rebuilt from the file. Each attribute's classification is
                // taken from the master table and falls back to None for unknown names.
                foreach (column c in xmlcfg.columns)
                {
                    AttributeClassification AtrCl = AttributeClassification.None;
                    foreach (MasterColumnDefinition m in m_MasterColumns)
                    {
                        if (m.m_sAttrName == c.attrname)
                        {
                            AtrCl = m.m_AttrType;
                            break;
                        }
                    }
                    ColumnListItem cli = new ColumnListItem(c.attrname, AtrCl, c.caption);
                    int i = columnsListBox.Items.Add(cli);
                    columnsListBox.SetItemChecked(i, c.enabled);
                    if (!string.IsNullOrEmpty(cli.DispName))
                    {
                        // Make sure the sort dropdown uses the caption for this attribute
                        for (i = 0; i < SortCombo.Items.Count; ++i)
                        {
                            ColumnDefinition cd = (ColumnDefinition)SortCombo.Items[i];
                            if (cd.m_sAttrName == cli.AttrName)
                            {
                                cd.m_sDispName = cli.DispName;
                                // Removing and reinserting forces the ComboBox to show the updated
                                // caption.
                                SortCombo.Items.RemoveAt(i);
                                SortCombo.Items.Insert(i, cd);
                                break;
                            }
                        }
                    }
                }
                UpdateColumnPreview();

                if (xmlcfg.Indent != null)
                {
                    chkIndentDirs.Checked = xmlcfg.Indent.Ditem;
                    chkIndentFiles.Checked = xmlcfg.Indent.Fitem;
                    // "F" uses the current culture, so the text parses again with double.TryParse
                    // in that same culture.
                    IndentScaling.Text = xmlcfg.Indent.Multiplier.ToString("F", CultureInfo.CurrentCulture);
                }

                // Saved sizes are longs and are cast to ulong here. GetCommonValues casts them
                // back to long when saving.
                MinFileSizeParam.FileSize = (ulong)xmlcfg.MinFileSize;
                MinDirSizeParam.FileSize = (ulong)xmlcfg.MinDirTotalFileSize;
                HighFilesParam.FileSize = (ulong)xmlcfg.HighMarkSize;
                HighDirsParam.FileSize = (ulong)xmlcfg.HighDirMarkSize;

                if (xmlcfg.FullPath != null)
                {
                    chkFullNameDir.Checked = xmlcfg.FullPath.Ditem;
                    chkFullNameFiles.Checked = xmlcfg.FullPath.Fitem;
                }

                cbStyles.ClearSelected();
                if (xmlcfg.CSSFileName != null)
                {
                    foreach (string s in xmlcfg.CSSFileName)
                    {
                        // Saved names are matched against the displayed style names, which have no
                        // extension. A relative name that finds no match is dropped, while a
                        // rooted path is added as a new entry.
                        int j = cbStyles.FindStringExact(IO.Path.GetFileNameWithoutExtension(s));
                        if (j != -1)
                        {
                            cbStyles.SetSelected(j, true);
                        }
                        else
                        {
                            // Only rooted paths are re-added, because a bare file name can't be
                            // resolved to a location on its own.
                            if (Path.IsPathRooted(s))
                            {
                                ListPathItem lpi = new ListPathItem(s);
                                j = cbStyles.Items.Add(lpi);
                                cbStyles.SetSelected(j, true);
                            }
                        }
                    }
                }
                if (xmlcfg.ListingSettings != null)
                {
                    chkOnlyDirs.Checked = xmlcfg.ListingSettings.OnlyDirs;
                    chkHideDirs.Checked = xmlcfg.ListingSettings.HideDirs;
                    chkHideHeading.Checked = xmlcfg.ListingSettings.HideHeading;
                    chkHideTotals.Checked = xmlcfg.ListingSettings.NoDirTotals;
                    chkSkipUnlisted.Checked = xmlcfg.ListingSettings.SkipUnlisted;
                    txtSubDirDepth.Text = xmlcfg.ListingSettings.SubDirDepth.ToString(CultureInfo.CurrentCulture);
                    chkHideHidden.Checked = !xmlcfg.ListingSettings.ShowHidden;
                    chkDspacer.Checked = xmlcfg.ListingSettings.NoDspacer;
                    chkHyperLinked.Checked = xmlcfg.ListingSettings.CreateAsLinks;
                    chkUseTitleForName.Checked = xmlcfg.ListingSettings.UseTitleForName;
                }

                if (xmlcfg.SortBy != null)
                {
                    if (xmlcfg.SortBy.Column != null)
                    {
                        int iIndex = 0;
                        foreach (ColumnDefinition cd in SortCombo.Items)
                        {
                            if (cd.m_sAttrName == xmlcfg.SortBy.Column)
                                break;
                            ++iIndex;
                        }
                        // The loop index equals Items.Count only when no entry matched the saved
                        // sort column.
                        if (iIndex != SortCombo.Items.Count)
                        {
                            SortCombo.SelectedIndex = iIndex;
                        }
                        else
                        {   // handle the case of a sort attr without a corresponding item in the SortCombo
                            // An unknown sort attribute gets a placeholder entry, so the saved
                            // column and its sort type survive another save.
                            ColumnDefinition cd = new ColumnDefinition(xmlcfg.SortBy.Column);
                            cd.m_sDispName = xmlcfg.SortBy.Column;
                            cd.m_sXSLTSortTypeName = xmlcfg.SortBy.Type;
                            iIndex = SortCombo.Items.Add(cd);
                            SortCombo.SelectedIndex = iIndex;
                        }
                    }
                    chkDescending.Checked = !xmlcfg.SortBy.Ascending;
                }

                TimeFormatCombo.Text = xmlcfg.TimeFmt;
                DateFormatCombo.Text = xmlcfg.DateFmt;
                cbSizeFormat.Text = xmlcfg.SizeFmt;
                ulong iDiv = xmlcfg.SizeRange;
                int idx = 0;
                // Counts how many times SizeRange divides by 1024 before reaching zero, capped at
                // 5 steps, to recover the dropdown index. 1 gives index 1, 1024 gives 2, 1048576
                // gives 3. A stored 0 gives index 0.
                for (; idx <= 4 && iDiv != 0; iDiv /= 1024, ++idx) ;
                cbSizeRange.SelectedIndex = idx;
            }
            catch (InvalidOperationException ex)
            {
            	string strMsg = string.Format(CultureInfo.CurrentCulture,
            		"{0}\r\n{1}",
            		xmlcfgfname,
            		ex.InnerException != null ? ex.InnerException.Message : "");
                MessageBox.Show(strMsg, ex.Message);
            }
            catch (FileNotFoundException noff)
            {
                MessageBox.Show(noff.Message, Text);
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = sSettingsFilter;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string xmlcfgfname = openFileDialog1.FileName;
                LoadAndPopulateFormFromSettingsFile(xmlcfgfname);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        [SuppressMessage("Microsoft.Design", "CA1031")]
        private void Process_Click(object sender, EventArgs e)
        {
            try
            {
                CfgDoc xmlcfg = new CfgDoc();
                if (GetCommonValues(xmlcfg))
                {
                    using (StWaitCursor dummyVar1 = new StWaitCursor()) // change the mouse cursor during our parameter settings
                    {
                        Collection<XSLTParam> xParams = new Collection<XSLTParam>();

                        xParams.Add(new XSLTParam("gMinFileSize", xmlcfg.MinFileSize));

                        xParams.Add(new XSLTParam("gMinDirTotal", xmlcfg.MinDirTotalFileSize));
                        xParams.Add(new XSLTParam("gHighSize", xmlcfg.HighMarkSize));
                        xParams.Add(new XSLTParam("gHighDirSize", xmlcfg.HighDirMarkSize));

                        // These dereferences assume GetCommonValues has filled Indent, FullPath
                        // and ListingSettings. It always does when it returns true.
                        xParams.Add(new XSLTParam("gIndentMultiplier", xmlcfg.Indent.Multiplier));
                        xParams.Add(new XSLTParam("gIncIndentDirs", xmlcfg.Indent.Ditem));
                        xParams.Add(new XSLTParam("gIncIndentFiles", xmlcfg.Indent.Fitem));

                        xParams.Add(new XSLTParam("gFullPathForDirs", xmlcfg.FullPath.Ditem));
                        xParams.Add(new XSLTParam("gFullPathForFiles", xmlcfg.FullPath.Fitem));

                        xParams.Add(new XSLTParam("gOnlyListDirs", xmlcfg.ListingSettings.OnlyDirs));
                        xParams.Add(new XSLTParam("gHideDirs", xmlcfg.ListingSettings.HideDirs));
                        xParams.Add(new XSLTParam("gHideHeading", xmlcfg.ListingSettings.HideHeading));
                        xParams.Add(new XSLTParam("gNoDtotal", xmlcfg.ListingSettings.NoDirTotals));
                        xParams.Add(new XSLTParam("gSkipUnlisted", xmlcfg.ListingSettings.SkipUnlisted));
                        xParams.Add(new XSLTParam("gShowHidden", xmlcfg.ListingSettings.ShowHidden));
                        xParams.Add(new XSLTParam("gNoDspacer", xmlcfg.ListingSettings.NoDspacer));
                        xParams.Add(new XSLTParam("gCreateAsLinks", xmlcfg.ListingSettings.CreateAsLinks));
                        xParams.Add(new XSLTParam("gUseTitleAsName", xmlcfg.ListingSettings.UseTitleForName));

                        // The column list is serialized with a "columns" root and then loaded into
                        // an XPathDocument. This lets the transform read the column order and
                        // enabled flags as a node-set instead of a string.
                        StringBuilder sbCfgAttOrder = new StringBuilder();
                        XmlWriterSettings xws = new XmlWriterSettings();
                        xws.OmitXmlDeclaration = true;
                        xws.Encoding = Encoding.ASCII;
                        using(XmlWriter xmlWriter = XmlWriter.Create(sbCfgAttOrder, xws))
                        {
                            XmlRootAttribute columnsRoot = new XmlRootAttribute("columns");
                            XmlSerializer xmls = new XmlSerializer(typeof(List<column>), columnsRoot);
                            xmls.Serialize(xmlWriter, xmlcfg.columns);
                            // make sure cfgAttOrder is up-to-date
                            xmlWriter.Flush();
                        }
                        string s = sbCfgAttOrder.ToString();
                        using (StringReader sr = new StringReader(s))
                        {
                            XPathDocument xpDoc = new XPathDocument(sr);
                            xParams.Add(new XSLTParam("gCfgAttOrderP", xpDoc.CreateNavigator()));
                        }

                        xParams.Add(new XSLTParam("gDepthLimit", xmlcfg.ListingSettings.SubDirDepth));
                        // SortBy is null when no sort column is selected. In that case no sort
                        // parameters are passed at all.
                        if (xmlcfg.SortBy != null)
                        {
                            xParams.Add(new XSLTParam("gSortAttribute", xmlcfg.SortBy.Column));
                            xParams.Add(new XSLTParam("gSortType", xmlcfg.SortBy.Type));
                            xParams.Add(new XSLTParam("gSortDirection", xmlcfg.SortBy.Ascending ? "ascending" : "descending"));
                        }

                        // Work out CSS file names
                        XmlDocument xmlCSSFiles = new XmlDocument();
                        using (XmlWriter xw = xmlCSSFiles.CreateNavigator().AppendChild())
                        {
                            xw.WriteStartElement("CSSFiles");
                            // Always include the default base style
                            string fn = Path.Combine(sDefaultCSS_Directory, "DefaultTableBaseCss.csd");
                            Uri uri = ExpPrintViewer.NativeMethods.UrlFromPath(fn);
                            xw.WriteElementString("CSSFileName", uri.ToString());
                            foreach (ListPathItem lpi in cbStyles.SelectedItems)
                            {
                                string s1 = lpi.GetPath();
                                Uri uri1 = ExpPrintViewer.NativeMethods.UrlFromPath(s1);
                                xw.WriteElementString("CSSFileName", uri1.ToString());
                            }
                            xw.WriteEndElement();
                        }
                        xParams.Add(new XSLTParam("gCssFile", xmlCSSFiles));


                        xParams.Add(new XSLTParam("gDateFmt", xmlcfg.DateFmt));
                        xParams.Add(new XSLTParam("gTimeFmt", xmlcfg.TimeFmt));
                        // The size format is passed only when it is non-empty. Otherwise the
                        // transform keeps its own default for the parameter.
                        if (!string.IsNullOrEmpty(xmlcfg.SizeFmt))
                        {
                            xParams.Add(new XSLTParam("gSizeFmt", xmlcfg.SizeFmt));
                        }
                        xParams.Add(new XSLTParam("gSizeDiv", xmlcfg.SizeRange));

                        m_dox.ApplyXsltTransformWithParameters(xParams);
                    } // StWaitCursor
                } // GetCommonValues
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Text);
            }
        }

        private void DetaledTableForm_Load(object sender, EventArgs e)
        {
			btnEditStyleSheet.FlatStyle = FlatStyle.System;
			// Shows the elevation shield on the edit button, because the editor is started with
			// the "runas" verb.
			NativeMethods.SendMessage(new HandleRef(this, btnEditStyleSheet.Handle), 0x160C /* BCM_SETSHIELD */, IntPtr.Zero, (IntPtr)1);
            // Populate CSS in a combo box
            string[] sFiles = Directory.GetFiles(sDefaultCSS_Directory, "*.css");
            foreach (string s in sFiles)
            {
                ListPathItem lpi = new ListPathItem(s);
                cbStyles.Items.Add(lpi);
            }

            // Populate the sortbox
            foreach (ColumnDefinition cd in m_MasterColumns)
            {
                if (cd.m_sAttrName != null)
                {
                    SortCombo.Items.Add(cd);
                }
            }

            // Populate the columns item list
            columnsListBox.DisplayMember = "SpecialDisplay";
            foreach (MasterColumnDefinition cd in m_MasterColumns)
            {
                if (cd.m_sAttrName != null)
                {
                    ColumnListItem cli = new ColumnListItem(cd.m_sAttrName, cd.m_AttrType, cd.m_sDispName);
                    int i = columnsListBox.Items.Add(cli);
                    columnsListBox.SetItemChecked(i, cd.bDefaultCheckedState);
                }
            }

            // The cue banner text shows only while the combo box has no selection.
            NativeMethods.SendMessage(new HandleRef(cbSettings, cbSettings.Handle), CB_SETCUEBANNER, IntPtr.Zero, "This list will show any settings that you've previously saved");
            {
                // Populate Settings list (which also populates last chosen option)
                string strSavedFileName;
                using (RegistryKey k = Registry.CurrentUser.OpenSubKey(strRegistryKey))
                {
                    if (k != null)
                        strSavedFileName = (string)k.GetValue(strDefaultSettings);
                    else
                        strSavedFileName = null;
                }

                // Loading the list may select the saved default, which in turn fills the form.
                // Zero files means there is nothing to load.
                if (PopulateSettingsList(strSavedFileName) == 0)
                {
                    // No current settings, focus on process button
                    this.ActiveControl = Process;
                }
                NativeMethods.SendMessage(new HandleRef(TimeFormatCombo, TimeFormatCombo.Handle), CB_SETCUEBANNER, IntPtr.Zero, "Default regional format");
                NativeMethods.SendMessage(new HandleRef(DateFormatCombo, DateFormatCombo.Handle), CB_SETCUEBANNER, IntPtr.Zero, "Default regional format");
                NativeMethods.SendMessage(new HandleRef(cbSizeFormat, cbSizeFormat.Handle), CB_SETCUEBANNER, IntPtr.Zero, "Default regional format");

                // The indent defaults to 1.0 after any loaded settings have been applied. It
                // overwrites the multiplier a default settings file set.
                IndentScaling.Text = 1.0.ToString("F", CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Rebuilds the settings list from every *.dt_settings file in the user's folder and
        /// selects the entry whose path equals strSavedFileName. If that name is empty, the current
        /// selection is kept. Returns the number of files found.
        /// </summary>
        private int PopulateSettingsList(string strSavedFileName)
        {
            int iItems = 0;
            // The current selection is captured before Clear discards it.
            if (string.IsNullOrEmpty(strSavedFileName) )
            {
                ListPathItem lpiCurrSel = (ListPathItem)cbSettings.SelectedItem;
                if (lpiCurrSel != null)
                {
                    strSavedFileName = lpiCurrSel.GetPath();
                }
            }

            cbSettings.Items.Clear();
            // The folder is created first so the enumeration below finds it even on first use.
            Directory.CreateDirectory(sEPUserSettingsDirectory);
            try
            {
                string[] sFiles = Directory.GetFiles(sEPUserSettingsDirectory, "*.dt_settings");
                int iDefaultIndex = -1;
                foreach (string fn in sFiles)
                {
                    ListPathItem lpi = new ListPathItem(fn);
                    int idx = cbSettings.Items.Add(lpi);
                    if (!string.IsNullOrEmpty(strSavedFileName))
                    {
                        if (strSavedFileName == fn)
                            iDefaultIndex = idx;
                    }
                    ++iItems;
                }
                // Setting the index to -1 leaves nothing selected when the saved name isn't found.
                // A real index raises SelectedIndexChanged, which loads that file.
                if (sFiles.Length > 0)
                    cbSettings.SelectedIndex = iDefaultIndex;
            }
            catch (DirectoryNotFoundException)
            {
            	string msg = string.Format(CultureInfo.CurrentCulture, "The settings directory '{0}' doesn't appear to exist. Your settings must be stored in this directory.", sEPUserSettingsDirectory);
                MessageBox.Show(msg, Text);
            }

            return iItems;
        }

        /// <summary>
        /// This handler also fires when the list is repopulated programmatically. A selection
        /// change loads the chosen file straight into the form.
        /// </summary>
        private void cbSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListPathItem lpi = (ListPathItem)cbSettings.SelectedItem;
            LoadAndPopulateFormFromSettingsFile(lpi.GetPath());
        }

        /// <summary>
        /// Toggles a master column. If it is already listed it is removed, otherwise it is inserted
        /// checked after the current selection.
        /// </summary>
        private void AddColumns_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag != null)
            {
                int i = (int)e.ClickedItem.Tag;
                string sDisplayName = m_MasterColumns[i].m_sDispName;
                string sAttrName = m_MasterColumns[i].m_sAttrName;
                AttributeClassification acl = m_MasterColumns[i].m_AttrType;
                int j = 0;
                foreach (ColumnListItem cli in columnsListBox.Items)
                {
                    if (cli.AttrName == sAttrName)
                        break;
                    ++j;
                }
                if (j < columnsListBox.Items.Count)
                {
                    // remove it
                    columnsListBox.Items.RemoveAt(j);
                    UpdateColumnPreview();
                }
                else
                {
                    // add it
                    ColumnListItem cli = new ColumnListItem(sAttrName, acl, sDisplayName);
                    j = columnsListBox.SelectedIndex;
                    // With no selection, SelectedIndex is -1, so the new column is inserted at the
                    // top.
                    columnsListBox.Items.Insert(j + 1, cli);
                    columnsListBox.SetItemChecked(j + 1, true);
                }
            }
        }

        /// <summary>
        /// Syncs each menu check mark with whether that attribute is currently listed.
        /// </summary>
        private void AddColumns_Opened(object sender, EventArgs e)
        {
            foreach (ToolStripItem tsi in AddColumns.Items)
            {
                ToolStripMenuItem tsmi = tsi as ToolStripMenuItem;
                if (tsmi != null)
                {
                    int i = (int)tsmi.Tag;
                    string strAttr = m_MasterColumns[i].m_sAttrName;
                    bool bFound = false;
                    foreach (ColumnListItem cli in columnsListBox.Items)
                    {
                        if (cli.AttrName == strAttr)
                        {
                            bFound = true;
                            break;
                        }
                    }
                    tsmi.Checked = bFound;
                }
            }
        }

        private void btnEditStyleSheet_Click(object sender, EventArgs e)
        {
            ListPathItem lpi = (ListPathItem)cbStyles.SelectedItem;
            if (lpi != null)
            {
                string fn = lpi.GetPath();
                string progFN = NativeMethods.GetAssociation(fn);
                if (string.IsNullOrEmpty(progFN))
                    progFN = "notepad.exe"; // fallback to notepad if no association found.

                // Start the editor with the "runas" verb so that it can be elevated
                ProcessStartInfo pi = new ProcessStartInfo();
                // "runas" asks for elevation so files in a protected install folder can be saved.
                pi.Verb = "runas";
                pi.FileName = progFN;
                // The path is quoted so the editor receives paths with spaces as a single
                // argument.
                pi.Arguments = '\"' + fn + '\"';
                try
                {
                    System.Diagnostics.Process.Start(pi);
                }
                catch (System.ComponentModel.Win32Exception winex)
                {
                    // 1223 == The operation was canceled by the user.
                    if (winex.NativeErrorCode != 1223)
                        throw;
                }
            }
            else
            {
                MessageBox.Show("Select a style from the list", Text);
            }
        }

        /// <summary>
        /// Shows a file by its name without extension while keeping the full path for loading.
        /// </summary>
        class ListPathItem
        {
            private string m_sFullPath;
            private string m_sDisplayName;

            public ListPathItem(string sPath)
            {
                m_sFullPath = sPath;
                m_sDisplayName = Path.GetFileNameWithoutExtension(sPath);
            }
            public override string ToString()
            {
                return m_sDisplayName;
            }

            public string GetPath()
            {
                return m_sFullPath;
            }
        }
        /// <summary>
        /// An empty caption displays as "[attr]". SpecialDisplay prefixes the classification for
        /// all types except None.
        /// </summary>
        class ColumnListItem
        {
            public string AttrName;
            public string DispName;
            public AttributeClassification m_AttrType;

            public override string ToString()
            {
                if (string.IsNullOrEmpty(DispName))
                    return '[' + AttrName + ']';
                else
                    return DispName;
            }
            public string SpecialDisplay
            {
                get
                {
                    switch (m_AttrType)
                    {
                        case AttributeClassification.None:
                            return ToString();
                    	case AttributeClassification.Audio:
                        case AttributeClassification.Media:
                        case AttributeClassification.Music: 
                        case AttributeClassification.Image:
                        case AttributeClassification.Photo:
                        case AttributeClassification.Video:
                        case AttributeClassification.TV: 
                        case AttributeClassification.Document:
                        default:
                            return m_AttrType.ToString() + ": " + ToString();
                    }
                }
            }
            public ColumnListItem(string Attr, AttributeClassification AttrType, string Name)
            {
                AttrName = Attr;
                m_AttrType = AttrType;
                DispName = Name;
            }
        }

		#region StWaitCursor
		/// <summary>
		/// Shows the wait cursor for the lifetime of a using block and restores the previous cursor
		/// on Dispose.
		/// </summary>
		class StWaitCursor : IDisposable
		{
			private Cursor m_CurrCursor;

			public StWaitCursor()
			{
				m_CurrCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
			}

			public void Dispose()
			{
				Cursor.Current = m_CurrCursor;
				GC.SuppressFinalize(this);
			}
		}
		#endregion

        /// <summary>
        /// Joins the captions of checked columns with " | ". Unchecked columns are skipped.
        /// </summary>
        private void UpdateColumnPreview()
        {
            string s = "";
            int i = 0;
            foreach (ColumnListItem cli in columnsListBox.Items)
            {
                if (columnsListBox.GetItemChecked(i))
                {
                    if (s.Length > 0)
                        s += " | ";
                    if (!string.IsNullOrEmpty(cli.DispName))
                        s += cli.DispName; // custom name
                    else
                        s += cli.ToString();
                 }
                ++i;
            }
            ColPreview.Text = s;
        }
        /// <summary>
        /// ItemCheck fires before CheckedListBox applies the new state. The short timer defers the
        /// preview until GetItemChecked returns the updated value.
        /// </summary>
        private void columnsListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            UpdateColumnPreview();
        }

        private void CreateIndentPreviewText()
        {
            double d;
            if (!double.TryParse(IndentScaling.Text, out d))
            {
                d = 0.0;
            }
            // Each level adds the folder indent and then the file indent, so the offsets add up.
            // With d = 1.5 and both boxes checked, the values are dir1 1.5, file_for_1 3, dir2 4.5
            // and file_for_Dir2 6 em.
            double dDirs = (chkIndentDirs.Checked) ? d : 0;
            double dFiles = (chkIndentFiles.Checked) ? d : 0;
            double dir1        = dDirs;
			double file_for_1  = dir1 + dFiles;
            double dir2        = file_for_1 + dDirs;
            double file_for_Dir2 = dir2 + dFiles;

            string strHTML =
@"<html>
<head>
    <title>ExpPrint Indent Preview Listing</title>" + sHtmlCommonStyles +
@"</head>
<body>
    <table>
      <tr class='Ditem'>
      <td class='DName' style='padding-left:{0}em;'>Directory 1</td>
      </tr>
      <tr class='odd Hide Fitem'>
        <td class='DName' style='padding-left:{1}em;'>File 1</td>
      </tr>
      <tr class='odd Hide Fitem'>
        <td class='DName' style='padding-left:{1}em;'>File 2</td>
      </tr>
      <tr class='Dtotal'>
        <td class='DName' style='padding-left:{1}em;'>Totals for Directory 1</td>
      </tr>
      <tr class='Dspacer'>
        <td colspan='1'>&nbsp;</td>
      </tr>
      <tr class='Ditem'>
        <td class='DName' style='padding-left:{2}em;'>Directory 2</td>
      </tr>
      <tr class='even Fitem'>
        <td class='DName' style='padding-left:{3}em;'>File 3</td>
      </tr>
      <tr class='odd Fitem'>
        <td class='DName' style='padding-left:{3}em;'>File 4</td>
      </tr>
      <tr class='Dtotal'>
        <td class='DName' style='padding-left:{3}em;'>Totals for Directory 2</td>
      </tr>
      <tr class='Dspacer'>
        <td colspan='1'>&nbsp;</td>
      </tr>
   </table>
</body>
</html>";
            // The invariant culture keeps the decimal point as '.' in the CSS em values, even
            // where the user's culture writes a comma.
            Preview.DocumentText = string.Format(CultureInfo.InvariantCulture, strHTML, dir1, file_for_1, dir2, file_for_Dir2);
        }

        private void chkIndentDirs_CheckedChanged(object sender, EventArgs e)
        {
            CreateIndentPreviewText();
        }

        private void chkIndentFiles_CheckedChanged(object sender, EventArgs e)
        {
            CreateIndentPreviewText();
        }

        private void IndentScaling_TextChanged(object sender, EventArgs e)
        {
            CreateIndentPreviewText();
        }

        private void UpdateHidePreviewText()
        {
            string strTHRow =
@"<thead>
                            <tr>
                              <th class='DName'>Name</th>
                              <th class='Size'>Size </th>
                              <th class='Type'>Type</th>
                              <th class='Attrs'>Attribs</th>
                            </tr>
                          </thead>";

            string strDir1 =
@"<tr class='Ditem'>
                    <td class='DName' style='padding-left:0em;'>Directory 1</td>
                    <td class='Size'>113.53 KB</td>
                    <td class='Type'>File folder</td>
                    <td class='Attrs'></td>
                  </tr>";

            string strDir2 =
@"<tr class='Ditem'>
                    <td class='DName'' style='padding-left:1em;'>Directory 2</td>
                    <td class='Size'>749.35 KB</td>
                    <td class='Type'>File folder</td>
                    <td class='Attrs'></td>
                  </tr>";

            string strLowFiles =
@"<tr class='odd Fitem'>
                    <td class='DName' style='padding-left:1em;'>File 1</td>
                    <td class='Size'>10.50 KB</td>
                    <td class='Type'>File 1 Type</td>
                    <td class='Attrs'>A</td>
                  </tr>
                  <tr class='even Fitem'>
                    <td class='DName' style='padding-left:1em;'>File 2</td>
                    <td class='Size'>14.50 KB</td>
                    <td class='Type'>File 2 Type</td>
                    <td class='Attrs'></td>
                  </tr>";

            string strHiddenFile =
@"<tr class='odd Hide Fitem'>
                    <td class='DName' style='padding-left:1em;'>A1.doc</td>
                    <td class='Size'>20.00 KB</td>
                    <td class='Type'>Word Document</td>
                    <td class='Attrs'>H</td>
                  </tr>";

            string strHighFiles =
@"<tr class='Hi odd Fitem'>
                    <td class='DName'' style='padding-left:2em;'>Picture 001.jpg</td>
                    <td class='Size'>688.83 KB</td>
                    <td class='Type'>JPEG image</td>
                    <td class='Attrs'>A</td>
                  </tr>
                  <tr class='even Fitem'>
                    <td class='DName'' style='padding-left:2em;'>email.msg</td>
                    <td class='Size'>43.50 KB</td>
                    <td class='Type'>Email</td>
                    <td class='Attrs'></td>
                  </tr>";

            string strTotalDir1 =
@"<tr class='Dtotal'>
                    <td class='DName'' style='padding-left:1em;'>Directory 1<br>2 File(s), 5 Folder(s)<br>Hidden: 1 File(s)</td>
                    <td class='Size'>5.94 MB</td>
                    <td></td>
                  </tr>";

            string strTotalDir2 =
@"<tr class='Dtotal'>
                    <td class='DName'' style='padding-left:2em;'>Directory 2<br>2 File(s), 1 Folder(s)</td>
                    <td class='Size'>749.37 KB</td>
                    <td></td>
                  </tr>";

            string strSpacer =
@"<tr class='Dspacer'>
                    <td colspan='3'>&nbsp;</td>
                  </tr>";

            // The ten placeholders are filled in the order of the rows. Each one is either the
            // sample row or an empty string, depending on its checkbox.
            string strHTML =
@"<html>
  <head>
    <title>ExpPrint Hidden Items Preview Listing</title>" +
  sHtmlCommonStyles +
@"</head>
  <body>
    <table>
        {0}{1}{2}{3}{4}{5}{6}{7}{8}{9}
    </table>
  </body>
</html>";

            HidePreview.DocumentText = string.Format(CultureInfo.InvariantCulture, strHTML,
                chkHideHeading.Checked ?  string.Empty : strTHRow,
                chkHideDirs.Checked    ?  string.Empty : strDir1,
                chkOnlyDirs.Checked    ?  string.Empty : strLowFiles,
                (chkHideHidden.Checked || chkOnlyDirs.Checked) ? string.Empty : strHiddenFile,
                chkHideTotals.Checked  ?  string.Empty : strTotalDir1,
                chkDspacer.Checked     ?  string.Empty : strSpacer,
                chkHideDirs.Checked    ?  string.Empty : strDir2,
                chkOnlyDirs.Checked    ?  string.Empty : strHighFiles,
                chkHideTotals.Checked  ?  string.Empty : strTotalDir2,
                chkDspacer.Checked     ?  string.Empty : strSpacer);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Previews are built only when their tab is shown. Tab 1 is Hide and tab 2 is
            // Indentation.
            if (tabControl1.SelectedIndex == 1)
            {
                // Hide page
                UpdateHidePreviewText();
            }
            else if(tabControl1.SelectedIndex == 2)
            {
                // Indent page
                CreateIndentPreviewText();
            }
        }

        /// <summary>
        /// Replaces the last "(...)" in the Size caption with the current size range. "Size (KB)"
        /// with MB selected becomes "Size (MB)". A blank range just removes the suffix.
        /// </summary>
        private void btnSetSizeColumnText_Click(object sender, EventArgs e)
        {
            foreach (ColumnListItem cli in columnsListBox.Items)
            {
                if (cli.AttrName == "Size")
                {
                    // This assumes the Size column has a caption. The master table gives it
                    // "Size", but a loaded file could leave it empty.
                    int i = cli.DispName.LastIndexOf('(');
                    int j = cli.DispName.LastIndexOf(')');
                    if (i != -1 && j != -1 && j > i)
                    {
                        cli.DispName = cli.DispName.Remove(i, j - i + 1);
                    }
                    if (!string.IsNullOrEmpty(cbSizeRange.Text))
                    {
                        cli.DispName = cli.DispName.Trim() + " (" + cbSizeRange.Text + ')';
                    }
                    break;
                }
            }
        }

        private void chkHideHeading_CheckedChanged(object sender, EventArgs e)
        {
            UpdateHidePreviewText();
        }

        private void chkOnlyDirs_CheckedChanged(object sender, EventArgs e)
        {
            UpdateHidePreviewText();
        }

        private void chkHideDirs_CheckedChanged(object sender, EventArgs e)
        {
            UpdateHidePreviewText();
        }

        private void chkHideTotals_CheckedChanged(object sender, EventArgs e)
        {
            UpdateHidePreviewText();
        }

        private void chkDspacer_CheckedChanged(object sender, EventArgs e)
        {
            UpdateHidePreviewText();
        }

        private void chkHideHidden_CheckedChanged(object sender, EventArgs e)
        {
            UpdateHidePreviewText();
        }

        EpvXmlDox m_dox;
		private void btnSetDefaultSettings_Click(object sender, EventArgs e)
		{
            ListPathItem lpiCurrSel = (ListPathItem)cbSettings.SelectedItem;
            if (lpiCurrSel != null)
            {
                string fn = lpiCurrSel.GetPath();
                // CreateSubKey opens the key if it exists and creates it otherwise. The stored
                // value is the full path compared in PopulateSettingsList.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(strRegistryKey);
                if (key != null)
                {
                    key.SetValue(strDefaultSettings, fn, RegistryValueKind.String);
                }
                else
                {
                    string s = string.Format(CultureInfo.CurrentCulture,
                        "Failed to create {0}", strRegistryKey);
                    MessageBox.Show(s);
                }
            }
		}

		private void btnClearDefaultSettings_Click(object sender, EventArgs e)
		{
            RegistryKey key = Registry.CurrentUser.CreateSubKey(strRegistryKey);
            if (key != null)
            {
                // The false argument makes a missing value a no-op instead of an exception.
                key.DeleteValue(strDefaultSettings, false);
            }
            else
            {
                string s = string.Format(CultureInfo.CurrentCulture,
                    "Failed to create {0}", strRegistryKey);
                MessageBox.Show(s);
            }

		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label16;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailedTableForm));
            this.Process = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.cbSettings = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnExpand = new System.Windows.Forms.Button();
            this.lblReduce = new System.Windows.Forms.Label();
            this.ExtendedPanel = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.ColumnsPage = new System.Windows.Forms.TabPage();
            this.chkUseTitleForName = new System.Windows.Forms.CheckBox();
            this.txtSharedDirText = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkDescending = new System.Windows.Forms.CheckBox();
            this.SortCombo = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.ColPreview = new System.Windows.Forms.TextBox();
            this.EditColumnDisplayName = new System.Windows.Forms.Button();
            this.btnColumnDown = new System.Windows.Forms.Button();
            this.btnColumnUp = new System.Windows.Forms.Button();
            this.columnsListBox = new System.Windows.Forms.CheckedListBox();
            this.AddColumns = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.HidePage = new System.Windows.Forms.TabPage();
            this.label22 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.HidePreview = new System.Windows.Forms.WebBrowser();
            this.chkHideHeading = new System.Windows.Forms.CheckBox();
            this.chkHideDirs = new System.Windows.Forms.CheckBox();
            this.chkDspacer = new System.Windows.Forms.CheckBox();
            this.chkHideHidden = new System.Windows.Forms.CheckBox();
            this.chkHideTotals = new System.Windows.Forms.CheckBox();
            this.MinDirSizeParam = new ctlFileSizeLib.ctlFileSize();
            this.MinFileSizeParam = new ctlFileSizeLib.ctlFileSize();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chkOnlyDirs = new System.Windows.Forms.CheckBox();
            this.IndentPage = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Preview = new System.Windows.Forms.WebBrowser();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.chkIndentFiles = new System.Windows.Forms.CheckBox();
            this.chkIndentDirs = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.IndentScaling = new System.Windows.Forms.TextBox();
            this.FormatsPage = new System.Windows.Forms.TabPage();
            this.TimeFormatCombo = new System.Windows.Forms.ComboBox();
            this.DateFormatCombo = new System.Windows.Forms.ComboBox();
            this.btnSetSizeColumnText = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.cbSizeFormat = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.cbSizeRange = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.MiscPage = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.HighFilesParam = new ctlFileSizeLib.ctlFileSize();
            this.label6 = new System.Windows.Forms.Label();
            this.HighDirsParam = new ctlFileSizeLib.ctlFileSize();
            this.label21 = new System.Windows.Forms.Label();
            this.chkHyperLinked = new System.Windows.Forms.CheckBox();
            this.chkAdvAttrs = new System.Windows.Forms.CheckBox();
            this.chkFilesInSubDirs = new System.Windows.Forms.CheckBox();
            this.LimitSubDirGroup = new System.Windows.Forms.GroupBox();
            this.txtSubDirDepth = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.chkSkipUnlisted = new System.Windows.Forms.CheckBox();
            this.FullPathGroup = new System.Windows.Forms.GroupBox();
            this.chkFullNameDir = new System.Windows.Forms.CheckBox();
            this.chkFullNameFiles = new System.Windows.Forms.CheckBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnCSSBrowse = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.cbStyles = new System.Windows.Forms.ListBox();
            this.btnEditStyleSheet = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSetDefaultSettings = new System.Windows.Forms.Button();
            this.btnClearDefaultSettings = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label17 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            this.ExtendedPanel.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.ColumnsPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.HidePage.SuspendLayout();
            this.panel2.SuspendLayout();
            this.IndentPage.SuspendLayout();
            this.panel1.SuspendLayout();
            this.FormatsPage.SuspendLayout();
            this.MiscPage.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.LimitSubDirGroup.SuspendLayout();
            this.FullPathGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label16
            // 
            label16.CausesValidation = false;
            label16.Location = new System.Drawing.Point(12, 154);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(524, 44);
            label16.TabIndex = 8;
            label16.Text = "Leave the size fields empty to use an automatic variable capacity format.\r\nUse a format such as: \"#,##0.# KB\" to specify an explicit range.\r\nFormatting characters are:";
            // 
            // Process
            // 
            this.Process.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Process.Location = new System.Drawing.Point(478, 8);
            this.Process.Name = "Process";
            this.Process.Size = new System.Drawing.Size(75, 23);
            this.Process.TabIndex = 5;
            this.Process.Text = "Next";
            this.toolTip1.SetToolTip(this.Process, "Display the listing in your web browser");
            this.Process.UseVisualStyleBackColor = true;
            this.Process.Click += new System.EventHandler(this.Process_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xml";
            this.saveFileDialog1.Filter = "XML Files|*.xml";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Open Settings:";
            // 
            // cbSettings
            // 
            this.cbSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSettings.FormattingEnabled = true;
            this.cbSettings.Location = new System.Drawing.Point(107, 10);
            this.cbSettings.Name = "cbSettings";
            this.cbSettings.Size = new System.Drawing.Size(343, 21);
            this.cbSettings.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cbSettings, "Choose a previously saved setting");
            this.cbSettings.SelectedIndexChanged += new System.EventHandler(this.cbSettings_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 82);
            this.label2.TabIndex = 2;
            this.label2.Text = "Apply styles:";
            // 
            // btnExpand
            // 
            this.btnExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExpand.Location = new System.Drawing.Point(375, 40);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Size = new System.Drawing.Size(75, 23);
            this.btnExpand.TabIndex = 6;
            this.btnExpand.Text = "More >>";
            this.toolTip1.SetToolTip(this.btnExpand, "Show/Hide additional settings");
            this.btnExpand.UseVisualStyleBackColor = true;
            this.btnExpand.Visible = false;
            // 
            // lblReduce
            // 
            this.lblReduce.AutoSize = true;
            this.lblReduce.Location = new System.Drawing.Point(370, 56);
            this.lblReduce.Name = "lblReduce";
            this.lblReduce.Size = new System.Drawing.Size(60, 13);
            this.lblReduce.TabIndex = 7;
            this.lblReduce.Text = "Reduce <<";
            this.lblReduce.Visible = false;
            // 
            // ExtendedPanel
            // 
            this.ExtendedPanel.Controls.Add(this.tabControl1);
            this.ExtendedPanel.Location = new System.Drawing.Point(0, 172);
            this.ExtendedPanel.Name = "ExtendedPanel";
            this.ExtendedPanel.Size = new System.Drawing.Size(581, 300);
            this.ExtendedPanel.TabIndex = 10;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.ColumnsPage);
            this.tabControl1.Controls.Add(this.HidePage);
            this.tabControl1.Controls.Add(this.IndentPage);
            this.tabControl1.Controls.Add(this.FormatsPage);
            this.tabControl1.Controls.Add(this.MiscPage);
            this.tabControl1.Location = new System.Drawing.Point(11, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(556, 289);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // ColumnsPage
            // 
            this.ColumnsPage.Controls.Add(this.chkUseTitleForName);
            this.ColumnsPage.Controls.Add(this.txtSharedDirText);
            this.ColumnsPage.Controls.Add(this.label20);
            this.ColumnsPage.Controls.Add(this.groupBox1);
            this.ColumnsPage.Controls.Add(this.ColPreview);
            this.ColumnsPage.Controls.Add(this.EditColumnDisplayName);
            this.ColumnsPage.Controls.Add(this.btnColumnDown);
            this.ColumnsPage.Controls.Add(this.btnColumnUp);
            this.ColumnsPage.Controls.Add(this.columnsListBox);
            this.ColumnsPage.Location = new System.Drawing.Point(4, 22);
            this.ColumnsPage.Name = "ColumnsPage";
            this.ColumnsPage.Padding = new System.Windows.Forms.Padding(3);
            this.ColumnsPage.Size = new System.Drawing.Size(548, 263);
            this.ColumnsPage.TabIndex = 0;
            this.ColumnsPage.Text = "Columns";
            this.ColumnsPage.UseVisualStyleBackColor = true;
            // 
            // chkUseTitleForName
            // 
            this.chkUseTitleForName.AutoSize = true;
            this.chkUseTitleForName.Location = new System.Drawing.Point(178, 138);
            this.chkUseTitleForName.Name = "chkUseTitleForName";
            this.chkUseTitleForName.Size = new System.Drawing.Size(297, 17);
            this.chkUseTitleForName.TabIndex = 5;
            this.chkUseTitleForName.Text = "Use the Title for the Name column (if the Title is available)";
            this.toolTip1.SetToolTip(this.chkUseTitleForName, "If a row item has a \"Title\" property, use it for the \"Name\" column");
            this.chkUseTitleForName.UseVisualStyleBackColor = true;
            // 
            // txtSharedDirText
            // 
            this.txtSharedDirText.Location = new System.Drawing.Point(384, 49);
            this.txtSharedDirText.Name = "txtSharedDirText";
            this.txtSharedDirText.Size = new System.Drawing.Size(32, 20);
            this.txtSharedDirText.TabIndex = 8;
            this.txtSharedDirText.Text = "**";
            this.toolTip1.SetToolTip(this.txtSharedDirText, "Text that is used in the \"Shared\" column if a directory is shared on the network");
            this.txtSharedDirText.Visible = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(381, 32);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(157, 13);
            this.label20.TabIndex = 7;
            this.label20.Text = "Shared Directory Indicator Text:";
            this.label20.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkDescending);
            this.groupBox1.Controls.Add(this.SortCombo);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Location = new System.Drawing.Point(178, 170);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(196, 76);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sort";
            // 
            // chkDescending
            // 
            this.chkDescending.AutoSize = true;
            this.chkDescending.Location = new System.Drawing.Point(38, 46);
            this.chkDescending.Name = "chkDescending";
            this.chkDescending.Size = new System.Drawing.Size(83, 17);
            this.chkDescending.TabIndex = 2;
            this.chkDescending.Text = "Descending";
            this.chkDescending.UseVisualStyleBackColor = true;
            // 
            // SortCombo
            // 
            this.SortCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SortCombo.FormattingEnabled = true;
            this.SortCombo.Location = new System.Drawing.Point(38, 19);
            this.SortCombo.Name = "SortCombo";
            this.SortCombo.Size = new System.Drawing.Size(137, 21);
            this.SortCombo.TabIndex = 1;
            this.toolTip1.SetToolTip(this.SortCombo, "The column that the listing is sorted by");
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(11, 22);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(21, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "by:";
            // 
            // ColPreview
            // 
            this.ColPreview.BackColor = System.Drawing.SystemColors.Info;
            this.ColPreview.Location = new System.Drawing.Point(6, 6);
            this.ColPreview.Multiline = true;
            this.ColPreview.Name = "ColPreview";
            this.ColPreview.ReadOnly = true;
            this.ColPreview.Size = new System.Drawing.Size(532, 20);
            this.ColPreview.TabIndex = 0;
            this.ColPreview.TabStop = false;
            // 
            // EditColumnDisplayName
            // 
            this.EditColumnDisplayName.Location = new System.Drawing.Point(178, 100);
            this.EditColumnDisplayName.Name = "EditColumnDisplayName";
            this.EditColumnDisplayName.Size = new System.Drawing.Size(99, 23);
            this.EditColumnDisplayName.TabIndex = 4;
            this.EditColumnDisplayName.Text = "Edit Name...";
            this.toolTip1.SetToolTip(this.EditColumnDisplayName, "Edit the column heading name");
            this.EditColumnDisplayName.UseVisualStyleBackColor = true;
            this.EditColumnDisplayName.Click += new System.EventHandler(this.EditColumnDisplayName_Click);
            // 
            // btnColumnDown
            // 
            this.btnColumnDown.Location = new System.Drawing.Point(178, 61);
            this.btnColumnDown.Name = "btnColumnDown";
            this.btnColumnDown.Size = new System.Drawing.Size(99, 23);
            this.btnColumnDown.TabIndex = 3;
            this.btnColumnDown.Text = "Right (down)";
            this.toolTip1.SetToolTip(this.btnColumnDown, "Change the left/right order that the columns will be displayed in");
            this.btnColumnDown.UseVisualStyleBackColor = true;
            this.btnColumnDown.Click += new System.EventHandler(this.btnColumnDown_Click);
            // 
            // btnColumnUp
            // 
            this.btnColumnUp.Location = new System.Drawing.Point(178, 32);
            this.btnColumnUp.Name = "btnColumnUp";
            this.btnColumnUp.Size = new System.Drawing.Size(99, 23);
            this.btnColumnUp.TabIndex = 2;
            this.btnColumnUp.Text = "Left (up)";
            this.toolTip1.SetToolTip(this.btnColumnUp, "Change the left/right order that the columns will be displayed in");
            this.btnColumnUp.UseVisualStyleBackColor = true;
            this.btnColumnUp.Click += new System.EventHandler(this.btnColumnUp_Click);
            // 
            // columnsListBox
            // 
            this.columnsListBox.ContextMenuStrip = this.AddColumns;
            this.columnsListBox.Location = new System.Drawing.Point(6, 32);
            this.columnsListBox.Name = "columnsListBox";
            this.columnsListBox.Size = new System.Drawing.Size(157, 214);
            this.columnsListBox.TabIndex = 1;
            this.toolTip1.SetToolTip(this.columnsListBox, "Select which columns will be included in your listing");
            this.columnsListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.columnsListBox_ItemCheck);
            // 
            // AddColumns
            // 
            this.AddColumns.Name = "contextMenuStrip1";
            this.AddColumns.ShowCheckMargin = true;
            this.AddColumns.ShowImageMargin = false;
            this.AddColumns.Size = new System.Drawing.Size(61, 4);
            this.AddColumns.Text = "Add Column";
            this.AddColumns.Opened += new System.EventHandler(this.AddColumns_Opened);
            this.AddColumns.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.AddColumns_ItemClicked);
            // 
            // HidePage
            // 
            this.HidePage.Controls.Add(this.label22);
            this.HidePage.Controls.Add(this.panel2);
            this.HidePage.Controls.Add(this.chkHideHeading);
            this.HidePage.Controls.Add(this.chkHideDirs);
            this.HidePage.Controls.Add(this.chkDspacer);
            this.HidePage.Controls.Add(this.chkHideHidden);
            this.HidePage.Controls.Add(this.chkHideTotals);
            this.HidePage.Controls.Add(this.MinDirSizeParam);
            this.HidePage.Controls.Add(this.MinFileSizeParam);
            this.HidePage.Controls.Add(this.label3);
            this.HidePage.Controls.Add(this.label4);
            this.HidePage.Controls.Add(this.chkOnlyDirs);
            this.HidePage.Location = new System.Drawing.Point(4, 22);
            this.HidePage.Name = "HidePage";
            this.HidePage.Padding = new System.Windows.Forms.Padding(3);
            this.HidePage.Size = new System.Drawing.Size(548, 263);
            this.HidePage.TabIndex = 1;
            this.HidePage.Text = "Hide";
            this.HidePage.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label22.Location = new System.Drawing.Point(6, 51);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(188, 29);
            this.label22.TabIndex = 12;
            this.label22.Text = "The preview is for illustration of the following options:";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.HidePreview);
            this.panel2.Location = new System.Drawing.Point(200, 51);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(338, 206);
            this.panel2.TabIndex = 11;
            // 
            // HidePreview
            // 
            this.HidePreview.CausesValidation = false;
            this.HidePreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HidePreview.Location = new System.Drawing.Point(0, 0);
            this.HidePreview.MinimumSize = new System.Drawing.Size(20, 20);
            this.HidePreview.Name = "HidePreview";
            this.HidePreview.ScrollBarsEnabled = false;
            this.HidePreview.Size = new System.Drawing.Size(336, 204);
            this.HidePreview.TabIndex = 11;
            this.HidePreview.TabStop = false;
            // 
            // chkHideHeading
            // 
            this.chkHideHeading.AutoSize = true;
            this.chkHideHeading.Location = new System.Drawing.Point(9, 102);
            this.chkHideHeading.Name = "chkHideHeading";
            this.chkHideHeading.Size = new System.Drawing.Size(109, 17);
            this.chkHideHeading.TabIndex = 4;
            this.chkHideHeading.Text = "Column Headings";
            this.toolTip1.SetToolTip(this.chkHideHeading, "Removes the column headings");
            this.chkHideHeading.UseVisualStyleBackColor = true;
            this.chkHideHeading.CheckedChanged += new System.EventHandler(this.chkHideHeading_CheckedChanged);
            // 
            // chkHideDirs
            // 
            this.chkHideDirs.AutoSize = true;
            this.chkHideDirs.Location = new System.Drawing.Point(9, 148);
            this.chkHideDirs.Name = "chkHideDirs";
            this.chkHideDirs.Size = new System.Drawing.Size(60, 17);
            this.chkHideDirs.TabIndex = 6;
            this.chkHideDirs.Text = "Folders";
            this.toolTip1.SetToolTip(this.chkHideDirs, "Removes the folder items");
            this.chkHideDirs.UseVisualStyleBackColor = true;
            this.chkHideDirs.CheckedChanged += new System.EventHandler(this.chkHideDirs_CheckedChanged);
            // 
            // chkDspacer
            // 
            this.chkDspacer.AutoSize = true;
            this.chkDspacer.Location = new System.Drawing.Point(9, 194);
            this.chkDspacer.Name = "chkDspacer";
            this.chkDspacer.Size = new System.Drawing.Size(135, 17);
            this.chkDspacer.TabIndex = 8;
            this.chkDspacer.Text = "Space between folders";
            this.toolTip1.SetToolTip(this.chkDspacer, "Removes the space row after the end of a folder");
            this.chkDspacer.UseVisualStyleBackColor = true;
            this.chkDspacer.CheckedChanged += new System.EventHandler(this.chkDspacer_CheckedChanged);
            // 
            // chkHideHidden
            // 
            this.chkHideHidden.AutoSize = true;
            this.chkHideHidden.Location = new System.Drawing.Point(9, 217);
            this.chkHideHidden.Name = "chkHideHidden";
            this.chkHideHidden.Size = new System.Drawing.Size(185, 17);
            this.chkHideHidden.TabIndex = 9;
            this.chkHideHidden.Text = "Items with the Hidden file attribute";
            this.toolTip1.SetToolTip(this.chkHideHidden, "Removes items that have the hidden file attribute");
            this.chkHideHidden.UseVisualStyleBackColor = true;
            this.chkHideHidden.CheckedChanged += new System.EventHandler(this.chkHideHidden_CheckedChanged);
            // 
            // chkHideTotals
            // 
            this.chkHideTotals.AutoSize = true;
            this.chkHideTotals.Location = new System.Drawing.Point(9, 171);
            this.chkHideTotals.Name = "chkHideTotals";
            this.chkHideTotals.Size = new System.Drawing.Size(87, 17);
            this.chkHideTotals.TabIndex = 7;
            this.chkHideTotals.Text = "Folder Totals";
            this.toolTip1.SetToolTip(this.chkHideTotals, "Removes the folder total items");
            this.chkHideTotals.UseVisualStyleBackColor = true;
            this.chkHideTotals.CheckedChanged += new System.EventHandler(this.chkHideTotals_CheckedChanged);
            // 
            // MinDirSizeParam
            // 
            this.MinDirSizeParam.FileSize = 0UL;
            this.MinDirSizeParam.Location = new System.Drawing.Point(438, 15);
            this.MinDirSizeParam.Name = "MinDirSizeParam";
            this.MinDirSizeParam.Size = new System.Drawing.Size(99, 22);
            this.MinDirSizeParam.TabIndex = 3;
            // 
            // MinFileSizeParam
            // 
            this.MinFileSizeParam.FileSize = 0UL;
            this.MinFileSizeParam.Location = new System.Drawing.Point(108, 15);
            this.MinFileSizeParam.Name = "MinFileSizeParam";
            this.MinFileSizeParam.Size = new System.Drawing.Size(99, 22);
            this.MinFileSizeParam.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Files smaller than:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(290, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(122, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Sub-folders smaller than:";
            // 
            // chkOnlyDirs
            // 
            this.chkOnlyDirs.AutoSize = true;
            this.chkOnlyDirs.Location = new System.Drawing.Point(9, 125);
            this.chkOnlyDirs.Name = "chkOnlyDirs";
            this.chkOnlyDirs.Size = new System.Drawing.Size(47, 17);
            this.chkOnlyDirs.TabIndex = 5;
            this.chkOnlyDirs.Text = "Files";
            this.toolTip1.SetToolTip(this.chkOnlyDirs, "Removes the file items");
            this.chkOnlyDirs.UseVisualStyleBackColor = true;
            this.chkOnlyDirs.CheckedChanged += new System.EventHandler(this.chkOnlyDirs_CheckedChanged);
            // 
            // IndentPage
            // 
            this.IndentPage.Controls.Add(this.panel1);
            this.IndentPage.Controls.Add(this.label12);
            this.IndentPage.Controls.Add(this.label11);
            this.IndentPage.Controls.Add(this.chkIndentFiles);
            this.IndentPage.Controls.Add(this.chkIndentDirs);
            this.IndentPage.Controls.Add(this.label7);
            this.IndentPage.Controls.Add(this.IndentScaling);
            this.IndentPage.Location = new System.Drawing.Point(4, 22);
            this.IndentPage.Name = "IndentPage";
            this.IndentPage.Size = new System.Drawing.Size(548, 263);
            this.IndentPage.TabIndex = 2;
            this.IndentPage.Text = "Indentation";
            this.IndentPage.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.Preview);
            this.panel1.Location = new System.Drawing.Point(194, 37);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(344, 223);
            this.panel1.TabIndex = 13;
            // 
            // Preview
            // 
            this.Preview.CausesValidation = false;
            this.Preview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Preview.Location = new System.Drawing.Point(0, 0);
            this.Preview.Margin = new System.Windows.Forms.Padding(0);
            this.Preview.MinimumSize = new System.Drawing.Size(20, 20);
            this.Preview.Name = "Preview";
            this.Preview.ScrollBarsEnabled = false;
            this.Preview.Size = new System.Drawing.Size(342, 221);
            this.Preview.TabIndex = 13;
            this.Preview.TabStop = false;
            this.Preview.WebBrowserShortcutsEnabled = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label12.Location = new System.Drawing.Point(193, 14);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(290, 13);
            this.label12.TabIndex = 11;
            this.label12.Text = "This preview is only for illustration of the indentation settings.";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(79, 66);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(112, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "\"em\" character widths";
            // 
            // chkIndentFiles
            // 
            this.chkIndentFiles.AutoSize = true;
            this.chkIndentFiles.Checked = true;
            this.chkIndentFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIndentFiles.Location = new System.Drawing.Point(13, 37);
            this.chkIndentFiles.Name = "chkIndentFiles";
            this.chkIndentFiles.Size = new System.Drawing.Size(128, 17);
            this.chkIndentFiles.TabIndex = 6;
            this.chkIndentFiles.Text = "Files (and sub-folders)";
            this.toolTip1.SetToolTip(this.chkIndentFiles, "Apply the indentation to file items");
            this.chkIndentFiles.UseVisualStyleBackColor = true;
            this.chkIndentFiles.CheckedChanged += new System.EventHandler(this.chkIndentFiles_CheckedChanged);
            // 
            // chkIndentDirs
            // 
            this.chkIndentDirs.AutoSize = true;
            this.chkIndentDirs.Location = new System.Drawing.Point(13, 14);
            this.chkIndentDirs.Name = "chkIndentDirs";
            this.chkIndentDirs.Size = new System.Drawing.Size(60, 17);
            this.chkIndentDirs.TabIndex = 5;
            this.chkIndentDirs.Text = "Folders";
            this.toolTip1.SetToolTip(this.chkIndentDirs, "Apply the indentation to folder items");
            this.chkIndentDirs.UseVisualStyleBackColor = true;
            this.chkIndentDirs.CheckedChanged += new System.EventHandler(this.chkIndentDirs_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "by";
            // 
            // IndentScaling
            // 
            this.IndentScaling.Location = new System.Drawing.Point(33, 63);
            this.IndentScaling.Name = "IndentScaling";
            this.IndentScaling.Size = new System.Drawing.Size(40, 20);
            this.IndentScaling.TabIndex = 8;
            this.toolTip1.SetToolTip(this.IndentScaling, "The number of \"em\" character widths of the indentation");
            this.IndentScaling.TextChanged += new System.EventHandler(this.IndentScaling_TextChanged);
            // 
            // FormatsPage
            // 
            this.FormatsPage.Controls.Add(this.TimeFormatCombo);
            this.FormatsPage.Controls.Add(this.DateFormatCombo);
            this.FormatsPage.Controls.Add(this.btnSetSizeColumnText);
            this.FormatsPage.Controls.Add(this.label19);
            this.FormatsPage.Controls.Add(this.cbSizeFormat);
            this.FormatsPage.Controls.Add(this.label18);
            this.FormatsPage.Controls.Add(label16);
            this.FormatsPage.Controls.Add(this.label13);
            this.FormatsPage.Controls.Add(this.cbSizeRange);
            this.FormatsPage.Controls.Add(this.label5);
            this.FormatsPage.Controls.Add(this.label10);
            this.FormatsPage.Controls.Add(this.label9);
            this.FormatsPage.Location = new System.Drawing.Point(4, 22);
            this.FormatsPage.Name = "FormatsPage";
            this.FormatsPage.Size = new System.Drawing.Size(548, 263);
            this.FormatsPage.TabIndex = 3;
            this.FormatsPage.Text = "Custom Formatting";
            this.FormatsPage.UseVisualStyleBackColor = true;
            // 
            // TimeFormatCombo
            // 
            this.TimeFormatCombo.FormattingEnabled = true;
            this.TimeFormatCombo.Items.AddRange(new object[] {
            "HH:mm:ss",
            "H:mm:ss",
            "hh:mm:ss tt",
            "h:mm:ss tt",
            "HH:mm",
            "H:mm",
            "hh:mm tt",
            "h:mm tt"});
            this.TimeFormatCombo.Location = new System.Drawing.Point(56, 17);
            this.TimeFormatCombo.Name = "TimeFormatCombo";
            this.TimeFormatCombo.Size = new System.Drawing.Size(128, 21);
            this.TimeFormatCombo.TabIndex = 1;
            // 
            // DateFormatCombo
            // 
            this.DateFormatCombo.FormattingEnabled = true;
            this.DateFormatCombo.Items.AddRange(new object[] {
            "dd/MM/yyyy",
            "dd/MM/yy",
            "d/M/yy",
            "d.M.yy",
            "yyyy-MM-dd",
            "MM/dd/yyyy",
            "MM/dd/yy",
            "M/d/yy",
            "M.d.yy"});
            this.DateFormatCombo.Location = new System.Drawing.Point(56, 40);
            this.DateFormatCombo.Name = "DateFormatCombo";
            this.DateFormatCombo.Size = new System.Drawing.Size(128, 21);
            this.DateFormatCombo.TabIndex = 3;
            // 
            // btnSetSizeColumnText
            // 
            this.btnSetSizeColumnText.Location = new System.Drawing.Point(360, 117);
            this.btnSetSizeColumnText.Name = "btnSetSizeColumnText";
            this.btnSetSizeColumnText.Size = new System.Drawing.Size(176, 23);
            this.btnSetSizeColumnText.TabIndex = 11;
            this.btnSetSizeColumnText.Text = "Set Size Column Name";
            this.btnSetSizeColumnText.UseVisualStyleBackColor = true;
            this.btnSetSizeColumnText.Click += new System.EventHandler(this.btnSetSizeColumnText_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(53, 198);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(160, 52);
            this.label19.TabIndex = 10;
            this.label19.Text = "0 - digit\r\n# - digit, not shown if 0\r\n. - the decimal point position\r\n, - group separator for thousands";
            // 
            // cbSizeFormat
            // 
            this.cbSizeFormat.FormattingEnabled = true;
            this.cbSizeFormat.Items.AddRange(new object[] {
            "",
            "#,##0.0",
            "##,#0.0",
            "#,##0.#",
            "##,#0.#"});
            this.cbSizeFormat.Location = new System.Drawing.Point(56, 85);
            this.cbSizeFormat.Name = "cbSizeFormat";
            this.cbSizeFormat.Size = new System.Drawing.Size(100, 21);
            this.cbSizeFormat.TabIndex = 6;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(219, 85);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(329, 29);
            this.label18.TabIndex = 9;
            this.label18.Text = "If you select a size format, use this button to add the size range text to the Size column text (in the Columns tab). e.g.  \"Size (KB)\".";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(190, 17);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(348, 43);
            this.label13.TabIndex = 4;
            this.label13.Text = "Leave these empty to use your default regional time/date formats, or provide specific time/date formats (for example:\r\n\"h:mm:ss tt\" or \"dd MM yyyy\").";
            // 
            // cbSizeRange
            // 
            this.cbSizeRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSizeRange.FormattingEnabled = true;
            this.cbSizeRange.Items.AddRange(new object[] {
            "",
            "bytes",
            "KB",
            "MB",
            "GB"});
            this.cbSizeRange.Location = new System.Drawing.Point(162, 85);
            this.cbSizeRange.Name = "cbSizeRange";
            this.cbSizeRange.Size = new System.Drawing.Size(51, 21);
            this.cbSizeRange.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Size:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 43);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(33, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "Date:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(33, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Time:";
            // 
            // MiscPage
            // 
            this.MiscPage.Controls.Add(this.groupBox2);
            this.MiscPage.Controls.Add(this.chkHyperLinked);
            this.MiscPage.Controls.Add(this.chkAdvAttrs);
            this.MiscPage.Controls.Add(this.chkFilesInSubDirs);
            this.MiscPage.Controls.Add(this.LimitSubDirGroup);
            this.MiscPage.Controls.Add(this.FullPathGroup);
            this.MiscPage.Location = new System.Drawing.Point(4, 22);
            this.MiscPage.Name = "MiscPage";
            this.MiscPage.Size = new System.Drawing.Size(548, 263);
            this.MiscPage.TabIndex = 4;
            this.MiscPage.Text = "Miscellaneous";
            this.MiscPage.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.HighFilesParam);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.HighDirsParam);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Location = new System.Drawing.Point(22, 142);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(315, 100);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Emphasise";
            // 
            // HighFilesParam
            // 
            this.HighFilesParam.FileSize = 5242880UL;
            this.HighFilesParam.Location = new System.Drawing.Point(208, 19);
            this.HighFilesParam.Name = "HighFilesParam";
            this.HighFilesParam.Size = new System.Drawing.Size(101, 23);
            this.HighFilesParam.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Files greater than";
            // 
            // HighDirsParam
            // 
            this.HighDirsParam.FileSize = 31457280UL;
            this.HighDirsParam.Location = new System.Drawing.Point(208, 56);
            this.HighDirsParam.Name = "HighDirsParam";
            this.HighDirsParam.Size = new System.Drawing.Size(101, 23);
            this.HighDirsParam.TabIndex = 3;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(5, 60);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(101, 13);
            this.label21.TabIndex = 2;
            this.label21.Text = "Folders greater than";
            // 
            // chkHyperLinked
            // 
            this.chkHyperLinked.AutoSize = true;
            this.chkHyperLinked.Location = new System.Drawing.Point(22, 110);
            this.chkHyperLinked.Name = "chkHyperLinked";
            this.chkHyperLinked.Size = new System.Drawing.Size(201, 17);
            this.chkHyperLinked.TabIndex = 2;
            this.chkHyperLinked.Text = "Create each listed item as a hyperlink";
            this.toolTip1.SetToolTip(this.chkHyperLinked, "Each row item's Name is a hyperlink to the file");
            this.chkHyperLinked.UseVisualStyleBackColor = true;
            // 
            // chkAdvAttrs
            // 
            this.chkAdvAttrs.AutoSize = true;
            this.chkAdvAttrs.Location = new System.Drawing.Point(381, 246);
            this.chkAdvAttrs.Name = "chkAdvAttrs";
            this.chkAdvAttrs.Size = new System.Drawing.Size(157, 17);
            this.chkAdvAttrs.TabIndex = 15;
            this.chkAdvAttrs.Text = "Advanced Attributes Format";
            this.chkAdvAttrs.UseVisualStyleBackColor = true;
            this.chkAdvAttrs.Visible = false;
            // 
            // chkFilesInSubDirs
            // 
            this.chkFilesInSubDirs.AutoSize = true;
            this.chkFilesInSubDirs.Location = new System.Drawing.Point(381, 234);
            this.chkFilesInSubDirs.Name = "chkFilesInSubDirs";
            this.chkFilesInSubDirs.Size = new System.Drawing.Size(164, 17);
            this.chkFilesInSubDirs.TabIndex = 14;
            this.chkFilesInSubDirs.Text = "Include files in sub-directories";
            this.chkFilesInSubDirs.UseVisualStyleBackColor = true;
            this.chkFilesInSubDirs.Visible = false;
            // 
            // LimitSubDirGroup
            // 
            this.LimitSubDirGroup.Controls.Add(this.txtSubDirDepth);
            this.LimitSubDirGroup.Controls.Add(this.label14);
            this.LimitSubDirGroup.Controls.Add(this.label8);
            this.LimitSubDirGroup.Controls.Add(this.chkSkipUnlisted);
            this.LimitSubDirGroup.Location = new System.Drawing.Point(275, 15);
            this.LimitSubDirGroup.Name = "LimitSubDirGroup";
            this.LimitSubDirGroup.Size = new System.Drawing.Size(243, 79);
            this.LimitSubDirGroup.TabIndex = 1;
            this.LimitSubDirGroup.TabStop = false;
            this.LimitSubDirGroup.Text = "Limit sub-folder depth";
            // 
            // txtSubDirDepth
            // 
            this.txtSubDirDepth.Location = new System.Drawing.Point(30, 19);
            this.txtSubDirDepth.MaxLength = 3;
            this.txtSubDirDepth.Name = "txtSubDirDepth";
            this.txtSubDirDepth.Size = new System.Drawing.Size(29, 20);
            this.txtSubDirDepth.TabIndex = 1;
            this.txtSubDirDepth.Text = "99";
            this.toolTip1.SetToolTip(this.txtSubDirDepth, "Restrict the depth of folders in the listing");
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(65, 22);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(58, 13);
            this.label14.TabIndex = 2;
            this.label14.Text = "sub-folders";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(16, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "to";
            // 
            // chkSkipUnlisted
            // 
            this.chkSkipUnlisted.AutoSize = true;
            this.chkSkipUnlisted.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkSkipUnlisted.Location = new System.Drawing.Point(11, 42);
            this.chkSkipUnlisted.Name = "chkSkipUnlisted";
            this.chkSkipUnlisted.Size = new System.Drawing.Size(141, 17);
            this.chkSkipUnlisted.TabIndex = 3;
            this.chkSkipUnlisted.Text = "Don't show limited levels";
            this.toolTip1.SetToolTip(this.chkSkipUnlisted, "Hide depth limited folders. With this off, the first limited level folder is listed with special formatting");
            this.chkSkipUnlisted.UseVisualStyleBackColor = true;
            // 
            // FullPathGroup
            // 
            this.FullPathGroup.Controls.Add(this.chkFullNameDir);
            this.FullPathGroup.Controls.Add(this.chkFullNameFiles);
            this.FullPathGroup.Location = new System.Drawing.Point(22, 15);
            this.FullPathGroup.Name = "FullPathGroup";
            this.FullPathGroup.Size = new System.Drawing.Size(243, 79);
            this.FullPathGroup.TabIndex = 0;
            this.FullPathGroup.TabStop = false;
            this.FullPathGroup.Text = "Show Full Path Name for";
            // 
            // chkFullNameDir
            // 
            this.chkFullNameDir.AutoSize = true;
            this.chkFullNameDir.Location = new System.Drawing.Point(8, 19);
            this.chkFullNameDir.Name = "chkFullNameDir";
            this.chkFullNameDir.Size = new System.Drawing.Size(60, 17);
            this.chkFullNameDir.TabIndex = 0;
            this.chkFullNameDir.Text = "Folders";
            this.toolTip1.SetToolTip(this.chkFullNameDir, "Show folders full path name in the \"Name\" column");
            this.chkFullNameDir.UseVisualStyleBackColor = true;
            // 
            // chkFullNameFiles
            // 
            this.chkFullNameFiles.AutoSize = true;
            this.chkFullNameFiles.Location = new System.Drawing.Point(8, 42);
            this.chkFullNameFiles.Name = "chkFullNameFiles";
            this.chkFullNameFiles.Size = new System.Drawing.Size(47, 17);
            this.chkFullNameFiles.TabIndex = 1;
            this.chkFullNameFiles.Text = "Files";
            this.toolTip1.SetToolTip(this.chkFullNameFiles, "Show file items full path name in the \"Name\" column");
            this.chkFullNameFiles.UseVisualStyleBackColor = true;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(12, 72);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(47, 23);
            this.btnLoad.TabIndex = 20;
            this.btnLoad.Text = "Load...";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Visible = false;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnCSSBrowse
            // 
            this.btnCSSBrowse.Location = new System.Drawing.Point(71, 72);
            this.btnCSSBrowse.Name = "btnCSSBrowse";
            this.btnCSSBrowse.Size = new System.Drawing.Size(30, 23);
            this.btnCSSBrowse.TabIndex = 3;
            this.btnCSSBrowse.Text = "...";
            this.btnCSSBrowse.UseVisualStyleBackColor = true;
            this.btnCSSBrowse.Visible = false;
            this.btnCSSBrowse.Click += new System.EventHandler(this.btnCSSBrowse_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(478, 35);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.toolTip1.SetToolTip(this.btnClose, "Close this window");
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cbStyles
            // 
            this.cbStyles.FormattingEnabled = true;
            this.cbStyles.Location = new System.Drawing.Point(107, 40);
            this.cbStyles.Name = "cbStyles";
            this.cbStyles.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.cbStyles.Size = new System.Drawing.Size(243, 121);
            this.cbStyles.TabIndex = 4;
            this.toolTip1.SetToolTip(this.cbStyles, "Select a combination of styles to override the defaults");
            // 
            // btnEditStyleSheet
            // 
            this.btnEditStyleSheet.Location = new System.Drawing.Point(10, 138);
            this.btnEditStyleSheet.Name = "btnEditStyleSheet";
            this.btnEditStyleSheet.Size = new System.Drawing.Size(91, 23);
            this.btnEditStyleSheet.TabIndex = 9;
            this.btnEditStyleSheet.Text = "Edit Style...";
            this.toolTip1.SetToolTip(this.btnEditStyleSheet, "Invokes your default Cascading Style Sheet editor for the selected style in the list");
            this.btnEditStyleSheet.UseVisualStyleBackColor = true;
            this.btnEditStyleSheet.Click += new System.EventHandler(this.btnEditStyleSheet_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 15000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(367, 138);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(186, 23);
            this.btnSave.TabIndex = 21;
            this.btnSave.Text = "Save Settings...";
            this.toolTip1.SetToolTip(this.btnSave, "Save your favourite settings and they'll be available in the Open Settings list");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSetDefaultSettings
            // 
            this.btnSetDefaultSettings.Location = new System.Drawing.Point(367, 69);
            this.btnSetDefaultSettings.Name = "btnSetDefaultSettings";
            this.btnSetDefaultSettings.Size = new System.Drawing.Size(186, 23);
            this.btnSetDefaultSettings.TabIndex = 23;
            this.btnSetDefaultSettings.Text = "Set Default Settings";
            this.toolTip1.SetToolTip(this.btnSetDefaultSettings, "Sets your current Open Settings selection as the default");
            this.btnSetDefaultSettings.UseVisualStyleBackColor = true;
            this.btnSetDefaultSettings.Click += new System.EventHandler(this.btnSetDefaultSettings_Click);
            // 
            // btnClearDefaultSettings
            // 
            this.btnClearDefaultSettings.Location = new System.Drawing.Point(367, 96);
            this.btnClearDefaultSettings.Name = "btnClearDefaultSettings";
            this.btnClearDefaultSettings.Size = new System.Drawing.Size(186, 23);
            this.btnClearDefaultSettings.TabIndex = 24;
            this.btnClearDefaultSettings.Text = "Clear Default Settings";
            this.toolTip1.SetToolTip(this.btnClearDefaultSettings, "Clears any default Open Setting");
            this.btnClearDefaultSettings.UseVisualStyleBackColor = true;
            this.btnClearDefaultSettings.Click += new System.EventHandler(this.btnClearDefaultSettings_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(201, 85);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(366, 22);
            this.label17.TabIndex = 22;
            this.label17.Text = "Save your favourite settings and they'll be available in the Open Settings list";
            this.label17.Visible = false;
            // 
            // DetailedTableForm
            // 
            this.AcceptButton = this.Process;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(579, 477);
            this.Controls.Add(this.btnClearDefaultSettings);
            this.Controls.Add(this.btnSetDefaultSettings);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cbStyles);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.ExtendedPanel);
            this.Controls.Add(this.cbSettings);
            this.Controls.Add(this.lblReduce);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnEditStyleSheet);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCSSBrowse);
            this.Controls.Add(this.btnExpand);
            this.Controls.Add(this.Process);
            this.Controls.Add(this.label17);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetailedTableForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Detailed Table Options";
            this.Load += new System.EventHandler(this.DetaledTableForm_Load);
            this.ExtendedPanel.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ColumnsPage.ResumeLayout(false);
            this.ColumnsPage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.HidePage.ResumeLayout(false);
            this.HidePage.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.IndentPage.ResumeLayout(false);
            this.IndentPage.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.FormatsPage.ResumeLayout(false);
            this.FormatsPage.PerformLayout();
            this.MiscPage.ResumeLayout(false);
            this.MiscPage.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.LimitSubDirGroup.ResumeLayout(false);
            this.LimitSubDirGroup.PerformLayout();
            this.FullPathGroup.ResumeLayout(false);
            this.FullPathGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button Process;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbSettings;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnExpand;
        private System.Windows.Forms.Label lblReduce;
        private System.Windows.Forms.Panel ExtendedPanel;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnCSSBrowse;
        private System.Windows.Forms.ContextMenuStrip AddColumns;
        private System.Windows.Forms.ListBox cbStyles;
        private System.Windows.Forms.Button btnEditStyleSheet;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage ColumnsPage;
        private System.Windows.Forms.Button EditColumnDisplayName;
        private System.Windows.Forms.Button btnColumnDown;
        private System.Windows.Forms.Button btnColumnUp;
        private System.Windows.Forms.CheckedListBox columnsListBox;
        private System.Windows.Forms.TabPage HidePage;
        private System.Windows.Forms.CheckBox chkHideHidden;
        private System.Windows.Forms.CheckBox chkHideTotals;
        private ctlFileSizeLib.ctlFileSize MinDirSizeParam;
        private ctlFileSizeLib.ctlFileSize MinFileSizeParam;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkOnlyDirs;
        private System.Windows.Forms.TabPage IndentPage;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox chkIndentFiles;
        private System.Windows.Forms.CheckBox chkIndentDirs;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox IndentScaling;
        private System.Windows.Forms.TabPage FormatsPage;
        private System.Windows.Forms.ComboBox cbSizeRange;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TabPage MiscPage;
        private System.Windows.Forms.CheckBox chkAdvAttrs;
        private System.Windows.Forms.CheckBox chkFilesInSubDirs;
        private System.Windows.Forms.GroupBox LimitSubDirGroup;
        private System.Windows.Forms.TextBox txtSubDirDepth;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkSkipUnlisted;
        private System.Windows.Forms.GroupBox FullPathGroup;
        private System.Windows.Forms.CheckBox chkFullNameDir;
        private System.Windows.Forms.CheckBox chkFullNameFiles;
        private System.Windows.Forms.TextBox ColPreview;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkDescending;
        private System.Windows.Forms.ComboBox SortCombo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.WebBrowser Preview;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cbSizeFormat;
        private System.Windows.Forms.CheckBox chkDspacer;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button btnSetSizeColumnText;
        private System.Windows.Forms.TextBox txtSharedDirText;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox chkHideDirs;
        private System.Windows.Forms.CheckBox chkHideHeading;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.WebBrowser HidePreview;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox DateFormatCombo;
        private System.Windows.Forms.ComboBox TimeFormatCombo;
        private System.Windows.Forms.CheckBox chkHyperLinked;
        private System.Windows.Forms.GroupBox groupBox2;
        private ctlFileSizeLib.ctlFileSize HighFilesParam;
        private System.Windows.Forms.Label label6;
        private ctlFileSizeLib.ctlFileSize HighDirsParam;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox chkUseTitleForName;
        private System.Windows.Forms.Button btnSetDefaultSettings;
        private System.Windows.Forms.Button btnClearDefaultSettings;
    }
}
