/*
 * Edits the toolbar's colours, image use and button size, and lets the user pick a .reg file to
 * export to or import from. Every setting lives in a control that its property reads and writes
 * directly, so a caller sets the properties before showing the dialog and reads them after it
 * closes. Picking a file stores its path and ends the dialog with a result other than OK.
 * Cancelling the file dialog leaves the form open and the path unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RepeatPhrasesCS {
    public partial class Options : Form {
        // Empty until a file is picked; MainForm compares them with string.Empty.
        private string export_file = string.Empty;
        private string import_file = string.Empty;

        public Options() {
            InitializeComponent();
        }

        // Each colour is held as the BackColor of its swatch button.
        public Color ToolbarBackground {
            get { return btnToolbarBackground.BackColor; }
            set { btnToolbarBackground.BackColor = value; }
        }

        public Color ButtonText {
            get { return btnButtonText.BackColor; }
            set { btnButtonText.BackColor = value; }
        }

        public Color ButtonBackground {
            get { return btnButtonBackground.BackColor; }
            set { btnButtonBackground.BackColor = value; }
        }

        public Color ButtonBorder {
            get { return btnButtonBorder.BackColor; }
            set { btnButtonBorder.BackColor = value; }
        }

        public bool UseImages {
            get { return chkUseImages.Checked; }
            set { chkUseImages.Checked = value; }
        }

        public int ButtonWidth {
            get { return (int)numButtonWidth.Value; }
            // NumericUpDown throws for a value outside the designer's range of 1 to 2000, so
            // callers must pass a size within it.
            set { numButtonWidth.Value = value; }
        }

        public int ButtonHeight {
            get { return (int)numButtonHeight.Value; }
            set { numButtonHeight.Value = value; }
        }

        public string ExportFile {
            get { return export_file; }
        }

        public string ImportFile {
            get { return import_file; }
        }

        private void swatch_Click(object sender, EventArgs e) {
            // All four swatches share this handler, and the clicked swatch's BackColor is both the
            // colour dialog's starting colour and where the choice is kept.
            Button swatch = sender as Button;
            ColorDialog cd = new ColorDialog();
            cd.Color = swatch.BackColor;

            if (cd.ShowDialog(this) == DialogResult.OK) {
                swatch.BackColor = cd.Color;
            }

            cd.Dispose();
        }

        // MainForm reads Abort as Export and Retry as Import.
        private void btnExport_Click(object sender, EventArgs e) {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Registry files (*.reg)|*.reg";
            sfd.DefaultExt = "reg";

            if (sfd.ShowDialog(this) == DialogResult.OK) {
                export_file = sfd.FileName;
                // Setting DialogResult on a modal form closes it without OK being pressed.
                DialogResult = DialogResult.Abort;
            }

            sfd.Dispose();
        }

        private void btnImport_Click(object sender, EventArgs e) {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Registry files (*.reg)|*.reg";

            if (ofd.ShowDialog(this) == DialogResult.OK) {
                import_file = ofd.FileName;
                DialogResult = DialogResult.Retry;
            }

            ofd.Dispose();
        }
    }
}
