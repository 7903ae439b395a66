/*
 * Lets a user turn one Office or XPS document into Silverlight output through a single
 * OfficeConverter and style the viewer that output shows. Browsing for a source calls OpenDocument
 * and fills in the output .xap path. Convert copies the option controls into the converter's
 * Settings and copies the theme controls into Settings.Appearance with SaveTheme. It then runs
 * ConvertToSilverlight on a BackgroundWorker, whose completion handler reads the converter's error
 * flag and enables the run and folder buttons. LoadTheme and SaveTheme map an Appearance to the
 * theme controls and back, and serve startup, the default theme and XML load and save; the
 * handlers share the converter, the output folder and the output path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Selvorix.Office2Silverlight;
using Selvorix.XPSViewer.Viewer;
// The viewer's theme, not System.Windows.Forms.Appearance.
using Appearance = Selvorix.XPSViewer.Viewer.Appearance;

namespace Selvorix.Office2Silverlight.Demo
{
    /// <summary>
    /// Main window of the demo. Every handler runs on the UI thread except ConvertToSilverlight,
    /// which runs in bwConverter while pnlContent is disabled.
    /// </summary>
    public class FormMain : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The one converter for the form's lifetime. Its Document, Settings, CustomLogo and error
        /// state carry over between handlers, and callers read ErrorReturned and ErrorMessage right
        /// after each call instead of catching exceptions.
        /// </summary>
        private OfficeConverter _xpsConverter = new OfficeConverter();
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblStatus;
        private BackgroundWorker bwConverter;
        private Panel pnlContent;
        private Button btnRunHtml;
        private GroupBox gbInputOutput;
        private TextBox tbSource;
        private TextBox tbOutput;
        private Label label3;
        private Button btnInput;
        private Label label2;
        private Button btnOutput;
        private Button btnConvert;
        private Button btnOpenOutputFolder;
        private TabControl tabControl;
        private TabPage tabPageGeneral;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private Label lblLicenseInfo;
        private Button btnLicenseActivate;
        private Label label1;
        private TextBox tbLicenseKey;
        private Button btnRunExe;
        private ComboBox cbAppViewMode;
        private Label label8;
        private CheckBox chkAppShowToolbar;
        private GroupBox groupBox1;
        private GroupBox groupBox4;
        private CheckBox chkGenerateHTML;
        private CheckBox chkCreateOutputDirectory;
        private CheckBox chkGenerateEXE;
        private GroupBox gbSettingsExe;
        private Label label7;
        private NumericUpDown numExeHeight;
        private Label label6;
        private NumericUpDown numExeWidth;
        private Label label5;
        private ComboBox cbExeBorders;
        private Label label4;
        private TextBox tbExeTitle;
        private ColorControl cThemeBackgroundColor;
        private TabControl tabControl1;
        private TabPage tabPageToolbar;
        private GroupBox groupBox2;
        private ColorControl cThemeToolbarBordersColor;
        private TabPage tabPageViewer;
        private CheckBox chkThemeToolbarBordersShow;
        private Label label11;
        private Label label10;
        private NumericUpDown numThemeToolbarIndentLeft;
        private NumericUpDown numThemeToolbarBordersWidth;
        private NumericUpDown numThemeToolbarIndentRight;
        private CheckBox chkThemeToolbarShadowShow;
        private GroupBox groupBox3;
        private Label label16;
        private Label label17;
        private Label label20;
        private Label label21;
        private NumericUpDown numThemeToolbarShadowOpacity;
        private ColorControl cThemeToolbarShadowColor;
        private NumericUpDown numThemeToolbarShadowDepth;
        private NumericUpDown numThemeToolbarShadowRadius;
        private Label label15;
        private Label label14;
        private Label label13;
        private NumericUpDown numThemeToolbarBordersRadiusY;
        private Label label12;
        private NumericUpDown numThemeToolbarBordersRadiusX;
        private Button btnSaveTheme;
        private Button btnLoadTheme;
        private Button btnDefaultTheme;
        private CheckBox chkThemeViewerShadowShow;
        private GroupBox groupBox6;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private NumericUpDown numThemeViewerShadowOpacity;
        private ColorControl cThemeViewerShadowColor;
        private NumericUpDown numThemeViewerShadowDepth;
        private NumericUpDown numThemeViewerShadowRadius;
        private CheckBox chkThemeViewerBordersShow;
        private GroupBox groupBox7;
        private Label label26;
        private Label label27;
        private Label label28;
        private NumericUpDown numThemeViewerBordersRadiusY;
        private Label label29;
        private NumericUpDown numThemeViewerBordersRadiusX;
        private Label label30;
        private Label label31;
        private NumericUpDown numThemeViewerBordersTopBottomIndents;
        private ColorControl cThemeViewerBordersColor;
        private NumericUpDown numThemeViewerBordersWidth;
        private NumericUpDown numThemeViewerBordersLeftRightIndents;
        private TabPage tabPageBackground;
        private TabPage tabPageControls;
        private Label label32;
        private BackgroundModeControl cbThemeBackgroundMode;
        private GroupBox groupBox8;
        private GroupBox groupBox9;
        private Label label33;
        private Label label9;
        private BackgroundImageTypeControl cbThemeBackgroundImageMode;
        private BackgroundImageControl imgThemeBackgroundImage;
        private GroupBox groupBox10;
        private BackgroundModeControl cbThemeToolbarBackgroundMode;
        private Label label36;
        private GroupBox groupBox12;
        private Label label34;
        private Label label35;
        private BackgroundImageTypeControl cbThemeToolbarBackgroundImageMode;
        private BackgroundImageControl imgThemeToolbarBackgroundImage;
        private GroupBox groupBox11;
        private ColorControl cThemeToolbarBackgroundColor;
        private GroupBox groupBox13;
        private BackgroundModeControl cbThemeViewerBackgroundMode;
        private Label label18;
        private GroupBox groupBox14;
        private Label label37;
        private Label label38;
        private BackgroundImageTypeControl cbThemeViewerBackgroundImageMode;
        private BackgroundImageControl imgThemeViewerBackgroundImage;
        private GroupBox groupBox15;
        private ColorControl cThemeViewerColor;
        private Label label39;
        private ColorControl cThemeControlsForegroundColor;
        private Label label19;
        private NumericUpDown numThemeControlsFontSize;
        private CheckBox chkGenerateThumb;
        private Label label44;
        private ComboBox cbThemeToolbarVerAlignment;
        private ComboBox cbThemeToolbarHorAlignment;
        private NumericUpDown numThemeToolbarHeight;
        private Label label42;
        private NumericUpDown numThemeToolbarWidth;
        private Label label43;
        private NumericUpDown numThemeToolbarIndentTop;
        private Label label40;
        private NumericUpDown numThemeToolbarIndentBottom;
        private Label label41;
        private GroupBox groupBox16;
        private Label label45;
        private CheckBox chkThemeControlsApplyTheme;
        private GroupBox gbControlsSettings;
        private Label label49;
        private NumericUpDown numThemeControlsCornersRadius;
        private Label label48;
        private NumericUpDown numThemeControlsBordersWidth;
        private Label label47;
        private ColorControl cThemeControlsBordersColor;
        private Label label46;
        private ColorControl cThemeControlsBackgroundColor;
        private Label label51;
        private ColorControl cThemeControlsBackgroundTextColor;
        private Label label50;
        private ColorControl cThemeControlsComboboxOverColor;

        /// <summary>
        /// Folder opened by Open Output Folder. It is set from the source file's folder when a
        /// document opens, and from the chosen .xap path in btnOutput_Click.
        /// </summary>
        private string _outputDir;
        /// <summary>
        /// Target path passed to ConvertToSilverlight. The Run HTML and Run EXE buttons build their
        /// paths from it by swapping the extension.
        /// </summary>
        private string _outputXapPath;
        private NumericUpDown numThemeToolbarAreaHeight;
        private Label label52;
        private Label label53;
        private ComboBox cbThemeToolbarPosition;
        private CheckBox chkOOB;
        private Label lblOOB;
        private TextBox tbOOB;
        private Label label54;
        private TextBox tbCustomLogo;
        private Button btnCustomLogoBrowse;
        private Label label55;
        private TextBox tbCustomLogoURL;
        private GroupBox groupBox17;
        private GroupBox groupBox5;
        private CheckBox chkAppShowThumb;
        private TabPage tabPageThumb;
        private GroupBox groupBox18;
        private NumericUpDown numThemeThumbIndentTop;
        private Label label56;
        private NumericUpDown numThemeThumbIndentRight;
        private Label label57;
        private NumericUpDown numThemeThumbIndentLeft;
        private Label label58;
        private NumericUpDown numThemeThumbIndentBottom;
        private Label label59;
        private CheckBox chkAppFullscreenBtn;
        private Label label60;
        private ColorControl cThemeControlsBackgroundElementsColor;
        private Label label61;
        private ComboBox cbThumbPosition;
        private GroupBox gbThumbs;
        private TabPage tabPageInfoLink;
        private CheckBox chkShowInfoLink;
        private GroupBox gbLink;
        private Label label66;
        private Label label65;
        private TextBox tbHyperlinkAddress;
        private TextBox tbHyperlinkText;
        private Label label64;
        private Label label62;
        private Label label63;
        private ComboBox cbHyperlinkVertical;
        private ComboBox cbInfoLinkHorizontal;
        private ColorControl colorHyperlink;
        private CheckBox chkShowSizeModePicker;
        private Label label67;
        private TextBox tbHyperlinkTarget;
        private ComboBox cbThumbStyle;
        private Label label68;

        /// <summary>
        /// components is never assigned in this form, so only base.Dispose does work here; it
        /// disposes the child controls added in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the control tree and wires the handlers, and the handlers depend on the start
        /// state set here. The Convert, Run, Open Output Folder and output Browse buttons start
        /// disabled until a document opens. gbSettingsExe, gbControlsSettings, gbThumbs, tbOOB and
        /// the license button start disabled until their checkbox, combo or text enables them.
        /// chkGenerateEXE is wired to Click, so setting Checked from code leaves gbSettingsExe
        /// unchanged. The NumericUpDown ranges set here are the ones LoadTheme must fit, for
        /// example 20 to 60 for the toolbar height.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.bwConverter = new System.ComponentModel.BackgroundWorker();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.btnRunExe = new System.Windows.Forms.Button();
            this.btnRunHtml = new System.Windows.Forms.Button();
            this.gbInputOutput = new System.Windows.Forms.GroupBox();
            this.tbSource = new System.Windows.Forms.TextBox();
            this.tbOutput = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnInput = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOutput = new System.Windows.Forms.Button();
            this.btnConvert = new System.Windows.Forms.Button();
            this.btnOpenOutputFolder = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.tbOOB = new System.Windows.Forms.TextBox();
            this.chkOOB = new System.Windows.Forms.CheckBox();
            this.lblOOB = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tbCustomLogoURL = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.btnCustomLogoBrowse = new System.Windows.Forms.Button();
            this.tbCustomLogo = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.chkGenerateThumb = new System.Windows.Forms.CheckBox();
            this.chkGenerateHTML = new System.Windows.Forms.CheckBox();
            this.chkCreateOutputDirectory = new System.Windows.Forms.CheckBox();
            this.chkGenerateEXE = new System.Windows.Forms.CheckBox();
            this.gbSettingsExe = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numExeHeight = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numExeWidth = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.cbExeBorders = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbExeTitle = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.chkShowSizeModePicker = new System.Windows.Forms.CheckBox();
            this.chkAppFullscreenBtn = new System.Windows.Forms.CheckBox();
            this.btnSaveTheme = new System.Windows.Forms.Button();
            this.btnDefaultTheme = new System.Windows.Forms.Button();
            this.btnLoadTheme = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageBackground = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tabPageToolbar = new System.Windows.Forms.TabPage();
            this.label53 = new System.Windows.Forms.Label();
            this.cbThemeToolbarPosition = new System.Windows.Forms.ComboBox();
            this.numThemeToolbarAreaHeight = new System.Windows.Forms.NumericUpDown();
            this.label52 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.numThemeToolbarIndentTop = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numThemeToolbarIndentRight = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.numThemeToolbarIndentLeft = new System.Windows.Forms.NumericUpDown();
            this.label41 = new System.Windows.Forms.Label();
            this.numThemeToolbarIndentBottom = new System.Windows.Forms.NumericUpDown();
            this.label40 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.cbThemeToolbarVerAlignment = new System.Windows.Forms.ComboBox();
            this.cbThemeToolbarHorAlignment = new System.Windows.Forms.ComboBox();
            this.numThemeToolbarHeight = new System.Windows.Forms.NumericUpDown();
            this.label42 = new System.Windows.Forms.Label();
            this.numThemeToolbarWidth = new System.Windows.Forms.NumericUpDown();
            this.label43 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.chkThemeToolbarShadowShow = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.numThemeToolbarShadowOpacity = new System.Windows.Forms.NumericUpDown();
            this.numThemeToolbarShadowDepth = new System.Windows.Forms.NumericUpDown();
            this.numThemeToolbarShadowRadius = new System.Windows.Forms.NumericUpDown();
            this.chkThemeToolbarBordersShow = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.numThemeToolbarBordersRadiusY = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.numThemeToolbarBordersRadiusX = new System.Windows.Forms.NumericUpDown();
            this.numThemeToolbarBordersWidth = new System.Windows.Forms.NumericUpDown();
            this.tabPageViewer = new System.Windows.Forms.TabPage();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.chkThemeViewerShadowShow = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.numThemeViewerShadowOpacity = new System.Windows.Forms.NumericUpDown();
            this.numThemeViewerShadowDepth = new System.Windows.Forms.NumericUpDown();
            this.numThemeViewerShadowRadius = new System.Windows.Forms.NumericUpDown();
            this.chkThemeViewerBordersShow = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.numThemeViewerBordersRadiusY = new System.Windows.Forms.NumericUpDown();
            this.label29 = new System.Windows.Forms.Label();
            this.numThemeViewerBordersRadiusX = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.numThemeViewerBordersTopBottomIndents = new System.Windows.Forms.NumericUpDown();
            this.numThemeViewerBordersWidth = new System.Windows.Forms.NumericUpDown();
            this.numThemeViewerBordersLeftRightIndents = new System.Windows.Forms.NumericUpDown();
            this.tabPageThumb = new System.Windows.Forms.TabPage();
            this.cbThumbStyle = new System.Windows.Forms.ComboBox();
            this.label68 = new System.Windows.Forms.Label();
            this.gbThumbs = new System.Windows.Forms.GroupBox();
            this.label61 = new System.Windows.Forms.Label();
            this.cbThumbPosition = new System.Windows.Forms.ComboBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.numThemeThumbIndentTop = new System.Windows.Forms.NumericUpDown();
            this.label56 = new System.Windows.Forms.Label();
            this.numThemeThumbIndentRight = new System.Windows.Forms.NumericUpDown();
            this.label57 = new System.Windows.Forms.Label();
            this.numThemeThumbIndentLeft = new System.Windows.Forms.NumericUpDown();
            this.label58 = new System.Windows.Forms.Label();
            this.numThemeThumbIndentBottom = new System.Windows.Forms.NumericUpDown();
            this.label59 = new System.Windows.Forms.Label();
            this.chkAppShowThumb = new System.Windows.Forms.CheckBox();
            this.tabPageInfoLink = new System.Windows.Forms.TabPage();
            this.chkShowInfoLink = new System.Windows.Forms.CheckBox();
            this.gbLink = new System.Windows.Forms.GroupBox();
            this.label67 = new System.Windows.Forms.Label();
            this.tbHyperlinkTarget = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.tbHyperlinkAddress = new System.Windows.Forms.TextBox();
            this.tbHyperlinkText = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.cbHyperlinkVertical = new System.Windows.Forms.ComboBox();
            this.cbInfoLinkHorizontal = new System.Windows.Forms.ComboBox();
            this.tabPageControls = new System.Windows.Forms.TabPage();
            this.chkThemeControlsApplyTheme = new System.Windows.Forms.CheckBox();
            this.gbControlsSettings = new System.Windows.Forms.GroupBox();
            this.label60 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.numThemeControlsCornersRadius = new System.Windows.Forms.NumericUpDown();
            this.label48 = new System.Windows.Forms.Label();
            this.numThemeControlsBordersWidth = new System.Windows.Forms.NumericUpDown();
            this.label47 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.numThemeControlsFontSize = new System.Windows.Forms.NumericUpDown();
            this.chkAppShowToolbar = new System.Windows.Forms.CheckBox();
            this.cbAppViewMode = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lblLicenseInfo = new System.Windows.Forms.Label();
            this.btnLicenseActivate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbLicenseKey = new System.Windows.Forms.TextBox();
            this.cbThemeBackgroundImageMode = new Selvorix.Office2Silverlight.Demo.BackgroundImageTypeControl();
            this.imgThemeBackgroundImage = new Selvorix.Office2Silverlight.Demo.BackgroundImageControl();
            this.cbThemeBackgroundMode = new Selvorix.Office2Silverlight.Demo.BackgroundModeControl();
            this.cThemeBackgroundColor = new Selvorix.Office2Silverlight.Demo.ColorControl();
            this.cbThemeToolbarBackgroundMode = new Selvorix.Office2Silverlight.Demo.BackgroundModeControl();
            this.cbThemeToolbarBackgroundImageMode = new Selvorix.Office2Silverlight.Demo.BackgroundImageTypeControl();
            this.imgThemeToolbarBackgroundImage = new Selvorix.Office2Silverlight.Demo.BackgroundImageControl();
            this.cThemeToolbarBackgroundColor = new Selvorix.Office2Silverlight.Demo.ColorControl();
            this.cThemeToolbarShadowColor = new Selvorix.Office2Silverlight.Demo.ColorControl();
            this.cThemeToolbarBordersColor = new Selvorix.Office2Silverlight.Demo.ColorControl();
            this.cbThemeViewerBackgroundMode = new Selvorix.Office2Silverlight.Demo.BackgroundModeControl();
            this.cbThemeViewerBackgroundImageMode = new Selvorix.Office2Silverlight.Demo.BackgroundImageTypeControl();
            this.imgThemeViewerBackgroundImage = new Selvorix.Office2Silverlight.Demo.BackgroundImageControl();
            this.cThemeViewerColor = new Selvorix.Office2Silverlight.Demo.ColorControl();
            this.cThemeViewerShadowColor = new Selvorix.Office2Silverlight.Demo.ColorControl();
            this.cThemeViewerBordersColor = new Selvorix.Office2Silverlight.Demo.ColorControl();
            this.colorHyperlink = new Selvorix.Office2Silverlight.Demo.ColorControl();
            this.cThemeControlsBackgroundElementsColor = new Selvorix.Office2Silverlight.Demo.ColorControl();
            this.cThemeControlsBackgroundTextColor = new Selvorix.Office2Silverlight.Demo.ColorControl();
            this.cThemeControlsComboboxOverColor = new Selvorix.Office2Silverlight.Demo.ColorControl();
            this.cThemeControlsBordersColor = new Selvorix.Office2Silverlight.Demo.ColorControl();
            this.cThemeControlsBackgroundColor = new Selvorix.Office2Silverlight.Demo.ColorControl();
            this.cThemeControlsForegroundColor = new Selvorix.Office2Silverlight.Demo.ColorControl();
            this.statusStrip.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.gbInputOutput.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.gbSettingsExe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numExeHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numExeWidth)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageBackground.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabPageToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarAreaHeight)).BeginInit();
            this.groupBox16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarIndentTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarIndentRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarIndentLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarIndentBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarWidth)).BeginInit();
            this.groupBox10.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarShadowOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarShadowDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarShadowRadius)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarBordersRadiusY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarBordersRadiusX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarBordersWidth)).BeginInit();
            this.tabPageViewer.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerShadowOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerShadowDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerShadowRadius)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerBordersRadiusY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerBordersRadiusX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerBordersTopBottomIndents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerBordersWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerBordersLeftRightIndents)).BeginInit();
            this.tabPageThumb.SuspendLayout();
            this.gbThumbs.SuspendLayout();
            this.groupBox18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeThumbIndentTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeThumbIndentRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeThumbIndentLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeThumbIndentBottom)).BeginInit();
            this.tabPageInfoLink.SuspendLayout();
            this.gbLink.SuspendLayout();
            this.tabPageControls.SuspendLayout();
            this.gbControlsSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeControlsCornersRadius)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeControlsBordersWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeControlsFontSize)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip.Location = new System.Drawing.Point(0, 544);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(838, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 21;
            this.statusStrip.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(201, 17);
            this.lblStatus.Text = "Click \"Browse\" to select Office Document";
            // 
            // bwConverter
            // 
            this.bwConverter.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwConverter_DoWork);
            this.bwConverter.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwConverter_RunWorkerCompleted);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.btnRunExe);
            this.pnlContent.Controls.Add(this.btnRunHtml);
            this.pnlContent.Controls.Add(this.gbInputOutput);
            this.pnlContent.Controls.Add(this.btnConvert);
            this.pnlContent.Controls.Add(this.btnOpenOutputFolder);
            this.pnlContent.Controls.Add(this.tabControl);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(838, 544);
            this.pnlContent.TabIndex = 22;
            // 
            // btnRunExe
            // 
            this.btnRunExe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRunExe.Enabled = false;
            this.btnRunExe.Location = new System.Drawing.Point(336, 491);
            this.btnRunExe.Name = "btnRunExe";
            this.btnRunExe.Size = new System.Drawing.Size(90, 38);
            this.btnRunExe.TabIndex = 26;
            this.btnRunExe.Text = "Run EXE";
            this.btnRunExe.UseVisualStyleBackColor = true;
            this.btnRunExe.Click += new System.EventHandler(this.btnRunExe_Click);
            // 
            // btnRunHtml
            // 
            this.btnRunHtml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRunHtml.Enabled = false;
            this.btnRunHtml.Location = new System.Drawing.Point(240, 491);
            this.btnRunHtml.Name = "btnRunHtml";
            this.btnRunHtml.Size = new System.Drawing.Size(90, 38);
            this.btnRunHtml.TabIndex = 25;
            this.btnRunHtml.Text = "Run HTML";
            this.btnRunHtml.UseVisualStyleBackColor = true;
            this.btnRunHtml.Click += new System.EventHandler(this.btnRunHtml_Click);
            // 
            // gbInputOutput
            // 
            this.gbInputOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbInputOutput.Controls.Add(this.tbSource);
            this.gbInputOutput.Controls.Add(this.tbOutput);
            this.gbInputOutput.Controls.Add(this.label3);
            this.gbInputOutput.Controls.Add(this.btnInput);
            this.gbInputOutput.Controls.Add(this.label2);
            this.gbInputOutput.Controls.Add(this.btnOutput);
            this.gbInputOutput.Location = new System.Drawing.Point(13, 12);
            this.gbInputOutput.Name = "gbInputOutput";
            this.gbInputOutput.Size = new System.Drawing.Size(813, 77);
            this.gbInputOutput.TabIndex = 22;
            this.gbInputOutput.TabStop = false;
            this.gbInputOutput.Text = "Select MS Office Document to be converted";
            // 
            // tbSource
            // 
            this.tbSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSource.BackColor = System.Drawing.SystemColors.Window;
            this.tbSource.Location = new System.Drawing.Point(158, 19);
            this.tbSource.Name = "tbSource";
            this.tbSource.ReadOnly = true;
            this.tbSource.Size = new System.Drawing.Size(568, 20);
            this.tbSource.TabIndex = 0;
            // 
            // tbOutput
            // 
            this.tbOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOutput.BackColor = System.Drawing.SystemColors.Window;
            this.tbOutput.Enabled = false;
            this.tbOutput.Location = new System.Drawing.Point(158, 45);
            this.tbOutput.Name = "tbOutput";
            this.tbOutput.ReadOnly = true;
            this.tbOutput.Size = new System.Drawing.Size(568, 20);
            this.tbOutput.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Output (*.xap):";
            // 
            // btnInput
            // 
            this.btnInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInput.Location = new System.Drawing.Point(732, 17);
            this.btnInput.Name = "btnInput";
            this.btnInput.Size = new System.Drawing.Size(75, 23);
            this.btnInput.TabIndex = 3;
            this.btnInput.Text = "Browse";
            this.btnInput.UseVisualStyleBackColor = true;
            this.btnInput.Click += new System.EventHandler(this.btnInput_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(146, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Source (*.doc, *.ppt, *.xls, ...):";
            // 
            // btnOutput
            // 
            this.btnOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOutput.Enabled = false;
            this.btnOutput.Location = new System.Drawing.Point(732, 43);
            this.btnOutput.Name = "btnOutput";
            this.btnOutput.Size = new System.Drawing.Size(75, 23);
            this.btnOutput.TabIndex = 4;
            this.btnOutput.Text = "Browse";
            this.btnOutput.UseVisualStyleBackColor = true;
            this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
            // 
            // btnConvert
            // 
            this.btnConvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConvert.Enabled = false;
            this.btnConvert.Location = new System.Drawing.Point(13, 491);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(198, 38);
            this.btnConvert.TabIndex = 21;
            this.btnConvert.Text = "Generate Silverlight";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // btnOpenOutputFolder
            // 
            this.btnOpenOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOpenOutputFolder.Enabled = false;
            this.btnOpenOutputFolder.Location = new System.Drawing.Point(432, 491);
            this.btnOpenOutputFolder.Name = "btnOpenOutputFolder";
            this.btnOpenOutputFolder.Size = new System.Drawing.Size(126, 38);
            this.btnOpenOutputFolder.TabIndex = 24;
            this.btnOpenOutputFolder.Text = "Open Output Folder";
            this.btnOpenOutputFolder.UseVisualStyleBackColor = true;
            this.btnOpenOutputFolder.Click += new System.EventHandler(this.btnOpenOutputFolder_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Location = new System.Drawing.Point(13, 95);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(813, 390);
            this.tabControl.TabIndex = 23;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.groupBox4);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(805, 364);
            this.tabPageGeneral.TabIndex = 3;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox17);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.chkGenerateThumb);
            this.groupBox4.Controls.Add(this.chkGenerateHTML);
            this.groupBox4.Controls.Add(this.chkCreateOutputDirectory);
            this.groupBox4.Controls.Add(this.chkGenerateEXE);
            this.groupBox4.Controls.Add(this.gbSettingsExe);
            this.groupBox4.Location = new System.Drawing.Point(6, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(793, 355);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Output settings";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.tbOOB);
            this.groupBox17.Controls.Add(this.chkOOB);
            this.groupBox17.Controls.Add(this.lblOOB);
            this.groupBox17.Location = new System.Drawing.Point(272, 76);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(230, 130);
            this.groupBox17.TabIndex = 19;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Out of Browse";
            // 
            // tbOOB
            // 
            this.tbOOB.Enabled = false;
            this.tbOOB.Location = new System.Drawing.Point(20, 78);
            this.tbOOB.Name = "tbOOB";
            this.tbOOB.Size = new System.Drawing.Size(178, 20);
            this.tbOOB.TabIndex = 11;
            this.tbOOB.Text = "Silverlight Presentation";
            // 
            // chkOOB
            // 
            this.chkOOB.AutoSize = true;
            this.chkOOB.Location = new System.Drawing.Point(20, 28);
            this.chkOOB.Name = "chkOOB";
            this.chkOOB.Size = new System.Drawing.Size(150, 17);
            this.chkOOB.TabIndex = 10;
            this.chkOOB.Text = "Allow Out-of-Browse mode";
            this.chkOOB.UseVisualStyleBackColor = true;
            this.chkOOB.CheckedChanged += new System.EventHandler(this.chkOOB_CheckedChanged);
            // 
            // lblOOB
            // 
            this.lblOOB.AutoSize = true;
            this.lblOOB.Enabled = false;
            this.lblOOB.Location = new System.Drawing.Point(17, 62);
            this.lblOOB.Name = "lblOOB";
            this.lblOOB.Size = new System.Drawing.Size(119, 13);
            this.lblOOB.TabIndex = 12;
            this.lblOOB.Text = "OOB Application Name:";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tbCustomLogoURL);
            this.groupBox5.Controls.Add(this.label55);
            this.groupBox5.Controls.Add(this.btnCustomLogoBrowse);
            this.groupBox5.Controls.Add(this.tbCustomLogo);
            this.groupBox5.Controls.Add(this.label54);
            this.groupBox5.Location = new System.Drawing.Point(18, 212);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(484, 137);
            this.groupBox5.TabIndex = 18;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Custom Logo";
            // 
            // tbCustomLogoURL
            // 
            this.tbCustomLogoURL.Location = new System.Drawing.Point(11, 83);
            this.tbCustomLogoURL.Name = "tbCustomLogoURL";
            this.tbCustomLogoURL.Size = new System.Drawing.Size(218, 20);
            this.tbCustomLogoURL.TabIndex = 16;
            this.tbCustomLogoURL.Text = "http://www.vendor.example";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(8, 67);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(93, 13);
            this.label55.TabIndex = 17;
            this.label55.Text = "Custom logo URL:";
            // 
            // btnCustomLogoBrowse
            // 
            this.btnCustomLogoBrowse.Location = new System.Drawing.Point(391, 42);
            this.btnCustomLogoBrowse.Name = "btnCustomLogoBrowse";
            this.btnCustomLogoBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnCustomLogoBrowse.TabIndex = 13;
            this.btnCustomLogoBrowse.Text = "Browse";
            this.btnCustomLogoBrowse.UseVisualStyleBackColor = true;
            this.btnCustomLogoBrowse.Click += new System.EventHandler(this.btnCustomLogoBrowse_Click);
            // 
            // tbCustomLogo
            // 
            this.tbCustomLogo.Location = new System.Drawing.Point(11, 44);
            this.tbCustomLogo.Name = "tbCustomLogo";
            this.tbCustomLogo.ReadOnly = true;
            this.tbCustomLogo.Size = new System.Drawing.Size(374, 20);
            this.tbCustomLogo.TabIndex = 14;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(8, 28);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(191, 13);
            this.label54.TabIndex = 15;
            this.label54.Text = "Custom logo (only on FULL VERSION):";
            // 
            // chkGenerateThumb
            // 
            this.chkGenerateThumb.AutoSize = true;
            this.chkGenerateThumb.Location = new System.Drawing.Point(161, 49);
            this.chkGenerateThumb.Name = "chkGenerateThumb";
            this.chkGenerateThumb.Size = new System.Drawing.Size(122, 17);
            this.chkGenerateThumb.TabIndex = 9;
            this.chkGenerateThumb.Text = "Generate Thumbnail";
            this.chkGenerateThumb.UseVisualStyleBackColor = true;
            // 
            // chkGenerateHTML
            // 
            this.chkGenerateHTML.AutoSize = true;
            this.chkGenerateHTML.Checked = true;
            this.chkGenerateHTML.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGenerateHTML.Location = new System.Drawing.Point(18, 30);
            this.chkGenerateHTML.Name = "chkGenerateHTML";
            this.chkGenerateHTML.Size = new System.Drawing.Size(103, 17);
            this.chkGenerateHTML.TabIndex = 5;
            this.chkGenerateHTML.Text = "Generate HTML";
            this.chkGenerateHTML.UseVisualStyleBackColor = true;
            // 
            // chkCreateOutputDirectory
            // 
            this.chkCreateOutputDirectory.AutoSize = true;
            this.chkCreateOutputDirectory.Checked = true;
            this.chkCreateOutputDirectory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCreateOutputDirectory.Location = new System.Drawing.Point(161, 24);
            this.chkCreateOutputDirectory.Name = "chkCreateOutputDirectory";
            this.chkCreateOutputDirectory.Size = new System.Drawing.Size(195, 17);
            this.chkCreateOutputDirectory.TabIndex = 8;
            this.chkCreateOutputDirectory.Text = "Create destination folder if not exists";
            this.chkCreateOutputDirectory.UseVisualStyleBackColor = true;
            // 
            // chkGenerateEXE
            // 
            this.chkGenerateEXE.AutoSize = true;
            this.chkGenerateEXE.Location = new System.Drawing.Point(18, 53);
            this.chkGenerateEXE.Name = "chkGenerateEXE";
            this.chkGenerateEXE.Size = new System.Drawing.Size(94, 17);
            this.chkGenerateEXE.TabIndex = 6;
            this.chkGenerateEXE.Text = "Generate EXE";
            this.chkGenerateEXE.UseVisualStyleBackColor = true;
            this.chkGenerateEXE.Click += new System.EventHandler(this.chkGenerateEXE_CheckedChanged);
            // 
            // gbSettingsExe
            // 
            this.gbSettingsExe.Controls.Add(this.label7);
            this.gbSettingsExe.Controls.Add(this.numExeHeight);
            this.gbSettingsExe.Controls.Add(this.label6);
            this.gbSettingsExe.Controls.Add(this.numExeWidth);
            this.gbSettingsExe.Controls.Add(this.label5);
            this.gbSettingsExe.Controls.Add(this.cbExeBorders);
            this.gbSettingsExe.Controls.Add(this.label4);
            this.gbSettingsExe.Controls.Add(this.tbExeTitle);
            this.gbSettingsExe.Enabled = false;
            this.gbSettingsExe.Location = new System.Drawing.Point(18, 76);
            this.gbSettingsExe.Name = "gbSettingsExe";
            this.gbSettingsExe.Size = new System.Drawing.Size(248, 130);
            this.gbSettingsExe.TabIndex = 7;
            this.gbSettingsExe.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 96);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Height:";
            // 
            // numExeHeight
            // 
            this.numExeHeight.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numExeHeight.Location = new System.Drawing.Point(58, 93);
            this.numExeHeight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numExeHeight.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numExeHeight.Name = "numExeHeight";
            this.numExeHeight.Size = new System.Drawing.Size(62, 20);
            this.numExeHeight.TabIndex = 6;
            this.numExeHeight.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Width:";
            // 
            // numExeWidth
            // 
            this.numExeWidth.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numExeWidth.Location = new System.Drawing.Point(58, 67);
            this.numExeWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numExeWidth.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numExeWidth.Name = "numExeWidth";
            this.numExeWidth.Size = new System.Drawing.Size(62, 20);
            this.numExeWidth.TabIndex = 4;
            this.numExeWidth.Value = new decimal(new int[] {
            800,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Borders:";
            // 
            // cbExeBorders
            // 
            this.cbExeBorders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExeBorders.FormattingEnabled = true;
            this.cbExeBorders.Location = new System.Drawing.Point(58, 39);
            this.cbExeBorders.Name = "cbExeBorders";
            this.cbExeBorders.Size = new System.Drawing.Size(171, 21);
            this.cbExeBorders.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Title:";
            // 
            // tbExeTitle
            // 
            this.tbExeTitle.Location = new System.Drawing.Point(58, 13);
            this.tbExeTitle.Name = "tbExeTitle";
            this.tbExeTitle.Size = new System.Drawing.Size(171, 20);
            this.tbExeTitle.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.chkShowSizeModePicker);
            this.tabPage2.Controls.Add(this.chkAppFullscreenBtn);
            this.tabPage2.Controls.Add(this.btnSaveTheme);
            this.tabPage2.Controls.Add(this.btnDefaultTheme);
            this.tabPage2.Controls.Add(this.btnLoadTheme);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.chkAppShowToolbar);
            this.tabPage2.Controls.Add(this.cbAppViewMode);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(805, 364);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Appearence Settings";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // chkShowSizeModePicker
            // 
            this.chkShowSizeModePicker.AutoSize = true;
            this.chkShowSizeModePicker.Checked = true;
            this.chkShowSizeModePicker.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowSizeModePicker.Location = new System.Drawing.Point(298, 41);
            this.chkShowSizeModePicker.Name = "chkShowSizeModePicker";
            this.chkShowSizeModePicker.Size = new System.Drawing.Size(256, 17);
            this.chkShowSizeModePicker.TabIndex = 14;
            this.chkShowSizeModePicker.Text = "Show SizeModePicker(only on Scroll view mode)";
            this.chkShowSizeModePicker.UseVisualStyleBackColor = true;
            // 
            // chkAppFullscreenBtn
            // 
            this.chkAppFullscreenBtn.AutoSize = true;
            this.chkAppFullscreenBtn.Checked = true;
            this.chkAppFullscreenBtn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAppFullscreenBtn.Location = new System.Drawing.Point(154, 41);
            this.chkAppFullscreenBtn.Name = "chkAppFullscreenBtn";
            this.chkAppFullscreenBtn.Size = new System.Drawing.Size(138, 17);
            this.chkAppFullscreenBtn.TabIndex = 13;
            this.chkAppFullscreenBtn.Text = "Show Fullscreen Button";
            this.chkAppFullscreenBtn.UseVisualStyleBackColor = true;
            // 
            // btnSaveTheme
            // 
            this.btnSaveTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveTheme.Location = new System.Drawing.Point(661, 41);
            this.btnSaveTheme.Name = "btnSaveTheme";
            this.btnSaveTheme.Size = new System.Drawing.Size(138, 23);
            this.btnSaveTheme.TabIndex = 9;
            this.btnSaveTheme.Text = "Save theme to XML";
            this.btnSaveTheme.UseVisualStyleBackColor = true;
            this.btnSaveTheme.Click += new System.EventHandler(this.btnSaveTheme_Click);
            // 
            // btnDefaultTheme
            // 
            this.btnDefaultTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDefaultTheme.Location = new System.Drawing.Point(517, 12);
            this.btnDefaultTheme.Name = "btnDefaultTheme";
            this.btnDefaultTheme.Size = new System.Drawing.Size(138, 23);
            this.btnDefaultTheme.TabIndex = 10;
            this.btnDefaultTheme.Text = "Set default theme";
            this.btnDefaultTheme.UseVisualStyleBackColor = true;
            this.btnDefaultTheme.Click += new System.EventHandler(this.btnDefaultTheme_Click);
            // 
            // btnLoadTheme
            // 
            this.btnLoadTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoadTheme.Location = new System.Drawing.Point(661, 12);
            this.btnLoadTheme.Name = "btnLoadTheme";
            this.btnLoadTheme.Size = new System.Drawing.Size(138, 23);
            this.btnLoadTheme.TabIndex = 8;
            this.btnLoadTheme.Text = "Load theme from XML";
            this.btnLoadTheme.UseVisualStyleBackColor = true;
            this.btnLoadTheme.Click += new System.EventHandler(this.btnLoadTheme_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.tabControl1);
            this.groupBox1.Location = new System.Drawing.Point(6, 67);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(793, 281);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Theme settings";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageBackground);
            this.tabControl1.Controls.Add(this.tabPageToolbar);
            this.tabControl1.Controls.Add(this.tabPageViewer);
            this.tabControl1.Controls.Add(this.tabPageThumb);
            this.tabControl1.Controls.Add(this.tabPageInfoLink);
            this.tabControl1.Controls.Add(this.tabPageControls);
            this.tabControl1.Location = new System.Drawing.Point(12, 19);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(775, 256);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageBackground
            // 
            this.tabPageBackground.Controls.Add(this.groupBox9);
            this.tabPageBackground.Controls.Add(this.cbThemeBackgroundMode);
            this.tabPageBackground.Controls.Add(this.groupBox8);
            this.tabPageBackground.Controls.Add(this.label32);
            this.tabPageBackground.Location = new System.Drawing.Point(4, 22);
            this.tabPageBackground.Name = "tabPageBackground";
            this.tabPageBackground.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBackground.Size = new System.Drawing.Size(767, 230);
            this.tabPageBackground.TabIndex = 2;
            this.tabPageBackground.Text = "Background";
            this.tabPageBackground.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label33);
            this.groupBox9.Controls.Add(this.label9);
            this.groupBox9.Controls.Add(this.cbThemeBackgroundImageMode);
            this.groupBox9.Controls.Add(this.imgThemeBackgroundImage);
            this.groupBox9.Location = new System.Drawing.Point(17, 72);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(275, 127);
            this.groupBox9.TabIndex = 9;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Background image";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(6, 70);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(68, 13);
            this.label33.TabIndex = 3;
            this.label33.Text = "Image mode:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Image path:";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.cThemeBackgroundColor);
            this.groupBox8.Location = new System.Drawing.Point(298, 72);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(200, 73);
            this.groupBox8.TabIndex = 7;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Background color";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(14, 21);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(97, 13);
            this.label32.TabIndex = 6;
            this.label32.Text = "Background mode:";
            // 
            // tabPageToolbar
            // 
            this.tabPageToolbar.Controls.Add(this.label53);
            this.tabPageToolbar.Controls.Add(this.cbThemeToolbarPosition);
            this.tabPageToolbar.Controls.Add(this.numThemeToolbarAreaHeight);
            this.tabPageToolbar.Controls.Add(this.label52);
            this.tabPageToolbar.Controls.Add(this.label45);
            this.tabPageToolbar.Controls.Add(this.groupBox16);
            this.tabPageToolbar.Controls.Add(this.label44);
            this.tabPageToolbar.Controls.Add(this.cbThemeToolbarVerAlignment);
            this.tabPageToolbar.Controls.Add(this.cbThemeToolbarHorAlignment);
            this.tabPageToolbar.Controls.Add(this.numThemeToolbarHeight);
            this.tabPageToolbar.Controls.Add(this.label42);
            this.tabPageToolbar.Controls.Add(this.numThemeToolbarWidth);
            this.tabPageToolbar.Controls.Add(this.label43);
            this.tabPageToolbar.Controls.Add(this.groupBox10);
            this.tabPageToolbar.Controls.Add(this.chkThemeToolbarShadowShow);
            this.tabPageToolbar.Controls.Add(this.groupBox3);
            this.tabPageToolbar.Controls.Add(this.chkThemeToolbarBordersShow);
            this.tabPageToolbar.Controls.Add(this.groupBox2);
            this.tabPageToolbar.Location = new System.Drawing.Point(4, 22);
            this.tabPageToolbar.Name = "tabPageToolbar";
            this.tabPageToolbar.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageToolbar.Size = new System.Drawing.Size(767, 230);
            this.tabPageToolbar.TabIndex = 0;
            this.tabPageToolbar.Text = "Toolbar";
            this.tabPageToolbar.UseVisualStyleBackColor = true;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(53, 65);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(47, 13);
            this.label53.TabIndex = 32;
            this.label53.Text = "Position:";
            // 
            // cbThemeToolbarPosition
            // 
            this.cbThemeToolbarPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThemeToolbarPosition.FormattingEnabled = true;
            this.cbThemeToolbarPosition.Location = new System.Drawing.Point(115, 62);
            this.cbThemeToolbarPosition.Name = "cbThemeToolbarPosition";
            this.cbThemeToolbarPosition.Size = new System.Drawing.Size(69, 21);
            this.cbThemeToolbarPosition.TabIndex = 31;
            // 
            // numThemeToolbarAreaHeight
            // 
            this.numThemeToolbarAreaHeight.Location = new System.Drawing.Point(133, 89);
            this.numThemeToolbarAreaHeight.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numThemeToolbarAreaHeight.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numThemeToolbarAreaHeight.Name = "numThemeToolbarAreaHeight";
            this.numThemeToolbarAreaHeight.Size = new System.Drawing.Size(51, 20);
            this.numThemeToolbarAreaHeight.TabIndex = 29;
            this.numThemeToolbarAreaHeight.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(58, 91);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(66, 13);
            this.label52.TabIndex = 30;
            this.label52.Text = "Area Height:";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(6, 43);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(94, 13);
            this.label45.TabIndex = 28;
            this.label45.Text = "Vertical Alignment:";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.numThemeToolbarIndentTop);
            this.groupBox16.Controls.Add(this.label10);
            this.groupBox16.Controls.Add(this.numThemeToolbarIndentRight);
            this.groupBox16.Controls.Add(this.label11);
            this.groupBox16.Controls.Add(this.numThemeToolbarIndentLeft);
            this.groupBox16.Controls.Add(this.label41);
            this.groupBox16.Controls.Add(this.numThemeToolbarIndentBottom);
            this.groupBox16.Controls.Add(this.label40);
            this.groupBox16.Location = new System.Drawing.Point(6, 155);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(188, 69);
            this.groupBox16.TabIndex = 27;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Indents";
            // 
            // numThemeToolbarIndentTop
            // 
            this.numThemeToolbarIndentTop.Location = new System.Drawing.Point(38, 40);
            this.numThemeToolbarIndentTop.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numThemeToolbarIndentTop.Name = "numThemeToolbarIndentTop";
            this.numThemeToolbarIndentTop.Size = new System.Drawing.Size(51, 20);
            this.numThemeToolbarIndentTop.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(28, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "Left:";
            // 
            // numThemeToolbarIndentRight
            // 
            this.numThemeToolbarIndentRight.Location = new System.Drawing.Point(127, 14);
            this.numThemeToolbarIndentRight.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numThemeToolbarIndentRight.Name = "numThemeToolbarIndentRight";
            this.numThemeToolbarIndentRight.Size = new System.Drawing.Size(51, 20);
            this.numThemeToolbarIndentRight.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(90, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "Right:";
            // 
            // numThemeToolbarIndentLeft
            // 
            this.numThemeToolbarIndentLeft.Location = new System.Drawing.Point(38, 14);
            this.numThemeToolbarIndentLeft.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numThemeToolbarIndentLeft.Name = "numThemeToolbarIndentLeft";
            this.numThemeToolbarIndentLeft.Size = new System.Drawing.Size(51, 20);
            this.numThemeToolbarIndentLeft.TabIndex = 4;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(7, 42);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(29, 13);
            this.label41.TabIndex = 18;
            this.label41.Text = "Top:";
            // 
            // numThemeToolbarIndentBottom
            // 
            this.numThemeToolbarIndentBottom.Location = new System.Drawing.Point(127, 40);
            this.numThemeToolbarIndentBottom.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numThemeToolbarIndentBottom.Name = "numThemeToolbarIndentBottom";
            this.numThemeToolbarIndentBottom.Size = new System.Drawing.Size(51, 20);
            this.numThemeToolbarIndentBottom.TabIndex = 16;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(87, 42);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(43, 13);
            this.label40.TabIndex = 19;
            this.label40.Text = "Bottom:";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(3, 16);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(106, 13);
            this.label44.TabIndex = 26;
            this.label44.Text = "Horizontal Alignment:";
            // 
            // cbThemeToolbarVerAlignment
            // 
            this.cbThemeToolbarVerAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThemeToolbarVerAlignment.FormattingEnabled = true;
            this.cbThemeToolbarVerAlignment.Location = new System.Drawing.Point(115, 35);
            this.cbThemeToolbarVerAlignment.Name = "cbThemeToolbarVerAlignment";
            this.cbThemeToolbarVerAlignment.Size = new System.Drawing.Size(69, 21);
            this.cbThemeToolbarVerAlignment.TabIndex = 25;
            this.cbThemeToolbarVerAlignment.SelectedIndexChanged += new System.EventHandler(this.cbThemeToolbarVerAlignment_SelectedIndexChanged);
            // 
            // cbThemeToolbarHorAlignment
            // 
            this.cbThemeToolbarHorAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThemeToolbarHorAlignment.FormattingEnabled = true;
            this.cbThemeToolbarHorAlignment.Location = new System.Drawing.Point(115, 9);
            this.cbThemeToolbarHorAlignment.Name = "cbThemeToolbarHorAlignment";
            this.cbThemeToolbarHorAlignment.Size = new System.Drawing.Size(69, 21);
            this.cbThemeToolbarHorAlignment.TabIndex = 24;
            this.cbThemeToolbarHorAlignment.SelectedIndexChanged += new System.EventHandler(this.cbThemeToolbarHorAlignment_SelectedIndexChanged);
            // 
            // numThemeToolbarHeight
            // 
            this.numThemeToolbarHeight.Location = new System.Drawing.Point(133, 133);
            this.numThemeToolbarHeight.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numThemeToolbarHeight.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numThemeToolbarHeight.Name = "numThemeToolbarHeight";
            this.numThemeToolbarHeight.Size = new System.Drawing.Size(51, 20);
            this.numThemeToolbarHeight.TabIndex = 21;
            this.numThemeToolbarHeight.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(86, 135);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(41, 13);
            this.label42.TabIndex = 23;
            this.label42.Text = "Height:";
            // 
            // numThemeToolbarWidth
            // 
            this.numThemeToolbarWidth.Location = new System.Drawing.Point(133, 111);
            this.numThemeToolbarWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numThemeToolbarWidth.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numThemeToolbarWidth.Name = "numThemeToolbarWidth";
            this.numThemeToolbarWidth.Size = new System.Drawing.Size(51, 20);
            this.numThemeToolbarWidth.TabIndex = 20;
            this.numThemeToolbarWidth.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(86, 114);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(38, 13);
            this.label43.TabIndex = 22;
            this.label43.Text = "Width:";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.cbThemeToolbarBackgroundMode);
            this.groupBox10.Controls.Add(this.label36);
            this.groupBox10.Controls.Add(this.groupBox12);
            this.groupBox10.Controls.Add(this.groupBox11);
            this.groupBox10.Location = new System.Drawing.Point(520, 6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(241, 218);
            this.groupBox10.TabIndex = 15;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Background";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(12, 18);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(37, 13);
            this.label36.TabIndex = 11;
            this.label36.Text = "Mode:";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.label34);
            this.groupBox12.Controls.Add(this.label35);
            this.groupBox12.Controls.Add(this.cbThemeToolbarBackgroundImageMode);
            this.groupBox12.Controls.Add(this.imgThemeToolbarBackgroundImage);
            this.groupBox12.Location = new System.Drawing.Point(6, 121);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(220, 83);
            this.groupBox12.TabIndex = 10;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Image";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(6, 54);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(68, 13);
            this.label34.TabIndex = 3;
            this.label34.Text = "Image mode:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(6, 19);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(63, 13);
            this.label35.TabIndex = 2;
            this.label35.Text = "Image path:";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.cThemeToolbarBackgroundColor);
            this.groupBox11.Location = new System.Drawing.Point(6, 42);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(218, 73);
            this.groupBox11.TabIndex = 8;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Color";
            // 
            // chkThemeToolbarShadowShow
            // 
            this.chkThemeToolbarShadowShow.AutoSize = true;
            this.chkThemeToolbarShadowShow.Location = new System.Drawing.Point(381, 9);
            this.chkThemeToolbarShadowShow.Name = "chkThemeToolbarShadowShow";
            this.chkThemeToolbarShadowShow.Size = new System.Drawing.Size(95, 17);
            this.chkThemeToolbarShadowShow.TabIndex = 9;
            this.chkThemeToolbarShadowShow.Text = "Show Shadow";
            this.chkThemeToolbarShadowShow.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.numThemeToolbarShadowOpacity);
            this.groupBox3.Controls.Add(this.cThemeToolbarShadowColor);
            this.groupBox3.Controls.Add(this.numThemeToolbarShadowDepth);
            this.groupBox3.Controls.Add(this.numThemeToolbarShadowRadius);
            this.groupBox3.Location = new System.Drawing.Point(381, 32);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(133, 192);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Shadow settings";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 101);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(34, 13);
            this.label16.TabIndex = 12;
            this.label16.Text = "Color:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 77);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(39, 13);
            this.label17.TabIndex = 11;
            this.label17.Text = "Depth:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 51);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(46, 13);
            this.label20.TabIndex = 6;
            this.label20.Text = "Opacity:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 25);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(43, 13);
            this.label21.TabIndex = 5;
            this.label21.Text = "Radius:";
            // 
            // numThemeToolbarShadowOpacity
            // 
            this.numThemeToolbarShadowOpacity.Location = new System.Drawing.Point(63, 49);
            this.numThemeToolbarShadowOpacity.Name = "numThemeToolbarShadowOpacity";
            this.numThemeToolbarShadowOpacity.Size = new System.Drawing.Size(51, 20);
            this.numThemeToolbarShadowOpacity.TabIndex = 4;
            // 
            // numThemeToolbarShadowDepth
            // 
            this.numThemeToolbarShadowDepth.Location = new System.Drawing.Point(63, 75);
            this.numThemeToolbarShadowDepth.Name = "numThemeToolbarShadowDepth";
            this.numThemeToolbarShadowDepth.Size = new System.Drawing.Size(51, 20);
            this.numThemeToolbarShadowDepth.TabIndex = 2;
            // 
            // numThemeToolbarShadowRadius
            // 
            this.numThemeToolbarShadowRadius.Location = new System.Drawing.Point(63, 23);
            this.numThemeToolbarShadowRadius.Name = "numThemeToolbarShadowRadius";
            this.numThemeToolbarShadowRadius.Size = new System.Drawing.Size(51, 20);
            this.numThemeToolbarShadowRadius.TabIndex = 0;
            // 
            // chkThemeToolbarBordersShow
            // 
            this.chkThemeToolbarBordersShow.AutoSize = true;
            this.chkThemeToolbarBordersShow.Location = new System.Drawing.Point(200, 9);
            this.chkThemeToolbarBordersShow.Name = "chkThemeToolbarBordersShow";
            this.chkThemeToolbarBordersShow.Size = new System.Drawing.Size(91, 17);
            this.chkThemeToolbarBordersShow.TabIndex = 7;
            this.chkThemeToolbarBordersShow.Text = "Show borders";
            this.chkThemeToolbarBordersShow.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.numThemeToolbarBordersRadiusY);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.numThemeToolbarBordersRadiusX);
            this.groupBox2.Controls.Add(this.cThemeToolbarBordersColor);
            this.groupBox2.Controls.Add(this.numThemeToolbarBordersWidth);
            this.groupBox2.Location = new System.Drawing.Point(200, 32);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(175, 192);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Borders settings";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(16, 98);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(34, 13);
            this.label15.TabIndex = 12;
            this.label15.Text = "Color:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 79);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(38, 13);
            this.label14.TabIndex = 11;
            this.label14.Text = "Width:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 51);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "Radius Y:";
            // 
            // numThemeToolbarBordersRadiusY
            // 
            this.numThemeToolbarBordersRadiusY.Location = new System.Drawing.Point(97, 49);
            this.numThemeToolbarBordersRadiusY.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numThemeToolbarBordersRadiusY.Name = "numThemeToolbarBordersRadiusY";
            this.numThemeToolbarBordersRadiusY.Size = new System.Drawing.Size(62, 20);
            this.numThemeToolbarBordersRadiusY.TabIndex = 9;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 25);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 13);
            this.label12.TabIndex = 8;
            this.label12.Text = "Radius X:";
            // 
            // numThemeToolbarBordersRadiusX
            // 
            this.numThemeToolbarBordersRadiusX.Location = new System.Drawing.Point(97, 23);
            this.numThemeToolbarBordersRadiusX.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numThemeToolbarBordersRadiusX.Name = "numThemeToolbarBordersRadiusX";
            this.numThemeToolbarBordersRadiusX.Size = new System.Drawing.Size(62, 20);
            this.numThemeToolbarBordersRadiusX.TabIndex = 7;
            // 
            // numThemeToolbarBordersWidth
            // 
            this.numThemeToolbarBordersWidth.Location = new System.Drawing.Point(97, 77);
            this.numThemeToolbarBordersWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numThemeToolbarBordersWidth.Name = "numThemeToolbarBordersWidth";
            this.numThemeToolbarBordersWidth.Size = new System.Drawing.Size(62, 20);
            this.numThemeToolbarBordersWidth.TabIndex = 2;
            // 
            // tabPageViewer
            // 
            this.tabPageViewer.Controls.Add(this.groupBox13);
            this.tabPageViewer.Controls.Add(this.chkThemeViewerShadowShow);
            this.tabPageViewer.Controls.Add(this.groupBox6);
            this.tabPageViewer.Controls.Add(this.chkThemeViewerBordersShow);
            this.tabPageViewer.Controls.Add(this.groupBox7);
            this.tabPageViewer.Location = new System.Drawing.Point(4, 22);
            this.tabPageViewer.Name = "tabPageViewer";
            this.tabPageViewer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageViewer.Size = new System.Drawing.Size(767, 230);
            this.tabPageViewer.TabIndex = 1;
            this.tabPageViewer.Text = "Viewer";
            this.tabPageViewer.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.cbThemeViewerBackgroundMode);
            this.groupBox13.Controls.Add(this.label18);
            this.groupBox13.Controls.Add(this.groupBox14);
            this.groupBox13.Controls.Add(this.groupBox15);
            this.groupBox13.Location = new System.Drawing.Point(464, 3);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(241, 218);
            this.groupBox13.TabIndex = 21;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Background";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 18);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(37, 13);
            this.label18.TabIndex = 11;
            this.label18.Text = "Mode:";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.label37);
            this.groupBox14.Controls.Add(this.label38);
            this.groupBox14.Controls.Add(this.cbThemeViewerBackgroundImageMode);
            this.groupBox14.Controls.Add(this.imgThemeViewerBackgroundImage);
            this.groupBox14.Location = new System.Drawing.Point(6, 121);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(220, 83);
            this.groupBox14.TabIndex = 10;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Image";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(6, 54);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(68, 13);
            this.label37.TabIndex = 3;
            this.label37.Text = "Image mode:";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(6, 19);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(63, 13);
            this.label38.TabIndex = 2;
            this.label38.Text = "Image path:";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.cThemeViewerColor);
            this.groupBox15.Location = new System.Drawing.Point(6, 42);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(218, 73);
            this.groupBox15.TabIndex = 8;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Color";
            // 
            // chkThemeViewerShadowShow
            // 
            this.chkThemeViewerShadowShow.AutoSize = true;
            this.chkThemeViewerShadowShow.Location = new System.Drawing.Point(325, 6);
            this.chkThemeViewerShadowShow.Name = "chkThemeViewerShadowShow";
            this.chkThemeViewerShadowShow.Size = new System.Drawing.Size(95, 17);
            this.chkThemeViewerShadowShow.TabIndex = 18;
            this.chkThemeViewerShadowShow.Text = "Show Shadow";
            this.chkThemeViewerShadowShow.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label22);
            this.groupBox6.Controls.Add(this.label23);
            this.groupBox6.Controls.Add(this.label24);
            this.groupBox6.Controls.Add(this.label25);
            this.groupBox6.Controls.Add(this.numThemeViewerShadowOpacity);
            this.groupBox6.Controls.Add(this.cThemeViewerShadowColor);
            this.groupBox6.Controls.Add(this.numThemeViewerShadowDepth);
            this.groupBox6.Controls.Add(this.numThemeViewerShadowRadius);
            this.groupBox6.Location = new System.Drawing.Point(325, 29);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(133, 192);
            this.groupBox6.TabIndex = 17;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Shadow settings";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 101);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(34, 13);
            this.label22.TabIndex = 12;
            this.label22.Text = "Color:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 77);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(39, 13);
            this.label23.TabIndex = 11;
            this.label23.Text = "Depth:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 51);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(46, 13);
            this.label24.TabIndex = 6;
            this.label24.Text = "Opacity:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 25);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(43, 13);
            this.label25.TabIndex = 5;
            this.label25.Text = "Radius:";
            // 
            // numThemeViewerShadowOpacity
            // 
            this.numThemeViewerShadowOpacity.Location = new System.Drawing.Point(63, 49);
            this.numThemeViewerShadowOpacity.Name = "numThemeViewerShadowOpacity";
            this.numThemeViewerShadowOpacity.Size = new System.Drawing.Size(51, 20);
            this.numThemeViewerShadowOpacity.TabIndex = 4;
            // 
            // numThemeViewerShadowDepth
            // 
            this.numThemeViewerShadowDepth.Location = new System.Drawing.Point(63, 75);
            this.numThemeViewerShadowDepth.Name = "numThemeViewerShadowDepth";
            this.numThemeViewerShadowDepth.Size = new System.Drawing.Size(51, 20);
            this.numThemeViewerShadowDepth.TabIndex = 2;
            // 
            // numThemeViewerShadowRadius
            // 
            this.numThemeViewerShadowRadius.Location = new System.Drawing.Point(63, 23);
            this.numThemeViewerShadowRadius.Name = "numThemeViewerShadowRadius";
            this.numThemeViewerShadowRadius.Size = new System.Drawing.Size(51, 20);
            this.numThemeViewerShadowRadius.TabIndex = 0;
            // 
            // chkThemeViewerBordersShow
            // 
            this.chkThemeViewerBordersShow.AutoSize = true;
            this.chkThemeViewerBordersShow.Location = new System.Drawing.Point(6, 6);
            this.chkThemeViewerBordersShow.Name = "chkThemeViewerBordersShow";
            this.chkThemeViewerBordersShow.Size = new System.Drawing.Size(91, 17);
            this.chkThemeViewerBordersShow.TabIndex = 16;
            this.chkThemeViewerBordersShow.Text = "Show borders";
            this.chkThemeViewerBordersShow.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label26);
            this.groupBox7.Controls.Add(this.label27);
            this.groupBox7.Controls.Add(this.label28);
            this.groupBox7.Controls.Add(this.numThemeViewerBordersRadiusY);
            this.groupBox7.Controls.Add(this.label29);
            this.groupBox7.Controls.Add(this.numThemeViewerBordersRadiusX);
            this.groupBox7.Controls.Add(this.label30);
            this.groupBox7.Controls.Add(this.label31);
            this.groupBox7.Controls.Add(this.numThemeViewerBordersTopBottomIndents);
            this.groupBox7.Controls.Add(this.cThemeViewerBordersColor);
            this.groupBox7.Controls.Add(this.numThemeViewerBordersWidth);
            this.groupBox7.Controls.Add(this.numThemeViewerBordersLeftRightIndents);
            this.groupBox7.Location = new System.Drawing.Point(6, 29);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(314, 192);
            this.groupBox7.TabIndex = 15;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Borders settings";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 101);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(34, 13);
            this.label26.TabIndex = 12;
            this.label26.Text = "Color:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 77);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(38, 13);
            this.label27.TabIndex = 11;
            this.label27.Text = "Width:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(186, 51);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(53, 13);
            this.label28.TabIndex = 10;
            this.label28.Text = "Radius Y:";
            // 
            // numThemeViewerBordersRadiusY
            // 
            this.numThemeViewerBordersRadiusY.Location = new System.Drawing.Point(245, 49);
            this.numThemeViewerBordersRadiusY.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numThemeViewerBordersRadiusY.Name = "numThemeViewerBordersRadiusY";
            this.numThemeViewerBordersRadiusY.Size = new System.Drawing.Size(62, 20);
            this.numThemeViewerBordersRadiusY.TabIndex = 9;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(186, 25);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(53, 13);
            this.label29.TabIndex = 8;
            this.label29.Text = "Radius X:";
            // 
            // numThemeViewerBordersRadiusX
            // 
            this.numThemeViewerBordersRadiusX.Location = new System.Drawing.Point(245, 23);
            this.numThemeViewerBordersRadiusX.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numThemeViewerBordersRadiusX.Name = "numThemeViewerBordersRadiusX";
            this.numThemeViewerBordersRadiusX.Size = new System.Drawing.Size(62, 20);
            this.numThemeViewerBordersRadiusX.TabIndex = 7;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 51);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(105, 13);
            this.label30.TabIndex = 6;
            this.label30.Text = "Top/Bottom Indents:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(6, 25);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(96, 13);
            this.label31.TabIndex = 5;
            this.label31.Text = "Left/Right Indents:";
            // 
            // numThemeViewerBordersTopBottomIndents
            // 
            this.numThemeViewerBordersTopBottomIndents.Location = new System.Drawing.Point(117, 49);
            this.numThemeViewerBordersTopBottomIndents.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numThemeViewerBordersTopBottomIndents.Name = "numThemeViewerBordersTopBottomIndents";
            this.numThemeViewerBordersTopBottomIndents.Size = new System.Drawing.Size(51, 20);
            this.numThemeViewerBordersTopBottomIndents.TabIndex = 4;
            // 
            // numThemeViewerBordersWidth
            // 
            this.numThemeViewerBordersWidth.Location = new System.Drawing.Point(117, 75);
            this.numThemeViewerBordersWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numThemeViewerBordersWidth.Name = "numThemeViewerBordersWidth";
            this.numThemeViewerBordersWidth.Size = new System.Drawing.Size(51, 20);
            this.numThemeViewerBordersWidth.TabIndex = 2;
            // 
            // numThemeViewerBordersLeftRightIndents
            // 
            this.numThemeViewerBordersLeftRightIndents.Location = new System.Drawing.Point(117, 23);
            this.numThemeViewerBordersLeftRightIndents.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numThemeViewerBordersLeftRightIndents.Name = "numThemeViewerBordersLeftRightIndents";
            this.numThemeViewerBordersLeftRightIndents.Size = new System.Drawing.Size(51, 20);
            this.numThemeViewerBordersLeftRightIndents.TabIndex = 0;
            // 
            // tabPageThumb
            // 
            this.tabPageThumb.Controls.Add(this.cbThumbStyle);
            this.tabPageThumb.Controls.Add(this.label68);
            this.tabPageThumb.Controls.Add(this.gbThumbs);
            this.tabPageThumb.Controls.Add(this.chkAppShowThumb);
            this.tabPageThumb.Location = new System.Drawing.Point(4, 22);
            this.tabPageThumb.Name = "tabPageThumb";
            this.tabPageThumb.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageThumb.Size = new System.Drawing.Size(767, 230);
            this.tabPageThumb.TabIndex = 4;
            this.tabPageThumb.Text = "Thumbnails";
            this.tabPageThumb.UseVisualStyleBackColor = true;
            // 
            // cbThumbStyle
            // 
            this.cbThumbStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThumbStyle.FormattingEnabled = true;
            this.cbThumbStyle.Location = new System.Drawing.Point(48, 30);
            this.cbThumbStyle.Name = "cbThumbStyle";
            this.cbThumbStyle.Size = new System.Drawing.Size(114, 21);
            this.cbThumbStyle.TabIndex = 33;
            this.cbThumbStyle.SelectedIndexChanged += new System.EventHandler(this.cbThumbStyle_SelectedIndexChanged);
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(9, 33);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(33, 13);
            this.label68.TabIndex = 32;
            this.label68.Text = "Style:";
            // 
            // gbThumbs
            // 
            this.gbThumbs.Controls.Add(this.label61);
            this.gbThumbs.Controls.Add(this.cbThumbPosition);
            this.gbThumbs.Controls.Add(this.groupBox18);
            this.gbThumbs.Enabled = false;
            this.gbThumbs.Location = new System.Drawing.Point(12, 103);
            this.gbThumbs.Name = "gbThumbs";
            this.gbThumbs.Size = new System.Drawing.Size(212, 121);
            this.gbThumbs.TabIndex = 31;
            this.gbThumbs.TabStop = false;
            this.gbThumbs.Text = "Thumbnails panel";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(18, 22);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(47, 13);
            this.label61.TabIndex = 30;
            this.label61.Text = "Position:";
            // 
            // cbThumbPosition
            // 
            this.cbThumbPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThumbPosition.FormattingEnabled = true;
            this.cbThumbPosition.Location = new System.Drawing.Point(71, 19);
            this.cbThumbPosition.Name = "cbThumbPosition";
            this.cbThumbPosition.Size = new System.Drawing.Size(69, 21);
            this.cbThumbPosition.TabIndex = 29;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.numThemeThumbIndentTop);
            this.groupBox18.Controls.Add(this.label56);
            this.groupBox18.Controls.Add(this.numThemeThumbIndentRight);
            this.groupBox18.Controls.Add(this.label57);
            this.groupBox18.Controls.Add(this.numThemeThumbIndentLeft);
            this.groupBox18.Controls.Add(this.label58);
            this.groupBox18.Controls.Add(this.numThemeThumbIndentBottom);
            this.groupBox18.Controls.Add(this.label59);
            this.groupBox18.Location = new System.Drawing.Point(6, 46);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(188, 69);
            this.groupBox18.TabIndex = 28;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Indents";
            // 
            // numThemeThumbIndentTop
            // 
            this.numThemeThumbIndentTop.Location = new System.Drawing.Point(38, 40);
            this.numThemeThumbIndentTop.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numThemeThumbIndentTop.Name = "numThemeThumbIndentTop";
            this.numThemeThumbIndentTop.Size = new System.Drawing.Size(51, 20);
            this.numThemeThumbIndentTop.TabIndex = 17;
            this.numThemeThumbIndentTop.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(7, 16);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(28, 13);
            this.label56.TabIndex = 5;
            this.label56.Text = "Left:";
            // 
            // numThemeThumbIndentRight
            // 
            this.numThemeThumbIndentRight.Location = new System.Drawing.Point(127, 14);
            this.numThemeThumbIndentRight.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numThemeThumbIndentRight.Name = "numThemeThumbIndentRight";
            this.numThemeThumbIndentRight.Size = new System.Drawing.Size(51, 20);
            this.numThemeThumbIndentRight.TabIndex = 0;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(90, 16);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(35, 13);
            this.label57.TabIndex = 6;
            this.label57.Text = "Right:";
            // 
            // numThemeThumbIndentLeft
            // 
            this.numThemeThumbIndentLeft.Location = new System.Drawing.Point(38, 14);
            this.numThemeThumbIndentLeft.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numThemeThumbIndentLeft.Name = "numThemeThumbIndentLeft";
            this.numThemeThumbIndentLeft.Size = new System.Drawing.Size(51, 20);
            this.numThemeThumbIndentLeft.TabIndex = 4;
            this.numThemeThumbIndentLeft.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(7, 42);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(29, 13);
            this.label58.TabIndex = 18;
            this.label58.Text = "Top:";
            // 
            // numThemeThumbIndentBottom
            // 
            this.numThemeThumbIndentBottom.Location = new System.Drawing.Point(127, 40);
            this.numThemeThumbIndentBottom.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numThemeThumbIndentBottom.Name = "numThemeThumbIndentBottom";
            this.numThemeThumbIndentBottom.Size = new System.Drawing.Size(51, 20);
            this.numThemeThumbIndentBottom.TabIndex = 16;
            this.numThemeThumbIndentBottom.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(87, 42);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(43, 13);
            this.label59.TabIndex = 19;
            this.label59.Text = "Bottom:";
            // 
            // chkAppShowThumb
            // 
            this.chkAppShowThumb.AutoSize = true;
            this.chkAppShowThumb.Enabled = false;
            this.chkAppShowThumb.Location = new System.Drawing.Point(12, 71);
            this.chkAppShowThumb.Name = "chkAppShowThumb";
            this.chkAppShowThumb.Size = new System.Drawing.Size(199, 17);
            this.chkAppShowThumb.TabIndex = 11;
            this.chkAppShowThumb.Text = "Show Thumbnails List Panel on Start";
            this.chkAppShowThumb.UseVisualStyleBackColor = true;
            // 
            // tabPageInfoLink
            // 
            this.tabPageInfoLink.Controls.Add(this.chkShowInfoLink);
            this.tabPageInfoLink.Controls.Add(this.gbLink);
            this.tabPageInfoLink.Location = new System.Drawing.Point(4, 22);
            this.tabPageInfoLink.Name = "tabPageInfoLink";
            this.tabPageInfoLink.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInfoLink.Size = new System.Drawing.Size(767, 230);
            this.tabPageInfoLink.TabIndex = 5;
            this.tabPageInfoLink.Text = "Information Hyperlink";
            this.tabPageInfoLink.UseVisualStyleBackColor = true;
            // 
            // chkShowInfoLink
            // 
            this.chkShowInfoLink.AutoSize = true;
            this.chkShowInfoLink.Checked = true;
            this.chkShowInfoLink.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowInfoLink.Location = new System.Drawing.Point(6, 18);
            this.chkShowInfoLink.Name = "chkShowInfoLink";
            this.chkShowInfoLink.Size = new System.Drawing.Size(100, 17);
            this.chkShowInfoLink.TabIndex = 15;
            this.chkShowInfoLink.Text = "Show Hyperlink";
            this.chkShowInfoLink.UseVisualStyleBackColor = true;
            this.chkShowInfoLink.CheckedChanged += new System.EventHandler(this.chkShowInfoLink_CheckedChanged);
            // 
            // gbLink
            // 
            this.gbLink.Controls.Add(this.label67);
            this.gbLink.Controls.Add(this.tbHyperlinkTarget);
            this.gbLink.Controls.Add(this.label66);
            this.gbLink.Controls.Add(this.label65);
            this.gbLink.Controls.Add(this.tbHyperlinkAddress);
            this.gbLink.Controls.Add(this.tbHyperlinkText);
            this.gbLink.Controls.Add(this.label64);
            this.gbLink.Controls.Add(this.label62);
            this.gbLink.Controls.Add(this.label63);
            this.gbLink.Controls.Add(this.cbHyperlinkVertical);
            this.gbLink.Controls.Add(this.cbInfoLinkHorizontal);
            this.gbLink.Controls.Add(this.colorHyperlink);
            this.gbLink.Location = new System.Drawing.Point(6, 41);
            this.gbLink.Name = "gbLink";
            this.gbLink.Size = new System.Drawing.Size(579, 153);
            this.gbLink.TabIndex = 8;
            this.gbLink.TabStop = false;
            this.gbLink.Text = "Hyperlink settings";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(218, 77);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(88, 13);
            this.label67.TabIndex = 39;
            this.label67.Text = "Hyperlink Target:";
            // 
            // tbHyperlinkTarget
            // 
            this.tbHyperlinkTarget.Location = new System.Drawing.Point(312, 74);
            this.tbHyperlinkTarget.Name = "tbHyperlinkTarget";
            this.tbHyperlinkTarget.Size = new System.Drawing.Size(248, 20);
            this.tbHyperlinkTarget.TabIndex = 38;
            this.tbHyperlinkTarget.Text = "_blank";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(211, 54);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(95, 13);
            this.label66.TabIndex = 37;
            this.label66.Text = "Hyperlink Address:";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(228, 31);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(78, 13);
            this.label65.TabIndex = 36;
            this.label65.Text = "Hyperlink Text:";
            // 
            // tbHyperlinkAddress
            // 
            this.tbHyperlinkAddress.Location = new System.Drawing.Point(312, 51);
            this.tbHyperlinkAddress.Name = "tbHyperlinkAddress";
            this.tbHyperlinkAddress.Size = new System.Drawing.Size(248, 20);
            this.tbHyperlinkAddress.TabIndex = 35;
            this.tbHyperlinkAddress.Text = "http://www.vendor.example";
            // 
            // tbHyperlinkText
            // 
            this.tbHyperlinkText.Location = new System.Drawing.Point(312, 28);
            this.tbHyperlinkText.Name = "tbHyperlinkText";
            this.tbHyperlinkText.Size = new System.Drawing.Size(248, 20);
            this.tbHyperlinkText.TabIndex = 34;
            this.tbHyperlinkText.Text = "Copyright selvorix";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(9, 81);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(78, 13);
            this.label64.TabIndex = 33;
            this.label64.Text = "Hyperlink Color";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(9, 54);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(84, 13);
            this.label62.TabIndex = 32;
            this.label62.Text = "Vertical position:";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(9, 28);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(96, 13);
            this.label63.TabIndex = 31;
            this.label63.Text = "Horizontal position:";
            // 
            // cbHyperlinkVertical
            // 
            this.cbHyperlinkVertical.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHyperlinkVertical.FormattingEnabled = true;
            this.cbHyperlinkVertical.Location = new System.Drawing.Point(111, 51);
            this.cbHyperlinkVertical.Name = "cbHyperlinkVertical";
            this.cbHyperlinkVertical.Size = new System.Drawing.Size(69, 21);
            this.cbHyperlinkVertical.TabIndex = 30;
            // 
            // cbInfoLinkHorizontal
            // 
            this.cbInfoLinkHorizontal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInfoLinkHorizontal.FormattingEnabled = true;
            this.cbInfoLinkHorizontal.Location = new System.Drawing.Point(111, 25);
            this.cbInfoLinkHorizontal.Name = "cbInfoLinkHorizontal";
            this.cbInfoLinkHorizontal.Size = new System.Drawing.Size(69, 21);
            this.cbInfoLinkHorizontal.TabIndex = 29;
            // 
            // tabPageControls
            // 
            this.tabPageControls.Controls.Add(this.chkThemeControlsApplyTheme);
            this.tabPageControls.Controls.Add(this.gbControlsSettings);
            this.tabPageControls.Location = new System.Drawing.Point(4, 22);
            this.tabPageControls.Name = "tabPageControls";
            this.tabPageControls.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageControls.Size = new System.Drawing.Size(767, 230);
            this.tabPageControls.TabIndex = 3;
            this.tabPageControls.Text = "Controls";
            this.tabPageControls.UseVisualStyleBackColor = true;
            // 
            // chkThemeControlsApplyTheme
            // 
            this.chkThemeControlsApplyTheme.AutoSize = true;
            this.chkThemeControlsApplyTheme.Location = new System.Drawing.Point(12, 13);
            this.chkThemeControlsApplyTheme.Name = "chkThemeControlsApplyTheme";
            this.chkThemeControlsApplyTheme.Size = new System.Drawing.Size(185, 17);
            this.chkThemeControlsApplyTheme.TabIndex = 15;
            this.chkThemeControlsApplyTheme.Text = "Apply Theme Settings for Controls";
            this.chkThemeControlsApplyTheme.UseVisualStyleBackColor = true;
            this.chkThemeControlsApplyTheme.CheckedChanged += new System.EventHandler(this.chkThemeControlsApplyTheme_CheckedChanged);
            // 
            // gbControlsSettings
            // 
            this.gbControlsSettings.Controls.Add(this.label60);
            this.gbControlsSettings.Controls.Add(this.cThemeControlsBackgroundElementsColor);
            this.gbControlsSettings.Controls.Add(this.label51);
            this.gbControlsSettings.Controls.Add(this.cThemeControlsBackgroundTextColor);
            this.gbControlsSettings.Controls.Add(this.label50);
            this.gbControlsSettings.Controls.Add(this.cThemeControlsComboboxOverColor);
            this.gbControlsSettings.Controls.Add(this.label49);
            this.gbControlsSettings.Controls.Add(this.numThemeControlsCornersRadius);
            this.gbControlsSettings.Controls.Add(this.label48);
            this.gbControlsSettings.Controls.Add(this.numThemeControlsBordersWidth);
            this.gbControlsSettings.Controls.Add(this.label47);
            this.gbControlsSettings.Controls.Add(this.cThemeControlsBordersColor);
            this.gbControlsSettings.Controls.Add(this.label46);
            this.gbControlsSettings.Controls.Add(this.cThemeControlsBackgroundColor);
            this.gbControlsSettings.Controls.Add(this.label39);
            this.gbControlsSettings.Controls.Add(this.label19);
            this.gbControlsSettings.Controls.Add(this.cThemeControlsForegroundColor);
            this.gbControlsSettings.Controls.Add(this.numThemeControlsFontSize);
            this.gbControlsSettings.Enabled = false;
            this.gbControlsSettings.Location = new System.Drawing.Point(6, 36);
            this.gbControlsSettings.Name = "gbControlsSettings";
            this.gbControlsSettings.Size = new System.Drawing.Size(743, 188);
            this.gbControlsSettings.TabIndex = 15;
            this.gbControlsSettings.TabStop = false;
            this.gbControlsSettings.Text = "Settings";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(368, 84);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(141, 13);
            this.label60.TabIndex = 28;
            this.label60.Text = "Background Elements Color:";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(192, 84);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(119, 13);
            this.label51.TabIndex = 26;
            this.label51.Text = "Background Text Color:";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(192, 19);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(113, 13);
            this.label50.TabIndex = 24;
            this.label50.Text = "Combobox Over Color:";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(556, 129);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(82, 13);
            this.label49.TabIndex = 22;
            this.label49.Text = "Corners Radius:";
            this.label49.Visible = false;
            // 
            // numThemeControlsCornersRadius
            // 
            this.numThemeControlsCornersRadius.Location = new System.Drawing.Point(667, 127);
            this.numThemeControlsCornersRadius.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numThemeControlsCornersRadius.Name = "numThemeControlsCornersRadius";
            this.numThemeControlsCornersRadius.Size = new System.Drawing.Size(51, 20);
            this.numThemeControlsCornersRadius.TabIndex = 21;
            this.numThemeControlsCornersRadius.Visible = false;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(556, 103);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(77, 13);
            this.label48.TabIndex = 20;
            this.label48.Text = "Borders Width:";
            this.label48.Visible = false;
            // 
            // numThemeControlsBordersWidth
            // 
            this.numThemeControlsBordersWidth.Location = new System.Drawing.Point(667, 101);
            this.numThemeControlsBordersWidth.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numThemeControlsBordersWidth.Name = "numThemeControlsBordersWidth";
            this.numThemeControlsBordersWidth.Size = new System.Drawing.Size(51, 20);
            this.numThemeControlsBordersWidth.TabIndex = 19;
            this.numThemeControlsBordersWidth.Visible = false;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(368, 19);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(73, 13);
            this.label47.TabIndex = 18;
            this.label47.Text = "Borders Color:";
            this.label47.Visible = false;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(14, 84);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(95, 13);
            this.label46.TabIndex = 16;
            this.label46.Text = "Background Color:";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(14, 19);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(91, 13);
            this.label39.TabIndex = 14;
            this.label39.Text = "Foreground Color:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(575, 37);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(52, 13);
            this.label19.TabIndex = 7;
            this.label19.Text = "Font size:";
            this.label19.Visible = false;
            // 
            // numThemeControlsFontSize
            // 
            this.numThemeControlsFontSize.Location = new System.Drawing.Point(633, 35);
            this.numThemeControlsFontSize.Maximum = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.numThemeControlsFontSize.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numThemeControlsFontSize.Name = "numThemeControlsFontSize";
            this.numThemeControlsFontSize.Size = new System.Drawing.Size(51, 20);
            this.numThemeControlsFontSize.TabIndex = 6;
            this.numThemeControlsFontSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numThemeControlsFontSize.Visible = false;
            this.numThemeControlsFontSize.ValueChanged += new System.EventHandler(this.numThemeControlsFontSize_ValueChanged);
            // 
            // chkAppShowToolbar
            // 
            this.chkAppShowToolbar.AutoSize = true;
            this.chkAppShowToolbar.Checked = true;
            this.chkAppShowToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAppShowToolbar.Location = new System.Drawing.Point(154, 18);
            this.chkAppShowToolbar.Name = "chkAppShowToolbar";
            this.chkAppShowToolbar.Size = new System.Drawing.Size(92, 17);
            this.chkAppShowToolbar.TabIndex = 4;
            this.chkAppShowToolbar.Text = "Show Toolbar";
            this.chkAppShowToolbar.UseVisualStyleBackColor = true;
            // 
            // cbAppViewMode
            // 
            this.cbAppViewMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAppViewMode.FormattingEnabled = true;
            this.cbAppViewMode.Location = new System.Drawing.Point(18, 28);
            this.cbAppViewMode.Name = "cbAppViewMode";
            this.cbAppViewMode.Size = new System.Drawing.Size(114, 21);
            this.cbAppViewMode.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "View mode:";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lblLicenseInfo);
            this.tabPage3.Controls.Add(this.btnLicenseActivate);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.tbLicenseKey);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(805, 364);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "License";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // lblLicenseInfo
            // 
            this.lblLicenseInfo.AutoSize = true;
            this.lblLicenseInfo.Location = new System.Drawing.Point(11, 28);
            this.lblLicenseInfo.Name = "lblLicenseInfo";
            this.lblLicenseInfo.Size = new System.Drawing.Size(105, 13);
            this.lblLicenseInfo.TabIndex = 7;
            this.lblLicenseInfo.Text = "Current License Info:";
            // 
            // btnLicenseActivate
            // 
            this.btnLicenseActivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLicenseActivate.Enabled = false;
            this.btnLicenseActivate.Location = new System.Drawing.Point(449, 91);
            this.btnLicenseActivate.Name = "btnLicenseActivate";
            this.btnLicenseActivate.Size = new System.Drawing.Size(147, 23);
            this.btnLicenseActivate.TabIndex = 6;
            this.btnLicenseActivate.Text = "Apply License Key";
            this.btnLicenseActivate.UseVisualStyleBackColor = true;
            this.btnLicenseActivate.Click += new System.EventHandler(this.btnLicenseActivate_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "License key:";
            // 
            // tbLicenseKey
            // 
            this.tbLicenseKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLicenseKey.Location = new System.Drawing.Point(84, 65);
            this.tbLicenseKey.Name = "tbLicenseKey";
            this.tbLicenseKey.Size = new System.Drawing.Size(512, 20);
            this.tbLicenseKey.TabIndex = 4;
            this.tbLicenseKey.TextChanged += new System.EventHandler(this.tbLicenseKey_TextChanged);
            // 
            // cbThemeBackgroundImageMode
            // 
            this.cbThemeBackgroundImageMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThemeBackgroundImageMode.FormattingEnabled = true;
            this.cbThemeBackgroundImageMode.Items.AddRange(new object[] {
            BackgroundImageStretch.Fill,
            BackgroundImageStretch.None,
            BackgroundImageStretch.Uniform,
            BackgroundImageStretch.UniformToFill,
            BackgroundImageStretch.Fill,
            BackgroundImageStretch.None,
            BackgroundImageStretch.Uniform,
            BackgroundImageStretch.UniformToFill,
            BackgroundImageStretch.Fill,
            BackgroundImageStretch.None,
            BackgroundImageStretch.Uniform,
            BackgroundImageStretch.UniformToFill});
            this.cbThemeBackgroundImageMode.Location = new System.Drawing.Point(6, 89);
            this.cbThemeBackgroundImageMode.Name = "cbThemeBackgroundImageMode";
            this.cbThemeBackgroundImageMode.Size = new System.Drawing.Size(121, 21);
            this.cbThemeBackgroundImageMode.TabIndex = 1;
            // 
            // imgThemeBackgroundImage
            // 
            this.imgThemeBackgroundImage.ImagePath = "";
            this.imgThemeBackgroundImage.Location = new System.Drawing.Point(6, 38);
            this.imgThemeBackgroundImage.Name = "imgThemeBackgroundImage";
            this.imgThemeBackgroundImage.Size = new System.Drawing.Size(263, 29);
            this.imgThemeBackgroundImage.TabIndex = 0;
            // 
            // cbThemeBackgroundMode
            // 
            this.cbThemeBackgroundMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThemeBackgroundMode.FormattingEnabled = true;
            this.cbThemeBackgroundMode.Items.AddRange(new object[] {
            BackgroundMode.Image,
            BackgroundMode.Default,
            BackgroundMode.Image,
            BackgroundMode.Default,
            BackgroundMode.Image,
            BackgroundMode.Default});
            this.cbThemeBackgroundMode.Location = new System.Drawing.Point(17, 35);
            this.cbThemeBackgroundMode.Name = "cbThemeBackgroundMode";
            this.cbThemeBackgroundMode.Size = new System.Drawing.Size(115, 21);
            this.cbThemeBackgroundMode.TabIndex = 8;
            // 
            // cThemeBackgroundColor
            // 
            this.cThemeBackgroundColor.BackColor = System.Drawing.Color.White;
            this.cThemeBackgroundColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cThemeBackgroundColor.Location = new System.Drawing.Point(6, 19);
            this.cThemeBackgroundColor.Name = "cThemeBackgroundColor";
            this.cThemeBackgroundColor.Size = new System.Drawing.Size(188, 42);
            this.cThemeBackgroundColor.TabIndex = 1;
            // 
            // cbThemeToolbarBackgroundMode
            // 
            this.cbThemeToolbarBackgroundMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThemeToolbarBackgroundMode.FormattingEnabled = true;
            this.cbThemeToolbarBackgroundMode.Items.AddRange(new object[] {
            BackgroundMode.Image,
            BackgroundMode.Default,
            BackgroundMode.Image,
            BackgroundMode.Default,
            BackgroundMode.Image,
            BackgroundMode.Default});
            this.cbThemeToolbarBackgroundMode.Location = new System.Drawing.Point(52, 15);
            this.cbThemeToolbarBackgroundMode.Name = "cbThemeToolbarBackgroundMode";
            this.cbThemeToolbarBackgroundMode.Size = new System.Drawing.Size(172, 21);
            this.cbThemeToolbarBackgroundMode.TabIndex = 12;
            // 
            // cbThemeToolbarBackgroundImageMode
            // 
            this.cbThemeToolbarBackgroundImageMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThemeToolbarBackgroundImageMode.FormattingEnabled = true;
            this.cbThemeToolbarBackgroundImageMode.Items.AddRange(new object[] {
            BackgroundImageStretch.Fill,
            BackgroundImageStretch.None,
            BackgroundImageStretch.Uniform,
            BackgroundImageStretch.UniformToFill,
            BackgroundImageStretch.Fill,
            BackgroundImageStretch.None,
            BackgroundImageStretch.Uniform,
            BackgroundImageStretch.UniformToFill,
            BackgroundImageStretch.Fill,
            BackgroundImageStretch.None,
            BackgroundImageStretch.Uniform,
            BackgroundImageStretch.UniformToFill});
            this.cbThemeToolbarBackgroundImageMode.Location = new System.Drawing.Point(75, 51);
            this.cbThemeToolbarBackgroundImageMode.Name = "cbThemeToolbarBackgroundImageMode";
            this.cbThemeToolbarBackgroundImageMode.Size = new System.Drawing.Size(139, 21);
            this.cbThemeToolbarBackgroundImageMode.TabIndex = 1;
            // 
            // imgThemeToolbarBackgroundImage
            // 
            this.imgThemeToolbarBackgroundImage.ImagePath = "";
            this.imgThemeToolbarBackgroundImage.Location = new System.Drawing.Point(75, 16);
            this.imgThemeToolbarBackgroundImage.Name = "imgThemeToolbarBackgroundImage";
            this.imgThemeToolbarBackgroundImage.Size = new System.Drawing.Size(143, 29);
            this.imgThemeToolbarBackgroundImage.TabIndex = 0;
            // 
            // cThemeToolbarBackgroundColor
            // 
            this.cThemeToolbarBackgroundColor.BackColor = System.Drawing.Color.White;
            this.cThemeToolbarBackgroundColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cThemeToolbarBackgroundColor.Location = new System.Drawing.Point(6, 19);
            this.cThemeToolbarBackgroundColor.Name = "cThemeToolbarBackgroundColor";
            this.cThemeToolbarBackgroundColor.Size = new System.Drawing.Size(206, 42);
            this.cThemeToolbarBackgroundColor.TabIndex = 1;
            // 
            // cThemeToolbarShadowColor
            // 
            this.cThemeToolbarShadowColor.BackColor = System.Drawing.Color.White;
            this.cThemeToolbarShadowColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cThemeToolbarShadowColor.Location = new System.Drawing.Point(9, 114);
            this.cThemeToolbarShadowColor.Name = "cThemeToolbarShadowColor";
            this.cThemeToolbarShadowColor.Size = new System.Drawing.Size(105, 42);
            this.cThemeToolbarShadowColor.TabIndex = 4;
            // 
            // cThemeToolbarBordersColor
            // 
            this.cThemeToolbarBordersColor.BackColor = System.Drawing.Color.White;
            this.cThemeToolbarBordersColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cThemeToolbarBordersColor.Location = new System.Drawing.Point(15, 114);
            this.cThemeToolbarBordersColor.Name = "cThemeToolbarBordersColor";
            this.cThemeToolbarBordersColor.Size = new System.Drawing.Size(144, 42);
            this.cThemeToolbarBordersColor.TabIndex = 4;
            // 
            // cbThemeViewerBackgroundMode
            // 
            this.cbThemeViewerBackgroundMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThemeViewerBackgroundMode.FormattingEnabled = true;
            this.cbThemeViewerBackgroundMode.Items.AddRange(new object[] {
            BackgroundMode.Image,
            BackgroundMode.Default,
            BackgroundMode.Image,
            BackgroundMode.Default,
            BackgroundMode.Image,
            BackgroundMode.Default});
            this.cbThemeViewerBackgroundMode.Location = new System.Drawing.Point(52, 15);
            this.cbThemeViewerBackgroundMode.Name = "cbThemeViewerBackgroundMode";
            this.cbThemeViewerBackgroundMode.Size = new System.Drawing.Size(172, 21);
            this.cbThemeViewerBackgroundMode.TabIndex = 12;
            // 
            // cbThemeViewerBackgroundImageMode
            // 
            this.cbThemeViewerBackgroundImageMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThemeViewerBackgroundImageMode.FormattingEnabled = true;
            this.cbThemeViewerBackgroundImageMode.Items.AddRange(new object[] {
            BackgroundImageStretch.Fill,
            BackgroundImageStretch.None,
            BackgroundImageStretch.Uniform,
            BackgroundImageStretch.UniformToFill,
            BackgroundImageStretch.Fill,
            BackgroundImageStretch.None,
            BackgroundImageStretch.Uniform,
            BackgroundImageStretch.UniformToFill,
            BackgroundImageStretch.Fill,
            BackgroundImageStretch.None,
            BackgroundImageStretch.Uniform,
            BackgroundImageStretch.UniformToFill});
            this.cbThemeViewerBackgroundImageMode.Location = new System.Drawing.Point(75, 51);
            this.cbThemeViewerBackgroundImageMode.Name = "cbThemeViewerBackgroundImageMode";
            this.cbThemeViewerBackgroundImageMode.Size = new System.Drawing.Size(139, 21);
            this.cbThemeViewerBackgroundImageMode.TabIndex = 1;
            // 
            // imgThemeViewerBackgroundImage
            // 
            this.imgThemeViewerBackgroundImage.ImagePath = "";
            this.imgThemeViewerBackgroundImage.Location = new System.Drawing.Point(75, 16);
            this.imgThemeViewerBackgroundImage.Name = "imgThemeViewerBackgroundImage";
            this.imgThemeViewerBackgroundImage.Size = new System.Drawing.Size(143, 29);
            this.imgThemeViewerBackgroundImage.TabIndex = 0;
            // 
            // cThemeViewerColor
            // 
            this.cThemeViewerColor.BackColor = System.Drawing.Color.White;
            this.cThemeViewerColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cThemeViewerColor.Location = new System.Drawing.Point(6, 19);
            this.cThemeViewerColor.Name = "cThemeViewerColor";
            this.cThemeViewerColor.Size = new System.Drawing.Size(206, 42);
            this.cThemeViewerColor.TabIndex = 1;
            // 
            // cThemeViewerShadowColor
            // 
            this.cThemeViewerShadowColor.BackColor = System.Drawing.Color.White;
            this.cThemeViewerShadowColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cThemeViewerShadowColor.Location = new System.Drawing.Point(9, 114);
            this.cThemeViewerShadowColor.Name = "cThemeViewerShadowColor";
            this.cThemeViewerShadowColor.Size = new System.Drawing.Size(105, 42);
            this.cThemeViewerShadowColor.TabIndex = 4;
            // 
            // cThemeViewerBordersColor
            // 
            this.cThemeViewerBordersColor.BackColor = System.Drawing.Color.White;
            this.cThemeViewerBordersColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cThemeViewerBordersColor.Location = new System.Drawing.Point(9, 114);
            this.cThemeViewerBordersColor.Name = "cThemeViewerBordersColor";
            this.cThemeViewerBordersColor.Size = new System.Drawing.Size(159, 42);
            this.cThemeViewerBordersColor.TabIndex = 4;
            // 
            // colorHyperlink
            // 
            this.colorHyperlink.BackColor = System.Drawing.Color.White;
            this.colorHyperlink.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorHyperlink.Location = new System.Drawing.Point(12, 97);
            this.colorHyperlink.Name = "colorHyperlink";
            this.colorHyperlink.Size = new System.Drawing.Size(168, 42);
            this.colorHyperlink.TabIndex = 1;
            // 
            // cThemeControlsBackgroundElementsColor
            // 
            this.cThemeControlsBackgroundElementsColor.BackColor = System.Drawing.Color.Black;
            this.cThemeControlsBackgroundElementsColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cThemeControlsBackgroundElementsColor.Location = new System.Drawing.Point(371, 100);
            this.cThemeControlsBackgroundElementsColor.Name = "cThemeControlsBackgroundElementsColor";
            this.cThemeControlsBackgroundElementsColor.Size = new System.Drawing.Size(159, 42);
            this.cThemeControlsBackgroundElementsColor.TabIndex = 27;
            // 
            // cThemeControlsBackgroundTextColor
            // 
            this.cThemeControlsBackgroundTextColor.BackColor = System.Drawing.Color.White;
            this.cThemeControlsBackgroundTextColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cThemeControlsBackgroundTextColor.Location = new System.Drawing.Point(195, 100);
            this.cThemeControlsBackgroundTextColor.Name = "cThemeControlsBackgroundTextColor";
            this.cThemeControlsBackgroundTextColor.Size = new System.Drawing.Size(159, 42);
            this.cThemeControlsBackgroundTextColor.TabIndex = 25;
            // 
            // cThemeControlsComboboxOverColor
            // 
            this.cThemeControlsComboboxOverColor.BackColor = System.Drawing.Color.White;
            this.cThemeControlsComboboxOverColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cThemeControlsComboboxOverColor.Location = new System.Drawing.Point(195, 35);
            this.cThemeControlsComboboxOverColor.Name = "cThemeControlsComboboxOverColor";
            this.cThemeControlsComboboxOverColor.Size = new System.Drawing.Size(159, 42);
            this.cThemeControlsComboboxOverColor.TabIndex = 23;
            // 
            // cThemeControlsBordersColor
            // 
            this.cThemeControlsBordersColor.BackColor = System.Drawing.Color.White;
            this.cThemeControlsBordersColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cThemeControlsBordersColor.Location = new System.Drawing.Point(371, 35);
            this.cThemeControlsBordersColor.Name = "cThemeControlsBordersColor";
            this.cThemeControlsBordersColor.Size = new System.Drawing.Size(159, 42);
            this.cThemeControlsBordersColor.TabIndex = 17;
            this.cThemeControlsBordersColor.Visible = false;
            // 
            // cThemeControlsBackgroundColor
            // 
            this.cThemeControlsBackgroundColor.BackColor = System.Drawing.Color.White;
            this.cThemeControlsBackgroundColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cThemeControlsBackgroundColor.Location = new System.Drawing.Point(17, 100);
            this.cThemeControlsBackgroundColor.Name = "cThemeControlsBackgroundColor";
            this.cThemeControlsBackgroundColor.Size = new System.Drawing.Size(159, 42);
            this.cThemeControlsBackgroundColor.TabIndex = 15;
            // 
            // cThemeControlsForegroundColor
            // 
            this.cThemeControlsForegroundColor.BackColor = System.Drawing.Color.White;
            this.cThemeControlsForegroundColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cThemeControlsForegroundColor.Location = new System.Drawing.Point(17, 35);
            this.cThemeControlsForegroundColor.Name = "cThemeControlsForegroundColor";
            this.cThemeControlsForegroundColor.Size = new System.Drawing.Size(159, 42);
            this.cThemeControlsForegroundColor.TabIndex = 13;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(838, 566);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.statusStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(590, 380);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Selvorix Office-to-Silverlight SDK Demo";
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.gbInputOutput.ResumeLayout(false);
            this.gbInputOutput.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.gbSettingsExe.ResumeLayout(false);
            this.gbSettingsExe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numExeHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numExeWidth)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageBackground.ResumeLayout(false);
            this.tabPageBackground.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.tabPageToolbar.ResumeLayout(false);
            this.tabPageToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarAreaHeight)).EndInit();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarIndentTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarIndentRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarIndentLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarIndentBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarWidth)).EndInit();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarShadowOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarShadowDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarShadowRadius)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarBordersRadiusY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarBordersRadiusX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeToolbarBordersWidth)).EndInit();
            this.tabPageViewer.ResumeLayout(false);
            this.tabPageViewer.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerShadowOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerShadowDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerShadowRadius)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerBordersRadiusY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerBordersRadiusX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerBordersTopBottomIndents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerBordersWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeViewerBordersLeftRightIndents)).EndInit();
            this.tabPageThumb.ResumeLayout(false);
            this.tabPageThumb.PerformLayout();
            this.gbThumbs.ResumeLayout(false);
            this.gbThumbs.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeThumbIndentTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeThumbIndentRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeThumbIndentLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeThumbIndentBottom)).EndInit();
            this.tabPageInfoLink.ResumeLayout(false);
            this.tabPageInfoLink.PerformLayout();
            this.gbLink.ResumeLayout(false);
            this.gbLink.PerformLayout();
            this.tabPageControls.ResumeLayout(false);
            this.tabPageControls.PerformLayout();
            this.gbControlsSettings.ResumeLayout(false);
            this.gbControlsSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeControlsCornersRadius)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeControlsBordersWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThemeControlsFontSize)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public FormMain()
        {
            // Must run first, because every later line uses controls it creates, and the title it
            // sets is the text the version is appended to.
            InitializeComponent();
            this.Text = this.Text + ". Version: " + _xpsConverter.GetVersion();
            lblLicenseInfo.Text = "Current License Info: " + _xpsConverter.GetLicenseInfo();
            // Binding Enum.GetValues makes each enum value an item, so SelectedItem holds the enum
            // value itself, which btnConvert_Click and SaveTheme unbox with casts.
            cbHyperlinkVertical.DataSource = Enum.GetValues(typeof(InfoLinkVerticalPosition));
            cbHyperlinkVertical.SelectedItem = InfoLinkVerticalPosition.Center;
            cbInfoLinkHorizontal.DataSource = Enum.GetValues(typeof(InfoLinkHorizontalPosition));
            cbInfoLinkHorizontal.SelectedItem = InfoLinkHorizontalPosition.Center;
            // cbExeBorders, cbAppViewMode and cbThumbStyle get no explicit selection, so each
            // starts on the first value of its enum.
            cbExeBorders.DataSource = Enum.GetValues(typeof(ExeWindowBorderStyle));
            cbAppViewMode.DataSource = Enum.GetValues(typeof(ViewMode));
            // Bound before LoadTheme, so the theme's ThumbPosition is already in the list when
            // LoadTheme selects it.
            cbThumbPosition.DataSource = Enum.GetValues(typeof(ThumbnailsPosition));
            cbThumbStyle.DataSource = Enum.GetValues(typeof(ThumbnailsStyle));
            // Fills the theme controls from a default Appearance. The lines after it set some of
            // the same controls again, and those later values are what the form shows at startup.
            LoadTheme(new Appearance());
            // Overrides the border flags LoadTheme just copied, so both border groups start
            // switched off whatever the default Appearance holds.
            chkThemeToolbarBordersShow.Checked = false;
            chkThemeViewerBordersShow.Checked = false;
            // The alignment and position combos were still empty when LoadTheme set their
            // SelectedItem, so the selections made from here on are the first that take effect.
            cbThemeToolbarHorAlignment.DataSource = Enum.GetValues(typeof(ToolbarHorizontalAlignment));
            cbThemeToolbarHorAlignment.SelectedItem = ToolbarHorizontalAlignment.Center;
            cbThemeToolbarVerAlignment.DataSource = Enum.GetValues(typeof(ToolbarVerticalAlignment));
            cbThemeToolbarVerAlignment.SelectedItem = ToolbarVerticalAlignment.Center;
            cbThemeToolbarPosition.DataSource = Enum.GetValues(typeof(ToolbarPosition));
            cbThemeToolbarPosition.SelectedItem = ToolbarPosition.Bottom;
            // The background-mode and stretch controls are rebound to the full enum lists, and the
            // selections set here are what they show at startup.
            cbThemeBackgroundMode.DataSource = Enum.GetValues(typeof(BackgroundMode));
            cbThemeBackgroundMode.SelectedItem = BackgroundMode.Color;
            cbThemeToolbarBackgroundMode.DataSource = Enum.GetValues(typeof(BackgroundMode));
            cbThemeToolbarBackgroundMode.SelectedItem = BackgroundMode.Color;
            cbThemeViewerBackgroundMode.DataSource = Enum.GetValues(typeof(BackgroundMode));
            cbThemeViewerBackgroundMode.SelectedItem = BackgroundMode.Color;
            cbThemeBackgroundImageMode.DataSource = Enum.GetValues(typeof(BackgroundImageStretch));
            cbThemeBackgroundImageMode.SelectedItem = BackgroundImageStretch.None;
            cbThemeToolbarBackgroundImageMode.DataSource = Enum.GetValues(typeof(BackgroundImageStretch));
            cbThemeToolbarBackgroundImageMode.SelectedItem = BackgroundImageStretch.None;
            cbThemeViewerBackgroundImageMode.DataSource = Enum.GetValues(typeof(BackgroundImageStretch));
            cbThemeViewerBackgroundImageMode.SelectedItem = BackgroundImageStretch.None;
        }

        /// <summary>
        /// Opens a source document and resets the output state around it. The first filter entry
        /// covers the Office and OpenDocument types, and XPS appears only under its own entry.
        /// </summary>
        private void btnInput_Click(object sender, EventArgs e)
		{
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "MS Office files |*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.odt;*.odp;*.ods;*.pub;*.vsd" +
                "|Word file (*.doc,*.docx)|*.doc;*.docx" +
                "|Excel file (*.xls,*.xlsx)|*.xls;*.xlsx" +
                "|PowerPoint file (*.ppt,*.pptx)|*.ppt;*.pptx" +
                "|Publisher file (*.pub)|*.pub" +
                "|Visio file (*.vsd)|*.vsd" +
                "|OpenOffice file (*.odt,*.odp,*.ods)|*.odt;*.odp;*.ods" +
                "|XPS file (*.xps)|*.xps";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // OpenDocument reports failure through ErrorReturned and ErrorMessage, which are
                // checked right after the call. A document that fails to open leaves the output of
                // the one opened before.
                _xpsConverter.OpenDocument(dlg.FileName);
                if (_xpsConverter.ErrorReturned)
                {
                    string msg = string.Format("Error: {0}", _xpsConverter.ErrorMessage);
                    lblStatus.Text = msg;
                    MessageBox.Show(msg);
                    return;
                }
                // The output defaults to the source's folder and name with a .xap extension:
                // C:\Docs\Report.pptx gives C:\Docs\Report.xap.
                _outputDir = Path.GetDirectoryName(dlg.FileName);
                _outputXapPath = Path.Combine(_outputDir, Path.GetFileNameWithoutExtension(dlg.FileName) + ".xap");
                // Shows the path the converter reports for the opened document, not the dialog's
                // text.
                tbSource.Text = _xpsConverter.Document.Path;
                btnOutput.Enabled = true;
                tbOutput.Enabled = true;
                tbOutput.Text = _outputXapPath;

                btnConvert.Enabled = true;
                // Run and Open Output Folder point at an earlier conversion's output, so they stay
                // off until the next conversion succeeds.
                btnRunHtml.Enabled = false;
                btnRunExe.Enabled = false;
                btnOpenOutputFolder.Enabled = false;
                // The EXE window title defaults to the document's name and is overwritten on each
                // open, including a title the user typed.
                tbExeTitle.Text = _xpsConverter.Document.Name;
                lblStatus.Text = string.Format("Document \"{0}\" opened.", Path.GetFileName(_xpsConverter.Document.Path));
            }
		}

		/// <summary>
		/// Copies every option control into the converter's Settings and starts the background
		/// conversion. The worker reads only the converter and _outputXapPath, so all copying must
		/// finish before RunWorkerAsync.
		/// </summary>
		private void btnConvert_Click(object sender, EventArgs e)
		{
            lblStatus.Text = "Generating... Please wait...";
            // Disabling the panel blocks every input, this button included, until
            // bwConverter_RunWorkerCompleted re-enables it. Settings and the output path therefore
            // cannot change mid-run, and RunWorkerAsync is not called again while the worker is
            // busy.
            pnlContent.Enabled = false;

            _xpsConverter.CustomLogoURL = tbCustomLogoURL.Text;
            _xpsConverter.Settings.CreateOutputFolderIfNotExists = chkCreateOutputDirectory.Checked;
            
            _xpsConverter.Settings.AllowOOBMode = chkOOB.Checked;
            _xpsConverter.Settings.OOBName = tbOOB.Text;

            _xpsConverter.Settings.GenerateThumbnail = chkGenerateThumb.Checked;
            _xpsConverter.Settings.GenerateHTML = chkGenerateHTML.Checked;
            _xpsConverter.Settings.GenerateEXE = chkGenerateEXE.Checked;
            // The EXE window settings are copied only when EXE output is on; otherwise Settings
            // keeps whatever an earlier conversion left there.
            if (_xpsConverter.Settings.GenerateEXE)
            {
                _xpsConverter.Settings.ExeWindowTitle = tbExeTitle.Text;
                _xpsConverter.Settings.ExeWindowBorder = (ExeWindowBorderStyle)cbExeBorders.SelectedItem;
                // The decimal is turned into text and parsed back. At zero decimal places 800
                // becomes "800" and then 800, and the box keeps it between 100 and 1000.
                _xpsConverter.Settings.ExeWindowWidth = int.Parse(numExeWidth.Value.ToString());
                _xpsConverter.Settings.ExeWindowHeight = int.Parse(numExeHeight.Value.ToString());

            }
            // SelectedItem holds the boxed enum value from the Enum.GetValues binding, so the cast
            // unboxes it directly.
            _xpsConverter.Settings.ViewMode = (ViewMode)cbAppViewMode.SelectedItem;
            _xpsConverter.Settings.ShowToolbar = chkAppShowToolbar.Checked;
            _xpsConverter.Settings.ShowThumbnailsListOnStart = chkAppShowThumb.Checked;
            _xpsConverter.Settings.ShowFullscreenButton = chkAppFullscreenBtn.Checked;
            _xpsConverter.Settings.ThumbnailsStyle = (ThumbnailsStyle)cbThumbStyle.SelectedItem;
            _xpsConverter.Settings.ShowInfoLink = chkShowInfoLink.Checked;
            _xpsConverter.Settings.ShowSizeModePicker = chkShowSizeModePicker.Checked;
            // The theme controls are written into the converter's own Appearance, so the run uses
            // what the Appearance tab shows.
            SaveTheme(_xpsConverter.Settings.Appearance);
            bwConverter.RunWorkerAsync();
		}

        private void chkGenerateHTML_CheckedChanged(object sender, EventArgs e)
        {
            _xpsConverter.Settings.GenerateHTML = chkGenerateHTML.Enabled;
        }

        /// <summary>
        /// Expects the HTML page beside the .xap with the same base name: C:\Docs\Report.xap leads
        /// to C:\Docs\Report.html. The button is enabled only after a successful conversion with
        /// GenerateHTML on.
        /// </summary>
        private void btnRunHtml_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Path.ChangeExtension(_outputXapPath, ".html"));
        }

        /// <summary>
        /// Passes the output folder to Process.Start. _outputDir follows the last chosen output
        /// path.
        /// </summary>
        private void btnOpenOutputFolder_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(_outputDir);
        }

        /// <summary>
        /// Applies the typed key. On success the license label is refreshed; on failure the
        /// converter's message is shown and the label keeps the previous info.
        /// </summary>
        private void btnLicenseActivate_Click(object sender, EventArgs e)
        {
            _xpsConverter.SetLicenseKey(tbLicenseKey.Text);
            if (_xpsConverter.ErrorReturned)
            {
                MessageBox.Show(_xpsConverter.ErrorMessage);
            }
            else
            {
                lblLicenseInfo.Text = "Current License Info: " + _xpsConverter.GetLicenseInfo();
            }
        }

        private void tbLicenseKey_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty: "   " trims to length 0 and leaves the button
            // disabled.
            btnLicenseActivate.Enabled = tbLicenseKey.Text.Trim().Length > 0;
        }

        /// <summary>
        /// Runs on a worker thread, so it touches no controls. Failures come back through the
        /// converter's ErrorReturned flag, which the completion handler reads.
        /// </summary>
        private void bwConverter_DoWork(object sender, DoWorkEventArgs e)
        {
            _xpsConverter.ConvertToSilverlight(_outputXapPath);
        }

        /// <summary>
        /// Runs back on the UI thread. It re-enables the panel first, so the form is usable on both
        /// the error path and the success path.
        /// </summary>
        private void bwConverter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pnlContent.Enabled = true;
            if (_xpsConverter.ErrorReturned)
            {
                string msg = string.Format("Error: {0}", _xpsConverter.ErrorMessage);
                lblStatus.Text = msg;
                MessageBox.Show(msg);
                return;
            }
            // The Run buttons follow the Settings this run used, which btnConvert_Click copied
            // before starting the worker.
            btnRunHtml.Enabled = _xpsConverter.Settings.GenerateHTML;
            btnRunExe.Enabled = _xpsConverter.Settings.GenerateEXE;
            btnOpenOutputFolder.Enabled = true;
            lblStatus.Text = string.Format("Silverlight generated succesfully as \"{0}\".", _outputXapPath);
        }

        /// <summary>
        /// Lets the user move the output. The dialog opens on the current path, and on OK both
        /// fields are updated together, so Run and Open Output Folder follow the new location. No
        /// filter or default extension is set, so the name keeps whatever extension the user typed.
        /// </summary>
        private void btnOutput_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = tbOutput.Text;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                tbOutput.Text = dlg.FileName;
                _outputXapPath = dlg.FileName;
                _outputDir = Path.GetDirectoryName(_outputXapPath);
            }
        }

        /// <summary>
        /// Wired to chkGenerateEXE.Click in InitializeComponent. It greys out the EXE title, border
        /// and size fields while EXE output is off.
        /// </summary>
        private void chkGenerateEXE_CheckedChanged(object sender, EventArgs e)
        {
            gbSettingsExe.Enabled = chkGenerateEXE.Checked;
        }

        /// <summary>
        /// Same naming rule as Run HTML: C:\Docs\Report.xap leads to C:\Docs\Report.exe.
        /// </summary>
        private void btnRunExe_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Path.ChangeExtension(_outputXapPath, ".exe"));
        }


        /// <summary>
        /// Copies every Appearance value into its control, turning hex color strings into Colors
        /// with Utils.ColorFromHex. Assigning a NumericUpDown.Value outside its Minimum to Maximum
        /// range throws ArgumentOutOfRangeException. That stops the method with the earlier
        /// controls already changed, which btnLoadTheme_Click handles. A combo takes a SelectedItem
        /// only if the value is already in its bound list.
        /// </summary>
        private void LoadTheme(Appearance app)
        {
            cbThemeBackgroundMode.SetValue(app.BackgroundMode);
            cThemeBackgroundColor.SetColor(Utils.ColorFromHex(app.BackgroundColor));
            imgThemeBackgroundImage.ImagePath = app.BackgroundImagePath;
            cbThemeBackgroundImageMode.SetValue(app.BackgroundImageStretch);        
            cbThemeToolbarPosition.SelectedItem = app.ToolbarPosition;
            cbThemeToolbarHorAlignment.SelectedItem = app.ToolbarHorizontalAlignment;
            cbThemeToolbarVerAlignment.SelectedItem = app.ToolbarVerticalAlignment;
            // The toolbar width must lie between 100 and 1000 and the height between 20 and 60,
            // the ranges set in InitializeComponent; a theme with height 80 throws here.
            numThemeToolbarWidth.Value = app.ToolbarWidth;
            numThemeToolbarHeight.Value = app.ToolbarHeight;
            numThemeToolbarIndentLeft.Value = app.ToolbarLeftIndent;
            numThemeToolbarIndentRight.Value = app.ToolbarRightIndent;
            numThemeToolbarIndentTop.Value = app.ToolbarTopIndent;
            numThemeToolbarIndentBottom.Value = app.ToolbarBottomIndent;
            numThemeToolbarAreaHeight.Value = app.ToolbarAreaHeight;
            cThemeToolbarBordersColor.SetColor(Utils.ColorFromHex(app.ToolbarBordersColor));
            cThemeToolbarShadowColor.SetColor(Utils.ColorFromHex(app.ToolbarShadowColor));
            cThemeToolbarBackgroundColor.SetColor(Utils.ColorFromHex(app.ToolbarBackgroundColor));
            cbThemeToolbarBackgroundMode.SetValue(app.ToolbarBackgroundMode);
            imgThemeToolbarBackgroundImage.ImagePath = app.ToolbarBackgroundImagePath;
            cbThemeToolbarBackgroundImageMode.SetValue(app.ToolbarBackgroundImageStretch);
            cThemeViewerBordersColor.SetColor(Utils.ColorFromHex(app.ViewerBordersColor));
            cThemeViewerShadowColor.SetColor(Utils.ColorFromHex(app.ViewerShadowColor));
            cThemeViewerColor.SetColor(Utils.ColorFromHex(app.ViewerBackgroundColor));
            cbThemeViewerBackgroundMode.SetValue(app.ViewerBackgroundMode);
            imgThemeViewerBackgroundImage.ImagePath = app.ViewerBackgroundImagePath;
            cbThemeViewerBackgroundImageMode.SetValue(app.ViewerBackgroundImageStretch);
            numThemeThumbIndentLeft.Value = app.ThumbLeftIndent;
            numThemeThumbIndentRight.Value = app.ThumbRightIndent;
            numThemeThumbIndentTop.Value = app.ThumbTopIndent;
            numThemeThumbIndentBottom.Value = app.ThumbBottomIndent;
            cbThumbPosition.SelectedItem = app.ThumbPosition;
            chkThemeToolbarBordersShow.Checked = app.ToolbarBordersShow;
            chkThemeToolbarShadowShow.Checked = app.ToolbarShadowShow;
            chkThemeViewerBordersShow.Checked = app.ViewerBordersShow;
            chkThemeViewerShadowShow.Checked = app.ViewerShadowShow;
            numThemeToolbarBordersRadiusX.Value = app.ToolbarBordersRadiusX;
            numThemeToolbarBordersRadiusY.Value = app.ToolbarBordersRadiusY;
            numThemeToolbarBordersWidth.Value = app.ToolbarBordersWidth;
            numThemeViewerBordersLeftRightIndents.Value = app.ViewerBordersLeftRightIndent;
            numThemeViewerBordersTopBottomIndents.Value = app.ViewerBordersTopButtomIndent;
            numThemeViewerBordersRadiusX.Value = app.ViewerBordersRadiusX;
            numThemeViewerBordersRadiusY.Value = app.ViewerBordersRadiusY;
            numThemeViewerBordersWidth.Value = app.ViewerBordersWidth;
            numThemeToolbarShadowDepth.Value = app.ToolbarShadowDepth;
            numThemeToolbarShadowOpacity.Value = app.ToolbarShadowOpacity;
            numThemeToolbarShadowRadius.Value = app.ToolbarShadowRadius;
            numThemeViewerShadowDepth.Value = app.ViewerShadowDepth;
            numThemeViewerShadowOpacity.Value = app.ViewerShadowOpacity;
            numThemeViewerShadowRadius.Value = app.ViewerShadowRadius;
            // When this value changes, the checkbox's CheckedChanged handler enables or disables
            // gbControlsSettings to match.
            chkThemeControlsApplyTheme.Checked = app.ControlsApplyTheme;
            cThemeControlsForegroundColor.SetColor(Utils.ColorFromHex(app.ControlsForegroundColor));
            cThemeControlsBackgroundColor.SetColor(Utils.ColorFromHex(app.ControlsBackgroundColor));
            cThemeControlsBackgroundTextColor.SetColor(Utils.ColorFromHex(app.ControlsBackgroundTextColor));
            cThemeControlsBackgroundElementsColor.SetColor(Utils.ColorFromHex(app.ControlsBackgroundElementsColor));
            cThemeControlsComboboxOverColor.SetColor(Utils.ColorFromHex(app.ControlsComboboxOverColor));

            tbHyperlinkText.Text = app.InfoLinkText;
            tbHyperlinkAddress.Text = app.InfoLinkHyperlink;
            tbHyperlinkTarget.Text = app.InfoLinkHyperlinkTarget;
            cbHyperlinkVertical.SelectedItem = app.InfoLinkVerticalPosition;
            cbInfoLinkHorizontal.SelectedItem = app.InfoLinkHorizontalPosition;
            colorHyperlink.SetColor(Utils.ColorFromHex(app.InfoLinkColor));
        }

        /// <summary>
        /// The inverse of LoadTheme: reads each theme control into the given Appearance. Decimal
        /// values are cast to int, and with no decimal places set they are whole numbers. Disabled
        /// controls, such as the toolbar width under Stretch alignment, are still read and saved.
        /// </summary>
        private void SaveTheme(Appearance app)
        {
            app.BackgroundMode = cbThemeBackgroundMode.GetValue();
            // Colors leave the pickers as hex strings through Utils.ColorToHex, the form LoadTheme
            // reads back.
            app.BackgroundColor = Utils.ColorToHex(cThemeBackgroundColor.GetColor());
            app.BackgroundImagePath = imgThemeBackgroundImage.ImagePath;
            app.BackgroundImageStretch = cbThemeBackgroundImageMode.GetValue();
            
            // These casts unbox SelectedItem, and each of these combos has an enum value selected
            // from its constructor binding or from LoadTheme.
            app.ToolbarPosition = (ToolbarPosition)cbThemeToolbarPosition.SelectedItem;
            app.ToolbarHorizontalAlignment = (ToolbarHorizontalAlignment)cbThemeToolbarHorAlignment.SelectedItem;
            app.ToolbarVerticalAlignment = (ToolbarVerticalAlignment)cbThemeToolbarVerAlignment.SelectedItem;
            app.ToolbarWidth = (int)numThemeToolbarWidth.Value;
            app.ToolbarHeight = (int)numThemeToolbarHeight.Value;
            app.ToolbarLeftIndent = (int)numThemeToolbarIndentLeft.Value;
            app.ToolbarRightIndent = (int)numThemeToolbarIndentRight.Value;
            app.ToolbarTopIndent = (int)numThemeToolbarIndentTop.Value;
            app.ToolbarBottomIndent = (int)numThemeToolbarIndentBottom.Value;
            app.ToolbarAreaHeight = (int)numThemeToolbarAreaHeight.Value;
            app.ToolbarBordersColor = Utils.ColorToHex(cThemeToolbarBordersColor.GetColor());
            app.ToolbarShadowColor = Utils.ColorToHex(cThemeToolbarShadowColor.GetColor());
            app.ToolbarBackgroundColor = Utils.ColorToHex(cThemeToolbarBackgroundColor.GetColor());
            app.ToolbarBackgroundMode = cbThemeToolbarBackgroundMode.GetValue();
            app.ToolbarBackgroundImagePath = imgThemeToolbarBackgroundImage.ImagePath;
            app.ToolbarBackgroundImageStretch = cbThemeToolbarBackgroundImageMode.GetValue(); 
            
            app.ViewerBordersColor = Utils.ColorToHex(cThemeViewerBordersColor.GetColor());
            app.ViewerShadowColor = Utils.ColorToHex(cThemeViewerShadowColor.GetColor());
            app.ViewerBackgroundColor = Utils.ColorToHex(cThemeViewerColor.GetColor());
            app.ViewerBackgroundMode = cbThemeViewerBackgroundMode.GetValue();
            app.ViewerBackgroundImagePath = imgThemeViewerBackgroundImage.ImagePath;
            app.ViewerBackgroundImageStretch = cbThemeViewerBackgroundImageMode.GetValue(); 

            app.ToolbarBordersShow = chkThemeToolbarBordersShow.Checked;
            app.ToolbarShadowShow = chkThemeToolbarShadowShow.Checked;
            app.ViewerBordersShow = chkThemeViewerBordersShow.Checked;
            app.ViewerShadowShow = chkThemeViewerShadowShow.Checked;
            app.ToolbarBordersRadiusX = (int)numThemeToolbarBordersRadiusX.Value;
            app.ToolbarBordersRadiusY = (int)numThemeToolbarBordersRadiusY.Value;
            app.ToolbarBordersWidth = (int)numThemeToolbarBordersWidth.Value;

            app.ThumbLeftIndent = (int)numThemeThumbIndentLeft.Value;
            app.ThumbRightIndent = (int)numThemeThumbIndentRight.Value;
            app.ThumbTopIndent = (int)numThemeThumbIndentTop.Value;
            app.ThumbBottomIndent = (int)numThemeThumbIndentBottom.Value;
            app.ThumbPosition = (ThumbnailsPosition)cbThumbPosition.SelectedItem;

            app.ViewerBordersLeftRightIndent = (int)numThemeViewerBordersLeftRightIndents.Value;
            app.ViewerBordersTopButtomIndent = (int)numThemeViewerBordersTopBottomIndents.Value;
            app.ViewerBordersRadiusX = (int)numThemeViewerBordersRadiusX.Value;
            app.ViewerBordersRadiusY = (int)numThemeViewerBordersRadiusY.Value;
            app.ViewerBordersWidth = (int)numThemeViewerBordersWidth.Value;

            app.ToolbarShadowDepth = (int)numThemeToolbarShadowDepth.Value;
            app.ToolbarShadowOpacity = (int)numThemeToolbarShadowOpacity.Value;
            app.ToolbarShadowRadius = (int)numThemeToolbarShadowRadius.Value;

            app.ViewerShadowDepth = (int)numThemeViewerShadowDepth.Value;
            app.ViewerShadowOpacity = (int)numThemeViewerShadowOpacity.Value;
            app.ViewerShadowRadius = (int)numThemeViewerShadowRadius.Value;

            app.ControlsApplyTheme = chkThemeControlsApplyTheme.Checked;
            app.ControlsForegroundColor = Utils.ColorToHex(cThemeControlsForegroundColor.GetColor());
            app.ControlsBackgroundColor = Utils.ColorToHex(cThemeControlsBackgroundColor.GetColor());
            app.ControlsBackgroundTextColor = Utils.ColorToHex(cThemeControlsBackgroundTextColor.GetColor());
            app.ControlsBackgroundElementsColor = Utils.ColorToHex(cThemeControlsBackgroundElementsColor.GetColor());
            app.ControlsComboboxOverColor = Utils.ColorToHex(cThemeControlsComboboxOverColor.GetColor());

            app.InfoLinkText = tbHyperlinkText.Text;
            app.InfoLinkHyperlink = tbHyperlinkAddress.Text;
            app.InfoLinkHyperlinkTarget = tbHyperlinkTarget.Text;
            app.InfoLinkVerticalPosition = (InfoLinkVerticalPosition)cbHyperlinkVertical.SelectedItem;
            app.InfoLinkHorizontalPosition = (InfoLinkHorizontalPosition)cbInfoLinkHorizontal.SelectedItem;
            app.InfoLinkColor = Utils.ColorToHex(colorHyperlink.GetColor());
        }

        private void btnLoadTheme_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Select XPS2Silverlight Theme";
            dlg.Filter = "XML Theme (*.xml)|*.xml";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Only the controls change here. The converter's Appearance is updated at the next
                // save or convert. A value outside a box's range stops LoadTheme partway: the
                // controls get back the theme they showed, and the error is shown.
                Appearance shown = new Appearance();
                // The snapshot must be taken before LoadTheme starts, because LoadTheme overwrites
                // the controls one by one and a failure leaves old and new values mixed.
                SaveTheme(shown);
                // Only a range error is caught; any other exception from LoadFromXml or LoadTheme
                // leaves this handler.
                try
                {
                    LoadTheme(Appearance.LoadFromXml(dlg.FileName));
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    LoadTheme(shown);
                    MessageBox.Show(string.Format("Error: {0}", ex.Message));
                }
            }
        }

        /// <summary>
        /// Copies the controls into the converter's Appearance before writing, so the file holds
        /// what the tab shows. This also updates the Appearance the next conversion starts from,
        /// and btnConvert_Click copies it again before running.
        /// </summary>
        private void btnSaveTheme_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "XML Theme (*.xml)|*.xml";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                SaveTheme(_xpsConverter.Settings.Appearance);
                _xpsConverter.Settings.Appearance.SaveToXML(dlg.FileName);
            }
        }

        /// <summary>
        /// Unlike the constructor, nothing runs after LoadTheme here, so the combos and border
        /// checkboxes show the default Appearance's own values.
        /// </summary>
        private void btnDefaultTheme_Click(object sender, EventArgs e)
        {
            LoadTheme(new Appearance());
        }

        private void numThemeControlsFontSize_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The width box is disabled for Stretch and enabled for every other alignment; SaveTheme
        /// still saves its value.
        /// </summary>
        private void cbThemeToolbarHorAlignment_SelectedIndexChanged(object sender, EventArgs e)
        {
            numThemeToolbarWidth.Enabled = (ToolbarHorizontalAlignment)cbThemeToolbarHorAlignment.SelectedItem != ToolbarHorizontalAlignment.Stretch;
        }

        /// <summary>
        /// The same rule applies to the height box under vertical Stretch.
        /// </summary>
        private void cbThemeToolbarVerAlignment_SelectedIndexChanged(object sender, EventArgs e)
        {
            numThemeToolbarHeight.Enabled = (ToolbarVerticalAlignment)cbThemeToolbarVerAlignment.SelectedItem != ToolbarVerticalAlignment.Stretch;
        }

        private void chkThemeControlsApplyTheme_CheckedChanged(object sender, EventArgs e)
        {
            gbControlsSettings.Enabled = chkThemeControlsApplyTheme.Checked;
        }

        /// <summary>
        /// One chained assignment keeps the OOB name box and its label enabled together.
        /// </summary>
        private void chkOOB_CheckedChanged(object sender, EventArgs e)
        {
            tbOOB.Enabled = lblOOB.Enabled = chkOOB.Checked;
        }

        /// <summary>
        /// Replaces the converter's logo with the chosen image. The new Bitmap is built and
        /// assigned before the old one is disposed, so a file that fails to load throws before the
        /// swap and the converter keeps its previous logo. A Bitmap built from a file keeps that
        /// file locked until it is disposed.
        /// </summary>
        private void btnCustomLogoBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog browseCustomLogo = new OpenFileDialog();
            browseCustomLogo.Filter = "Image Files (*.jpg;*.png;)|*.jpg;*.jpeg;*.png;";
            if (browseCustomLogo.ShowDialog() == DialogResult.OK)
            {
                tbCustomLogo.Text = browseCustomLogo.FileName;
                Bitmap previous = _xpsConverter.CustomLogo;
                _xpsConverter.CustomLogo = new Bitmap(tbCustomLogo.Text);
                if (previous != null)
                    previous.Dispose();
            }
        }

        private void chkAppShowThumb_CheckedChanged(object sender, EventArgs e)
        {
            gbThumbs.Enabled = chkAppShowThumb.Checked;
        }

        /// <summary>
        /// Greys out the hyperlink text, address, target, position and color fields while the link
        /// is hidden; SaveTheme still reads their values.
        /// </summary>
        private void chkShowInfoLink_CheckedChanged(object sender, EventArgs e)
        {
            gbLink.Enabled = chkShowInfoLink.Checked;
        }

        private void cbThumbStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The show-on-start option, the position and the indents apply only to the List style
            // (the side panel of thumbnails), so all of them are enabled or disabled together.
            chkAppShowThumb.Enabled = gbThumbs.Enabled = (ThumbnailsStyle)cbThumbStyle.SelectedItem == ThumbnailsStyle.List;

        }


    }
}
