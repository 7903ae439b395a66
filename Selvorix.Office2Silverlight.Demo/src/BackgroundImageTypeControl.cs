/*
 * A list-only combo box that stores and returns a BackgroundImageStretch choice through
 * SelectedItem. The class adds no items itself, so SetValue and GetValue rely on its list holding
 * such values.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Selvorix.XPSViewer.Viewer;


namespace Selvorix.Office2Silverlight.Demo {
    public class BackgroundImageTypeControl : ComboBox {
        private IContainer components = null;

        public BackgroundImageTypeControl() {
            InitializeComponent();
            // DropDownList blocks typed text, so SelectedItem is always a list item or null.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void SetValue(BackgroundImageStretch type) {
            SelectedItem = type;
        }

        public BackgroundImageStretch GetValue() {
            // The cast assumes the selected item is a BackgroundImageStretch.
            return (BackgroundImageStretch) SelectedItem;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
        }
    }
}
