/*
 * Drives the application's WinForms screens end to end on a dedicated STA thread. Each fact runs
 * inside RunOnUiThread, which makes the output folder the working directory, opens new
 * SharedPreferences and points DBDestDir at a temp root. The data is added through PatientInfo by
 * AddRecord or AddExamWithPhotoAndVideo, and both also set DeviceConnActivity.curPM. The forms are
 * then shown and driven through their private handlers by reflection (Call, Find, All) or by
 * clicks raised through OnClick, while WaitFor pumps the message loop so the timers can advance.
 * Results are read back from the controls, the settings file, the database and the disk. curPM,
 * DBDestDir and SharedPreferences.prefs are static and shared by all facts, and RunOnUiThread
 * resets only the last two.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ultrasound.CustomView;
using Ultrasound.Model;
using Ultrasound.Sources.UI;
using Ultrasound.Tools;
using Xunit;

namespace Ultrasound.Tests
{
    /// <summary>
    /// The screens around the scan form, against the probe stand-in of stubs/native: the saved-exam
    /// list, export of images and reports, DICOM files and their sending, the settings screens, the
    /// language switch, the annotation presets and the QR scanner.
    /// </summary>
    public class ScreensTests
    {
        [Fact]
        public void SavedExamListSearchesFiltersAndDeletesTheProbesRecords()
        {
            RunOnUiThread(() =>
            {
                // The tag, built from the tick count, keeps this run's MRNs apart from any other
                // record the list shows.
                string tag = "S" + DateTime.Now.Ticks % 100000000;
                // Only the Todayname record gets today's date. The other two get an old date, so
                // the today filter below must drop the tag+"B" record.
                PatientModel today = AddRecord(tag + "A", "Todayname", DateTime.Today, "");
                AddRecord(tag + "A", "Othername", new DateTime(2001, 1, 2), "");
                AddRecord(tag + "B", "Oldname", new DateTime(2001, 1, 2), "");
                // This folder name follows FolderOf's MRN_last_first_middle pattern with no first
                // or middle name. The delete steps below must remove it.
                string folder = Path.Combine(DeviceConnActivity.DBDestDir, tag + "A_Todayname__");
                Directory.CreateDirectory(folder);

                SavedExamActivity2 list = new SavedExamActivity2();
                list.Show();
                // DoEvents handles the messages pending from Show before the controls are read.
                Application.DoEvents();

                // Two exams of one patient (one MRN): each has its own row.
                Find<TextBox>(list, "textBox_search").Text = tag.ToLower() + "a";
                // The lower-cased search text still finds both tag+"A" rows, so matching ignores
                // case, and the two exams of one MRN give two rows.
                Assert.Equal(new[] { tag + "A", tag + "A" }, ShownMRNs(list));
                Find<TextBox>(list, "textBox_search").Text = "";
                Assert.Contains(tag + "B", ShownMRNs(list));

                Find<RadioButton>(list, "radioButton_today").Checked = true;
                // The filter is applied by calling the confirm button's private click handler with
                // a null sender.
                Call(list, "pictureBox_filter_confirmed_Click", null, EventArgs.Empty);
                Assert.Contains(tag + "A", ShownMRNs(list));
                Assert.DoesNotContain(tag + "B", ShownMRNs(list));

                // Delete on the row, then confirm: the record and the exam's folder are gone.
                Call(list, "SavedExamListDelete_ClickHandler", (int)today.get_patientId());
                // Deleting takes two steps: the row's delete handler, called with the record id,
                // and then the confirmation view's delete handler. The checks after it read the
                // database and the disk directly.
                Call(list, "CheckSaveExamDeleteViewDeleteHandler");
                Assert.Null(new PatientInfo().getPatientInfo(today.get_patientId()));
                Assert.False(Directory.Exists(folder));
                list.Hide();
            });
        }

        [Fact]
        public void ExportWritesPhotosInEachFormatVideosAsMp4AndTheReportAsPdfOrWord()
        {
            RunOnUiThread(() =>
            {
                PatientModel pm = AddExamWithPhotoAndVideo();
                PicSelectedImageItemPanel panel = new PicSelectedImageItemPanel();
                panel.InitImageItemInfoFromDB();
                panel.SelectAllImageItem();
                string result = null;
                panel.eventPicSelectedImageItemPanelSaveCompleteHandler += text => result = text;
                string exportDir = PicSelectedImageItemPanel.GetExportFolder();

                // Each format is paired with the extension of the exported file and the first two
                // bytes that file must have. The same selection is exported once per format.
                var formats = new[] { (PicSelectedImageItemExportView.FORMAT_JPG, ".jpg", new byte[] { 0xFF, 0xD8 }),
                                      (PicSelectedImageItemExportView.FORMAT_PNG, ".png", new byte[] { 0x89, (byte)'P' }),
                                      (PicSelectedImageItemExportView.FORMAT_BMP, ".bmp", new byte[] { (byte)'B', (byte)'M' }) };
                foreach (var (format, extension, signature) in formats)
                {
                    panel.ExportImage(format, false);
                    // result is set by the save-complete event. The event must therefore fire
                    // before ExportImage returns, otherwise result is still null on the first
                    // pass.
                    Assert.StartsWith(Res("export_complete"), result);
                    Assert.Equal(signature, File.ReadAllBytes(Path.Combine(exportDir, "photo" + extension)).Take(2));
                }
                // The exported video must equal the exam folder's video.mp4 byte for byte.
                Assert.Equal(File.ReadAllBytes(Path.Combine(DeviceConnActivity.DBDestDir, FolderOf(pm), "video.mp4")),
                             File.ReadAllBytes(Path.Combine(exportDir, "video.mp4")));

                ExportGeneralPDFActivity report = new ExportGeneralPDFActivity(new Form());
                report.SetReportImages(new List<string> { Path.Combine(DeviceConnActivity.DBDestDir, FolderOf(pm), "photo.bmp") });
                // export_report_format is written straight into the user settings XML before each
                // export. "0" must give a .pdf and "1" a .docx, each recognised by its leading
                // characters.
                foreach (var (setting, signature) in new[] { ("0", "%PDF"), ("1", "PK") })
                {
                    SharedPreferences.prefs.WriteXML("export_report_format", setting, SharedPreferences.prefs.GetUserSetXmlPath());
                    string file = report.ExportReport();
                    Assert.Equal(setting == "1" ? ".docx" : ".pdf", Path.GetExtension(file));
                    Assert.StartsWith(signature, File.ReadAllText(file));
                }
            });
        }

        [Fact]
        public void SavedExamDetailListsThePhotoWhenAVideoHasNoThumbnail()
        {
            RunOnUiThread(() =>
            {
                PatientModel pm = AddExamWithPhotoAndVideo();
                // With the thumbnail deleted the video has nothing to show, so only the photo's
                // PictureBox, named after its file, may be listed.
                File.Delete(Path.Combine(DeviceConnActivity.DBDestDir, FolderOf(pm), "VideoRecordingThumbnail", "video.bmp"));
                SavedExamDetailActivity detail = new SavedExamDetailActivity(new Form());
                detail.FormInitialize("");
                Assert.Equal(new[] { "photo.bmp" }, Find<FlowLayoutPanel>(detail, "flowLayoutPanel_Image_Item").Controls.OfType<PictureBox>().Select(p => p.Name));
            });
        }

        [Fact]
        public void DicomExportWritesAFileThatTheSendScreenStoresOrReportsAFailureFor()
        {
            RunOnUiThread(() =>
            {
                PatientModel pm = AddExamWithPhotoAndVideo();
                // The DICOM file is written at the temp root, outside the exam folder, and
                // SendDicom deletes it afterwards.
                string dicom = Path.Combine(DeviceConnActivity.DBDestDir, "photo.dcm");
                Assert.Equal(1, PicSelectedImageItemPanel.ExportDicom(Path.Combine(DeviceConnActivity.DBDestDir, FolderOf(pm), "photo.bmp"), pm, 0, dicom));
                // A DICOM Part 10 file starts with a 128-byte preamble followed by the letters
                // DICM, so bytes 128 to 131 identify the format.
                Assert.Equal("DICM", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(dicom), 128, 4));

                // dcmtk's storescp is the PACS the probe library's C-STORE goes to.
                string received = Path.Combine(DeviceConnActivity.DBDestDir, "pacs");
                // The receiving folder is emptied first, so Single below counts only the object
                // stored in this run.
                if (Directory.Exists(received))
                {
                    Directory.Delete(received, true);
                }
                Directory.CreateDirectory(received);
                // Binding to port 0 lets the system choose a free port. The listener is stopped at
                // once so that storescp can bind that port.
                var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                listener.Start();
                int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                // storescp is started by bare name without the shell, so it is looked up on the
                // path. -od sets the folder for received objects, and the last argument is its
                // listening port.
                using (var pacs = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("storescp", "-od " + received + " " + port) { UseShellExecute = false }))
                {
                    // The half-second pause gives storescp time to start listening before the send
                    // screen connects.
                    Thread.Sleep(500);
                    // These last-used send settings point the send screen at the local storescp:
                    // loopback, the chosen port, the called AE title "PACS" and the calling AE
                    // title "US".
                    AppConfigManager config = AppConfigManager.Instance;
                    config.IPSendDicomLast = "127.0.0.1";
                    config.PortSendDicomLast = port.ToString();
                    config.RemoteAeTitleSendDicomLast = "PACS";
                    config.LocalAeTitleSendDicomLast = "US";
                    Assert.Equal(Res("scu_send_all_dcm_complete"), SendDicom(dicom));
                    Assert.Single(Directory.GetFiles(received));

                    // A text file with a .dcm name must fail, and SendDicom then returns the
                    // toast's failure text.
                    string notDicom = Path.Combine(DeviceConnActivity.DBDestDir, "not.dcm");
                    File.WriteAllText(notDicom, "no DICOM file");
                    Assert.StartsWith(Res("scu_send_dcm_fail"), SendDicom(notDicom));
                    // Disposing a Process does not end it, so storescp is killed explicitly inside
                    // the using block.
                    pacs.Kill();
                    Assert.False(File.Exists(notDicom));
                }
                // The send screen deletes what it was given, sent or not.
                Assert.False(File.Exists(dicom));
            });
        }

        [Fact]
        public void SettingsScreensWriteTheirKeysToAppConfig()
        {
            RunOnUiThread(() =>
            {
                Form home = new Form();
                UserSettingsActivity user = new UserSettingsActivity(home);
                user.Show();
                // The format handlers are private and are called by name with a null sender. Each
                // one writes export_report_format, and Read reads it back from the user settings
                // XML.
                Call(user, "SelectedExportReportFormatWordHandler", null, EventArgs.Empty);
                Assert.Equal("1", Read("export_report_format"));
                Call(user, "SelectedExportReportFormatPDFHandler", null, EventArgs.Empty);
                Assert.Equal("0", Read("export_report_format"));
                // Only a change of NEEDLE_ENHANCE is asserted, so the check holds whichever value
                // the setting started from.
                string before = Read("NEEDLE_ENHANCE");
                Call(user, "pictureBox_needle_enhance_Click", null, EventArgs.Empty);
                Assert.NotEqual(before, Read("NEEDLE_ENHANCE"));
                user.Hide();
            });
        }

        [Fact]
        public void LanguageSwitchStoresTheCodeAndChangesTheUiCulture()
        {
            RunOnUiThread(() =>
            {
                // Starting from en-US makes choosing German a real change, whatever an earlier run
                // left in the settings.
                SharedPreferences.prefs.WriteXML("SETTINGS_LANGUAGE", "en-US", SharedPreferences.prefs.GetUserSetXmlPath());
                UserSettingsLanguageActivity languages = new UserSettingsLanguageActivity(new Form());
                languages.Show();
                Application.DoEvents();
                // The German label is found by its displayed text, searched through every nested
                // control, because the language labels are not looked up by name.
                Label german = All<Label>(languages).First(l => l.Text == LanguageManager.GetLanguageName("de-DE"));
                // OnClick is protected, so reflection is used to raise Click as a user's click
                // would.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(german, new object[] { EventArgs.Empty });
                Find<Button>(languages, "button_change").PerformClick();

                Assert.Equal("de-DE", Read("SETTINGS_LANGUAGE"));
                Assert.Equal("de-DE", LanguageManager.selectedLanguage);
                Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
                // The switch restarts the UI on a new home page.
                DeviceConnActivity.HomePageActivity.Hide();

                // Puts en-US back in the settings file and then reinitialises LanguageManager, so
                // the facts that run later are not left in German.
                SharedPreferences.prefs.WriteXML("SETTINGS_LANGUAGE", "en-US", SharedPreferences.prefs.GetUserSetXmlPath());
                LanguageManager.InitializeLanguage();
            });
        }

        [Fact]
        public void QrScanDecodesTheCodeInACameraFrame()
        {
            RunOnUiThread(() =>
            {
                string image = Path.Combine(Path.GetTempPath(), "screens_qr.png");
                // A 300 by 300 QR image of a known text is written to a temp PNG for the scanner
                // to read.
                var writer = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.QR_CODE, Options = new ZXing.Common.EncodingOptions { Width = 300, Height = 300 } };
                using (Bitmap qr = writer.Write("MRN-0042"))
                {
                    qr.Save(image, ImageFormat.Png);
                }
                // The variable is set to the written PNG before QRScan is created, so it is
                // already in place when the scanner starts.
                Environment.SetEnvironmentVariable("STUB_CAMERA_IMAGE", image);

                string decoded = null;
                QRScan scan = new QRScan(new Form(), text => decoded = text);
                scan.Show();
                // The wait ends on a decoded text or on the form closing, so a scanner that gives
                // up fails at Equal instead of timing out. After decoding, the form must then
                // close by itself.
                WaitFor(() => decoded != null || scan.IsDisposed);
                Assert.Equal("MRN-0042", decoded);
                WaitFor(() => scan.IsDisposed);
            });
        }

        /// <summary>
        /// An exam with a photo (photo.bmp) and a video (video.mp4 and its thumbnail) in its folder
        /// under DBDestDir; it becomes the current exam.
        /// </summary>
        private static PatientModel AddExamWithPhotoAndVideo()
        {
            // imagePath lists the photo and the video separated by commas, and the per-image
            // fields below hold one comma-separated entry per image.
            PatientModel pm = AddRecord("E" + DateTime.Now.Ticks % 100000000, "Exportname", DateTime.Today, "photo.bmp,video.mp4");
            pm.set_pixelSpacing("0.1_0.1,0.1_0.1");
            pm.set_ssid("1234.5678,1234.5678");
            pm.set_frameTime("40.00,40.00");
            pm.set_series("1,1");
            pm.set_time("10:00:00,10:00:01,10:00:02");
            string folder = Path.Combine(DeviceConnActivity.DBDestDir, FolderOf(pm));
            Directory.CreateDirectory(Path.Combine(folder, "VideoRecordingThumbnail"));
            using (Bitmap photo = new Bitmap(64, 48))
            using (Graphics g = Graphics.FromImage(photo))
            {
                g.Clear(Color.DarkGray);
                g.FillEllipse(Brushes.White, 10, 10, 30, 20);
                photo.Save(Path.Combine(folder, "photo.bmp"), ImageFormat.Bmp);
                photo.Save(Path.Combine(folder, "VideoRecordingThumbnail", "video.bmp"), ImageFormat.Png);
            }
            // video.mp4 holds only eight fixed bytes, which is enough for the byte-for-byte export
            // comparison.
            File.WriteAllBytes(Path.Combine(folder, "video.mp4"), new byte[] { 0, 0, 0, 24, (byte)'f', (byte)'t', (byte)'y', (byte)'p' });
            DeviceConnActivity.curPM = pm;
            return pm;
        }

        private static string FolderOf(PatientModel pm)
        {
            // The parts are joined with underscores, and string concatenation turns null names
            // into empty text. A record with only an MRN and a last name therefore gives
            // MRN_last__.
            return pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName();
        }

        /// <summary>
        /// A record in the probe stand-in's database after the newest one; it becomes the current
        /// exam (the saved-exam list reads the ids up to the current exam's).
        /// </summary>
        private static PatientModel AddRecord(string mrn, string lastName, DateTime date, string images)
        {
            PatientModel newest = new PatientInfo().getPatientInfoByOffset(0);
            PatientModel pm = new PatientModel();
            // The new id is one more than the newest record's id, or 1 when the database is empty.
            pm.set_patientId((newest == null ? 0 : newest.get_patientId()) + 1);
            pm.set_MRN(mrn);
            pm.set_lastName(lastName);
            pm.set_sex(PatientInfo.SEX_MALE);
            // The invariant culture keeps the date as MM/dd/yyyy with slashes, whatever the
            // current culture is.
            pm.set_date(date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
            pm.set_time("10:00:00");
            pm.set_duration(60000);
            pm.set_startTime(1);
            pm.set_imagePath(images);
            new PatientInfo().addPatientInfo(pm);
            DeviceConnActivity.curPM = pm;
            return pm;
        }

        private static string SendDicom(string file)
        {
            // The screen receives its file list at construction. The toast is cleared before
            // waiting, so an earlier failure message cannot end the wait.
            SendDicomServerActivity send = new SendDicomServerActivity(new List<string> { file });
            send.Show();
            Label status = Find<Label>(send, "label_send_message_status");
            Label toast = Find<Label>(send, "toastLabel");
            toast.Text = "";
            WaitFor(() => status.Text == Res("scu_send_all_dcm_complete") || toast.Text.StartsWith(Res("scu_send_dcm_fail")));
            // Success shows in the status label. When that label is still empty, the toast's text
            // is returned instead.
            string result = status.Text != "" ? status.Text : toast.Text;
            send.Hide();
            return result;
        }

        private static string[] ShownMRNs(SavedExamActivity2 list)
        {
            // Each row's label ends with ": " and the MRN, so the text after the last ": " is the
            // MRN alone.
            return Find<FlowLayoutPanel>(list, "flowLayoutPanel_content").Controls.OfType<SavedExamList2>()
                .Select(row => row.label_info.Text.Substring(row.label_info.Text.LastIndexOf(": ") + 2)).ToArray();
        }

        /// <summary>A string of the program's (internal) resources.</summary>
        private static string Res(string name)
        {
            // Resources is internal to the application assembly, so its property is read by name
            // through reflection.
            return (string)typeof(SavedExamActivity2).Assembly.GetType("Ultrasound.Properties.Resources")
                .GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        private static string Read(string key)
        {
            return SharedPreferences.prefs.ReadXML(key, "", SharedPreferences.prefs.GetUserSetXmlPath());
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // With searchAllChildren set to true, Find also searches nested containers. Indexing
            // [0] throws when no control has the name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            // Walks the control tree depth first and yields every match at any nesting level, each
            // parent before its children, without needing control names.
            foreach (Control c in parent.Controls)
            {
                if (c is T t)
                {
                    yield return t;
                }
                foreach (T inner in All<T>(c))
                {
                    yield return inner;
                }
            }
        }

        private static void Call(object target, string method, params object[] args)
        {
            // The method is looked up by name among public and non-public instance methods, and an
            // overloaded name makes GetMethod throw.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// Pumps the UI (the screens run on timers) until the condition holds, 30 s at most.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            DateTime deadline = DateTime.Now.AddSeconds(30);
            // Each pass runs pending messages and timer ticks and then sleeps 20 ms. After 30 s a
            // TimeoutException ends the fact.
            while (!condition())
            {
                if (DateTime.Now > deadline)
                {
                    throw new TimeoutException();
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs the test on an STA thread in the program's folder (appConfig.xml, .\Resource) with
        /// the settings opened and a fresh exam folder root.
        /// </summary>
        private static void RunOnUiThread(Action test)
        {
            Exception failure = null;
            // WinForms controls need an STA thread, so the fact body runs on one. Any exception it
            // throws is captured and rethrown, wrapped, on the calling thread, so the test fails
            // there instead of on the worker thread.
            Thread thread = new Thread(() =>
            {
                try
                {
                    Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    // A new SharedPreferences replaces the static instance, so each fact reads the
                    // settings file afresh.
                    SharedPreferences.prefs = new SharedPreferences();
                    string root = Path.Combine(Path.GetTempPath(), "screens_tests");
                    DeviceConnActivity.DBDestDir = root;
                    // Exports go to a folder under the same temp root, so export files stay inside
                    // it.
                    SharedPreferences.prefs.WriteXML("export_file_path", Path.Combine(root, "export"), SharedPreferences.prefs.GetUserSetXmlPath());
                    test();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join blocks until the fact body has finished, including every WaitFor.
            thread.Join();
            if (failure != null)
            {
                throw new Exception("test failed", failure);
            }
        }
    }
}
