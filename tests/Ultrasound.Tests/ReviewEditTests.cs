using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Ultrasound.Model;
using Xunit;

namespace Ultrasound.Tests
{
    /// <summary>
    /// The edit screen of a saved frame (ReviewEditActivity), opened from the saved exam's detail
    /// screen as the program opens it, against the probe stand-in's exam records.
    /// </summary>
    public class ReviewEditTests
    {
        [Fact]
        public void SavingFromTheEditScreenWritesTheImageAndItsMeasurementsForTheExam()
        {
            RunOnUiThread(() =>
            {
                PatientModel pm = AddExamWithEditableFrame();
                string folder = Path.Combine(DeviceConnActivity.DBDestDir, pm.get_MRN() + "_" + pm.get_lastName() + "__");
                byte[] before = File.ReadAllBytes(Path.Combine(folder, "frame.bmp"));

                SavedExamDetailActivity detail = new SavedExamDetailActivity(new Form());
                detail.FormInitialize("");
                detail.Show();
                Button editButton = (Button)detail.Controls.Find("button_review_edit", true)[0];
                WaitFor(() => editButton.Enabled);
                editButton.PerformClick();
                ReviewEditActivity edit = null;
                WaitFor(() => (edit = Application.OpenForms.OfType<ReviewEditActivity>().FirstOrDefault(f => f.Visible)) != null);
                Assert.Equal("3.9 cm", edit.Controls.Find("label_RP_Depth", true)[0].Text);

                // A distance from the measure window, then the left column's save.
                Invoke(edit, "MeasureWindowView_Click_byLabel", "measureViewItem_distance");
                Click(edit, "panel_save");

                Assert.NotEqual(before, File.ReadAllBytes(Path.Combine(folder, "frame.bmp")));
                JArray info = JArray.Parse(File.ReadAllText(Path.Combine(folder, "frame.json")));
                Assert.Equal(new[] { "Depth", "DepthInfo", "Distance" }, info.Select(j => (string)j[JsonData.TAG]));
                PatientModel saved = new PatientInfo().getPatientInfo(pm.get_patientId());
                Assert.StartsWith("line1length", saved.get_measureData());
                Assert.Equal("frame.bmp", saved.get_imagePath());

                // Save as new: a second image of the exam, with its own re-edit files.
                Click(edit, "panel_SaveAsNewFile");
                saved = new PatientInfo().getPatientInfo(pm.get_patientId());
                string[] images = saved.get_imagePath().Split(',');
                Assert.Equal(2, images.Length);
                Assert.True(File.Exists(Path.Combine(folder, images[1])));
                Assert.Equal(images[1].Replace(".bmp", "_basemap.bmp"), saved.get_reviewReEditImagePath().Split(',')[1]);
                Assert.Contains("Distance", File.ReadAllText(Path.Combine(folder, saved.get_reviewReEditInfoPath().Split(',')[1])));
                Assert.Equal(2, saved.get_measureData().Split(',').Length);
                Assert.Equal("0.1_0.1,0.1_0.1", saved.get_pixelSpacing());
                edit.Hide();
                detail.Hide();
            });
        }

        /// <summary>
        /// A new exam record with one saved B-mode frame (frame.bmp) whose base image and data
        /// are written by the scan form's own writers; it becomes the current exam.
        /// </summary>
        private static PatientModel AddExamWithEditableFrame()
        {
            PatientModel newest = new PatientInfo().getPatientInfoByOffset(0);
            PatientModel pm = new PatientModel();
            pm.set_patientId((newest == null ? 0 : newest.get_patientId()) + 1);
            pm.set_MRN("R" + DateTime.Now.Ticks % 100000000);
            pm.set_lastName("Editname");
            pm.set_startTime(1);
            string folder = Path.Combine(DeviceConnActivity.DBDestDir, pm.get_MRN() + "_Editname__") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            using (Bitmap frame = new Bitmap(320, 240))
            using (Graphics g = Graphics.FromImage(frame))
            {
                g.Clear(Color.DarkGray);
                frame.Save(folder + "frame.bmp", ImageFormat.Bmp);
                MainActivity2.saveReviewReEditImage(Listener.EnumMode.MODE_B, folder, "frame.bmp", frame, false);
            }
            MainActivity2.saveReviewReEditInfo(Listener.EnumMode.MODE_B, folder, "frame.bmp",
                new List<JObject> { JsonData.getTagValue("Depth", "4"), JsonData.getTagValue("DepthInfo", "3.9 cm") }, false);
            pm.addImage("frame.bmp");
            pm.addMeasureData("N");
            pm.addEllipseData("N");
            pm.addPolygonData("N");
            pm.addPixelSpacing("0.1_0.1");
            pm.addReviewReEditImage(PrefrenceData.getInstance().getNewReviewReEditImage());
            pm.addReviewReEditInfo(PrefrenceData.getInstance().getNewReviewReEditInfo());
            new PatientInfo().addPatientInfo(pm);
            DeviceConnActivity.curPM = pm;
            return pm;
        }

        private static void Invoke(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>A click on a control of the form, as the user's click raises it.</summary>
        private static void Click(Form form, string name)
        {
            Control control = form.Controls.Find(name, true)[0];
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>Pumps the UI (the screens switch on timers) until the condition holds, 30 s at most.</summary>
        private static void WaitFor(Func<bool> condition)
        {
            DateTime deadline = DateTime.Now.AddSeconds(30);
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
        /// Runs the test on an STA thread in the program's folder with the settings opened and its
        /// own exam folder root.
        /// </summary>
        private static void RunOnUiThread(Action test)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    Ultrasound.Tools.SharedPreferences.prefs = new Ultrasound.Tools.SharedPreferences();
                    DeviceConnActivity.DBDestDir = Path.Combine(Path.GetTempPath(), "reviewedit_tests");
                    test();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                throw new Exception("test failed", failure);
            }
        }
    }
}
