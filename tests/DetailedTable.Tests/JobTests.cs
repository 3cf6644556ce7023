/*
 * Drives the plug-in's main dialog end to end. Each test hands Ui.Dialog a list of steps that a
 * timer polls in turn while the dialog is modal: acting on the form, answering message boxes,
 * filling the file dialog or waiting for a condition. Steps write what they see into locals, and
 * the asserts run only after Ui.Dialog has clicked Close and returned. The tests touch outside
 * state: the ExpPrint folder under My Documents, a registry value under the current user, the
 * VISUAL variable and the write time of Blue.css.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DetailedTable.Tests
{
    public class JobTests
    {
        private static readonly string SettingsDir =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ExpPrint");

        /// <summary>The Add Columns sub-menu item for the latitude column, which the default settings leave out.</summary>
        private static ToolStripMenuItem LatitudeMenuItem(Form f) =>
            Ui.Get<ContextMenuStrip>(f, "AddColumns").Items.OfType<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                .First(m => m.Name == "System.GPS.LatitudeDecimal");

        /// <summary>Puts the focus rectangle on the named style, or on none, through Mono's FocusedItem.</summary>
        private static void FocusStyle(Form f, string style)
        {
            var styles = Ui.Get<ListBox>(f, "cbStyles");
            // Setting the non-public FocusedItem by reflection moves only the focus rectangle, not
            // the selection. -1 means no focus, and FindStringExact also gives -1 for an unknown
            // style.
            typeof(ListBox).GetProperty("FocusedItem", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(styles, style != null ? styles.FindStringExact(style) : -1);
        }

        [Fact]
        public void ColumnsAreMovedRenamedAddedAndRemoved()
        {
            string preview = null, sortText = null, moved = null;
            int added = 0, removed = 0;
            Ui.Dialog(
                Ui.Do(f =>
                {
                    var list = Ui.Get<CheckedListBox>(f, "columnsListBox");
                    list.SelectedIndex = 2;
                    Ui.Get<Button>(f, "btnColumnUp").PerformClick();
                    Ui.Get<Button>(f, "EditColumnDisplayName").PerformClick();
                }),
                () =>
                {
                    // Returns false on every tick until the rename dialog, opened modally by the
                    // posted click, is visible.
                    var rename = (EditColumnName)Ui.Open("EditColumnName");
                    if (rename == null) return false;
                    rename.txtDisplayName.Text = "Bytes";
                    ((Button)rename.AcceptButton).PerformClick();
                    return true;
                },
                Ui.Do(f =>
                {
                    preview = Ui.Get<TextBox>(f, "ColPreview").Text;
                    moved = Ui.Get<CheckedListBox>(f, "columnsListBox").Items[1].ToString();
                    var sort = Ui.Get<ComboBox>(f, "SortCombo");
                    // GetItemText gives the shown text. FirstOrDefault leaves null when no entry
                    // reads Bytes, which fails the Equal below.
                    sortText = sort.Items.Cast<object>().Select(sort.GetItemText).FirstOrDefault(t => t == "Bytes");
                    var list = Ui.Get<CheckedListBox>(f, "columnsListBox");
                    var item = LatitudeMenuItem(f);
                    var count = list.Items.Count;
                    item.PerformClick();
                    added = list.Items.Count - count;
                    item.PerformClick();
                    removed = count - list.Items.Count;
                }),
                Ui.Until(() => preview != null));
            Assert.Contains("Bytes", moved);
            Assert.Contains("Bytes", preview);
            Assert.Equal("Bytes", sortText);
            Assert.Equal(1, added);
            Assert.Equal(0, removed);
        }

        [Fact]
        public void SettingsSavedElsewhereGoIntoTheSettingsFolderAndLoadBack()
        {
            // A GUID keeps each run's file apart. The file dialog is pointed at the temp folder,
            // yet the file is expected in SettingsDir, and the Yes answer accepts the warning that
            // names that folder.
            var name = "dt-test-" + Guid.NewGuid().ToString("N") + ".dt_setting2";
            var saved = Path.Combine(SettingsDir, name);
            string warning = null;
            bool? reloaded = null;
            Ui.Dialog(
                Ui.Do(f =>
                {
                    Ui.Get<CheckBox>(f, "chkHideHeading").Checked = true;
                    Ui.Get<Button>(f, "btnSave").PerformClick();
                }),
                Ui.ChooseFile(Path.Combine(Path.GetTempPath(), name)),
                Ui.Answer(DialogResult.Yes, t => warning = t),
                Ui.Until(() => File.Exists(saved)),
                Ui.Do(f =>
                {
                    var box = Ui.Get<CheckBox>(f, "chkHideHeading");
                    box.Checked = false;
                    var settings = Ui.Get<ComboBox>(f, "cbSettings");
                    // Clearing the selection first makes picking the saved entry a change, so the
                    // selection handler runs and reloads it even if it was already selected.
                    settings.SelectedIndex = -1;
                    settings.SelectedIndex = settings.FindStringExact(Path.GetFileNameWithoutExtension(name));
                    reloaded = box.Checked;
                }),
                Ui.Until(() => reloaded != null));
            File.Delete(saved);
            Assert.Contains(SettingsDir, warning);
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), name)));
            Assert.True(reloaded);
        }

        [Fact]
        public void DefaultSettingsAreStoredInTheRegistryAndCleared()
        {
            var name = "dt-default-" + Guid.NewGuid().ToString("N");
            var path = Path.Combine(SettingsDir, name + ".dt_setting2");
            Directory.CreateDirectory(SettingsDir);
            // The copy changes Multiplier from 1 to 2.5, so an indent of 2.5 in the second dialog
            // shows that this file was loaded as the default.
            File.WriteAllText(path, File.ReadAllText("default.dt_setting2").Replace("Multiplier=\"1\"", "Multiplier=\"2.5\""));
            string selected = null, indent = null;
            // The null-conditional yields null when the key does not exist, which the last assert
            // also accepts as cleared.
            Func<object> stored = () => Registry.CurrentUser.OpenSubKey(@"Software\BelteNo\ExpPrint")?.GetValue("DetailedTemplateDefaultSettings");
            object afterSet = null;
            Ui.Dialog(
                Ui.Do(f =>
                {
                    var settings = Ui.Get<ComboBox>(f, "cbSettings");
                    settings.SelectedIndex = settings.FindStringExact(name);
                    Ui.Get<Button>(f, "btnSetDefaultSettings").PerformClick();
                }),
                Ui.Answer(DialogResult.OK));
            afterSet = stored();
            Ui.Dialog(
                Ui.Do(f =>
                {
                    selected = Ui.Get<ComboBox>(f, "cbSettings").Text;
                    indent = Ui.Get<TextBox>(f, "IndentScaling").Text;
                    Ui.Get<Button>(f, "btnClearDefaultSettings").PerformClick();
                }),
                Ui.Until(() => selected != null));
            File.Delete(path);
            Assert.Equal(path, afterSet);
            Assert.Equal(name, selected);
            Assert.Equal(2.5.ToString("F"), indent);
            Assert.Null(stored());
        }

        [Fact]
        public void StyleIsOpenedInTheEditorOnlyOnceOneIsFocusedAndConfirmed()
        {
            string refused = null;
            // VISUAL names touch, and GetAssociation returns VISUAL before anything else. Opening
            // the style in the editor therefore only moves Blue.css's write time past the old
            // value set here.
            var css = Path.GetFullPath("Blue.css");
            var old = new DateTime(2001, 1, 1);
            File.SetLastWriteTime(css, old);
            Environment.SetEnvironmentVariable("VISUAL", "/usr/bin/touch");
            Ui.Dialog(
                Ui.Do(f =>
                {
                    // With no style focused, the button refuses with SelectAStyle, answered OK.
                    // With Blue focused it asks first, and only the Yes answer lets the editor
                    // run.
                    FocusStyle(f, null);
                    Ui.Get<Button>(f, "btnEditStyleSheet").PerformClick();
                }),
                Ui.Answer(DialogResult.OK, t => refused = t),
                Ui.Do(f =>
                {
                    FocusStyle(f, "Blue");
                    Ui.Get<Button>(f, "btnEditStyleSheet").PerformClick();
                }),
                Ui.Answer(DialogResult.Yes),
                Ui.Until(() => File.GetLastWriteTime(css) > old));
            Assert.Equal(Properties.Resources.SelectAStyle, refused);
        }

        [Fact]
        public void MapLinksNeedTheLatitudeColumnAndRenameIt()
        {
            string refused = null, renamed = null;
            Ui.Dialog(
                Ui.Do(f =>
                {
                    Ui.Get<CheckBox>(f, "chkMap1").Checked = true;
                    // Setting Checked raises no Click event, so the private handler is invoked
                    // directly by reflection.
                    Ui.Call(f, "chkMapLinks_Click", f, EventArgs.Empty);
                }),
                Ui.Answer(DialogResult.OK, t => refused = t),
                Ui.Do(f =>
                {
                    LatitudeMenuItem(f).PerformClick();
                    Ui.Call(f, "chkMapLinks_Click", f, EventArgs.Empty);
                    var list = Ui.Get<CheckedListBox>(f, "columnsListBox");
                    // The empty-string fallback ends the wait even when no checked column mentions
                    // Map Links, so the Contains assert reports the failure.
                    renamed = list.CheckedItems.Cast<object>().Select(list.GetItemText).FirstOrDefault(t => t.Contains("Map Links")) ?? "";
                }),
                Ui.Until(() => renamed != null));
            Assert.Equal(Properties.Resources.NoGPSLatitudeColumn, refused);
            Assert.Contains("Map Links", renamed);
        }
    }
}
