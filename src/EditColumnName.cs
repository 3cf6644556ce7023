/*
 * A fixed-size modal dialog for renaming a column. The caller fills the read-only attribute box
 * and the editable display-name box through the internal fields, shows the form, and reads the
 * display name back when the dialog returns OK. Both buttons carry DialogResult values, so
 * clicking either one closes the form with that result without any click handler.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DetailedTable
{
    /// <summary>
    /// Renames a column: shows its attribute name read-only and lets the user edit the display
    /// name that heads the column.
    /// </summary>
    internal sealed class EditColumnName : Form
    {
        internal readonly TextBox txtAttrName = new TextBox { ReadOnly = true, Location = new Point(100, 12), Size = new Size(220, 20) };
        internal readonly TextBox txtDisplayName = new TextBox { Location = new Point(100, 40), Size = new Size(220, 20) };

        public EditColumnName()
        {
            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(164, 72) };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(245, 72) };
            Controls.AddRange(new Control[] {
                new Label { Text = "Attribute:", Location = new Point(12, 15), AutoSize = true }, txtAttrName,
                new Label { Text = "Display name:", Location = new Point(12, 43), AutoSize = true }, txtDisplayName,
                btnOK, btnCancel });
            // Enter and Escape press these two buttons. The tests also reach OK through
            // AcceptButton.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(332, 107);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Edit Column Name";
            Font = SystemFonts.DialogFont;
        }
    }
}
