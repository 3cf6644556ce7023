/*
 * Lets the user choose and preview the options for a folder-listing table, then runs a transform
 * on the host document to build the listing into a file or onto the clipboard. The master column
 * table feeds three views: the checked column list, the sort combo and the "Add Column" context
 * menu, whose sub-menu items carry their index into that table in Tag. GetCommonValues reads every
 * control into a CfgDoc, which BtnSave_Click serializes to a settings file and ProcessIt turns
 * into XSLT parameters. LoadAndPopulateFormFromSettingsFile reverses that mapping, so the sort
 * combo and style list must be filled before any settings file is loaded, which
 * DetailedTableForm_Load arranges. A registry value names the settings file to preselect when the
 * form opens.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using ExpPrintViewer;
using Microsoft.Win32;

namespace DetailedTable
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal sealed partial class DetailedTableForm : Form
    {
        #region Local types

        /// <summary>
        /// Groups the attribute columns into sub-menus. The constructor indexes its menu array by
        /// the integer value of each member, so the members must keep their default values 0 to 9
        /// in declaration order.
        /// </summary>
        private enum AttributeClassification
        {
            System, Media, Audio, Music,
            Image, Photo, Video,
            TV, Document, GPS
        }

        /// <summary>
        /// One column's attribute name, display name, group and XSLT sort data type. The sort combo
        /// holds these objects directly, so editing m_sDispName changes the shared instance.
        /// </summary>
        private partial class ColumnDefinition
        {
            /// <summary>
            /// Key that matches a column across the list box, the sort combo, the context menu and
            /// saved settings.
            /// </summary>
            public readonly string m_sAttrName;
            public string m_sDispName;
            public readonly AttributeClassification m_AttrType;
            /// <summary>
            /// Holds "number" or "text" and goes out as the gSortType parameter when this column is
            /// the sort key.
            /// </summary>
            public string m_sXSLTSortTypeName;

            /// <summary>
            /// Used only through MasterColumnDefinition; maps the numeric flag to the XSLT sort
            /// data type, so true gives "number".
            /// </summary>
            protected ColumnDefinition(string Attr, AttributeClassification AttrType, string DispName, bool bSortAsNumber)
            {
                m_sAttrName = Attr;
                m_sDispName = DispName;
                m_AttrType = AttrType;
                m_sXSLTSortTypeName = bSortAsNumber ? "number" : "text";
            }

            /// <summary>
            /// Builds entries that are not in the master table, such as the "Natural" sort entry
            /// and a sort column read from a settings file. These entries are always classed as
            /// System.
            /// </summary>
            public ColumnDefinition(string Attr, string DispName, string SortTypeName)
            {
                m_sAttrName = Attr;
                m_AttrType = AttributeClassification.System;
                m_sXSLTSortTypeName = SortTypeName;
                m_sDispName = DispName;
            }

            /// <summary>
            /// The combo shows this text, so an entry with an empty display name falls back to its
            /// raw attribute name.
            /// </summary>
            public override string ToString()
            {
                return string.IsNullOrEmpty(m_sDispName) ? m_sAttrName : m_sDispName;
            }
        }

        /// <summary>
        /// A master table row, which also records whether the column starts checked when the list
        /// box is first filled.
        /// </summary>
        private class MasterColumnDefinition : ColumnDefinition
        {
            /// <summary>
            /// Read only by InitialiseColumnsListBox when it sets the default check marks.
            /// </summary>
            public readonly bool bDefaultCheckedState;

            public MasterColumnDefinition(bool DefaultCheckState, string Attr, AttributeClassification AttrType, string DispName, bool bSortAsNumber)
                : base(Attr, AttrType, DispName, bSortAsNumber)
            {
                bDefaultCheckedState = DefaultCheckState;
            }
        }

        /// <summary>
        /// A file entry for the settings combo and the style list. Both lists display only the file
        /// name without its extension, and FindStringExact in the settings loader matches on that
        /// text.
        /// </summary>
        private class ListPathItem
        {
            private readonly string m_sFullPath;
            private readonly string m_sDisplayName;

            /// <summary>
            /// For "C:\x\Blue.css", for example, the list shows "Blue" and GetPath returns the full
            /// path.
            /// </summary>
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
        /// A row of the checked column list. The row keeps its own display name, so renaming a
        /// column edits the row and does not touch the master table.
        /// </summary>
        private class ColumnListItem
        {
            public readonly string AttrName;
            public string DispName;
            private readonly AttributeClassification m_AttrType;

            /// <summary>
            /// A column with no display name shows its attribute in brackets, for example
            /// "[Indicator]".
            /// </summary>
            public override string ToString()
            {
                return string.IsNullOrEmpty(DispName) ? $"[{AttrName}]" : DispName;
            }

            /// <summary>
            /// The list box shows this property, set as DisplayMember in the Load handler. Columns
            /// outside the System group get their group as a prefix, for example "Music: Artist".
            /// </summary>
            public string SpecialDisplay => (m_AttrType == AttributeClassification.System) ? ToString() : string.Format(
                "{0}: {1}",
                m_AttrType,
                ToString()
                );

            /// <summary>
            /// The group is only used for display. Saved settings store just the attribute name and
            /// caption, and the loader recovers the group from the master table.
            /// </summary>
            public ColumnListItem(string Attr, AttributeClassification AttrType, string Name)
            {
                AttrName = Attr;
                m_AttrType = AttrType;
                DispName = Name;
            }
        }

        /// <summary>
        /// Shows the wait cursor for the lifetime of a using block and puts the earlier cursor back
        /// when the block ends.
        /// </summary>
        private class StWaitCursor : IDisposable
        {
            private readonly Cursor m_CurrCursor;

            /// <summary>
            /// Captures the current cursor before replacing it, so nested uses restore in the right
            /// order.
            /// </summary>
            internal StWaitCursor()
            {
                m_CurrCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
            }

            /// <summary>
            /// Disposing twice is harmless: it only assigns the saved cursor again.
            /// </summary>
            public void Dispose()
            {
                Cursor.Current = m_CurrCursor;
                GC.SuppressFinalize(this);
            }
        }
        #endregion

        // Settings files are saved to this directory by default
        private const string SettingsExt = ".dt_setting2";
        /// <summary>
        /// Glob passed to Directory.GetFiles when the settings combo is filled; the dialog filter
        /// below builds its own pattern.
        /// </summary>
        private const string SettingsFilter = "*" + SettingsExt;
        /// <summary>
        /// Host document whose asynchronous XSLT method ProcessIt calls. It is assigned once in the
        /// constructor.
        /// </summary>
        private readonly EpvXmlDox m_dox;

        // one character per map link provider
        private const int ExpectedNumberOfCharactersForMapLinks = 4;

        #region Static init

        /// <summary>
        /// Filter text for the open and save dialogs, in "description|pattern" form. It is
        /// reassigned before each dialog opens because openFileDialog1 is shared with the CSS
        /// browse button.
        /// </summary>
        private const string sSettingsFilter = "ExpPrint Detailed Table Settings Files|*" + SettingsExt;
        private const string sCSSFilter = "CSS Files|*.css";

        /// <summary>
        /// Computed once at type initialisation. Saved settings are listed from this folder, and
        /// the save dialog steers files into it.
        /// </summary>
        private static readonly string sEPUserSettingsDirectory = BuildMyExpPrintDocumentsPath();

        /// <summary>
        /// True only when the Mono runtime is loaded, detected by looking up its runtime type. It
        /// is used to skip native cue-banner messages that need real Win32 controls.
        /// </summary>
        internal static bool HasMono { get; } = null!= Type.GetType("Mono.Runtime");

        /// <summary>
        /// Static but assigned in the constructor from the module's folder. It locates the bundled
        /// CSS files, the base CSS and the fallback default settings file, and it identifies which
        /// style paths get shortened when saved.
        /// </summary>
        private static string sDefaultCSS_Directory;

        /// <summary>
        /// Returns the per-user settings folder under My Documents. When the folder lookup throws,
        /// it tells the user and uses a fixed public documents path instead.
        /// </summary>
        private static string BuildMyExpPrintDocumentsPath()
        {
            try
            {
                return Path.Combine(
                    Environment.GetFolderPath(
                        Environment.SpecialFolder.MyDocuments
                        ),
                    "ExpPrint"
                    );
            }
            catch (Exception e) 
            {
                // This runs during static initialisation, so the message can appear before the
                // form is shown.
                _=MessageBox.Show(
                    "Unable to establish your MyDocuments folder. Using 'C:\\Users\\Public\\Documents\\ExpPrint'"
                    + " as a compromise.\n\n" + e.Message,
                    "Detailed Table Options"
                    );
                return "C:\\Users\\Public\\Documents\\ExpPrint";
            }
        }

        /// <summary>
        /// Base of the common-control edit messages; EM_SETCUEBANNER is this plus one, 0x1501.
        /// </summary>
        private const uint ECM_FIRST = 0x1500;

        // cuebanner messages
        internal const uint EM_SETCUEBANNER = (ECM_FIRST + 1);

        /// <summary>
        /// Combo box message that sets the grey hint text shown while the control is empty. It is
        /// sent from the Load handler.
        /// </summary>
        private const uint CB_SETCUEBANNER = 0x1703;
        #endregion

        #region HTML text templates
        /// <summary>
        /// Shared CSS block spliced into both preview pages. Its braces are doubled because the
        /// full pages pass through string.Format, which turns "{{" into "{" and would treat a
        /// single brace as a placeholder.
        /// </summary>
        private const string sHtmlCommonStyles =
@"<style type='text/css'>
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
        #endregion

        /// <summary>
        /// Shared by every transform run and cancelled only by the Close button. After that, any
        /// later run would see a cancelled token.
        /// </summary>
        private readonly CancellationTokenSource cts = new CancellationTokenSource();

        /// <summary>
        /// Order matters here: the CSS folder is set before anything uses it, InitializeComponent
        /// must run before AddColumns exists, and the sub-menus are built before any master column
        /// is inserted.
        /// </summary>
        public DetailedTableForm(EpvXmlDox dox)
        {
            // FullyQualifiedName is the module's file path, so this is the folder the add-on
            // assembly was loaded from.
            sDefaultCSS_Directory = 
                Path.GetDirectoryName(GetType().Module.FullyQualifiedName);

            m_dox = dox;
            InitializeComponent();

            // initialise context menu for Add Columns button

            var classifications = Enum.GetValues(typeof(AttributeClassification));
            // each AttributeClassification becomes a sub-menu item
            var topLevel = new ToolStripMenuItem[classifications.Length];
            // Walks the enum values in declaration order, so topLevel[k] belongs to the member
            // whose value is k.
            var i = 0;
            // Adds one top-level item per group; the cast holds because Add(string) on a ToolStrip
            // collection creates a ToolStripMenuItem.
            foreach (var classification in classifications)
            {
                // ReSharper disable once ExceptionNotDocumented
                topLevel[i++]=(ToolStripMenuItem)AddColumns.Items.Add(classification.ToString());
            }

            // each master column entry gets added to a sub-menu
            for (var j = 0; j < m_MasterColumns.Length; j++)
            {
                // The index j is stored in Tag below, so the click and open handlers can find this
                // row in m_MasterColumns.
                var def = m_MasterColumns[j];
                if (def.m_sAttrName == null) continue;
                var cli = new ColumnListItem(def.m_sAttrName, def.m_AttrType, def.m_sDispName);
                // ReSharper disable once ExceptionNotDocumented
                var menuItem = (ToolStripMenuItem)topLevel[(int)def.m_AttrType].DropDown.Items
                    .Add(cli.SpecialDisplay, null, AddColumns_ItemClicked);
                // CheckOnClick lets the item toggle visually, but AddColumns_Opened resets every
                // mark from the list box each time the menu opens.
                menuItem.CheckOnClick = true;
                menuItem.Size = new Size(202, 22);
                // The handlers unbox this as an int, so the Tag of every sub-menu item must stay a
                // master table index.
                menuItem.Tag = j;
                menuItem.Name = def.m_sAttrName;
            }


            // Applied after InitializeComponent so the dialog uses the system dialog font instead
            // of the designer font.
            Font = SystemFonts.DialogFont;
        }

        /// <summary>
        /// Master list of known columns. Array order sets the initial column order, the sort combo
        /// order after "Natural", and each sub-menu's order. The first flag is the default check
        /// state, and the last flag picks numeric or text sorting.
        /// </summary>
        private readonly MasterColumnDefinition[] m_MasterColumns = new[]{
            new MasterColumnDefinition(true, "Indicator", AttributeClassification.System, "", false),
            new MasterColumnDefinition(true, "DName", AttributeClassification.System, "Name", false),
            new MasterColumnDefinition(false, "HLName", AttributeClassification.System, "Hard Link Path", false),
            new MasterColumnDefinition(true, "Size", AttributeClassification.System, "Size", true),
            // These columns have value in XSLT select= property.
            new MasterColumnDefinition(true, "System.ItemTypeText", AttributeClassification.System, "Type", false),
            new MasterColumnDefinition(true, "System.DateModified", AttributeClassification.System, "Modified", false),
            new MasterColumnDefinition(false, "System.DateCreated", AttributeClassification.System, "Created", false),
            new MasterColumnDefinition(false, "System.DateAccessed", AttributeClassification.System, "Accessed", false),
            new MasterColumnDefinition(false, "System.FileOwner", AttributeClassification.System, "Owner", false),
            new MasterColumnDefinition(false, "System.FileAttributes", AttributeClassification.System, "Attributes", false),
            new MasterColumnDefinition(false, "System.FileAttributesDisplay", AttributeClassification.System, "Attributes", false),
            new MasterColumnDefinition(false, "System.FileVersion", AttributeClassification.System, "Version", false),
            new MasterColumnDefinition(false, "System.Copyright", AttributeClassification.System, "Copyright", false),
            new MasterColumnDefinition(false, "Crc", AttributeClassification.System, "Crc32", false),
            new MasterColumnDefinition(false, "MD2", AttributeClassification.System, "MD2", false),
            new MasterColumnDefinition(false, "MD4", AttributeClassification.System, "MD4", false),
            new MasterColumnDefinition(false, "MD5", AttributeClassification.System, "MD5", false),
            new MasterColumnDefinition(false, "SHA1", AttributeClassification.System, "SHA-1", false),
            new MasterColumnDefinition(false, "SHA-256", AttributeClassification.System, "SHA-256", false),
            new MasterColumnDefinition(false, "SHA-384", AttributeClassification.System, "SHA-384", false),
            new MasterColumnDefinition(false, "SHA-512", AttributeClassification.System, "SHA-512", false),
            new MasterColumnDefinition(false, "System.Title", AttributeClassification.System, "Title", false),
            new MasterColumnDefinition(false, "System.Company", AttributeClassification.System, "Company", false),
            new MasterColumnDefinition(false, "System.Author", AttributeClassification.System, "Author", false),
            new MasterColumnDefinition(false, "System.ApplicationName", AttributeClassification.System, "Program Name", false),
            new MasterColumnDefinition(false, "System.Rating", AttributeClassification.System, "Rating", true),
            new MasterColumnDefinition(false, "System.RatingText", AttributeClassification.System, "Rating Text", false),
            new MasterColumnDefinition(false, "System.SimpleRating", AttributeClassification.System, "Simple Rating", true),
            new MasterColumnDefinition(false, "System.Comment", AttributeClassification.System, "Comment", false),
            new MasterColumnDefinition(false, "System.Keywords", AttributeClassification.System, "Keywords/Tags", false),
            new MasterColumnDefinition(false, "System.DateAcquired", AttributeClassification.System, "Date Acquired", false),
            new MasterColumnDefinition(false, "System.ItemFolderPathDisplay", AttributeClassification.System, "Path", false),
            new MasterColumnDefinition(false, "System.ItemNameDisplayWithoutExtension", AttributeClassification.System, "Name (no ext.)", false),
            new MasterColumnDefinition(false, "System.FileExtension", AttributeClassification.System, "Ext.", false),
            new MasterColumnDefinition(false, "System.Media.Duration", AttributeClassification.Media, "Duration", true),
            new MasterColumnDefinition(false, "System.Media.Year", AttributeClassification.Media, "Year", true),
            new MasterColumnDefinition(false, "System.Media.DateEncoded", AttributeClassification.Media, "Encoded Date", false),
            new MasterColumnDefinition(false, "System.Media.DateReleased", AttributeClassification.Media, "Release Date", false),
            new MasterColumnDefinition(false, "System.Media.SubTitle", AttributeClassification.Media, "Subtitle", false),
            new MasterColumnDefinition(false, "System.Audio.EncodingBitrate", AttributeClassification.Audio, "Bit Rate", true),
            new MasterColumnDefinition(false, "System.Audio.SampleRate", AttributeClassification.Audio, "Sample Rate", true),
            new MasterColumnDefinition(false, "System.Music.AlbumTitle", AttributeClassification.Music, "Album Title", false),
            new MasterColumnDefinition(false, "System.Music.AlbumArtist", AttributeClassification.Music, "Album Artist", false),
            new MasterColumnDefinition(false, "System.Music.Artist", AttributeClassification.Music, "Artist", false),
            new MasterColumnDefinition(false, "System.Music.BeatsPerMinute", AttributeClassification.Music, "BPM", true),
            new MasterColumnDefinition(false, "System.Music.TrackNumber", AttributeClassification.Music, "Track #", true),
            new MasterColumnDefinition(false, "System.Music.Genre", AttributeClassification.Music, "Genre", false),
            new MasterColumnDefinition(false, "System.Music.Composer", AttributeClassification.Music, "Composer", false),
            new MasterColumnDefinition(false, "System.Video.Director", AttributeClassification.Video, "Director", false),
            new MasterColumnDefinition(false, "System.Video.EncodingBitrate", AttributeClassification.Video, "Encoding Bit Rate", true),
            new MasterColumnDefinition(false, "System.Video.FrameWidth", AttributeClassification.Video, "Frame Width", true),
            new MasterColumnDefinition(false, "System.Video.FrameHeight", AttributeClassification.Video, "Frame Height", true),
            new MasterColumnDefinition(false, "System.Video.FrameRate", AttributeClassification.Video, "Frame Rate", true),
            new MasterColumnDefinition(false, "System.Image.BitDepth", AttributeClassification.Image, "Bit Depth", true),
            new MasterColumnDefinition(false, "System.Image.Dimensions", AttributeClassification.Image, "Dimensions", false),
            new MasterColumnDefinition(false, "System.Image.HorizontalSize", AttributeClassification.Image, "Horiz. Size", true),
            new MasterColumnDefinition(false, "System.Image.VerticalSize", AttributeClassification.Image, "Vert. Size", true),
            new MasterColumnDefinition(false, "System.Photo.DateTaken", AttributeClassification.Photo, "Date Taken", false),
            new MasterColumnDefinition(false, "System.Photo.FocalLengthInFilm", AttributeClassification.Photo, "35mm Focal Length", true),
            new MasterColumnDefinition(false, "System.Photo.ExposureBias", AttributeClassification.Photo, "Exposure Bias", true),
            new MasterColumnDefinition(false, "System.Photo.ExposureProgram", AttributeClassification.Photo, "Exposure Program", false),
            new MasterColumnDefinition(false, "System.Photo.ExposureTimeDenominator", AttributeClassification.Photo, "Exposure Time", true),
            new MasterColumnDefinition(false, "System.Photo.FNumber", AttributeClassification.Photo, "F-stop", true),
            new MasterColumnDefinition(false, "System.Photo.ISOSpeed", AttributeClassification.Photo, "ISO", true),
            new MasterColumnDefinition(false, "System.Photo.PeopleNames", AttributeClassification.Photo, "People", false),
            new MasterColumnDefinition(false, "System.RecordedTV.EpisodeName", AttributeClassification.TV, "Episode Name", false),
            new MasterColumnDefinition(false, "System.RecordedTV.ProgramDescription", AttributeClassification.TV, "Program Description", false),
            new MasterColumnDefinition(false, "System.Document.DateCreated", AttributeClassification.Document, "Date Created", false),
            new MasterColumnDefinition(false, "System.Document.DatePrinted", AttributeClassification.Document, "Date Printed", false),
            new MasterColumnDefinition(false, "System.Document.DateSaved", AttributeClassification.Document, "Date Saved", false),
            new MasterColumnDefinition(false, "System.Document.LastAuthor", AttributeClassification.Document, "Last Author", false),
            new MasterColumnDefinition(false, "System.Document.LineCount", AttributeClassification.Document, "# Lines", true),
            new MasterColumnDefinition(false, "System.Document.Manager", AttributeClassification.Document, "Manager", false),
            new MasterColumnDefinition(false, "System.Document.RevisionNumber", AttributeClassification.Document, "Revision", false),
            new MasterColumnDefinition(false, "System.Document.Version", AttributeClassification.Document, "Version", false),
            new MasterColumnDefinition(false, "System.Document.WordCount", AttributeClassification.Document, "# Words", true),
            new MasterColumnDefinition(false, "System.Document.PageCount", AttributeClassification.Document, "# Pages", true),
            new MasterColumnDefinition(false, "System.Document.SlideCount", AttributeClassification.Document, "# Slides", true),
            new MasterColumnDefinition(false, "System.Document.NoteCount", AttributeClassification.Document, "# Notes", true),
            new MasterColumnDefinition(false, "System.GPS.LatitudeDecimal", AttributeClassification.GPS, "Latitude Decimal", true),
            new MasterColumnDefinition(false, "System.GPS.LongitudeDecimal", AttributeClassification.GPS, "Longitude Decimal", true),
            new MasterColumnDefinition(false, "System.GPS.Latitude", AttributeClassification.GPS, "Latitude", false),
            new MasterColumnDefinition(false, "System.GPS.Longitude", AttributeClassification.GPS, "Longitude", false),
            new MasterColumnDefinition(false, "System.GPS.Altitude", AttributeClassification.GPS, "Altitude", true),
            new MasterColumnDefinition(false, "System.GPS.Date", AttributeClassification.GPS, "GPS Date", false)
        };

        /// <summary>
        /// Adds the chosen CSS file to the style list unselected; the user still has to select it
        /// for it to be applied.
        /// </summary>
        private void BtnCSSBrowse_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = sCSSFilter;
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            var lbli = new ListPathItem(openFileDialog1.FileName);
            // The list shows the file name without extension, so two files with the same name in
            // different folders look identical.
            _=cbStyles.Items.Add(lbli);
        }

        /// <summary>
        /// Exchanges two rows of the column list along with their check states. Each row's state is
        /// read before its slot is overwritten, so the check marks travel with their items.
        /// </summary>
        private void SwapListItem(int from, int to)
        {
            var tmpCheckState = columnsListBox.GetItemCheckState(from);
            var tmpItem = (ColumnListItem)columnsListBox.Items[from];
            // The incoming item is assigned before the check state is copied. The state is set
            // explicitly afterwards instead of relying on it surviving the replacement.
            columnsListBox.Items[from] = columnsListBox.Items[to];
            columnsListBox.SetItemCheckState(from, columnsListBox.GetItemCheckState(to));
            columnsListBox.Items[to] = tmpItem;
            columnsListBox.SetItemCheckState(to, tmpCheckState);
            // Reselecting the moved row lets repeated Up or Down clicks keep moving the same
            // column.
            columnsListBox.SetSelected(to, true);
            UpdateColumnPreview();
        }

        /// <summary>
        /// moveUp=true moves the selected column one place left (up in the list); for example,
        /// index 2 swaps with index 1. A move past either end is ignored silently.
        /// </summary>
        private void ColumnUpDown_Click(object sender, bool moveUp)
        {
            var index = columnsListBox.SelectedIndex;
            if (index != -1)
            {
                var iTo = index + (moveUp ? -1 : 1);
                // With 5 items, moving down from index 4 gives iTo = 5, which is past the last
                // index 4, so nothing happens.
                if ((iTo < 0) || (iTo > columnsListBox.Items.Count - 1)) return;
                SwapListItem(index, iTo);
                return;
            }
            _=MessageBox.Show(DetailedTable.Properties.Resources.SelectAColumnInTheList, Text);
        }

        private void BtnColumnUp_Click(object sender, EventArgs e)
        {
            ColumnUpDown_Click(sender, true);
        }

        private void BtnColumnDown_Click(object sender, EventArgs e)
        {
            ColumnUpDown_Click(sender, false);
        }

        /// <summary>
        /// Renames the selected column through the EditColumnName dialog, then mirrors the new name
        /// onto the sort combo entry with the same attribute. That entry can be a shared master
        /// row, so a later add from the context menu also picks up the new name.
        /// </summary>
        private void EditColumnDisplayName_Click(object sender, EventArgs e)
        {
            var cli = (ColumnListItem)columnsListBox.SelectedItem;
            if (cli == null)
            {
                _=MessageBox.Show(DetailedTable.Properties.Resources.SelectAColumnInTheList, Text);
                return;
            }
            using (var renameColumnForm = new EditColumnName())
            {
                renameColumnForm.txtAttrName.Text = cli.AttrName;
                renameColumnForm.txtDisplayName.Text = cli.DispName;
                if (renameColumnForm.ShowDialog() != DialogResult.OK) return;
                cli.DispName = renameColumnForm.txtDisplayName.Text;
                // make hilit refresh to new name...
                columnsListBox.SelectedItem = cli;
                columnsListBox.Invalidate();
                // ComboBox caches each item's text when it is added, so changing m_sDispName alone
                // would not change what the combo shows.
                for (var j = 0; j < SortCombo.Items.Count; j++)
                {
                    var item = (ColumnDefinition)SortCombo.Items[j];
                    if (item.m_sAttrName != renameColumnForm.txtAttrName.Text) continue;
                    item.m_sDispName = renameColumnForm.txtDisplayName.Text;
                    SortCombo.Items.RemoveAt(j);
                    SortCombo.Items.Insert(j, item);   // put it back in, so the display changes...
                    break;
                }

                UpdateColumnPreview();
            }
        }


        /// <summary>
        /// Reads every control into a new CfgDoc, or returns null after a message when the indent
        /// or depth text will not parse. Both save and output depend on this, so they stop together
        /// on bad input.
        /// </summary>
        private CfgDoc GetCommonValues()
        {
            var bValid = true;
            var iDepth = 99;
            double gIndentMultiplier;
            // The indent is checked first, and the depth only if the indent passed, so only one
            // message appears and focus goes to the first bad field.
            if (!double.TryParse(IndentScaling.Text, out gIndentMultiplier))
            {
                bValid = false;
                _=MessageBox.Show(DetailedTable.Properties.Resources.PleaseEnterIndent, Text);
                IndentScaling.Focus();
            }

            // MaxLength of 3 on txtSubDirDepth limits this to at most 999, but negative text such
            // as "-1" still parses.
            if (bValid && !int.TryParse(txtSubDirDepth.Text, out iDepth))
            {
                bValid = false;
                _=MessageBox.Show(DetailedTable.Properties.Resources.PleaseEnterSubDirDepth, Text);
                txtSubDirDepth.Focus();
            }

            // Returning null here is the signal callers test before doing any work.
            if (!bValid) return null;
            var c = new CfgDoc();
            var k = 0;
            // Column order and check states come straight from the list box, so saved and
            // transformed output follow the on-screen order, unchecked columns included.
            var cList = new List<column>(columnsListBox.Items.Count);
            foreach (ColumnListItem li in columnsListBox.Items)
            {
                var newCol = new column(li.AttrName, li.DispName, columnsListBox.GetItemChecked(k));
                cList.Add(newCol);
                k++;
            }

            c.columns = new Collection<column>(cList);
            c.Indent = new Indent(chkIndentDirs.Checked, chkIndentFiles.Checked, gIndentMultiplier);
            c.MinFileSize = (long)MinFileSizeParam.FileSize;
            c.MinDirTotalFileSize = (long)MinDirSizeParam.FileSize;
            c.HighMarkSize = (long)HighFilesParam.FileSize;
            c.HighDirMarkSize = (long)HighDirsParam.FileSize;
            c.FullPath = new Fullpath(chkFullNameFiles.Checked, chkFullNameDir.Checked);
            // One character per map checkbox, with a space when unchecked. For example, with only
            // the first and third boxes checked this gives "G H ". The loader treats any non-space
            // as checked.
            var sMapLinks = new[] {chkMap1.Checked ? 'G' : ' ', chkMap2.Checked ? 'B' : ' ', chkMap3.Checked ? 'H' : ' ', chkMap4.Checked ? 'O' : ' '};
            // Arguments are positional; ShowHidden is the inverse of the "hide hidden" checkbox.
            c.ListingSettings = new ListingSettings(
                chkOnlyDirs.Checked,
                chkHideDirs.Checked,
                chkHideHeading.Checked,
                chkHideTotals.Checked,
                chkSkipUnlisted.Checked,
                !chkHideHidden.Checked,
                chkDspacer.Checked,
                chkHyperLinked.Checked,
                chkUseTitleForName.Checked,
                chkSkipEmptyFolders.Checked,
                iDepth, 
                new string(sMapLinks)
                );
            // With no sort item selected, both the sort column and the sort type become null;
            // ProcessIt then omits those parameters.
            var sortItem = (ColumnDefinition)SortCombo.SelectedItem;
            c.SortBy = new SortBy(sortItem?.m_sAttrName, sortItem?.m_sXSLTSortTypeName,
                !chkDescending.Checked);

            // The collection is created only when styles are selected; with none selected, the
            // loop below has nothing to add.
            if (cbStyles.SelectedItems.Count != 0)
            {
                c.CSSFileNames = new Collection<string>();
            }
            foreach (var liObj in cbStyles.SelectedItems)
            {
                var item = (ListPathItem)liObj;
                // cut off default CSS path to make results more portable...? 
                var sSelItem = item.GetPath();
                // Styles from the add-on folder are stored by bare file name. The loader finds
                // them again by name, so such a settings file works wherever the add-on is
                // installed.
                if (Path.GetDirectoryName(sSelItem) == sDefaultCSS_Directory)
                {
                    sSelItem = Path.GetFileName(sSelItem);
                }
                c.CSSFileNames.Add(sSelItem);
            }
            // Empty text is kept as is; the format labels describe an empty field as falling back
            // to the regional or automatic format.
            c.TimeFmt = TimeFormatCombo.Text;
            c.DateFmt = DateFormatCombo.Text;
            c.SizeFmt = cbSizeFormat.Text;
            // Converts the size unit to a divisor, index by index: 0 (blank) gives 0, bytes gives
            // 1, KB gives 1024, MB gives 1048576 and GB gives 1073741824. The loader's loop
            // reverses this mapping.
            if (cbSizeRange.SelectedIndex > 0)
            {
                c.SizeRange = 1;
                for (var i = 1; i < cbSizeRange.SelectedIndex; i++)
                {
                    c.SizeRange *= 1024;
                }
            }
            else
            {
                c.SizeRange = 0;
            }
            return c;
        }

        /// <summary>
        /// Gathers the current values, asks where to save them, writes them as XML and refreshes
        /// the settings combo. It stops before any dialog when the values fail validation.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            var c = GetCommonValues();
            if (c == null) return;
            saveFileDialog1.Filter = sSettingsFilter;
            saveFileDialog1.InitialDirectory = sEPUserSettingsDirectory;
            string xmlcfgfname;
            bool bInEPSettingsDir;
            // check for being in correct directory...
            do
            {
                // Cancelling the dialog leaves the loop with an empty name, which skips the write
                // below.
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    xmlcfgfname = string.Empty; // cancel
                    break;
                }
                xmlcfgfname = saveFileDialog1.FileName;
                var dir = Path.GetDirectoryName(xmlcfgfname);
                // Folder names are compared without case; a file saved in the settings folder ends
                // the loop at once.
                bInEPSettingsDir = dir.Equals(sEPUserSettingsDirectory, StringComparison.OrdinalIgnoreCase);
                // In a do-while, continue jumps to the condition, which is now false, so the loop
                // ends with the chosen name.
                if (bInEPSettingsDir) continue;
                var leaf = Path.GetFileName(xmlcfgfname);
                if ( MessageBox.Show(
                    string.Format(CultureInfo.CurrentCulture, DetailedTable.Properties.Resources.WarningOnSavingSettingsElsewhere, dir, sEPUserSettingsDirectory, leaf),
                    Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information, 
                    MessageBoxDefaultButton.Button2
                    ) == DialogResult.Yes)
                {
                    // Answering Yes keeps the chosen file name but puts it in the settings folder.
                    // Answering No leaves the flag false and shows the save dialog again.
                    xmlcfgfname = Path.Combine(sEPUserSettingsDirectory, leaf);
                    bInEPSettingsDir = true;
                }
            } while (!bInEPSettingsDir);
            // XmlSerializer reports its failures as InvalidOperationException, which is shown in
            // full. A file that can't be written shows only its message.
            if (!string.IsNullOrEmpty(xmlcfgfname))
            {
                try
                {
                    using (var outDoc = new StreamWriter(xmlcfgfname))
                    {
                        var ser = new XmlSerializer(typeof(CfgDoc));
                        ser.Serialize(outDoc, c);
                    }
                }
                catch (InvalidOperationException err)
                {
                    _=MessageBox.Show(err.ToString(), Text);
                }
                catch (Exception err) when (err is IOException || err is UnauthorizedAccessException)
                {
                    _=MessageBox.Show(err.Message, Text);
                }
            }
            // After a cancel the name is empty, so PopulateSettingsList falls back to the combo's
            // current selection and keeps it selected after the refill.
            _=PopulateSettingsList(xmlcfgfname);
        }

        /// <summary>
        /// Deserializes a CfgDoc and pushes each value back into the controls, undoing
        /// GetCommonValues. Read failures and a missing file become message boxes. Because it
        /// matches against the sort combo and style list, those lists must be filled first.
        /// </summary>
        private void LoadAndPopulateFormFromSettingsFile(string xmlcfgfname)
        {
            try
            {
                // With no resolver, the reader fetches no external DTDs or entities while parsing
                // the settings file.
                var xmlReaderSettings = new XmlReaderSettings {XmlResolver = null};
                CfgDoc cfg;
                using (var sr = XmlReader.Create(xmlcfgfname, xmlReaderSettings))
                {
                    var ser = new XmlSerializer(typeof(CfgDoc));
                    cfg = (CfgDoc)ser.Deserialize(sr);
                }
                // The saved column list fully replaces the current one: master columns missing
                // from the file are not re-added.
                columnsListBox.Items.Clear();
                foreach (var col in cfg.columns)
                {
                    // The group is looked up by attribute in the master table; unknown attributes
                    // default to System and show without a prefix.
                    var classification = AttributeClassification.System;
                    foreach (var mst in m_MasterColumns)
                    {
                        if (mst.m_sAttrName != col.attrname) continue;
                        classification = mst.m_AttrType;
                        break;
                    }
                    var cli = new ColumnListItem(col.attrname, classification, col.caption);
                    var index = columnsListBox.Items.Add(cli);
                    columnsListBox.SetItemChecked(index, col.enabled);
                    // Only columns with a caption update the sort combo. The update uses the same
                    // remove and re-insert step as the rename handler so the new text is
                    // displayed.
                    if (string.IsNullOrEmpty(cli.DispName)) continue;
                    for (var j = 0; j < SortCombo.Items.Count; j++)
                    {
                        var item = (ColumnDefinition)SortCombo.Items[j];
                        if (item.m_sAttrName != cli.AttrName) continue;
                        item.m_sDispName = cli.DispName;
                        SortCombo.Items.RemoveAt(j);
                        SortCombo.Items.Insert(j, item);   // put it back in, so the display changes...
                        break;
                    }
                }
                UpdateColumnPreview();
                // Optional sections can be absent in the file; in that case their controls keep
                // whatever they showed before the load.
                if (cfg.Indent != null)
                {
                    chkIndentDirs.Checked = cfg.Indent.Ditem;
                    chkIndentFiles.Checked = cfg.Indent.Fitem;
                    IndentScaling.Text = cfg.Indent.Multiplier.ToString("F", CultureInfo.CurrentCulture);
                }


                // The casts reverse the (long) casts in GetCommonValues.
                MinFileSizeParam.FileSize = (ulong)cfg.MinFileSize;
                MinDirSizeParam.FileSize = (ulong)cfg.MinDirTotalFileSize;
                HighFilesParam.FileSize = (ulong)cfg.HighMarkSize;
                HighDirsParam.FileSize = (ulong)cfg.HighDirMarkSize;
                if (cfg.FullPath != null)
                {
                    chkFullNameDir.Checked = cfg.FullPath.Ditem;
                    chkFullNameFiles.Checked = cfg.FullPath.Fitem;
                }
                // Existing style selections are cleared so only the file's styles end up selected.
                cbStyles.ClearSelected();
                if (cfg.CSSFileNames != null)
                {
                    foreach (var cssFileNamePart in cfg.CSSFileNames)
                    {
                        // Matching is by displayed name, so a stored bare file name and a full
                        // path both find an existing entry with that name.
                        var itemidx = cbStyles.FindStringExact(Path.GetFileNameWithoutExtension(cssFileNamePart));
                        if (itemidx != -1)
                        {
                            cbStyles.SetSelected(itemidx, true);
                        }
                        else
                        {
                            // note, we do not process relative paths.
                            if (!Path.IsPathRooted(cssFileNamePart)) continue;
                            // insert new item so it comes out already selected
                            var item = new ListPathItem(cssFileNamePart);
                            itemidx = cbStyles.Items.Add(item);
                            cbStyles.SetSelected(itemidx, true);
                        }
                    }
                }
                
                // The map-link string is padded to four characters before it is indexed, so older
                // or short values cannot run past the end.
                if (cfg.ListingSettings != null)
                {
                    chkOnlyDirs.Checked = cfg.ListingSettings.OnlyDirs;
                    chkHideDirs.Checked = cfg.ListingSettings.HideDirs;
                    chkHideHeading.Checked = cfg.ListingSettings.HideHeading;
                    chkHideTotals.Checked = cfg.ListingSettings.NoDirTotals;
                    chkSkipUnlisted.Checked = cfg.ListingSettings.SkipUnlisted;
                    txtSubDirDepth.Text = cfg.ListingSettings.SubDirDepth.ToString(CultureInfo.CurrentCulture);
                    // The file stores ShowHidden, the checkbox means hide, hence the negation.
                    chkHideHidden.Checked = !cfg.ListingSettings.ShowHidden;
                    chkDspacer.Checked = cfg.ListingSettings.NoDspacer;
                    chkHyperLinked.Checked = cfg.ListingSettings.CreateAsLinks;
                    chkUseTitleForName.Checked = cfg.ListingSettings.UseTitleForName;
                    chkSkipEmptyFolders.Checked = cfg.ListingSettings.HideEmptyFolders;
                    // An absent or empty value becomes four spaces, which leaves every map
                    // checkbox clear.
                    if (string.IsNullOrEmpty(cfg.ListingSettings.DisplayLatDecAsMapLinks))
                    {
                        cfg.ListingSettings.DisplayLatDecAsMapLinks = new string(' ', ExpectedNumberOfCharactersForMapLinks);
                    }
                    // For example, "G" becomes "G" plus three spaces, which checks only the first
                    // box.
                    if (cfg.ListingSettings.DisplayLatDecAsMapLinks.Length < ExpectedNumberOfCharactersForMapLinks)
                    {
                        cfg.ListingSettings.DisplayLatDecAsMapLinks += new string(
                            ' ',
                            ExpectedNumberOfCharactersForMapLinks - cfg.ListingSettings.DisplayLatDecAsMapLinks.Length
                            );
                    }
                    // we've now guaranteed ExpectedNumberOfCharactersForMapLinks present:
                    var chars = cfg.ListingSettings.DisplayLatDecAsMapLinks.ToCharArray();
                    chkMap1.Checked = chars[0] != ' ';
                    chkMap2.Checked = chars[1] != ' ';
                    chkMap3.Checked = chars[2] != ' ';
                    chkMap4.Checked = chars[3] != ' ';
                }
                // Selects the saved sort column. A column that is not in the combo is appended,
                // using its attribute as its display name and the saved sort type.
                if (cfg.SortBy != null)
                {
                    if (cfg.SortBy.Column != null)
                    {
                        var i = 0;
                        foreach (ColumnDefinition item in SortCombo.Items)
                        {
                            if (item.m_sAttrName == cfg.SortBy.Column) break;
                            i++;
                        }
                        // The loop leaves i equal to Items.Count only when nothing matched.
                        if (i != SortCombo.Items.Count)
                        {
                            SortCombo.SelectedIndex = i;
                        }
                        else
                        {
                            // The saved SortType is used unchanged, so a numeric sort on an
                            // unknown attribute survives a save and load round trip.
                            var item = new ColumnDefinition(cfg.SortBy.Column, cfg.SortBy.Column, cfg.SortBy.SortType);
                            i = SortCombo.Items.Add(item);
                            SortCombo.SelectedIndex = i;
                        }
                    }
                    // The file stores Ascending, the checkbox means descending.
                    chkDescending.Checked = !cfg.SortBy.Ascending;
                }
                TimeFormatCombo.Text = cfg.TimeFmt;
                DateFormatCombo.Text = cfg.DateFmt;
                cbSizeFormat.Text = cfg.SizeFmt;
                // Counts how many times the divisor can be divided by 1024 before it reaches zero
                // to get the range index. For example, 0 gives 0 (blank), 1 gives 1 (bytes), 1024
                // gives 2 (KB) and 1048576 gives 3 (MB). The bound of 4 caps the index at the last
                // entry, GB.
                var Range = cfg.SizeRange;
                int rangeIndex;
                // The loop has an empty body; all the work happens in its header.
                for (rangeIndex = 0; rangeIndex <= 4 && Range != 0;
                    Range /= 1024, rangeIndex++) ;
                cbSizeRange.SelectedIndex = rangeIndex;
            }
            catch (InvalidOperationException ioe)
            {
                // XmlSerializer wraps parse errors in InvalidOperationException, so the message
                // names the file and shows the full exception with its inner error.
                _=MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "{0}\n\n{1}", xmlcfgfname, ioe.ToString()), Text);
            }
            catch (FileNotFoundException fnfe)
            {
                _=MessageBox.Show(fnfe.Message, Text);
            }
        }

        /// <summary>
        /// Loads any settings file picked in the dialog without adding it to the settings combo.
        /// </summary>
        private void BtnLoad_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = sSettingsFilter;
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            var xmlcfgfname = openFileDialog1.FileName;
            LoadAndPopulateFormFromSettingsFile(xmlcfgfname);
        }

        /// <summary>
        /// The cancel stops a transform that is still running; ProcessIt treats the resulting
        /// OperationCanceledException as a user cancel.
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            cts.Cancel(); // in case we were busy in ProcessIt
            Close();
        }

        /// <summary>
        /// Both output buttons run the same pipeline and differ only in the flag passed to the
        /// host.
        /// </summary>
        private async void BtnFile_Click(object sender, EventArgs e)
        {
            await ProcessIt(OutputToFile: true).ConfigureAwait(false);
        }

        private async void BtnClipboard_Click(object sender, EventArgs e)
        {
            await ProcessIt(OutputToFile: false).ConfigureAwait(false);
        }

        /// <summary>
        /// Validates the settings, turns them into named XSLT parameters, and awaits the host's
        /// asynchronous transform while the output buttons are disabled and a marquee bar runs. I/O
        /// errors show only their message; any other error shows in full.
        /// </summary>
        private async Task ProcessIt(bool OutputToFile)
        {
            try
            {
                // Invalid input has already been reported to the user, so the method just returns.
                var c = GetCommonValues();
                if (c == null) return;
                // The wait cursor covers building the parameters; the form cursor is switched
                // separately once the transform starts.
                using (new StWaitCursor())
                {
                    // putting all together in a collection is easier to manage,
                    // especially when the arg is optional, keeps code cleaner...
                    var args = new Collection<XSLTParam>
                    {
                        new XSLTParam("gMinFileSize", c.MinFileSize),
                        new XSLTParam("gMinDirTotal", c.MinDirTotalFileSize),
                        new XSLTParam("gHighSize", c.HighMarkSize),
                        new XSLTParam("gHighDirSize", c.HighDirMarkSize),
                        new XSLTParam("gIndentMultiplier", c.Indent.Multiplier),
                        new XSLTParam("gIncIndentDirs", c.Indent.Ditem),
                        new XSLTParam("gIncIndentFiles", c.Indent.Fitem),
                        new XSLTParam("gFullPathForDirs", c.FullPath.Ditem),
                        new XSLTParam("gFullPathForFiles", c.FullPath.Fitem),
                        new XSLTParam("gOnlyListDirs", c.ListingSettings.OnlyDirs),
                        new XSLTParam("gHideDirs", c.ListingSettings.HideDirs),
                        new XSLTParam("gHideHeading", c.ListingSettings.HideHeading),
                        new XSLTParam("gNoDtotal", c.ListingSettings.NoDirTotals),
                        new XSLTParam("gSkipUnlisted", c.ListingSettings.SkipUnlisted),
                        new XSLTParam("gShowHidden", c.ListingSettings.ShowHidden),
                        new XSLTParam("gNoDspacer", c.ListingSettings.NoDspacer),
                        new XSLTParam("gCreateAsLinks", c.ListingSettings.CreateAsLinks),
                        new XSLTParam("gUseTitleAsName", c.ListingSettings.UseTitleForName),
                        new XSLTParam("gHideEmptyFolders", c.ListingSettings.HideEmptyFolders),
                        new XSLTParam("gLatDecAsMapLinks", c.ListingSettings.DisplayLatDecAsMapLinks)
                    };
                    // XSL:param can be a host of types, like nodes, XPath expression,
                    // node set, string
                    // we'll package this columns element as an XPathNavigator object
                    var sb = new StringBuilder();
                    // The columns become a node-set parameter: they are serialized under a
                    // "columns" root and then parsed into a read-only XPath tree.
                    XPathNavigator columnSettings;
                    // The XML declaration is omitted so the text parses as a plain fragment-free
                    // document with "columns" as its root.
                    using (var att_writer=XmlWriter.Create(sb, new XmlWriterSettings() { OmitXmlDeclaration = true, Encoding = Encoding.ASCII })) {
                        var xmlroot = new XmlRootAttribute("columns");
                        // The root attribute renames the serialized collection's root element to
                        // "columns"; the stylesheet reads the columns through gCfgAttOrderP.
                        var xs = new XmlSerializer(
                            typeof(Collection<column>),
                            xmlroot
                            );
                        xs.Serialize(att_writer, c.columns);
                    }
                    // Parsing from the serialized string, with no resolver, yields a navigator the
                    // transform can walk like any other node set.
                    using (var att_reader=new StringReader(sb.ToString())) {
                        var dom_att_reader_settings=new XmlReaderSettings { XmlResolver = null };
                        using (var dom_att_reader = XmlReader.Create(att_reader, dom_att_reader_settings)) {
                            columnSettings=new XPathDocument(dom_att_reader).CreateNavigator();
                        }
                    }
                    // Added after the fixed parameters, so this tree exists before the sort and
                    // CSS parameters are appended.
                    args.Add(new XSLTParam("gCfgAttOrderP", columnSettings));

                    args.Add(new XSLTParam("gDepthLimit", c.ListingSettings.SubDirDepth));
                    // The sort parameters are added only when they have a value; an absent
                    // parameter leaves the stylesheet's own default in force.
                    if (!string.IsNullOrEmpty(c.SortBy.Column))
                        args.Add(new XSLTParam("gSortAttribute", c.SortBy.Column));
                    if (!string.IsNullOrEmpty(c.SortBy.SortType))
                        args.Add(new XSLTParam("gSortType", c.SortBy.SortType));
                    args.Add(new XSLTParam("gSortDirection", c.SortBy.Ascending ? "ascending" : "descending"));
                    // Builds a small document of CSS file URIs: the bundled base CSS always comes
                    // first, then each selected style in list order.
                    var doc = new XmlDocument { XmlResolver = null };
                    using (var xw = doc.CreateNavigator().AppendChild())
                    {
                        xw.WriteStartElement("CSSFiles");
                        var uri = new Uri(Path.Combine(sDefaultCSS_Directory, "DefaultTableBaseCss.csd"));
                        xw.WriteElementString("CSSFileName", uri.AbsoluteUri);
                        foreach (ListPathItem item in cbStyles.SelectedItems)
                        {
                            var uri2 = new Uri(item.GetPath());
                            xw.WriteElementString("CSSFileName", uri2.AbsoluteUri);
                        }

                        xw.WriteEndElement();
                    }
                    // Passed as an XmlDocument, so the stylesheet receives the CSSFiles element
                    // and its children as nodes.
                    args.Add(new XSLTParam("gCssFile", doc));
                    args.Add(new XSLTParam("gDateFmt", c.DateFmt));
                    args.Add(new XSLTParam("gTimeFmt", c.TimeFmt));
                    if (!string.IsNullOrEmpty(c.SizeFmt)) 
                        args.Add(new XSLTParam("gSizeFmt", c.SizeFmt));
                    // SizeRange is 0 when no unit is chosen; see GetCommonValues for the divisor
                    // mapping.
                    args.Add(new XSLTParam("gSizeDiv", c.SizeRange));

                    // disable whole form except progress stuff
                    var SavedCursor=Cursor;
                    // Only the output group is disabled, so the Close button stays usable and can
                    // cancel the running transform.
                    Cursor = Cursors.AppStarting;
                    groupBoxOutputTo.Enabled = false;
                    progBar.Value = 0;
                    progBar.Enabled = true;
                    progBar.Visible = true;
                    // ... and its label
                    lblProgress.Visible = true;
                    bool UserCancelled;
                    try
                    {
                        // awaitable, cancellable transform
                        await m_dox.ApplyXsltTransformWithParametersAsync(args, this, OutputToFile, cts.Token).ConfigureAwait(true);
                        // ConfigureAwait(true) on the await above resumes on the UI thread, which
                        // the finally block needs in order to touch the controls.
                        UserCancelled = false;
                    }
                    catch (OperationCanceledException)
                    {
                        // A cancel is not an error; the flag only suppresses the clipboard
                        // message.
                        UserCancelled = true;
                    }
                    finally
                    {
                        // The progress UI is restored on success, on cancel and on failure, before
                        // any exception moves on to the outer handlers.
                        lblProgress.Visible = false;
                        progBar.Enabled = false;
                        progBar.Visible = false;
                        // re-enable form...
                        groupBoxOutputTo.Enabled = true;
                        Cursor = SavedCursor;
                    }
                    // Shows the paste hint only for clipboard output that finished; a file run or
                    // a cancelled run shows nothing.
                    if( ! (OutputToFile || UserCancelled) ) _=MessageBox.Show(
                        this,
                        DetailedTable.Properties.Resources.CopiedNowPaste,
                        Text
                        );
                }
            }
            catch (IOException ioe)
            {
                // Caught before the general handler, so file and clipboard I/O failures show only
                // their message.
                _=MessageBox.Show(ioe.Message, Text);
            }
            catch (Exception ex)
            {
                // Any other failure, including one from the host transform, is shown in full
                // instead of ending the process.
                _=MessageBox.Show(ex.ToString(), Text);
            }
        }

        /// <summary>
        /// Fills the lists in dependency order: styles, then the sort combo, then the default
        /// columns, then the settings combo, whose selection may load a settings file. If nothing
        /// was selected, the bundled default settings file is loaded. The shield icon and cue
        /// banners are set up along the way.
        /// </summary>
        private void DetailedTableForm_Load(object sender, EventArgs e)
        {
            // BCM_SETSHIELD draws the elevation shield only on a button with the System flat
            // style, so this must be set before the message is sent.
            btnEditStyleSheet.FlatStyle = FlatStyle.System;
            _=NativeMethods.SendMessage(
                new HandleRef(this, btnEditStyleSheet.Handle),
                NativeConstants.BCM_SETSHIELD,
                IntPtr.Zero,
                (IntPtr)1
                );
            // Every CSS file in the add-on folder is listed. These entries let saved bare file
            // names be matched again later.
            foreach (var filename in Directory.GetFiles(sDefaultCSS_Directory, "*.css"))
            {
                var item = new ListPathItem(filename);
                _=cbStyles.Items.Add(item);
            }

            // the SortBy selection to be overridden by saved settings
            InitialiseSortComboBox();
            // The list box displays SpecialDisplay, so non-System columns show their group prefix.
            columnsListBox.DisplayMember = "SpecialDisplay";
            // we removed the ability to enable/disable optional columns here
            // and added the sub-menu 'Add column' to the context menu.
            InitialiseColumnsListBox();

            // The cue banner is a native combo message, so it is skipped on Mono.
            if (!HasMono)
            {
                _=NativeMethods.SendMessage(new HandleRef(cbSettings, cbSettings.Handle), CB_SETCUEBANNER, IntPtr.Zero,
                    DetailedTable.Properties.Resources.ListWillShowAnySavedSettings);
            }

            // "F" gives two decimals in the current culture, for example "1.00", and the
            // TextChanged handler rebuilds the indent preview.
            IndentScaling.Text = (1).ToString("F", CultureInfo.CurrentCulture);

            string strSavedFileName;
            // With no key, or no value under it, no file is preselected.
            using (var rk = Registry.CurrentUser.OpenSubKey(strRegistryKey))
            {
                strSavedFileName = rk != null ? (string)rk.GetValue(strDefaultSettings) : string.Empty;
            }

            // The return value counts settings files found. When the folder has none, focus starts
            // on the File output button.
            if (1 > PopulateSettingsList(strSavedFileName))
            {
                ActiveControl = btnFileOutput;
            }

            // Still -1 means no saved default matched, because a match would have loaded through
            // the SelectedIndexChanged handler.
            if (cbSettings.SelectedIndex == -1)
            {
                var defCfgFile = Path.Combine(sDefaultCSS_Directory, "default" + SettingsExt);
                LoadAndPopulateFormFromSettingsFile(defCfgFile);
            }

            if (!HasMono)
            {
                _=NativeMethods.SendMessage(new HandleRef(TimeFormatCombo, TimeFormatCombo.Handle), CB_SETCUEBANNER, IntPtr.Zero,
                    "Default regional format");
                _=NativeMethods.SendMessage(new HandleRef(DateFormatCombo, DateFormatCombo.Handle), CB_SETCUEBANNER, IntPtr.Zero,
                    "Default regional format");
                _=NativeMethods.SendMessage(new HandleRef(cbSizeFormat, cbSizeFormat.Handle), CB_SETCUEBANNER, IntPtr.Zero,
                     "Default regional format");
            }
        }

        /// <summary>
        /// Fills the column list from the master table with each row's default check state. A
        /// settings file later replaces these rows wholesale.
        /// </summary>
        private void InitialiseColumnsListBox()
        {
            // items are added to checked listbox when loading from an XML settings file
            columnsListBox.Items.Clear();
            foreach (var mstrColDef in m_MasterColumns)
            {
                if (mstrColDef.m_sAttrName == null) continue;
                var cli = new ColumnListItem(mstrColDef.m_sAttrName, mstrColDef.m_AttrType, mstrColDef.m_sDispName);
                var index = columnsListBox.Items.Add(cli);
                columnsListBox.SetItemChecked(index, mstrColDef.bDefaultCheckedState);
            }
        }

        /// <summary>
        /// The combo always starts with the "Natural" entry at index 0, followed by the master rows
        /// themselves (not copies), which is why renames write through to the master table.
        /// </summary>
        private void InitialiseSortComboBox()
        {
            SortCombo.Items.Clear();
            // "~" is the attribute for "Natural". GetCommonValues passes it on as gSortAttribute
            // like any other column.
            SortCombo.Items.Add(new ColumnDefinition("~", "Natural", "text"));
            foreach (var mstrColDef in m_MasterColumns)
            {
                if (mstrColDef.m_sAttrName != null)
                    _=SortCombo.Items.Add(mstrColDef);
            }
            // Selects "Natural" so a form with no settings file loaded still has a sort choice.
            SortCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Refills the settings combo from the settings folder, creating the folder first, and
        /// reselects the given path or else the current selection. It returns the number of files
        /// listed, not the number of matches.
        /// </summary>
        private int PopulateSettingsList(string strSavedFileName)
        {
            var iMatches = 0;
            // An empty name means keep the current selection: its path is read before Clear
            // discards it.
            if (string.IsNullOrEmpty(strSavedFileName))
            {
                var o = (ListPathItem)cbSettings.SelectedItem;
                if (null != o)
                {
                    strSavedFileName = o.GetPath();
                }
            }
            // Clearing drops the selection, so the reselect below happens only through a path
            // match.
            cbSettings.Items.Clear();
            if (!string.IsNullOrEmpty(sEPUserSettingsDirectory))
            {
                // CreateDirectory does nothing when the folder already exists, so the folder
                // lookup below normally finds it.
                Directory.CreateDirectory(sEPUserSettingsDirectory);
                try
                {
                    var enumPaths = Directory.GetFiles(sEPUserSettingsDirectory, SettingsFilter);
                    var selectedIndex = -1;
                    foreach (var path in enumPaths)
                    {
                        var item = new ListPathItem(path);
                        var i = cbSettings.Items.Add(item);
                        // Paths are compared without case; when several paths match, the last one
                        // wins.
                        if (path.Equals(strSavedFileName, StringComparison.OrdinalIgnoreCase))
                            selectedIndex = i;
                        iMatches++;
                    }
                    // A matching index raises SelectedIndexChanged, whose handler loads that file
                    // into the form.
                    cbSettings.SelectedIndex = selectedIndex;
                }
                catch (DirectoryNotFoundException)
                {
                    _=MessageBox.Show(string.Format(CultureInfo.CurrentCulture, DetailedTable.Properties.Resources.NoSettingsDirectory, sEPUserSettingsDirectory), Text);
                }
            }
            // A count of 0 tells the Load handler there are no saved settings.
            return iMatches;
        }

        /// <summary>
        /// Loads the selected settings file. With no selection it loads the bundled default
        /// settings file, which is how clearing the default resets the form.
        /// </summary>
        private void cbSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var o = (ListPathItem)cbSettings.SelectedItem;
            var cfgfname = null != o ? o.GetPath() : Path.Combine(sDefaultCSS_Directory, "default" + SettingsExt);
            LoadAndPopulateFormFromSettingsFile(cfgfname);
        }

        /// <summary>
        /// Toggles a master column in the list: an existing row with that attribute is removed;
        /// otherwise a new checked row is inserted after the current selection.
        /// </summary>
        private void AddColumns_ItemClicked(object sender, EventArgs e)
        {
            // Top-level group items have no Tag, so only sub-menu clicks get past this check.
            if (!(sender is ToolStripMenuItem mi) || mi.Tag == null) return;
            var i = (int)mi.Tag;
            var sNewCol = m_MasterColumns[i].m_sDispName;
            var attr = m_MasterColumns[i].m_sAttrName;
            var classification = m_MasterColumns[i].m_AttrType;

            // j ends equal to Items.Count when the attribute is not yet in the list.
            var j = 0;
            foreach (ColumnListItem item in columnsListBox.Items)
            {
                if (item.AttrName == attr) break;
                j++;
            }

            // Removing a column also refreshes the preview, since it may have been checked.
            if (j < columnsListBox.Items.Count)
            {
                // remove it...
                columnsListBox.Items.RemoveAt(j);
                UpdateColumnPreview();
                return;
            }

            // add it
            var cli = new ColumnListItem(attr, classification, sNewCol);
            // SelectedIndex is -1 when nothing is selected, so the insert then goes to position 0.
            j = columnsListBox.SelectedIndex; // add after current item
            columnsListBox.Items.Insert(j + 1, cli);
            columnsListBox.SetItemChecked(j + 1, true);
        }

        /// <summary>
        /// Before the menu shows, sets each sub-menu check mark to whether its attribute is
        /// currently in the column list, whatever CheckOnClick did last time.
        /// </summary>
        private void AddColumns_Opened(object sender, EventArgs e)
        {
            foreach (var obj in AddColumns.Items)
            {
                var topLevel = obj as ToolStripMenuItem;
                if (topLevel == null) continue;
                // set check state appropriately for each item
                foreach (ToolStripMenuItem mi in topLevel.DropDown.Items)
                {
                    // Every sub-menu item was created with an int Tag in the constructor, so this
                    // unboxing holds.
                    var i = (int)mi.Tag;
                    var attr = m_MasterColumns[i].m_sAttrName;
                    var found = false;
                    foreach (ColumnListItem item in columnsListBox.Items)
                    {
                        if (item.AttrName != attr) continue;
                        found = true;
                        break;
                    }

                    // A mark means "present", not "checked", so unchecked columns still show a
                    // mark here.
                    mi.Checked = found;
                }
            }
        }

        /// <summary>
        /// Opens the style under the focus rectangle for editing, after asking, with the file's
        /// associated program or Notepad, requesting elevation through the "runas" verb.
        /// </summary>
        private void btnEditStyleSheet_Click(object sender, EventArgs e)
        {
            // In MultiSimple mode several styles can be selected, so the focused row, read through
            // ListBox's non-public FocusedIndex property, picks the one to edit.
            var propInfo = typeof(ListBox).GetProperty("FocusedIndex", BindingFlags.Instance | BindingFlags.NonPublic);
            // Mono's ListBox names it FocusedItem.
            propInfo = propInfo ?? typeof(ListBox).GetProperty("FocusedItem", BindingFlags.Instance | BindingFlags.NonPublic);
            var idx = (int)propInfo.GetValue(cbStyles, null);
            var item = idx >= 0 && idx < cbStyles.Items.Count ? (ListPathItem)cbStyles.Items[idx] : null;
            if (item == null)
            {
                _=MessageBox.Show(DetailedTable.Properties.Resources.SelectAStyle, Text);
                return;
            }
            if (MessageBox.Show(string.Format("Do you want to edit the style '{0}'", item),Text,MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
            var cssPath = item.GetPath();
            // An empty association falls back to Notepad so the edit still opens.
            var association = NativeMethods.GetAssociation(cssPath);
            if (string.IsNullOrEmpty(association))
            {
                association = "notepad.exe";
            }

            // The path is quoted so spaces in it stay one argument; "runas" asks the shell to
            // start the editor elevated.
            var startInfo = new ProcessStartInfo { Verb = "runas", FileName = association, Arguments = "\"" + cssPath + "\"" };
            try
            {
                _=Process.Start(startInfo);
            }
            catch (Win32Exception exc)
            {
                // If the user has canceled a prompt for a UAC dialog box on your application,
                // a Win32Exception will be thrown with the message “The operation was canceled by the user”,
                // and the ErrorCode property of this exception will be equal to ERROR_CANCELLED (1223).
                if (exc.NativeErrorCode != 1223)
                    throw;
            }
        }

        /// <summary>
        /// Rebuilds the one-line preview from the checked rows in list order, joined with " | ". A
        /// column without a display name shows as its bracketed attribute.
        /// </summary>
        private void UpdateColumnPreview()
        {
            ColPreview.Text = string.Join(" | ",
                columnsListBox.CheckedItems.Cast<ColumnListItem>()
                .Select(
                        cli => !string.IsNullOrEmpty(cli.DispName) ? cli.DispName : cli.ToString()
                    )
                );
        }

        /// <summary>
        /// ItemCheck fires before the new state takes effect, so the preview is deferred to the
        /// timer tick, when CheckedItems is current.
        /// </summary>
        private void columnsListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            timer1.Start();
        }

        /// <summary>
        /// Stops first so the timer fires once per burst of check changes.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            UpdateColumnPreview();
        }

        /// <summary>
        /// Computes the four cumulative indents and renders a sample HTML listing. Each level adds
        /// the folder increment, the file increment, or both, and unparsable text counts as zero.
        /// </summary>
        private void CreateIndentPreviewText()
        {
            double gIndentMultiplier;
            if (!double.TryParse(IndentScaling.Text, out gIndentMultiplier))
                gIndentMultiplier = 0;
            // An unchecked option contributes nothing. For example, with 1.5 and both boxes
            // checked, the indents are 1.5, 3, 4.5 and 6 em; with only files checked they are 0,
            // 1.5, 1.5 and 3.
            var gIncIndentDirs = chkIndentDirs.Checked ? gIndentMultiplier : 0;
            var gIncIndentFiles = chkIndentFiles.Checked ? gIndentMultiplier : 0;
            var gParentDirIndent = gIncIndentDirs;
            var gFilesOfParentIndent = gParentDirIndent + gIncIndentFiles;
            var gChildDirIndent = gFilesOfParentIndent + gIncIndentDirs;
            var gFilesOfChildIndent = gChildDirIndent + gIncIndentFiles;
            // Placeholders {0} to {3} take the four indents in em; single braces are placeholders,
            // and the shared style block supplies the doubled ones.
            const string sHtml =
@"<html>
<head>
    <title>ExpPrint Indent Preview Listing</title>" + sHtmlCommonStyles + @"</head>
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
            // use InvariantCulture because we are formatting text into a document, and a '.' decimal point must be used
            Preview.DocumentText = string.Format(CultureInfo.InvariantCulture, sHtml,
                gParentDirIndent, gFilesOfParentIndent, gChildDirIndent, gFilesOfChildIndent);
        }

        /// <summary>
        /// The three indent controls all just rebuild the indent preview.
        /// </summary>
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

        /// <summary>
        /// Assembles the hide preview from fixed row fragments, omitting each one whose hide option
        /// is checked. The hidden-file row is dropped when either hidden items or files are hidden.
        /// </summary>
        private void UpdateHidePreviewText()
        {
            // capitalise 'Size' on purpose to see what it would look like if
            // we append a size format...
            const string sHead =
@"<thead>
                            <tr>
                              <th class='DName'>Name</th>
                              <th class='Size'>Size </th>
                              <th class='System.ItemTypeText'>Type</th>
                              <th class='System.FileAttributes'>Attribs</th>
                            </tr>
                          </thead>";
            const string sD1Item =
@"<tr class='Ditem'>
                    <td class='DName' style='padding-left:0em;'>Directory 1</td>
                    <td class='Size'>113.53 KB</td>
                    <td class='System.ItemTypeText'>File folder</td>
                    <td class='System.FileAttributes'></td>
                  </tr>";
            const string sD2Item =
@"<tr class='Ditem'>
                    <td class='DName'' style='padding-left:1em;'>Directory 2</td>
                    <td class='Size'>749.35 KB</td>
                    <td class='System.ItemTypeText'>File folder</td>
                    <td class='System.FileAttributes'></td>
                  </tr>";
            const string sFile1n2 =
@"<tr class='odd Fitem'>
                    <td class='DName' style='padding-left:1em;'>File 1</td>
                    <td class='Size'>10.50 KB</td>
                    <td class='System.ItemTypeText'>File 1 Type</td>
                    <td class='System.FileAttributes'>A</td>
                  </tr>
                  <tr class='even Fitem'>
                    <td class='DName' style='padding-left:1em;'>File 2</td>
                    <td class='Size'>14.50 KB</td>
                    <td class='System.ItemTypeText'>File 2 Type</td>
                    <td class='System.FileAttributes'></td>
                  </tr>";
            const string sHiddenFile =
@"<tr class='odd Hide Fitem'>
                    <td class='DName' style='padding-left:1em;'>A1.doc</td>
                    <td class='Size'>20.00 KB</td>
                    <td class='System.ItemTypeText'>Word Document</td>
                    <td class='System.FileAttributes'>H</td>
                  </tr>";
            const string sFilesInD2 =
@"<tr class='Hi odd Fitem'>
                    <td class='DName'' style='padding-left:2em;'>Picture 001.jpg</td>
                    <td class='Size'>688.83 KB</td>
                    <td class='System.ItemTypeText'>JPEG image</td>
                    <td class='System.FileAttributes'>A</td>
                  </tr>
                  <tr class='even Fitem'>
                    <td class='DName'' style='padding-left:2em;'>email.msg</td>
                    <td class='Size'>43.50 KB</td>
                    <td class='System.ItemTypeText'>Email</td>
                    <td class='System.FileAttributes'></td>
                  </tr>";
            const string sTotalD1 =
@"<tr class='Dtotal'>
                    <td class='DName'' style='padding-left:1em;'>Directory 1<br>2 File(s), 5 Folder(s)<br>Hidden: 1 File(s)</td>
                    <td class='Size'>5.94 MB</td>
                    <td></td>
                  </tr>";
            const string sTotalD2 =
@"<tr class='Dtotal'>
                    <td class='DName'' style='padding-left:2em;'>Directory 2<br>2 File(s), 1 Folder(s)</td>
                    <td class='Size'>749.37 KB</td>
                    <td></td>
                  </tr>";
            const string sSpacer =
@"<tr class='Dspacer'>
                    <td colspan='3'>&nbsp;</td>
                  </tr>";
            // The ten placeholders are filled in fixed order: heading, folder 1, its files, the
            // hidden file, its total, a spacer, folder 2, its files, its total, and a spacer.
            const string sHtml =
@"<html>
  <head>
    <title>ExpPrint Hidden Items Preview Listing</title>" + sHtmlCommonStyles + @"</head>
  <body>
    <table>
        {0}{1}{2}{3}{4}{5}{6}{7}{8}{9}
    </table>
  </body>
</html>";
            // use InvariantCulture because we are formatting text into a document, and a '.' decimal point must be used
            HidePreview.DocumentText = string.Format(CultureInfo.InvariantCulture, sHtml,
                chkHideHeading.Checked ? "" : sHead, chkHideDirs.Checked ? string.Empty : sD1Item,
                chkOnlyDirs.Checked ? string.Empty : sFile1n2, chkHideHidden.Checked || chkOnlyDirs.Checked ? string.Empty : sHiddenFile,
                chkHideTotals.Checked ? string.Empty : sTotalD1, chkDspacer.Checked ? string.Empty : sSpacer, chkHideDirs.Checked ? string.Empty : sD2Item,
                chkOnlyDirs.Checked ? string.Empty : sFilesInD2, chkHideTotals.Checked ? string.Empty : sTotalD2, chkDspacer.Checked ? string.Empty : sSpacer);
        }

        /// <summary>
        /// Indexes follow the designer's tab order: 1 is the Hide page and 2 the Indentation page.
        /// Each preview is rebuilt when its page is shown.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 1)
            {
                UpdateHidePreviewText();
                return;
            }
            if (tabControl1.SelectedIndex == 2)
            {
                CreateIndentPreviewText();
            }
        }

        /// <summary>
        /// Rewrites the first "Size" column's name so it ends with the chosen unit. The last
        /// "(...)" group is removed first, so for example "Size (KB)" with MB chosen becomes "Size
        /// (MB)".
        /// </summary>
        private void btnSetSizeColumnText_Click(object sender, EventArgs e)
        {
            foreach (ColumnListItem cli in columnsListBox.Items)
            {
                if (cli.AttrName != "Size") continue;
                // Only a ')' after the last '(' counts as a group; otherwise the name is left as
                // it is before the unit is appended.
                var iPos = cli.DispName.LastIndexOf('(');
                var iPos2 = cli.DispName.LastIndexOf(')');
                if (iPos != -1 && iPos2 != -1 && iPos2 > iPos)
                    cli.DispName = cli.DispName.Remove(iPos, iPos2 - iPos + 1);
                if (string.IsNullOrEmpty(cbSizeRange.Text)) break;
                // Trim drops the space that the removal leaves behind, so repeated clicks do not
                // pile up spaces.
                cli.DispName = cli.DispName.Trim() + " (" + cbSizeRange.Text + ")";
                break;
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

        /// <summary>
        /// Registry path under HKEY_CURRENT_USER that holds the default settings value.
        /// </summary>
        private const string strRegistryKey = @"Software\BelteNo\ExpPrint";

        /// <summary>
        /// Value name whose data is the full path of the settings file to preselect on open.
        /// </summary>
        private const string strDefaultSettings = "DetailedTemplateDefaultSettings";

        /// <summary>
        /// Stores the selected settings file's full path as the default. With nothing selected it
        /// does nothing.
        /// </summary>
        private void btnSetDefaultSettings_Click(object sender, EventArgs e)
        {
            var o = (ListPathItem)cbSettings.SelectedItem;
            if (null == o)
                return;
            var sPathValue = o.GetPath();
            using (var rk = Registry.CurrentUser.CreateSubKey(strRegistryKey))
            {
                if (rk != null)
                {
                    // The full path is stored, and PopulateSettingsList later compares it with
                    // listed paths, so moving the settings folder breaks the match.
                    rk.SetValue(strDefaultSettings, sPathValue, RegistryValueKind.String);
                    _=MessageBox.Show(string.Format("'{0}' will be selected by default the next time you open this form.", o), Text);
                }
                else _=MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "Failed to create {0}", strRegistryKey));
            }
        }

        /// <summary>
        /// Removes the stored default and clears the combo selection, which loads the bundled
        /// default settings through the SelectedIndexChanged handler.
        /// </summary>
        private void btnClearDefaultSettings_Click(object sender, EventArgs e)
        {
            using (var rk = Registry.CurrentUser.CreateSubKey(strRegistryKey))
            {
                if (rk != null)
                {
                    // Passing false means a missing value is not an error.
                    rk.DeleteValue(strDefaultSettings, false);
                    cbSettings.SelectedIndex = -1; // cancel selection of current data
                }
                else
                    _=MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "Failed to create {0}", strRegistryKey));
            }
        }

        /// <summary>
        /// Opens the readme relative to the host executable's folder, not the add-on folder.
        /// </summary>
        private void DetailedTableForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            var readme_path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"doc\readme.htm");
            _=Process.Start(readme_path);
        }

        /// <summary>
        /// Keeps the latitude-decimal column in step with the map checkboxes: any box checked makes
        /// sure the column is checked and renames it; all boxes clear restore its usual name. A box
        /// checked without that column present only produces a message.
        /// </summary>
        private void chkMapLinks_Click(object sender, EventArgs e)
        {
            // All four map checkboxes share this handler, so the combined state is read on every
            // click.
            var bMapLinks = chkMap1.Checked || chkMap2.Checked || chkMap3.Checked || chkMap4.Checked;
            var bFound = false;
            var iLatDecIndex = 0;
            foreach (ColumnListItem cli in columnsListBox.Items)
            {
                if (cli.AttrName == "System.GPS.LatitudeDecimal")
                {
                    if (bMapLinks)
                    {
                        columnsListBox.SetItemChecked(iLatDecIndex, true);
                        cli.DispName = "Map Links";
                    }
                    else
                        cli.DispName = "Latitude Decimal";
                    bFound = true;
                    break;
                }
                iLatDecIndex++;
            }
            if (bMapLinks && !bFound)
                _=MessageBox.Show(DetailedTable.Properties.Resources.NoGPSLatitudeColumn, Text);
        }

        /// <summary>
        /// Besides the designer components, disposes the cancellation source owned by this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Disposed only with the form, after any cancel from the Close button.
                cts.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container that owns the context menu, tooltip and timer, and is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbSettings;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel ExtendedPanel;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnCSSBrowse;
        /// <summary>
        /// Context menu of the column list: one item per attribute group, each with a sub-menu of
        /// master columns.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip AddColumns;
        /// <summary>
        /// Style list in MultiSimple mode; its items are ListPathItem objects and every selected
        /// one becomes a CSS parameter.
        /// </summary>
        private System.Windows.Forms.ListBox cbStyles;
        private System.Windows.Forms.Button btnEditStyleSheet;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage ColumnsPage;
        private System.Windows.Forms.Button EditColumnDisplayName;
        private System.Windows.Forms.Button btnColumnDown;
        private System.Windows.Forms.Button btnColumnUp;
        /// <summary>
        /// Holds ColumnListItem rows; row order and check states become the listing's column order
        /// and visibility.
        /// </summary>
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
        /// <summary>
        /// 50 ms one-shot delay, set in the designer, that turns ItemCheck events into a single
        /// preview update.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkDescending;
        /// <summary>
        /// Holds ColumnDefinition objects, including shared master rows; the selected one supplies
        /// the sort attribute and data type.
        /// </summary>
        private System.Windows.Forms.ComboBox SortCombo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.WebBrowser Preview;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cbSizeFormat;
        private System.Windows.Forms.CheckBox chkDspacer;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label16;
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
        private System.Windows.Forms.CheckBox chkSkipEmptyFolders;
        /// <summary>
        /// Marquee-style bar, so it needs no progress values; ProcessIt only shows and hides it.
        /// </summary>
        private System.Windows.Forms.ProgressBar progBar;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// The four map checkboxes map in order to the four characters of the map-link string.
        /// </summary>
        private System.Windows.Forms.CheckBox chkMap1;
        private System.Windows.Forms.CheckBox chkMap2;
        private System.Windows.Forms.CheckBox chkMap3;
        private System.Windows.Forms.CheckBox chkMap4;
        private System.Windows.Forms.GroupBox groupBoxOutputTo;
        private System.Windows.Forms.Button btnClipboard;
        private System.Windows.Forms.Button btnFileOutput;

        /// <summary>
        /// Designer-built layout: creates the controls, sets their positions, texts and tooltips,
        /// and wires the event handlers used above. The tab order here fixes the page indexes that
        /// tabControl1_SelectedIndexChanged tests.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailedTableForm));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.cbSettings = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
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
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chkOnlyDirs = new System.Windows.Forms.CheckBox();
            this.MinDirSizeParam = new ctlFileSizeLib.ctlFileSize();
            this.MinFileSizeParam = new ctlFileSizeLib.ctlFileSize();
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
            this.label16 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.cbSizeRange = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.MiscPage = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkMap4 = new System.Windows.Forms.CheckBox();
            this.chkMap3 = new System.Windows.Forms.CheckBox();
            this.chkMap2 = new System.Windows.Forms.CheckBox();
            this.chkMap1 = new System.Windows.Forms.CheckBox();
            this.chkSkipEmptyFolders = new System.Windows.Forms.CheckBox();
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
            this.btnFileOutput = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.progBar = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.groupBoxOutputTo = new System.Windows.Forms.GroupBox();
            this.btnClipboard = new System.Windows.Forms.Button();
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
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.LimitSubDirGroup.SuspendLayout();
            this.FullPathGroup.SuspendLayout();
            this.groupBoxOutputTo.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xml";
            this.saveFileDialog1.Filter = "XML Files|*.xml";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Choose Settings:";
            // 
            // cbSettings
            // 
            this.cbSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSettings.FormattingEnabled = true;
            this.cbSettings.Location = new System.Drawing.Point(121, 10);
            this.cbSettings.Name = "cbSettings";
            this.cbSettings.Size = new System.Drawing.Size(329, 21);
            this.cbSettings.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cbSettings, "Choose a previously saved setting");
            this.cbSettings.SelectedIndexChanged += new System.EventHandler(this.cbSettings_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(21, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Apply styles:";
            // 
            // ExtendedPanel
            // 
            this.ExtendedPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ExtendedPanel.Controls.Add(this.tabControl1);
            this.ExtendedPanel.Location = new System.Drawing.Point(10, 254);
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
            this.chkUseTitleForName.Location = new System.Drawing.Point(246, 138);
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
            this.groupBox1.Location = new System.Drawing.Point(246, 170);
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
            this.ColPreview.Name = "ColPreview";
            this.ColPreview.ReadOnly = true;
            this.ColPreview.Size = new System.Drawing.Size(532, 20);
            this.ColPreview.TabIndex = 0;
            this.ColPreview.TabStop = false;
            // 
            // EditColumnDisplayName
            // 
            this.EditColumnDisplayName.Location = new System.Drawing.Point(246, 100);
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
            this.btnColumnDown.Location = new System.Drawing.Point(352, 32);
            this.btnColumnDown.Name = "btnColumnDown";
            this.btnColumnDown.Size = new System.Drawing.Size(99, 23);
            this.btnColumnDown.TabIndex = 3;
            this.btnColumnDown.Text = "Right (down)";
            this.toolTip1.SetToolTip(this.btnColumnDown, "Change the left/right order that the columns will be displayed in");
            this.btnColumnDown.UseVisualStyleBackColor = true;
            this.btnColumnDown.Click += new System.EventHandler(this.BtnColumnDown_Click);
            // 
            // btnColumnUp
            // 
            this.btnColumnUp.Location = new System.Drawing.Point(246, 32);
            this.btnColumnUp.Name = "btnColumnUp";
            this.btnColumnUp.Size = new System.Drawing.Size(99, 23);
            this.btnColumnUp.TabIndex = 2;
            this.btnColumnUp.Text = "Left (up)";
            this.toolTip1.SetToolTip(this.btnColumnUp, "Change the left/right order that the columns will be displayed in");
            this.btnColumnUp.UseVisualStyleBackColor = true;
            this.btnColumnUp.Click += new System.EventHandler(this.BtnColumnUp_Click);
            // 
            // columnsListBox
            // 
            this.columnsListBox.ContextMenuStrip = this.AddColumns;
            this.columnsListBox.Location = new System.Drawing.Point(6, 32);
            this.columnsListBox.Name = "columnsListBox";
            this.columnsListBox.Size = new System.Drawing.Size(222, 229);
            this.columnsListBox.TabIndex = 1;
            this.toolTip1.SetToolTip(this.columnsListBox, "Select which columns will be included in your listing. Right click to configure which columns are shown in the list.");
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
            this.HidePage.Controls.Add(this.label3);
            this.HidePage.Controls.Add(this.label4);
            this.HidePage.Controls.Add(this.chkOnlyDirs);
            this.HidePage.Controls.Add(this.MinDirSizeParam);
            this.HidePage.Controls.Add(this.MinFileSizeParam);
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
            // MinDirSizeParam
            // 
            this.MinDirSizeParam.FileSize = 0UL;
            this.MinDirSizeParam.Location = new System.Drawing.Point(429, 15);
            this.MinDirSizeParam.Name = "MinDirSizeParam";
            this.MinDirSizeParam.Size = new System.Drawing.Size(113, 22);
            this.MinDirSizeParam.TabIndex = 3;
            // 
            // MinFileSizeParam
            // 
            this.MinFileSizeParam.FileSize = 0UL;
            this.MinFileSizeParam.Location = new System.Drawing.Point(108, 15);
            this.MinFileSizeParam.Name = "MinFileSizeParam";
            this.MinFileSizeParam.Size = new System.Drawing.Size(119, 22);
            this.MinFileSizeParam.TabIndex = 1;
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
            this.label11.Location = new System.Drawing.Point(79, 66);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(112, 31);
            this.label11.TabIndex = 9;
            this.label11.Text = "em(s) : HTML\r\nspace(s) : Text/CSV";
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
            this.label7.Location = new System.Drawing.Point(10, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "by";
            // 
            // IndentScaling
            // 
            this.IndentScaling.Location = new System.Drawing.Point(33, 69);
            this.IndentScaling.Name = "IndentScaling";
            this.IndentScaling.Size = new System.Drawing.Size(40, 20);
            this.IndentScaling.TabIndex = 8;
            this.toolTip1.SetToolTip(this.IndentScaling, "The number of ems or spaces in the indentation");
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
            this.FormatsPage.Controls.Add(this.label16);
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
            // label16
            // 
            this.label16.CausesValidation = false;
            this.label16.Location = new System.Drawing.Point(12, 154);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(524, 44);
            this.label16.TabIndex = 8;
            this.label16.Text = "Leave the size fields empty to use an automatic variable capacity format.\r\nUse a format such as: \"#,##0.# KB\" to specify an explicit range.\r\nFormatting characters are:";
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
            this.MiscPage.Controls.Add(this.groupBox3);
            this.MiscPage.Controls.Add(this.chkSkipEmptyFolders);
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
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkMap4);
            this.groupBox3.Controls.Add(this.chkMap3);
            this.groupBox3.Controls.Add(this.chkMap2);
            this.groupBox3.Controls.Add(this.chkMap1);
            this.groupBox3.Location = new System.Drawing.Point(22, 115);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(516, 48);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Show Latitude Decimal as links to map";
            // 
            // chkMap4
            // 
            this.chkMap4.Location = new System.Drawing.Point(356, 19);
            this.chkMap4.Name = "chkMap4";
            this.chkMap4.Size = new System.Drawing.Size(113, 17);
            this.chkMap4.TabIndex = 3;
            this.chkMap4.Text = "OpenStreetMap";
            this.chkMap4.UseVisualStyleBackColor = true;
            this.chkMap4.Click += new System.EventHandler(this.chkMapLinks_Click);
            // 
            // chkMap3
            // 
            this.chkMap3.Location = new System.Drawing.Point(240, 19);
            this.chkMap3.Name = "chkMap3";
            this.chkMap3.Size = new System.Drawing.Size(113, 17);
            this.chkMap3.TabIndex = 2;
            this.chkMap3.Text = "Here";
            this.chkMap3.UseVisualStyleBackColor = true;
            this.chkMap3.Click += new System.EventHandler(this.chkMapLinks_Click);
            // 
            // chkMap2
            // 
            this.chkMap2.Location = new System.Drawing.Point(124, 19);
            this.chkMap2.Name = "chkMap2";
            this.chkMap2.Size = new System.Drawing.Size(113, 17);
            this.chkMap2.TabIndex = 1;
            this.chkMap2.Text = "Bing";
            this.chkMap2.UseVisualStyleBackColor = true;
            this.chkMap2.Click += new System.EventHandler(this.chkMapLinks_Click);
            // 
            // chkMap1
            // 
            this.chkMap1.Location = new System.Drawing.Point(8, 19);
            this.chkMap1.Name = "chkMap1";
            this.chkMap1.Size = new System.Drawing.Size(113, 17);
            this.chkMap1.TabIndex = 0;
            this.chkMap1.Text = "Google";
            this.chkMap1.UseVisualStyleBackColor = true;
            this.chkMap1.Click += new System.EventHandler(this.chkMapLinks_Click);
            // 
            // chkSkipEmptyFolders
            // 
            this.chkSkipEmptyFolders.AutoSize = true;
            this.chkSkipEmptyFolders.Location = new System.Drawing.Point(30, 94);
            this.chkSkipEmptyFolders.Name = "chkSkipEmptyFolders";
            this.chkSkipEmptyFolders.Size = new System.Drawing.Size(144, 17);
            this.chkSkipEmptyFolders.TabIndex = 3;
            this.chkSkipEmptyFolders.Text = "Don't show empty folders";
            this.chkSkipEmptyFolders.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.HighFilesParam);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.HighDirsParam);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Location = new System.Drawing.Point(22, 169);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(315, 91);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Emphasize";
            // 
            // HighFilesParam
            // 
            this.HighFilesParam.FileSize = 5242880UL;
            this.HighFilesParam.Location = new System.Drawing.Point(190, 19);
            this.HighFilesParam.Name = "HighFilesParam";
            this.HighFilesParam.Size = new System.Drawing.Size(117, 23);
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
            this.HighDirsParam.Location = new System.Drawing.Point(190, 56);
            this.HighDirsParam.Name = "HighDirsParam";
            this.HighDirsParam.Size = new System.Drawing.Size(117, 23);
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
            this.chkHyperLinked.Location = new System.Drawing.Point(286, 92);
            this.chkHyperLinked.Name = "chkHyperLinked";
            this.chkHyperLinked.Size = new System.Drawing.Size(201, 17);
            this.chkHyperLinked.TabIndex = 4;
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
            this.chkAdvAttrs.TabIndex = 0;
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
            this.chkFilesInSubDirs.TabIndex = 7;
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
            this.LimitSubDirGroup.Size = new System.Drawing.Size(243, 71);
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
            this.chkSkipUnlisted.Location = new System.Drawing.Point(11, 44);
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
            this.FullPathGroup.Size = new System.Drawing.Size(243, 71);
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
            this.chkFullNameFiles.Location = new System.Drawing.Point(8, 44);
            this.chkFullNameFiles.Name = "chkFullNameFiles";
            this.chkFullNameFiles.Size = new System.Drawing.Size(47, 17);
            this.chkFullNameFiles.TabIndex = 1;
            this.chkFullNameFiles.Text = "Files";
            this.toolTip1.SetToolTip(this.chkFullNameFiles, "Show file items full path name in the \"Name\" column");
            this.chkFullNameFiles.UseVisualStyleBackColor = true;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(10, 225);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(47, 23);
            this.btnLoad.TabIndex = 20;
            this.btnLoad.Text = "Load...";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Visible = false;
            this.btnLoad.Click += new System.EventHandler(this.BtnLoad_Click);
            // 
            // btnCSSBrowse
            // 
            this.btnCSSBrowse.Location = new System.Drawing.Point(71, 225);
            this.btnCSSBrowse.Name = "btnCSSBrowse";
            this.btnCSSBrowse.Size = new System.Drawing.Size(30, 23);
            this.btnCSSBrowse.TabIndex = 3;
            this.btnCSSBrowse.Text = "...";
            this.btnCSSBrowse.UseVisualStyleBackColor = true;
            this.btnCSSBrowse.Visible = false;
            this.btnCSSBrowse.Click += new System.EventHandler(this.BtnCSSBrowse_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(479, 91);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(98, 23);
            this.btnClose.TabIndex = 28;
            this.btnClose.Text = "Close";
            this.toolTip1.SetToolTip(this.btnClose, "Close this window");
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // cbStyles
            // 
            this.cbStyles.FormattingEnabled = true;
            this.cbStyles.Location = new System.Drawing.Point(21, 79);
            this.cbStyles.Name = "cbStyles";
            this.cbStyles.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.cbStyles.Size = new System.Drawing.Size(263, 160);
            this.cbStyles.TabIndex = 5;
            this.toolTip1.SetToolTip(this.cbStyles, "Select a combination of styles to override the defaults");
            // 
            // btnEditStyleSheet
            // 
            this.btnEditStyleSheet.Location = new System.Drawing.Point(290, 79);
            this.btnEditStyleSheet.Name = "btnEditStyleSheet";
            this.btnEditStyleSheet.Size = new System.Drawing.Size(102, 23);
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
            this.btnSave.Location = new System.Drawing.Point(455, 216);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(122, 23);
            this.btnSave.TabIndex = 24;
            this.btnSave.Text = "Save Settings...";
            this.toolTip1.SetToolTip(this.btnSave, "Save your favourite settings and they'll be available in the Open Settings list");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // btnSetDefaultSettings
            // 
            this.btnSetDefaultSettings.Location = new System.Drawing.Point(193, 34);
            this.btnSetDefaultSettings.Name = "btnSetDefaultSettings";
            this.btnSetDefaultSettings.Size = new System.Drawing.Size(127, 23);
            this.btnSetDefaultSettings.TabIndex = 2;
            this.btnSetDefaultSettings.Text = "Set as Default";
            this.toolTip1.SetToolTip(this.btnSetDefaultSettings, "Sets your current Choose Settings selection as the default");
            this.btnSetDefaultSettings.UseVisualStyleBackColor = true;
            this.btnSetDefaultSettings.Click += new System.EventHandler(this.btnSetDefaultSettings_Click);
            // 
            // btnClearDefaultSettings
            // 
            this.btnClearDefaultSettings.Location = new System.Drawing.Point(323, 34);
            this.btnClearDefaultSettings.Name = "btnClearDefaultSettings";
            this.btnClearDefaultSettings.Size = new System.Drawing.Size(127, 23);
            this.btnClearDefaultSettings.TabIndex = 3;
            this.btnClearDefaultSettings.Text = "Clear Default";
            this.toolTip1.SetToolTip(this.btnClearDefaultSettings, "Clears any default Choose Setting");
            this.btnClearDefaultSettings.UseVisualStyleBackColor = true;
            this.btnClearDefaultSettings.Click += new System.EventHandler(this.btnClearDefaultSettings_Click);
            // 
            // btnFileOutput
            // 
            this.btnFileOutput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnFileOutput.Location = new System.Drawing.Point(10, 19);
            this.btnFileOutput.Name = "btnFileOutput";
            this.btnFileOutput.Size = new System.Drawing.Size(98, 23);
            this.btnFileOutput.TabIndex = 7;
            this.btnFileOutput.Text = "File";
            this.toolTip1.SetToolTip(this.btnFileOutput, "Display the listing in your web browser");
            this.btnFileOutput.UseVisualStyleBackColor = true;
            this.btnFileOutput.Click += new System.EventHandler(this.BtnFile_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // progBar
            // 
            this.progBar.Enabled = false;
            this.progBar.Location = new System.Drawing.Point(391, 134);
            this.progBar.Name = "progBar";
            this.progBar.Size = new System.Drawing.Size(186, 14);
            this.progBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progBar.TabIndex = 25;
            this.progBar.Visible = false;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(388, 115);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(68, 13);
            this.lblProgress.TabIndex = 26;
            this.lblProgress.Text = "Processing...";
            this.lblProgress.Visible = false;
            // 
            // groupBoxOutputTo
            // 
            this.groupBoxOutputTo.Controls.Add(this.btnClipboard);
            this.groupBoxOutputTo.Controls.Add(this.btnFileOutput);
            this.groupBoxOutputTo.Location = new System.Drawing.Point(469, 10);
            this.groupBoxOutputTo.Name = "groupBoxOutputTo";
            this.groupBoxOutputTo.Size = new System.Drawing.Size(122, 75);
            this.groupBoxOutputTo.TabIndex = 27;
            this.groupBoxOutputTo.TabStop = false;
            this.groupBoxOutputTo.Text = "Output to:";
            // 
            // btnClipboard
            // 
            this.btnClipboard.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClipboard.Location = new System.Drawing.Point(10, 45);
            this.btnClipboard.Name = "btnClipboard";
            this.btnClipboard.Size = new System.Drawing.Size(98, 23);
            this.btnClipboard.TabIndex = 8;
            this.btnClipboard.Text = "Clipboard";
            this.btnClipboard.UseVisualStyleBackColor = true;
            this.btnClipboard.Click += new System.EventHandler(this.BtnClipboard_Click);
            // 
            // DetailedTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(606, 566);
            this.Controls.Add(this.groupBoxOutputTo);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.progBar);
            this.Controls.Add(this.btnClearDefaultSettings);
            this.Controls.Add(this.btnSetDefaultSettings);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cbStyles);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.ExtendedPanel);
            this.Controls.Add(this.cbSettings);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnEditStyleSheet);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCSSBrowse);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetailedTableForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Detailed Table Options";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DetailedTableForm_HelpButtonClicked);
            this.Load += new System.EventHandler(this.DetailedTableForm_Load);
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
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.LimitSubDirGroup.ResumeLayout(false);
            this.LimitSubDirGroup.PerformLayout();
            this.FullPathGroup.ResumeLayout(false);
            this.FullPathGroup.PerformLayout();
            this.groupBoxOutputTo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
