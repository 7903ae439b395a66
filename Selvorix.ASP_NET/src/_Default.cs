/*
 * Lets a user upload an Office document, saves it under the site's tmp folder and asks an
 * OfficeConverter reached over .NET remoting to turn it into a .xap file under the out folder.
 * Page_Load sets up the shared proxy and shows the service version. The convert button then runs
 * the key, open, convert and license-info calls under one static lock. It deletes the upload
 * afterwards, reporting every outcome in lbl_error.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Runtime.Remoting;

//add namespace for Office2Silverlight.dll
using Selvorix.Office2Silverlight;

namespace Selvorix.ASP_NET
{
    public class _Default : System.Web.UI.Page
    {
        /// <summary>
        /// The converter is static, so every request and session shares one remoting proxy. It is
        /// created on a non-postback load, or on a postback when there is none yet (after the
        /// application restarted).
        /// </summary>
        static OfficeConverter converter;
        /// <summary>
        /// The service serves one converter, whose key, document and error every request shares:
        /// a request's calls on it, from saving the upload to deleting it, run while it holds this.
        /// </summary>
        static readonly object converterLock = new object();
        string curTempPath;
        string curOutPath;

        protected HtmlForm form1;
        protected Label lblVersion;
        protected FileUpload FileUpload1;
        protected TextBox tbLicenseKey;
        protected Button btn_convert;
        protected Label lbl_error;



        protected void Page_Load(object sender, EventArgs e)
        {
            curTempPath = MapPath("tmp");
            curOutPath = MapPath("out");

            // A postback skips setup unless the static proxy is still missing, so one proxy serves
            // all later requests.
            if (!this.Page.IsPostBack || converter == null)
            {
                try
                {
                    // Registration is per application domain and a second registration of the same
                    // type throws, so it is done only when no client entry exists yet.
                    if (RemotingConfiguration.IsWellKnownClientType(typeof(OfficeConverter)) == null)
                        RemotingConfiguration.RegisterWellKnownClientType(typeof(OfficeConverter), "tcp://127.0.0.1:6777/OfficeConverter");
                    // Because the type is registered as a well-known client type, this yields a
                    // proxy whose calls travel over TCP to port 6777 on the local machine.
                    converter = new OfficeConverter();
                    lock (converterLock)
                        lblVersion.Text = converter.GetVersion();
                }
                catch (System.Exception)
                {
                    // Reached when registration, proxy creation or GetVersion throws. converter
                    // may then hold a proxy whose service is unreachable.
                    lbl_error.Text = @"Error: Remoting object ""OfficeConverter"" not found. Please run ""office2silverlight.exe /r:6777"" before.";
                }
            }
        }



        protected void btn_convert_Click(object sender, EventArgs e)
        {
            // Stays null until SaveAs has run, so early returns reach the finally block with null,
            // File.Exists returns false and nothing is deleted.
            string sourceFile = null;
            // The lock covers the try, catch and finally, so the upload is deleted before another
            // request can use the converter.
            lock (converterLock)
            try
            {
                string fileName = FileUpload1.FileName;

                if (fileName.Trim().Length == 0)
                {
                    lbl_error.Text = "Please select MS Office Document!<br>";
                    return;
                }


                // Keeps only the last path segment of the client's name, e.g. "C:\docs\a.docx"
                // becomes "a.docx".
                fileName = System.IO.Path.GetFileName(fileName);
                string fullName = System.IO.Path.GetFullPath(System.IO.Path.Combine(curTempPath, fileName));
                // The trailing separator makes the prefix test exact: with tempRoot "...\tmp\", a
                // path in "...\tmp2\" does not match.
                string tempRoot = System.IO.Path.GetFullPath(curTempPath).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                if (fileName.Trim().Length == 0 || !fullName.StartsWith(tempRoot, StringComparison.OrdinalIgnoreCase))
                {
                    lbl_error.Text = "Please select MS Office Document!<br>";
                    return;
                }
                string extName = System.IO.Path.GetExtension(fullName);
                string mainName = System.IO.Path.GetFileNameWithoutExtension(fullName);

                if (!System.IO.Directory.Exists(curTempPath))
                    System.IO.Directory.CreateDirectory(curTempPath);

                if (!System.IO.Directory.Exists(curOutPath))
                    System.IO.Directory.CreateDirectory(curOutPath);



                // A file with the same name already in tmp is overwritten.
                FileUpload1.SaveAs(fullName);

                sourceFile = fullName;
                // The output takes the upload's base name, e.g. "report.docx" gives
                // out\report.xap, replacing any earlier output of that name.
                string targetFile = System.IO.Path.Combine(curOutPath, mainName + ".xap");



                //Convert to Xap
                lbl_error.Text = string.Empty;


                // An empty box leaves whatever key the shared converter already holds.
                if (tbLicenseKey.Text != "")
                {
                    converter.SetLicenseKey(tbLicenseKey.Text);
                    // The converter reports failures through ErrorReturned and ErrorMessage, so
                    // each call is checked before the next.
                    if (converter.ErrorReturned)
                    {
                        lbl_error.Text = "Error: " + converter.ErrorMessage + "<br>";
                        return;
                    }
                }


                converter.OpenDocument(fullName);
                if (converter.ErrorReturned)
                {
                    lbl_error.Text = "Error: " + converter.ErrorMessage + "<br>";
                    return;
                }

                converter.ConvertToSilverlight(targetFile);
                if (converter.ErrorReturned)
                    lbl_error.Text = "Error: " + converter.ErrorMessage + "<br>";
                else
                    lbl_error.Text += "Converted to xap successfully to " + targetFile + "<br>";



                // Runs after a success or a conversion error, but not after the early returns
                // above.
                ShowLicenseInfo();
            }
            catch (System.Exception msg)
            {
                lbl_error.Text = string.Format("ERROR: {0}<br>", msg.Message);
                ShowLicenseInfo();
            }
            finally
            {
                //Delete temporary files
                if (System.IO.File.Exists(sourceFile))
                    System.IO.File.Delete(sourceFile);
            }
        }


        /// <summary>
        /// Appends the service's license text below the message already in lbl_error, and is called
        /// only while converterLock is held.
        /// </summary>
        private void ShowLicenseInfo()
        {
            // Null only when Page_Load failed before creating the proxy.
            if (converter == null)
                return;

            string licenseInfo;
            try
            {
                licenseInfo = converter.GetLicenseInfo();
            }
            catch (System.Exception)
            {
                // The service could not be reached: the error shown already says so.
                return;
            }
            lbl_error.Text += "------------License Info------------<br>";
            lbl_error.Text += string.Format("License info: {0}<br>", licenseInfo);
        }
    }
}
