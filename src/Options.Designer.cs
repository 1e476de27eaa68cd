namespace RepeatPhrasesCS {
    partial class Options {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            this.lblButtonBackground = new System.Windows.Forms.Label();
            this.btnButtonBackground = new System.Windows.Forms.Button();
            this.lblButtonText = new System.Windows.Forms.Label();
            this.btnButtonText = new System.Windows.Forms.Button();
            this.lblButtonBorder = new System.Windows.Forms.Label();
            this.btnButtonBorder = new System.Windows.Forms.Button();
            this.lblToolbarBackground = new System.Windows.Forms.Label();
            this.btnToolbarBackground = new System.Windows.Forms.Button();
            this.chkUseImages = new System.Windows.Forms.CheckBox();
            this.lblButtonWidth = new System.Windows.Forms.Label();
            this.numButtonWidth = new System.Windows.Forms.NumericUpDown();
            this.lblButtonHeight = new System.Windows.Forms.Label();
            this.numButtonHeight = new System.Windows.Forms.NumericUpDown();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numButtonWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numButtonHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // lblButtonBackground
            // 
            this.lblButtonBackground.AutoSize = true;
            this.lblButtonBackground.Location = new System.Drawing.Point(12, 17);
            this.lblButtonBackground.Name = "lblButtonBackground";
            this.lblButtonBackground.Text = "Button background:";
            // 
            // btnButtonBackground
            // 
            this.btnButtonBackground.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnButtonBackground.Location = new System.Drawing.Point(180, 12);
            this.btnButtonBackground.Name = "btnButtonBackground";
            this.btnButtonBackground.Size = new System.Drawing.Size(60, 26);
            this.btnButtonBackground.TabIndex = 0;
            this.btnButtonBackground.Click += new System.EventHandler(this.swatch_Click);
            // 
            // lblButtonText
            // 
            this.lblButtonText.AutoSize = true;
            this.lblButtonText.Location = new System.Drawing.Point(12, 49);
            this.lblButtonText.Name = "lblButtonText";
            this.lblButtonText.Text = "Button text:";
            // 
            // btnButtonText
            // 
            this.btnButtonText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnButtonText.Location = new System.Drawing.Point(180, 44);
            this.btnButtonText.Name = "btnButtonText";
            this.btnButtonText.Size = new System.Drawing.Size(60, 26);
            this.btnButtonText.TabIndex = 1;
            this.btnButtonText.Click += new System.EventHandler(this.swatch_Click);
            // 
            // lblButtonBorder
            // 
            this.lblButtonBorder.AutoSize = true;
            this.lblButtonBorder.Location = new System.Drawing.Point(12, 81);
            this.lblButtonBorder.Name = "lblButtonBorder";
            this.lblButtonBorder.Text = "Button border:";
            // 
            // btnButtonBorder
            // 
            this.btnButtonBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnButtonBorder.Location = new System.Drawing.Point(180, 76);
            this.btnButtonBorder.Name = "btnButtonBorder";
            this.btnButtonBorder.Size = new System.Drawing.Size(60, 26);
            this.btnButtonBorder.TabIndex = 2;
            this.btnButtonBorder.Click += new System.EventHandler(this.swatch_Click);
            // 
            // lblToolbarBackground
            // 
            this.lblToolbarBackground.AutoSize = true;
            this.lblToolbarBackground.Location = new System.Drawing.Point(12, 113);
            this.lblToolbarBackground.Name = "lblToolbarBackground";
            this.lblToolbarBackground.Text = "Toolbar background:";
            // 
            // btnToolbarBackground
            // 
            this.btnToolbarBackground.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToolbarBackground.Location = new System.Drawing.Point(180, 108);
            this.btnToolbarBackground.Name = "btnToolbarBackground";
            this.btnToolbarBackground.Size = new System.Drawing.Size(60, 26);
            this.btnToolbarBackground.TabIndex = 3;
            this.btnToolbarBackground.Click += new System.EventHandler(this.swatch_Click);
            // 
            // chkUseImages
            // 
            this.chkUseImages.AutoSize = true;
            this.chkUseImages.Location = new System.Drawing.Point(12, 144);
            this.chkUseImages.Name = "chkUseImages";
            this.chkUseImages.TabIndex = 4;
            this.chkUseImages.Text = "Use images";
            // 
            // lblButtonWidth
            // 
            this.lblButtonWidth.AutoSize = true;
            this.lblButtonWidth.Location = new System.Drawing.Point(12, 177);
            this.lblButtonWidth.Name = "lblButtonWidth";
            this.lblButtonWidth.Text = "Button width:";
            // 
            // numButtonWidth
            // 
            this.numButtonWidth.Location = new System.Drawing.Point(180, 172);
            this.numButtonWidth.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numButtonWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numButtonWidth.Name = "numButtonWidth";
            this.numButtonWidth.Size = new System.Drawing.Size(70, 22);
            this.numButtonWidth.TabIndex = 5;
            this.numButtonWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblButtonHeight
            // 
            this.lblButtonHeight.AutoSize = true;
            this.lblButtonHeight.Location = new System.Drawing.Point(12, 209);
            this.lblButtonHeight.Name = "lblButtonHeight";
            this.lblButtonHeight.Text = "Button height:";
            // 
            // numButtonHeight
            // 
            this.numButtonHeight.Location = new System.Drawing.Point(180, 204);
            this.numButtonHeight.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numButtonHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numButtonHeight.Name = "numButtonHeight";
            this.numButtonHeight.Size = new System.Drawing.Size(70, 22);
            this.numButtonHeight.TabIndex = 6;
            this.numButtonHeight.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(12, 246);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(80, 28);
            this.btnExport.TabIndex = 7;
            this.btnExport.Text = "Export...";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(98, 246);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(80, 28);
            this.btnImport.TabIndex = 8;
            this.btnImport.Text = "Import...";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(188, 246);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(269, 246);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            // 
            // Options
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(356, 286);
            this.Controls.Add(this.lblButtonBackground);
            this.Controls.Add(this.btnButtonBackground);
            this.Controls.Add(this.lblButtonText);
            this.Controls.Add(this.btnButtonText);
            this.Controls.Add(this.lblButtonBorder);
            this.Controls.Add(this.btnButtonBorder);
            this.Controls.Add(this.lblToolbarBackground);
            this.Controls.Add(this.btnToolbarBackground);
            this.Controls.Add(this.chkUseImages);
            this.Controls.Add(this.lblButtonWidth);
            this.Controls.Add(this.numButtonWidth);
            this.Controls.Add(this.lblButtonHeight);
            this.Controls.Add(this.numButtonHeight);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.numButtonWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numButtonHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblButtonBackground;
        private System.Windows.Forms.Button btnButtonBackground;
        private System.Windows.Forms.Label lblButtonText;
        private System.Windows.Forms.Button btnButtonText;
        private System.Windows.Forms.Label lblButtonBorder;
        private System.Windows.Forms.Button btnButtonBorder;
        private System.Windows.Forms.Label lblToolbarBackground;
        private System.Windows.Forms.Button btnToolbarBackground;
        private System.Windows.Forms.CheckBox chkUseImages;
        private System.Windows.Forms.Label lblButtonWidth;
        private System.Windows.Forms.NumericUpDown numButtonWidth;
        private System.Windows.Forms.Label lblButtonHeight;
        private System.Windows.Forms.NumericUpDown numButtonHeight;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        #endregion
    }
}
