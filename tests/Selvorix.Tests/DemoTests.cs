/*
 * Drives the demo's main form through its own button, checkbox and tab handlers and checks what
 * each job leaves on the form, on disk and in the message boxes. Every test but the first
 * starting-up check runs inside DemoWindow.Run, which shows a FormMain on a UI thread and answers
 * its file dialogs with the paths handed to Click. Message boxes are closed and their texts
 * collected in window.Messages, so an empty list means no error was shown. Conversions run on the
 * form's worker, so each test calls WaitForWorker before it checks any output.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Selvorix.Office2Silverlight;
using Selvorix.Office2Silverlight.Demo;
using Selvorix.XPSViewer.Viewer;
using Appearance = Selvorix.XPSViewer.Viewer.Appearance;
using Xunit;

namespace Selvorix.Tests
{
    /// <summary>
    /// The demo window's jobs, done through FormMain's own handlers.
    /// </summary>
    public class DemoTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, and its
        /// files cannot collide with another test's.
        /// </summary>
        readonly string folder = TestFiles.NewFolder();

        /// <summary>
        /// Queues the document path as the answer to the file dialog btnInput opens. The test then
        /// checks that the source box took it, so later checks run against an opened document.
        /// </summary>
        static void Open(DemoWindow window, string document)
        {
            window.Click("btnInput", document);
            Assert.Equal(document, window.Get<TextBox>("tbSource").Text);
        }

        [Fact]
        public void Start_ShowsVersionInTheTitle_AndLicenceInfo()
        {
            // Takes the last two folder names of TestFiles.Output, so the demo program comes from
            // the same configuration as the tests.
            string program = Path.Combine(TestFiles.Root, "Selvorix.Office2Silverlight.Demo", "bin", TestFiles.Output.Parent.Name, TestFiles.Output.Name, "Office2SilverlightDemo.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + program + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            // A demo that started cleanly keeps running, so the test waits 5 seconds and kills it
            // if it is still up. If it ended on its own, its error output goes into the failure
            // message.
            using (Process process = Process.Start(info))
            {
                bool ended = process.WaitForExit(5000);
                if (!ended)
                    process.Kill();
                Assert.False(ended, "the program ended: " + process.StandardError.ReadToEnd());
            }

            // The title and licence label must match what a converter in this process reports,
            // because the form shows these values at start.
            OfficeConverter converter = new OfficeConverter();
            DemoWindow.Run(window =>
            {
                Assert.Equal("Selvorix Office-to-Silverlight SDK Demo. Version: " + converter.GetVersion(), window.Form.Text);
                Assert.Equal("Current License Info: " + converter.GetLicenseInfo(), window.Get<Label>("lblLicenseInfo").Text);
            });
        }

        [Fact]
        public void Open_XpsAndDocx_FillsSourceOutputAndExeTitle()
        {
            DemoWindow.Run(window =>
            {
                // Both document types take the same path through the handler. The second open
                // replaces everything the first one filled in.
                foreach (string document in new[] { TestFiles.Xps(folder), TestFiles.Docx(folder) })
                {
                    Open(window, document);
                    // The output is the document's path with its extension changed to .xap, and
                    // the EXE title is its bare name, so sample.xps gives sample.xap and "sample".
                    Assert.Equal(Path.ChangeExtension(document, ".xap"), window.Get<TextBox>("tbOutput").Text);
                    Assert.Equal(Path.GetFileNameWithoutExtension(document), window.Get<TextBox>("tbExeTitle").Text);
                    Assert.True(window.Get<Button>("btnConvert").Enabled);
                    Assert.Equal("Document \"" + Path.GetFileName(document) + "\" opened.", window.Get<ToolStripStatusLabel>("lblStatus").Text);
                }
                // Neither open showed a message box.
                Assert.Empty(window.Messages);
            });
        }

        [Fact]
        public void Open_Failing_KeepsTheOutputOfTheDocumentOpenBefore()
        {
            // A .txt file whose type the converter does not take, so opening it fails.
            string notes = Path.Combine(folder, "notes.txt");
            File.WriteAllText(notes, "not a document");
            DemoWindow.Run(window =>
            {
                string xps = TestFiles.Xps(folder);
                Open(window, xps);
                window.Click("btnInput", notes);
                // The failed open shows exactly one error, with the file's name.
                Assert.Equal(new[] { "Error: The document type is not supported: notes.txt" }, window.Messages);
                // Converting after the failure still writes the XPS's .xap. This shows that the
                // refused document did not replace the output path set by the earlier open.
                window.Click("btnConvert");
                window.WaitForWorker();
                Assert.Equal("Silverlight generated succesfully as \"" + Path.ChangeExtension(xps, ".xap") + "\".", window.Get<ToolStripStatusLabel>("lblStatus").Text);
            });
        }

        [Fact]
        public void ChooseOutput_MovesWhereTheXapIsWritten()
        {
            // The "elsewhere" folder does not exist yet, so the conversion must create it under
            // the form's starting options.
            string other = Path.Combine(folder, "elsewhere", "other.xap");
            DemoWindow.Run(window =>
            {
                Open(window, TestFiles.Xps(folder));
                window.Click("btnOutput", other);
                Assert.Equal(other, window.Get<TextBox>("tbOutput").Text);
                window.Click("btnConvert");
                window.WaitForWorker();
                Assert.True(File.Exists(other));
                // Nothing is written at the path the open proposed, which for this document is
                // sample.xap beside it.
                Assert.False(File.Exists(Path.Combine(folder, "sample.xap")));
            });
        }

        [Fact]
        public void Generate_WritesTheOutputs_AndEnablesTheRunButtons()
        {
            DemoWindow.Run(window =>
            {
                Open(window, TestFiles.Xps(folder));
                // EXE generation starts off, so one toggle turns it on and sample.exe is expected
                // next to the .xap and .html.
                window.Toggle("chkGenerateEXE");
                window.Click("btnConvert");
                window.WaitForWorker();
                Assert.Empty(window.Messages);
                string xap = Path.Combine(folder, "sample.xap");
                Assert.Equal("Silverlight generated succesfully as \"" + xap + "\".", window.Get<ToolStripStatusLabel>("lblStatus").Text);
                // The written .xap must carry the viewer's Appearance.xml entry, which
                // TestFiles.ReadEntry looks up by name.
                Assert.NotNull(TestFiles.ReadEntry(xap, "Appearance.xml"));
                Assert.True(File.Exists(Path.Combine(folder, "sample.html")));
                Assert.True(File.Exists(Path.Combine(folder, "sample.exe")));
                Assert.True(window.Get<Button>("btnRunHtml").Enabled);
                Assert.True(window.Get<Button>("btnRunExe").Enabled);
                Assert.True(window.Get<Button>("btnOpenOutputFolder").Enabled);
            });
        }

        [Fact]
        public void Generate_Failing_ShowsTheError_AndLeavesTheWindowUsable()
        {
            string missing = Path.Combine(folder, "missing", "sample.xap");
            DemoWindow.Run(window =>
            {
                Open(window, TestFiles.Xps(folder));
                // Turns off folder creation, so an output path under a folder that does not exist
                // becomes an error instead of a new folder.
                window.Toggle("chkCreateOutputDirectory");
                window.Click("btnOutput", missing);
                window.Click("btnConvert");
                window.WaitForWorker();
                string error = "Error: The output folder does not exist: " + Path.GetDirectoryName(missing);
                Assert.Equal(new[] { error }, window.Messages);
                Assert.Equal(error, window.Get<ToolStripStatusLabel>("lblStatus").Text);
                Assert.False(window.Get<Button>("btnRunHtml").Enabled);
                // After the failure, the run button stays off, but the content panel is enabled
                // again, so the user can retry.
                Assert.True(window.Get<Panel>("pnlContent").Enabled);

                // Toggling again turns folder creation back on. The same output path now converts,
                // the "missing" folder is created, and the run button comes on.
                window.Toggle("chkCreateOutputDirectory");
                window.Click("btnConvert");
                window.WaitForWorker();
                Assert.True(File.Exists(missing));
                Assert.True(window.Get<Button>("btnRunHtml").Enabled);
            });
        }

        [Fact]
        public void ActivateLicence_IsRefused_AndTheLabelKeepsItsText()
        {
            DemoWindow.Run(window =>
            {
                // The licence key box and the activate button are on the third tab page.
                window.Show("tabControl", "tabPage3");
                Label info = window.Get<Label>("lblLicenseInfo");
                string before = info.Text;
                // The key is well formed but refused. The refusal must show one message and leave
                // the licence label unchanged.
                window.Get<TextBox>("tbLicenseKey").Text = "ABCD-1234-EFGH-5678";
                window.Click("btnLicenseActivate");
                Assert.Equal(new[] { "The license key is not valid." }, window.Messages);
                Assert.Equal(before, info.Text);
            });
        }

        [Fact]
        public void Theme_SavedChangedAndLoaded_ShowsTheSavedValues()
        {
            string theme = Path.Combine(folder, "theme.xml");
            DemoWindow.Run(window =>
            {
                window.Show("tabControl", "tabPage2");
                window.Get<NumericUpDown>("numThemeToolbarWidth").Value = 456;
                window.Get<ColorControl>("cThemeBackgroundColor").SetColor(Color.FromArgb(128, 10, 20, 30));
                window.Get<BackgroundModeControl>("cbThemeBackgroundMode").SetValue(BackgroundMode.Image);
                // The image path is only stored in the theme, so the file does not need to exist.
                window.Get<BackgroundImageControl>("imgThemeBackgroundImage").ImagePath = Path.Combine(folder, "back.png");
                window.Get<CheckBox>("chkThemeControlsApplyTheme").Checked = true;
                window.Click("btnSaveTheme", theme);
                Appearance saved = Appearance.LoadFromXml(theme);
                Assert.Equal(456, saved.ToolbarWidth);
                Assert.Equal("#800A141E", saved.BackgroundColor);

                // Resetting to the defaults first puts the width back to 300. The load that
                // follows must then bring back 456 from the file, not leave behind what the form
                // already showed.
                window.Click("btnDefaultTheme");
                Assert.Equal(300m, window.Get<NumericUpDown>("numThemeToolbarWidth").Value);
                window.Click("btnLoadTheme", theme);
                Assert.Equal(456m, window.Get<NumericUpDown>("numThemeToolbarWidth").Value);
                Assert.Equal(Color.FromArgb(128, 10, 20, 30).ToArgb(), window.Get<ColorControl>("cThemeBackgroundColor").GetColor().ToArgb());
                Assert.Equal(BackgroundMode.Image, window.Get<BackgroundModeControl>("cbThemeBackgroundMode").GetValue());
                Assert.Equal(Path.Combine(folder, "back.png"), window.Get<BackgroundImageControl>("imgThemeBackgroundImage").ImagePath);
                // The saved apply-theme check turns the controls' settings group back on when the
                // theme is loaded.
                Assert.True(window.Get<GroupBox>("gbControlsSettings").Enabled);
            });
        }

        [Fact]
        public void LoadTheme_WithAValueOutOfRange_ShowsTheError_AndKeepsTheThemeShown()
        {
            string theme = Path.Combine(folder, "theme.xml");
            // The file is written by Appearance itself, so only the form's loading checks its
            // values. Its width and top indent together hold a value that the load reports as out
            // of range.
            Appearance outOfRange = new Appearance();
            outOfRange.ToolbarWidth = 456;
            outOfRange.ToolbarTopIndent = 20;
            outOfRange.SaveToXML(theme);
            DemoWindow.Run(window =>
            {
                window.Show("tabControl", "tabPage2");
                decimal width = window.Get<NumericUpDown>("numThemeToolbarWidth").Value;
                window.Click("btnLoadTheme", theme);
                // The load shows exactly one error, and the width box keeps the value it showed
                // before the load.
                Assert.Single(window.Messages);
                Assert.Equal(width, window.Get<NumericUpDown>("numThemeToolbarWidth").Value);
            });
        }

        [Fact]
        public void DefaultTheme_ShowsAppearanceDefaults()
        {
            DemoWindow.Run(window =>
            {
                window.Show("tabControl", "tabPage2");
                // These values are set away from their defaults first, so that the reset can be
                // seen.
                window.Get<ColorControl>("cThemeViewerColor").SetColor(Color.Red);
                window.Get<BackgroundModeControl>("cbThemeViewerBackgroundMode").SetValue(BackgroundMode.Image);
                window.Get<ComboBox>("cbThemeToolbarHorAlignment").SelectedItem = ToolbarHorizontalAlignment.Left;
                window.Click("btnDefaultTheme");
                Appearance defaults = new Appearance();
                // Compares ARGB numbers, not Colors. Color equality also compares how a colour was
                // made, so Color.Red never equals the same value built from hex.
                Assert.Equal(Utils.ColorFromHex(defaults.ViewerBackgroundColor).ToArgb(), window.Get<ColorControl>("cThemeViewerColor").GetColor().ToArgb());
                Assert.Equal(BackgroundMode.Default, window.Get<BackgroundModeControl>("cbThemeViewerBackgroundMode").GetValue());
                Assert.Equal(ToolbarHorizontalAlignment.Stretch, window.Get<ComboBox>("cbThemeToolbarHorAlignment").SelectedItem);
                // With the default Stretch alignment, the toolbar width does not apply, so its box
                // is disabled.
                Assert.False(window.Get<NumericUpDown>("numThemeToolbarWidth").Enabled);
            });
        }

        [Fact]
        public void OptionToggles_EnableAndDisableTheirGroups()
        {
            DemoWindow.Run(window =>
            {
                // The EXE settings group follows its checkbox. It starts off, the first toggle
                // enables it, and the second disables it again.
                GroupBox exe = window.Get<GroupBox>("gbSettingsExe");
                window.Toggle("chkGenerateEXE");
                Assert.True(exe.Enabled);
                window.Toggle("chkGenerateEXE");
                Assert.False(exe.Enabled);

                window.Toggle("chkOOB");
                Assert.True(window.Get<TextBox>("tbOOB").Enabled && window.Get<Label>("lblOOB").Enabled);

                window.Show("tabControl", "tabPage2");
                // The info link starts shown, so one toggle hides it and disables the link group.
                window.Toggle("chkShowInfoLink");
                Assert.False(window.Get<GroupBox>("gbLink").Enabled);
                window.Toggle("chkThemeControlsApplyTheme");
                Assert.True(window.Get<GroupBox>("gbControlsSettings").Enabled);

                ComboBox style = window.Get<ComboBox>("cbThumbStyle");
                // The thumbnail group starts disabled. The List style enables it together with its
                // show-thumbnails checkbox, and Gallery disables both again.
                Assert.False(window.Get<GroupBox>("gbThumbs").Enabled);
                style.SelectedItem = ThumbnailsStyle.List;
                Assert.True(window.Get<GroupBox>("gbThumbs").Enabled && window.Get<CheckBox>("chkAppShowThumb").Enabled);
                style.SelectedItem = ThumbnailsStyle.Gallery;
                Assert.False(window.Get<GroupBox>("gbThumbs").Enabled || window.Get<CheckBox>("chkAppShowThumb").Enabled);
            });
        }
    }
}
