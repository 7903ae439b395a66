/*
 * Runs end-to-end tests of the conversion page through a real web stack. WebSite starts the
 * FastCGI server and nginx once and waits until the page answers. As an xUnit class fixture it is
 * shared by every test in WebTests, and each test starts or stops the converter service to suit
 * it. The tests fetch or post the page and compare its label texts. Some also check the files the
 * site leaves in src/out and src/tmp.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Selvorix.Office2Silverlight;
using Xunit;

namespace Selvorix.Tests
{
    /// <summary>
    /// The site of Selvorix.ASP_NET as the README serves it: nginx on 127.0.0.1:8080 in front of Mono's ASP.NET
    /// FastCGI server; the converter service on port 6777, the address the page names, is started
    /// and stopped by the tests.
    /// </summary>
    public sealed class WebSite : IDisposable
    {
        public const string Address = "http://127.0.0.1:8080/Default.aspx";
        public static readonly string Folder = Path.Combine(TestFiles.Root, "Selvorix.ASP_NET");
        readonly Process fastCgi;
        readonly Process nginx;
        /// <summary>
        /// This is null while the service is not running. That lets StartService and StopService do
        /// nothing when the service is already in the wanted state.
        /// </summary>
        Process service;

        public WebSite()
        {
            // FastCGI starts first, listening on local TCP port 9000, and the application path "."
            // resolves against the src working folder.
            fastCgi = Start("fastcgi-mono-server4", "/applications=/:. /socket=tcp:127.0.0.1:9000", Path.Combine(Folder, "src"));
            nginx = Start("nginx", "-p \"" + Folder + "/\" -c nginx.conf", Folder);
            // tries runs from 0 to 60, giving 61 attempts one second apart. After about a minute
            // the last WebException is rethrown and the fixture fails.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    // A WebException is thrown both for a refused connection and for an error
                    // status, such as nginx answering before FastCGI is ready. Only a successful
                    // page ends the wait.
                    new WebClient().DownloadString(Address);
                    return;
                }
                catch (WebException)
                {
                    if (tries == 60)
                        throw;
                    Thread.Sleep(1000);
                }
            }
        }

        static Process Start(string program, string arguments, string folder)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.WorkingDirectory = folder;
            return Process.Start(info);
        }

        public void StartService()
        {
            if (service != null)
                return;
            service = ServiceTests.Start("/r:6777");
            // Blocks until the service writes its first output line, so the caller does not
            // request the page before then.
            service.StandardOutput.ReadLine();
        }

        public void StopService()
        {
            if (service == null)
                return;
            service.Kill();
            // Waiting for the exit ensures the process is gone before the next test runs. Clearing
            // the field then lets a later StartService launch a new one.
            service.WaitForExit();
            service = null;
        }

        public void Dispose()
        {
            StopService();
            // Killing nginx's master would leave its worker serving the port.
            Start("nginx", "-p \"" + Folder + "/\" -c nginx.conf -s stop", Folder).WaitForExit();
            nginx.WaitForExit();
            fastCgi.Kill();
        }
    }

    public class WebTests : IClassFixture<WebSite>
    {
        readonly WebSite site;

        public WebTests(WebSite site)
        {
            this.site = site;
        }

        /// <summary>
        /// Loads the page afresh, then posts its form as the Convert button does, with the file
        /// when one is given.
        /// </summary>
        static string Convert(string fileName, string licenseKey)
        {
            // Each call fetches a fresh page, so the posted __VIEWSTATE and __EVENTVALIDATION come
            // from a page the server has just served. Sending the button's name with its text
            // makes the post count as that button's click. The method returns the lbl_error text
            // of the response.
            using (HttpClient client = new HttpClient())
            {
                string page = client.GetStringAsync(WebSite.Address).Result;
                MultipartFormDataContent form = new MultipartFormDataContent();
                form.Add(new StringContent(Field(page, "__VIEWSTATE")), "__VIEWSTATE");
                form.Add(new StringContent(Field(page, "__EVENTVALIDATION")), "__EVENTVALIDATION");
                form.Add(new StringContent(licenseKey), "tbLicenseKey");
                form.Add(new StringContent("Convert"), "btn_convert");
                if (fileName != null)
                    form.Add(new ByteArrayContent(File.ReadAllBytes(fileName)), "FileUpload1", Path.GetFileName(fileName));
                return Label(client.PostAsync(WebSite.Address, form).Result.Content.ReadAsStringAsync().Result, "lbl_error");
            }
        }

        static string Field(string page, string name)
        {
            // The pattern needs id before value, both in double quotes. With no match,
            // Groups[1].Value is empty, so a missing field is posted as an empty string.
            return Regex.Match(page, "id=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value;
        }

        static string Label(string page, string id)
        {
            // The lazy .*? stops at the first </span>. Because . matches no newline, a label that
            // spans lines returns an empty string, as does a missing span.
            return Regex.Match(page, "<span id=\"" + id + "\">(.*?)</span>").Groups[1].Value;
        }

        [Fact]
        public void Page_ShowsTheServiceVersion()
        {
            site.StartService();
            string page = new WebClient().DownloadString(WebSite.Address);
            Assert.Equal(typeof(OfficeConverter).Assembly.GetName().Version.ToString(), Label(page, "lblVersion"));
        }

        [Fact]
        public void Page_WithTheServiceDown_ShowsItsErrorText()
        {
            site.StopService();
            string page = new WebClient().DownloadString(WebSite.Address);
            Assert.Equal("Error: Remoting object \"OfficeConverter\" not found. Please run \"office2silverlight.exe /r:6777\" before.", Label(page, "lbl_error"));
            Assert.Equal("", Label(page, "lblVersion"));
        }

        [Fact]
        public void Convert_Docx_WritesTheXapIntoOut_AndRemovesTheUpload()
        {
            site.StartService();
            string xap = Path.Combine(WebSite.Folder, "src", "out", "webletter.xap");
            // Deleting the xap first means the checks below prove that this request wrote it.
            File.Delete(xap);

            string message = Convert(TestFiles.Docx(TestFiles.NewFolder(), "webletter.docx"), "");

            Assert.StartsWith("Converted to xap successfully to " + xap + "<br>", message);
            Assert.Contains("License info: Unlicensed", message);
            Assert.NotNull(TestFiles.ReadEntry(xap, "DM.xps"));
            Assert.False(File.Exists(Path.Combine(WebSite.Folder, "src", "tmp", "webletter.docx")));
        }

        [Fact]
        public void Convert_WhileAnotherConverts_EachGetsItsOwnResult()
        {
            site.StartService();
            string upload = Path.Combine(WebSite.Folder, "src", "tmp", "webfirst.docx");
            File.Delete(upload);
            string docx = TestFiles.Docx(TestFiles.NewFolder(), "webfirst.docx");

            Task<string> first = Task.Run(() => Convert(docx, ""));
            // Polls every 10 ms until the first upload appears in src/tmp, meaning it is being
            // handled, or until the first request has finished. The second request then overlaps
            // the first where timing allows.
            while (!File.Exists(upload) && !first.IsCompleted)
                Thread.Sleep(10);
            string second = Convert(TestFiles.Xps(TestFiles.NewFolder()), "ABCD-1234");

            Assert.StartsWith("Converted to xap successfully to ", first.Result);
            Assert.Equal("Error: The license key is not valid.<br>", second);
        }

        [Fact]
        public void Convert_WithTheServiceDown_ReportsTheError()
        {
            site.StopService();
            // The prefix is upper-case "ERROR: " here, unlike the "Error: " the page shows on load
            // when the service is down.
            Assert.StartsWith("ERROR: ", Convert(TestFiles.Xps(TestFiles.NewFolder()), ""));
        }

        [Fact]
        public void Convert_WithoutADocument_AsksForOne()
        {
            site.StartService();
            Assert.Equal("Please select MS Office Document!<br>", Convert(null, ""));
        }

        [Fact]
        public void Convert_WithALicenseKey_RefusesTheKey()
        {
            site.StartService();
            string message = Convert(TestFiles.Xps(TestFiles.NewFolder()), "ABCD-1234");
            Assert.Equal("Error: The license key is not valid.<br>", message);
        }
    }
}
