using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RepeatPhrasesCS {
    public partial class AddNewButton : Form {
        public AddNewButton() {
            InitializeComponent();
        }

        public string Title {
            get { return txtTitle.Text; }
            set { txtTitle.Text = value; }
        }

        public string Data {
            get { return txtData.Text; }
            set { txtData.Text = value; }
        }

        // Null when no image is chosen or the chosen one was cleared.
        public Image SelectedImage {
            get { return picImage.Image; }
            set { picImage.Image = value; }
        }

        public bool TitleReadOnly {
            set { txtTitle.ReadOnly = value; }
        }

        private void btnBrowse_Click(object sender, EventArgs e) {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Images (*.png;*.bmp;*.gif;*.jpg)|*.png;*.bmp;*.gif;*.jpg;*.jpeg|All files (*.*)|*.*";

            if (ofd.ShowDialog(this) == DialogResult.OK) {
                FileStream f = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read);
                // A copy is kept, because an image read from a stream needs that stream for as
                // long as it lives.
                Image loaded = Image.FromStream(f);
                SelectedImage = new Bitmap(loaded);
                loaded.Dispose();
                f.Close();
                f.Dispose();
            }

            ofd.Dispose();
        }

        private void btnClear_Click(object sender, EventArgs e) {
            SelectedImage = null;
        }
    }
}
