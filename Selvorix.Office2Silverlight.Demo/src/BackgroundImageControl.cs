/*
 * Holds an image path in a text box that fills the control, beside a narrow browse button docked
 * at the right. The button's file dialog starts from the path already typed and writes its choice
 * back only when confirmed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Selvorix.Office2Silverlight.Demo {
    /// <summary>
    /// The path of a background image: typed in, or picked with the button beside it.
    /// </summary>
    public class BackgroundImageControl : UserControl {
        private TextBox tbPath;
        private Button btnBrowse;
        private IContainer components = null;

        public BackgroundImageControl() {
            InitializeComponent();
        }

        /// <summary>
        /// The chosen file; empty when there is none.
        /// </summary>
        public string ImagePath {
            // Reads and writes the text box directly, so a typed path and a browsed one reach
            // callers alike.
            get { return tbPath.Text; }
            set { tbPath.Text = value; }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            tbPath = new TextBox();
            btnBrowse = new Button();
            SuspendLayout();
            // 
            // tbPath
            // 
            tbPath.Dock = DockStyle.Fill;
            tbPath.Location = new Point(0, 0);
            tbPath.Name = "tbPath";
            tbPath.Size = new Size(234, 20);
            tbPath.TabIndex = 0;
            // 
            // btnBrowse
            // 
            btnBrowse.Dock = DockStyle.Right;
            btnBrowse.Location = new Point(234, 0);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(29, 29);
            btnBrowse.TabIndex = 1;
            btnBrowse.Text = "...";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            // 
            // BackgroundImageControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tbPath);
            Controls.Add(btnBrowse);
            Name = "BackgroundImageControl";
            Size = new Size(263, 29);
            ResumeLayout(false);
            PerformLayout();
        }

        private void btnBrowse_Click(object sender, EventArgs e) {
            var dialog = new OpenFileDialog();
            // The viewer shows PNG and JPEG images.
            dialog.Filter = "Image Files (*.jpg;*.png)|*.jpg;*.jpeg;*.png";
            // Seeding the dialog with the current text starts it from the path already entered.
            dialog.FileName = tbPath.Text;
            // On Cancel the typed path stays as it was.
            if (dialog.ShowDialog(this) == DialogResult.OK) {
                tbPath.Text = dialog.FileName;
            }
        }
    }
}
