// Stand-in for the host's size-entry control library: a number box holding a size in bytes.
using System.Windows.Forms;

namespace ctlFileSizeLib
{
    public class ctlFileSize : UserControl
    {
        private readonly NumericUpDown m_bytes = new NumericUpDown { Dock = DockStyle.Fill, Maximum = ulong.MaxValue, ThousandsSeparator = true };

        public ctlFileSize()
        {
            Controls.Add(m_bytes);
        }

        public ulong FileSize
        {
            get => (ulong)m_bytes.Value;
            set => m_bytes.Value = value;
        }
    }
}
