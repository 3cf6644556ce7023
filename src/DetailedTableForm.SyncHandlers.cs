// The form's synchronous handlers: column and style buttons, settings save and load, an output
// that waits for the transform, and load-time setup. The designer code wires the main file's
// handlers for these controls, so these are not wired.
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
    internal partial class DetailedTableForm : Form
    {
        private partial class ColumnDefinition
        {
            public ColumnDefinition(string Attr)
            {
                m_sAttrName = Attr;
                m_AttrType = AttributeClassification.System;
            }
        }

		/// <summary>
		/// Adds the chosen stylesheet to cbStyles as one more entry without selecting it, so it
		/// only affects output once the user selects it; a cancelled dialog leaves the list
		/// unchanged.
		/// </summary>
		private void btnCSSBrowse_Click(object sender, EventArgs e)
		{
			openFileDialog1.Filter = sCSSFilter;
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// ListPathItem keeps the full path, which GetCommonValues and Process_Click later
				// read back through GetPath.
				ListPathItem p = new ListPathItem(openFileDialog1.FileName);

				cbStyles.Items.Add(p);
			}
		}

        /// <summary>
        /// Moves the selected column one place up by swapping it with its upper neighbour.
        /// SelectedIndex is -1 when nothing is selected, which produces a prompt instead of a move.
        /// </summary>
        private void btnColumnUp_Click(object sender, EventArgs e)
        {
            int iSelectedIndex = columnsListBox.SelectedIndex;
            if(iSelectedIndex != -1)
            {
                // Index 0 is already at the top, so nothing happens.
                if (iSelectedIndex != 0)
                    SwapListItem(iSelectedIndex, iSelectedIndex - 1);
            }
            else
            {
                MessageBox.Show("Select a column in the list", Text);
            }
        }

        /// <summary>
        /// Mirror of btnColumnUp_Click: swaps the selected column with the one below it, or prompts
        /// when nothing is selected.
        /// </summary>
        private void btnColumnDown_Click(object sender, EventArgs e)
        {
            int iSelectedIndex = columnsListBox.SelectedIndex;
            if (iSelectedIndex != -1)
            {
                // The last item (index Count - 1) has no neighbour below, so nothing happens. For
                // example, with 5 items only indexes 0 to 3 move.
                if (iSelectedIndex < (columnsListBox.Items.Count - 1))
                    SwapListItem(iSelectedIndex, iSelectedIndex + 1);
            }
            else
            {
                MessageBox.Show("Select a column in the list", Text);
            }
        }

        /// <summary>
        /// Copies every form setting into xmlcfg, which btnSave_Click serialises and Process_Click
        /// turns into transform parameters. The two numeric fields are checked in order; the first
        /// one that fails to parse gets a message and the focus. In that case the method returns
        /// false and leaves xmlcfg unfilled.
        /// </summary>
        private bool GetCommonValues(CfgDoc xmlcfg)
        {
            bool bAllOk = true;
            double d;
            // The 99 is only a starting value: int.TryParse overwrites it before it is used, and
            // it is read only when parsing succeeded.
            int iSubDirDepth = 99;

            // First, validate numeric values
            if (!double.TryParse(IndentScaling.Text, out d))
            {
                bAllOk = false;
                MessageBox.Show("Please enter a value for the indent width", Text);
                IndentScaling.Focus();
            }
            // Each check runs only if the previous one passed, so the user sees at most one
            // message per attempt.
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
            	// Columns are written in the list box's current order. That order is what the Up
            	// and Down buttons change, and it is the order the transform receives.
            	xmlcfg.columns = new Collection<column>();
                int i = 0;
                foreach (ColumnListItem cli in columnsListBox.Items)
                {
                    column c = new column();
                    c.attrname = cli.AttrName;
                    c.caption = cli.DispName;
                    // i follows the position in the list box because GetItemChecked is indexed,
                    // not keyed by item.
                    c.enabled = columnsListBox.GetItemChecked(i);
                    xmlcfg.columns.Add(c);
                    ++i;
                }
                xmlcfg.Indent = new Indent();
                xmlcfg.Indent.Ditem = chkIndentDirs.Checked;
                xmlcfg.Indent.Fitem = chkIndentFiles.Checked;
                xmlcfg.Indent.Multiplier = d;

                // The four size thresholds come from the size parameter controls and are cast to
                // long for the config's fields.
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
                // The checkbox hides hidden items, so the stored flag is its inverse: checked
                // means ShowHidden is false.
                xmlcfg.ListingSettings.ShowHidden = !chkHideHidden.Checked;
                xmlcfg.ListingSettings.NoDspacer = chkDspacer.Checked;
                xmlcfg.ListingSettings.CreateAsLinks = chkHyperLinked.Checked;
                xmlcfg.ListingSettings.UseTitleForName = chkUseTitleForName.Checked;
                xmlcfg.ListingSettings.SubDirDepth = iSubDirDepth;

                // SortBy is created only when a sort column is selected. Otherwise it stays null,
                // and Process_Click then passes no sort parameters.
                ColumnDefinition cd = (ColumnDefinition)SortCombo.SelectedItem;
                if (cd != null)
                {
                    xmlcfg.SortBy = new SortBy();
                    xmlcfg.SortBy.Column = cd.m_sAttrName;
                    xmlcfg.SortBy.Type = cd.m_sXSLTSortTypeName;
                    xmlcfg.SortBy.Ascending = !chkDescending.Checked;
                }

                // With no styles selected, CSSFileName is not created here and the loop below adds
                // nothing.
                if (cbStyles.SelectedItems.Count > 0)
                    xmlcfg.CSSFileName = new List<string>(cbStyles.SelectedItems.Count);
                foreach (ListPathItem lpi in cbStyles.SelectedItems)
                {
                    // The comparison is an exact string match on the directory. So a stylesheet
                    // from the default CSS directory is stored as a bare file name, and any other
                    // stylesheet keeps its full path.
                    string s = lpi.GetPath();
                    // change to just filename in case it's in the same directory of root CSS
                    if (Path.GetDirectoryName(s) == sDefaultCSS_Directory)
                        s = Path.GetFileName(s);
                    xmlcfg.CSSFileName.Add(s);
                }

                xmlcfg.TimeFmt = TimeFormatCombo.Text;
                xmlcfg.DateFmt = DateFormatCombo.Text;
                xmlcfg.SizeFmt = cbSizeFormat.Text;
                // SizeRange is a divisor built from the combo index: index 0 gives 0, index 1
                // gives 1, index 2 gives 1024, index 3 gives 1024 * 1024 = 1048576.
                if (cbSizeRange.SelectedIndex > 0)
                {
                    xmlcfg.SizeRange = 1;
                    // The loop runs SelectedIndex - 1 times. For index 3 it runs for j = 1 and j =
                    // 2, multiplying 1 by 1024 twice.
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

        /// <summary>
        /// Validates and gathers the settings, then asks for a file in the user settings directory
        /// and writes the CfgDoc there as XML.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            CfgDoc xmlcfg = new CfgDoc();
            
            if(GetCommonValues(xmlcfg))
            {
                saveFileDialog1.Filter = sSettingsFilter;
                saveFileDialog1.InitialDirectory = sEPUserSettingsDirectory;
                // fn stays null when the save dialog is cancelled, and PopulateSettingsList is
                // still called with that null.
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
                        // XmlSerializer reports problems with the object graph as
                        // InvalidOperationException, so the full exception text is shown.
                        // File-system failures below show only their message.
                        MessageBox.Show(ex.ToString(), Text);
                    }
                    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                    {
                        MessageBox.Show(ex.Message, Text);
                    }
                }
                // Update the settings drop-down list
                PopulateSettingsList(fn);
            }
        }

        /// <summary>
        /// Lets the user pick a settings file, then hands it to
        /// LoadAndPopulateFormFromSettingsFile, which fills the form from it; a cancelled dialog
        /// changes nothing.
        /// </summary>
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

        /// <summary>
        /// CA1031 is suppressed because the handler catches every exception type and shows it in a
        /// message box.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031")]
        private void Process_Click(object sender, EventArgs e)
        {
            try
            {
                CfgDoc xmlcfg = new CfgDoc();
                if (GetCommonValues(xmlcfg))
                {
                    using (StWaitCursor waitCursor = new StWaitCursor()) // change the mouse cursor during our parameter settings
                    {
                        // Each XSLTParam pairs a stylesheet parameter name with a value taken from
                        // the validated config. These names must match the parameters the
                        // stylesheet declares.
                        Collection<XSLTParam> xParams = new Collection<XSLTParam>();

                        xParams.Add(new XSLTParam("gMinFileSize", xmlcfg.MinFileSize));

                        xParams.Add(new XSLTParam("gMinDirTotal", xmlcfg.MinDirTotalFileSize));
                        xParams.Add(new XSLTParam("gHighSize", xmlcfg.HighMarkSize));
                        xParams.Add(new XSLTParam("gHighDirSize", xmlcfg.HighDirMarkSize));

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

                        // The columns collection is serialised to an XML fragment in memory and
                        // then reloaded as an XPathDocument. This lets the stylesheet receive the
                        // column order and settings as a node-set rather than a string.
                        StringBuilder sbCfgAttOrder = new StringBuilder();
                        XmlWriterSettings xws = new XmlWriterSettings();
                        xws.OmitXmlDeclaration = true;
                        // No XML declaration is written, so the string holds only the columns
                        // element.
                        xws.Encoding = Encoding.ASCII;
                        using(XmlWriter xmlWriter = XmlWriter.Create(sbCfgAttOrder, xws))
                        {
                            // The root is renamed to columns so the fragment's top element has a
                            // fixed name, independent of the collection type's default name.
                            XmlRootAttribute columnsRoot = new XmlRootAttribute("columns");
                            XmlSerializer xmls = new XmlSerializer(typeof(Collection<column>), columnsRoot);
                            xmls.Serialize(xmlWriter, xmlcfg.columns);
                            // make sure cfgAttOrder is up-to-date
                            xmlWriter.Flush();
                        }
                        // Reading happens only after the writer's using block has ended, so the
                        // builder holds the complete fragment.
                        string s = sbCfgAttOrder.ToString();
                        using (StringReader sr = new StringReader(s))
                        {
                            XPathDocument xpDoc = new XPathDocument(sr);
                            xParams.Add(new XSLTParam("gCfgAttOrderP", xpDoc.CreateNavigator()));
                        }

                        xParams.Add(new XSLTParam("gDepthLimit", xmlcfg.ListingSettings.SubDirDepth));
                        // These three parameters are added only when a sort column was selected in
                        // GetCommonValues.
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
                            // The default base stylesheet always goes first, ahead of the user's
                            // selections. Every entry is turned into a URL rather than left as a
                            // file path.
                            Uri uri = ExpPrintViewer.NativeMethods.UrlFromPath(fn);
                            xw.WriteElementString("CSSFileName", uri.ToString());
                            // This loop reads the full paths from cbStyles, unlike
                            // GetCommonValues, which shortens paths in the default directory to
                            // bare file names.
                            foreach (ListPathItem lpi in cbStyles.SelectedItems)
                            {
                                string s1 = lpi.GetPath();
                                Uri uri1 = ExpPrintViewer.NativeMethods.UrlFromPath(s1);
                                xw.WriteElementString("CSSFileName", uri1.ToString());
                            }
                            xw.WriteEndElement();
                        }
                        // The CSS list goes to the transform as a small XML document holding one
                        // CSSFileName element per stylesheet.
                        xParams.Add(new XSLTParam("gCssFile", xmlCSSFiles));


                        xParams.Add(new XSLTParam("gDateFmt", xmlcfg.DateFmt));
                        xParams.Add(new XSLTParam("gTimeFmt", xmlcfg.TimeFmt));
                        // gSizeFmt is left out when the size format box is empty.
                        if (!string.IsNullOrEmpty(xmlcfg.SizeFmt))
                        {
                            xParams.Add(new XSLTParam("gSizeFmt", xmlcfg.SizeFmt));
                        }
                        // gSizeDiv carries the divisor computed from cbSizeRange, which is 0 when
                        // the first range entry is chosen.
                        xParams.Add(new XSLTParam("gSizeDiv", xmlcfg.SizeRange));

                        // m_dox runs the transform with the collected parameters, still inside the
                        // wait-cursor scope.
                        m_dox.ApplyXsltTransformWithParameters(xParams);
                    } // StWaitCursor
                } // GetCommonValues
            }
            catch (Exception ex)
            {
                // Any failure in gathering, serialising or transforming ends up here and is shown
                // as the full exception text.
                MessageBox.Show(ex.ToString(), Text);
            }
        }

        /// <summary>
        /// Load-time setup fills the style, sort and column lists from the default CSS directory
        /// and m_MasterColumns. It then reads the last used settings file name from the registry
        /// and loads the saved settings list.
        /// </summary>
        private void DetaledTableForm_Load(object sender, EventArgs e)
        {
			// The button must use FlatStyle.System for Windows to draw it, which the BCM_SETSHIELD
			// message below needs in order to show the shield icon.
			btnEditStyleSheet.FlatStyle = FlatStyle.System;
			NativeMethods.SendMessage(new HandleRef(this, btnEditStyleSheet.Handle), NativeConstants.BCM_SETSHIELD, IntPtr.Zero, (IntPtr)1);
            // Populate CSS in a combo box
            string[] sFiles = Directory.GetFiles(sDefaultCSS_Directory, "*.css");
            // Every .css file found in the default CSS directory becomes a selectable style entry.
            foreach (string s in sFiles)
            {
                ListPathItem lpi = new ListPathItem(s);
                cbStyles.Items.Add(lpi);
            }

            // Populate the sortbox
            foreach (ColumnDefinition cd in m_MasterColumns)
            {
                // Master entries without an attribute name are skipped, so they cannot be chosen
                // for sorting or as columns.
                if (cd.m_sAttrName != null)
                {
                    SortCombo.Items.Add(cd);
                }
            }

            // Populate the columns item list
            columnsListBox.DisplayMember = "SpecialDisplay";
            // The loop variable is typed as MasterColumnDefinition, so each m_MasterColumns
            // element is cast to it in order to read bDefaultCheckedState.
            foreach (MasterColumnDefinition cd in m_MasterColumns)
            {
                if (cd.m_sAttrName != null)
                {
                    // Each column starts checked or unchecked according to its master definition's
                    // default.
                    ColumnListItem cli = new ColumnListItem(cd.m_sAttrName, cd.m_AttrType, cd.m_sDispName);
                    int i = columnsListBox.Items.Add(cli);
                    columnsListBox.SetItemChecked(i, cd.bDefaultCheckedState);
                }
            }

            // CB_SETCUEBANNER puts grey hint text in the combo box while it has no selection.
            NativeMethods.SendMessage(new HandleRef(cbSettings, cbSettings.Handle), CB_SETCUEBANNER, IntPtr.Zero, "This list will show any settings that you've previously saved");
            {
                // Populate Settings list (which also populates last chosen option)
                string strSavedFileName;
                // OpenSubKey returns null when the key does not exist, and the saved name is then
                // treated as absent.
                using (RegistryKey k = Registry.CurrentUser.OpenSubKey(strRegistryKey))
                {
                    if (k != null)
                        strSavedFileName = (string)k.GetValue(strDefaultSettings);
                    else
                        strSavedFileName = null;
                }

                // The indent defaults to 1.0 until loaded settings set their multiplier.
                IndentScaling.Text = 1.0.ToString("F", CultureInfo.CurrentCulture);

                // When PopulateSettingsList returns 0, there are no saved settings, so the focus
                // goes to the output button instead.
                if (PopulateSettingsList(strSavedFileName) == 0)
                {
                    // No current settings, focus on process button
                    this.ActiveControl = btnFileOutput;
                }
                // All three format boxes show a hint that leaving them empty means the regional
                // format.
                NativeMethods.SendMessage(new HandleRef(TimeFormatCombo, TimeFormatCombo.Handle), CB_SETCUEBANNER, IntPtr.Zero, "Default regional format");
                NativeMethods.SendMessage(new HandleRef(DateFormatCombo, DateFormatCombo.Handle), CB_SETCUEBANNER, IntPtr.Zero, "Default regional format");
                NativeMethods.SendMessage(new HandleRef(cbSizeFormat, cbSizeFormat.Handle), CB_SETCUEBANNER, IntPtr.Zero, "Default regional format");
            }
        }

        /// <summary>
        /// Toggles a column from the add-columns menu: if the column is already in the list it is
        /// removed, otherwise it is added. Menu items without a Tag are ignored; the Tag is an
        /// index into m_MasterColumns.
        /// </summary>
        private void AddColumns_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag != null)
            {
                int i = (int)e.ClickedItem.Tag;
                string sDisplayName = m_MasterColumns[i].m_sDispName;
                string sAttrName = m_MasterColumns[i].m_sAttrName;
                AttributeClassification acl = m_MasterColumns[i].m_AttrType;
                // After this search, j is the index of the matching column, or equals Items.Count
                // when the attribute name is not in the list.
                int j = 0;
                foreach (ColumnListItem cli in columnsListBox.Items)
                {
                    if (cli.AttrName == sAttrName)
                        break;
                    ++j;
                }
                // Only the removal branch calls UpdateColumnPreview.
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
                    // The new column goes just below the current selection and starts checked.
                    // With no selection, SelectedIndex is -1, so it is inserted at index 0.
                    j = columnsListBox.SelectedIndex;
                    columnsListBox.Items.Insert(j + 1, cli);
                    columnsListBox.SetItemChecked(j + 1, true);
                }
            }
        }

        private System.Windows.Forms.Button btnExpand;
        private System.Windows.Forms.Label lblReduce;
        private System.Windows.Forms.Label label17;
    }
}
