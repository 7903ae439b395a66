/*
 * A combo box limited to its list, holding BackgroundMode values: SetValue selects the matching
 * item and GetValue casts the selected item back.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Selvorix.XPSViewer.Viewer;


namespace Selvorix.Office2Silverlight.Demo {
    /// <summary>
    /// Picks a BackgroundMode; the twin of BackgroundImageTypeControl.
    /// </summary>
    public class BackgroundModeControl : ComboBox {
        private IContainer components = null;

        public BackgroundModeControl() {
            InitializeComponent();
            // DropDownList allows no free text, so SelectedItem is one of the listed items or
            // null.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void SetValue(BackgroundMode mode) {
            // Selects the list item equal to mode; the list must already hold BackgroundMode
            // values.
            SelectedItem = mode;
        }

        public BackgroundMode GetValue() {
            return (BackgroundMode) SelectedItem;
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
