/*
 * A colour picker whose panel shows the current colour. A track bar sets its alpha, and a button
 * opens a ColorDialog to pick a new colour. pnlColor.BackColor is the only stored value. SetColor,
 * the scroll handler and the dialog all write it, and GetColor reads it back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Selvorix.Office2Silverlight.Demo {
    public class ColorControl : UserControl {
        private TrackBar tickBar;
        private Button btnColor;
        private Panel pnlColor;
        private Panel panel1;
        private IContainer components = null;

        public ColorControl() {
            InitializeComponent();
            SetColor(Color.Gray);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            tickBar = new TrackBar();
            btnColor = new Button();
            pnlColor = new Panel();
            panel1 = new Panel();
            ((ISupportInitialize) tickBar).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // tickBar
            // 
            tickBar.BackColor = SystemColors.Control;
            tickBar.Dock = DockStyle.Fill;
            tickBar.LargeChange = 50;
            tickBar.Location = new Point(0, 0);
            tickBar.Maximum = 255;
            tickBar.Name = "tickBar";
            tickBar.Size = new Size(119, 23);
            tickBar.SmallChange = 10;
            tickBar.TabIndex = 1;
            tickBar.TickFrequency = 10;
            tickBar.TickStyle = TickStyle.None;
            tickBar.Scroll += new EventHandler(tickBar_Scroll);
            // 
            // btnColor
            // 
            btnColor.BackColor = Color.White;
            btnColor.Dock = DockStyle.Right;
            btnColor.FlatAppearance.BorderColor = Color.Black;
            btnColor.FlatStyle = FlatStyle.System;
            btnColor.Location = new Point(119, 0);
            btnColor.Name = "btnColor";
            btnColor.Size = new Size(23, 23);
            btnColor.TabIndex = 5;
            btnColor.Text = "...";
            btnColor.UseVisualStyleBackColor = false;
            btnColor.Click += new EventHandler(btnColor_Click);
            // 
            // pnlColor
            // 
            pnlColor.BackColor = SystemColors.Control;
            pnlColor.Dock = DockStyle.Fill;
            pnlColor.Location = new Point(0, 0);
            pnlColor.Name = "pnlColor";
            pnlColor.Size = new Size(142, 42);
            pnlColor.TabIndex = 4;
            // 
            // panel1
            // 
            panel1.Controls.Add(tickBar);
            panel1.Controls.Add(btnColor);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 19);
            panel1.Name = "panel1";
            panel1.Size = new Size(142, 23);
            panel1.TabIndex = 6;
            // 
            // ColorControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(panel1);
            Controls.Add(pnlColor);
            Name = "ColorControl";
            Size = new Size(142, 42);
            ((ISupportInitialize) tickBar).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        public void SetColor(Color color) {
            // Alpha spans 0–255, which fits the track bar's range of 0 to 255.
            tickBar.Value = color.A;
            pnlColor.BackColor = color;
        }

        public Color GetColor() {
            return pnlColor.BackColor;
        }

        void tickBar_Scroll(object sender, EventArgs e) {
            // Only alpha changes and RGB is kept. For example, a value of 128 on opaque red gives
            // ARGB (128,255,0,0).
            pnlColor.BackColor = Color.FromArgb(tickBar.Value, pnlColor.BackColor.R, pnlColor.BackColor.G, pnlColor.BackColor.B);
        }

        private void btnColor_Click(object sender, EventArgs e) {
            var dialog = new ColorDialog();
            dialog.Color = pnlColor.BackColor;
            if (dialog.ShowDialog(this) == DialogResult.OK) {
                pnlColor.BackColor = dialog.Color;
                // Resyncs the slider to the new colour's alpha.
                tickBar.Value = pnlColor.BackColor.A;
            }
            dialog.Dispose();
        }
    }
}
