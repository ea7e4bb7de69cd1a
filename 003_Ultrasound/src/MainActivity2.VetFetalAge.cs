/*
 * Fills the veterinary obstetric result tables for canine, feline and livestock (bovine, ovine,
 * porcine, equine) exams, and lays out and fills the ventricle measurement table. Each fetal-age
 * method looks up an entry in obParamsCache and copies its week/day age, its value in cm and its
 * due date into one row of a table. It stores the entry's numeric age in a slot of the shared
 * ageArrayList, where "---" marks an empty slot. It then averages the filled slots into a day
 * count and shows it as weeks and days in the table's average-age label. All methods touch
 * WinForms controls, so they are meant to run on the form's UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Tools;
using Ultrasound.Utils;
using Ultrasound.Sources.Model;
using NAudio.Wave;
using AForge.Video.DirectShow;
using System.Linq;
using Accord.Video.FFMPEG;
using System.Runtime.CompilerServices;

using Ultrasound.Sources.CustomView.Measure_Window;
using Ultrasound.CustomView;
using static Ultrasound.UsImageView;
using Ultrasound.Properties;
using Ultrasound.Sources.CustomView;
using System.IO.Ports;
using System.Management;
using System.Xml.XPath;
using Ultrasound.Sources.Model;
using Ultrasound.Sources;
using DALVOVIK.Utility;
using System.Security.Cryptography;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Windows.Input;
using System.Globalization;
using System.Resources;
using Newtonsoft.Json;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Cursors = System.Windows.Forms.Cursors;
using Ultrasound.Sources;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, CommonCallback, IReturnToParentForm
    {
        /// <summary>
        /// Shows one canine measurement, picked by obType (57, 58, 59 or 60), and refreshes the
        /// canine average age. Slots 0–3 of ageArrayList map to the CRL, GS, HD and BD rows. Any
        /// other obType still clears those slots and recomputes from what is left.
        /// </summary>
        private void setCanineFetalAge(int obType)
        {
            // Outside canine OB mode, the shared age slots and the canine table stay untouched.
            if (!mUIFeature.isOBCanine())
            {
                return;
            }

            // Clears all four canine slots before the cache lookup. After the switch, the only one
            // of these slots that can hold a value is the row written in this call.
            ageArrayList[0] = "---";
            ageArrayList[1] = "---";
            ageArrayList[2] = "---";
            ageArrayList[3] = "---";

            // A null entry returns with the four slots still "---" and the average label not
            // updated, so it keeps its old text.
            OBParamsCache.Entry cacheEntry = obParamsCache.Get(obType);
            if (cacheEntry == null)
            {
                return;
            }

            switch (obType)
            {
                case 58:
                    mOBCanineTable.label_CRL_GA.Text = cacheEntry.AgeWD;
                    ageArrayList[0] = cacheEntry.AgeW;
                    mOBCanineTable.label_CRL_val.Text = cacheEntry.Value + " cm";
                    mOBCanineTable.label_CRL_EDD.Text = cacheEntry.Edd;
                    break;
                case 57:
                    mOBCanineTable.label_GS_GA.Text = cacheEntry.AgeWD;
                    ageArrayList[1] = cacheEntry.AgeW;
                    mOBCanineTable.label_GS_val.Text = cacheEntry.Value + " cm";
                    mOBCanineTable.label_GS_EDD.Text = cacheEntry.Edd;
                    break;
                case 59:
                    mOBCanineTable.label_HD_GA.Text = cacheEntry.AgeWD;
                    ageArrayList[2] = cacheEntry.AgeW;
                    mOBCanineTable.label_HD_val.Text = cacheEntry.Value + " cm";
                    mOBCanineTable.label_HD_EDD.Text = cacheEntry.Edd;
                    break;
                case 60:
                    mOBCanineTable.label_BD_GA.Text = cacheEntry.AgeWD;
                    ageArrayList[3] = cacheEntry.AgeW;
                    mOBCanineTable.label_BD_val.Text = cacheEntry.Value + " cm";
                    mOBCanineTable.label_BD_EDD.Text = cacheEntry.Edd;
                    break;
            }

            // 计算算术平均数
            double sum = 0;
            int count = 0;

            // 计算有效元素的总和
            for (int i = 0; i < ageArrayList.Count; i++)
            {
                // Only slots other than "---" count. double.Parse throws on any other text that is
                // not a number in invariant format, such as a culture-formatted "12,5".
                if (ageArrayList[i] != "---")
                {
                    count++;
                    sum += double.Parse(ageArrayList[i], System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            // With no filled slot, the method returns here so it never divides by zero, and the
            // average label keeps its previous text.
            if (count == 0)
            {
                return;
            }

            // 计算平均数
            sum /= count;

            // 子宫内单胎的妊娠天数
            int gestationalDays = (int)Math.Round(sum);
            // The rounded mean is a day count split into weeks and days. Ages "30" and "33" give
            // 63/2 = 31.5. Math.Round uses banker's rounding, so 31.5 becomes 32, and 32 gives 4
            // weeks and 4 days, shown as "4W 4D".
            int gaAUAw = gestationalDays / 7;
            int gaAUAd = gestationalDays % 7;
            mOBCanineTable.label_GA_AUA_val.Text = gaAUAw.ToString() + "W " + gaAUAd.ToString() + "D";
        }

        /// <summary>
        /// Fills the canine HD and BD rows together from one combined cache entry and recomputes
        /// the average. Unlike setCanineFetalAge, it does not clear any slot, so CRL and GS ages
        /// left in slots 0 and 1 by earlier calls are part of the mean.
        /// </summary>
        private void setCanineHDBDFetalAge()
        {
            if (!mUIFeature.isOBCanine())
            {
                return;
            }

            OBParamsCache.CanineHDBDEntry entry = obParamsCache.GetCanineHDBD();
            // With no combined entry, the HD/BD rows and slots 2–3 keep their previous contents,
            // but the average is still recomputed from whatever the slots hold.
            if (entry != null)
            {
                mOBCanineTable.label_HD_GA.Text = entry.HdAgeWD;
                ageArrayList[2] = entry.HdAge;
                mOBCanineTable.label_HD_val.Text = entry.HdValue + " cm";
                mOBCanineTable.label_HD_EDD.Text = entry.HdEdd;

                mOBCanineTable.label_BD_GA.Text = entry.BdAgeWD;
                ageArrayList[3] = entry.BdAge;
                mOBCanineTable.label_BD_val.Text = entry.BdValue + " cm";
                mOBCanineTable.label_BD_EDD.Text = entry.BdEdd;
            }


            int count = 0;
            double sum = 0;

            // 计算有效元素的总和
            for (int i = 0; i < ageArrayList.Count; i++)
            {
                // This uses the same filter and parse rule as the canine method, so a non-numeric
                // slot that is not "---" throws here too.
                if (ageArrayList[i] != "---")
                {
                    count++;
                    sum += double.Parse(ageArrayList[i], System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            if (count == 0)
            {
                return;
            }

            // 计算平均数
            sum /= count;

            // Rounding is banker's rounding, as in setCanineFetalAge: a mean of 30.5 becomes 30
            // days, shown as "4W 2D".
            int gestationalDays = (int)Math.Round(sum);
            int gaAUAw = gestationalDays / 7;
            int gaAUAd = gestationalDays % 7;
            mOBCanineTable.label_GA_AUA_val.Text = gaAUAw.ToString() + "W " + gaAUAd.ToString() + "D";
        }

        /// <summary>
        /// Feline counterpart of setCanineFetalAge. obType 62 fills the HD row into slot 0, and 63
        /// fills the BD row into slot 1. Only these two slots are cleared first, so any slot past
        /// index 1 still takes part in the mean.
        /// </summary>
        private void setFelineFetalAge(int obType)
        {
            if (!mUIFeature.isOBFeline())
            {
                return;
            }

            ageArrayList[0] = "---";
            ageArrayList[1] = "---";

            // As in the canine method, a missing entry returns after the clear, leaving both rows
            // and the average label as they were.
            OBParamsCache.Entry cacheEntry = obParamsCache.Get(obType);
            if (cacheEntry == null)
            {
                return;
            }

            switch (obType)
            {
                case 62:
                    mOBFelineTable.label_HD_GA.Text = cacheEntry.AgeWD;
                    ageArrayList[0] = cacheEntry.AgeW;
                    mOBFelineTable.label_HD_val.Text = cacheEntry.Value + " cm";
                    mOBFelineTable.label_HD_EDD.Text = cacheEntry.Edd;
                    break;
                case 63:
                    mOBFelineTable.label_BD_GA.Text = cacheEntry.AgeWD;
                    ageArrayList[1] = cacheEntry.AgeW;
                    mOBFelineTable.label_BD_val.Text = cacheEntry.Value + " cm";
                    mOBFelineTable.label_BD_EDD.Text = cacheEntry.Edd;
                    break;
            }

            // 计算算术平均数
            double sum = 0;
            int count = 0;

            // 计算有效元素的总和
            for (int i = 0; i < ageArrayList.Count; i++)
            {
                // The same throwing double.Parse rule as the canine methods applies to any slot
                // that is neither "---" nor a number.
                if (ageArrayList[i] != "---")
                {
                    count++;
                    sum += double.Parse(ageArrayList[i], System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            if (count == 0)
            {
                return;
            }

            // 计算平均数
            sum /= count;

            // 子宫内单胎的妊娠天数
            int gestationalDays = (int)Math.Round(sum);
            // A mean of 17.5 days rounds to 18 (banker's rounding, to even), which gives 2 weeks 4
            // days, shown as "2W 4D".
            int gaAUAw = gestationalDays / 7;
            int gaAUAd = gestationalDays % 7;
            mOBFelineTable.label_GA_AUA_val.Text = gaAUAw.ToString() + "W " + gaAUAd.ToString() + "D";
        }

        /// <summary>
        /// Shared handler for the four livestock tables. Even obTypes 80, 82, 84 and 86 write slot
        /// 0, and odd obTypes 81, 83, 85 and 87 write slot 1, each into the row of its own species
        /// table. The result is shown only in the table that is visible.
        /// </summary>
        private void SetLivestockFetalAge(int obType)
        {
            if (!mUIFeature.isOBLivestock())
            {
                return;
            }
            // Slots 0 and 1 are shared by all four species tables, so they are cleared on every
            // call. This keeps one species' age from blending into another's mean.
            ageArrayList[0] = "---";
            ageArrayList[1] = "---";

            OBParamsCache.Entry cacheEntry = obParamsCache.Get(obType);
            if (cacheEntry == null)
            {
                return;
            }

            switch (obType)
            {
                case 80:
                    mOBBovineTable.label_BPD_GA.Text = cacheEntry.AgeWD;
                    ageArrayList[0] = cacheEntry.AgeW;
                    mOBBovineTable.label_BPD_val.Text = cacheEntry.Value + " cm";
                    mOBBovineTable.label_BPD_EDD.Text = cacheEntry.Edd;
                    break;

                case 81:
                    mOBBovineTable.label_CRL_GA.Text = cacheEntry.AgeWD;
                    ageArrayList[1] = cacheEntry.AgeW;
                    mOBBovineTable.label_CRL_val.Text = cacheEntry.Value + " cm";
                    mOBBovineTable.label_CRL_EDD.Text = cacheEntry.Edd;
                    break;

                case 82:
                    mOBOvineTable.label_BPD_GA.Text = cacheEntry.AgeWD;
                    ageArrayList[0] = cacheEntry.AgeW;
                    mOBOvineTable.label_BPD_val.Text = cacheEntry.Value + " cm";
                    mOBOvineTable.label_BPD_EDD.Text = cacheEntry.Edd;
                    break;

                case 83:
                    mOBOvineTable.label_CRL_GA.Text = cacheEntry.AgeWD;
                    ageArrayList[1] = cacheEntry.AgeW;
                    mOBOvineTable.label_CRL_val.Text = cacheEntry.Value + " cm";
                    mOBOvineTable.label_CRL_EDD.Text = cacheEntry.Edd;
                    break;

                case 84:
                    mOBPorcineTable.label_BPD_GA.Text = cacheEntry.AgeWD;
                    ageArrayList[0] = cacheEntry.AgeW;
                    mOBPorcineTable.label_BPD_val.Text = cacheEntry.Value + " cm";
                    mOBPorcineTable.label_BPD_EDD.Text = cacheEntry.Edd;
                    break;

                case 85:
                    mOBPorcineTable.label_CRL_GA.Text = cacheEntry.AgeWD;
                    ageArrayList[1] = cacheEntry.AgeW;
                    mOBPorcineTable.label_CRL_val.Text = cacheEntry.Value + " cm";
                    mOBPorcineTable.label_CRL_EDD.Text = cacheEntry.Edd;
                    break;

                case 86:
                    mOBEquineTable.label_CD_GA.Text = cacheEntry.AgeWD;
                    ageArrayList[0] = cacheEntry.AgeW;
                    mOBEquineTable.label_CD_val.Text = cacheEntry.Value + " cm";
                    mOBEquineTable.label_CD_EDD.Text = cacheEntry.Edd;
                    break;

                case 87:
                    mOBEquineTable.label_EOD_GA.Text = cacheEntry.AgeWD;
                    ageArrayList[1] = cacheEntry.AgeW;
                    mOBEquineTable.label_EOD_val.Text = cacheEntry.Value + " cm";
                    mOBEquineTable.label_EOD_EDD.Text = cacheEntry.Edd;
                    break;
            }

            // 计算算术平均数
            double sum = 0;
            int count = 0;

            // 计算有效元素的总和
            foreach (string age in ageArrayList)
            {
                // Unlike the canine and feline loops, this one skips text that does not parse
                // instead of throwing. NumberStyles.Any also accepts signs, thousands separators
                // and currency symbols in invariant format.
                if (!string.Equals(age, "---", System.StringComparison.Ordinal) && double.TryParse(age, NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double ageDouble))
                {
                    count++;
                    sum += ageDouble;
                }
            }

            if (count == 0)
            {
                return;
            }

            // 计算平均数
            sum /= count;

            // 子宫内单胎的妊娠天数
            int gestationalDays = (int)Math.Round(sum, MidpointRounding.AwayFromZero);
            // Rounding is away from zero here, unlike the other two methods: a mean of 30.5
            // becomes 31 days, shown as "4W 3D", where banker's rounding would give 30.
            int gaAUAw = gestationalDays / 7;
            int gaAUAd = gestationalDays % 7;
            string text = gaAUAw.ToString() + "W " + gaAUAd.ToString() + "D";
            // The first visible table, checked in the order bovine, ovine, porcine, equine,
            // receives the average. If none is visible, the computed text is discarded.
            if (mOBBovineTable.Visible)
            {
                mOBBovineTable.label_GA_AUA_val.Text = text;
                // Layout is re-run with the form's button font and the screen DPI factor so the
                // table can adapt to the new label text.
                mOBBovineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            }
            else if (mOBOvineTable.Visible)
            {
                mOBOvineTable.label_GA_AUA_val.Text = text;
                mOBOvineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            }
            else if (mOBPorcineTable.Visible)
            {
                mOBPorcineTable.label_GA_AUA_val.Text = text;
                mOBPorcineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            }
            else if (mOBEquineTable.Visible)
            {
                mOBEquineTable.label_GA_AUA_val.Text = text;
                mOBEquineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            }
        }
        /// <summary>
        /// Disposes the designer-created components container before the base Form releases its own
        /// resources. The null check covers a form that never created it.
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
        /// Sizes and places the ventricle table against the right side panel. Expanded, its width
        /// is the free width between panel_Modes and the right panel divided by 2.1. Collapsed, it
        /// is a ninth of that. The height is half of the height left after the top bar and taskbar
        /// in both cases.
        /// </summary>
        public void VentricleMeasureTableInitialization(bool isVentricleMeasureTableExpand)
        {
            if (isVentricleMeasureTableExpand)
            {
                // For example, Width 1920, panel_Modes 200 and right panel 220 leave 1500, and
                // 1500 / 2.1 ≈ 714.3 truncates to 714 px. The height uses integer division, so an
                // odd remainder loses one pixel.
                this.mVentricleMeasureTable.Size = new Size((int)((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 2.1), (Height - panel_top_bar.Height - taskbarHeight) / 2);
                // Size is set first because this Location reads the table's new Width. That Width
                // keeps the right edge flush with the right panel, and the top edge aligns with
                // panel_Modes.
                this.mVentricleMeasureTable.Location = new Point(Width - flowLayoutPanel_Right_Panel.Width - mVentricleMeasureTable.Width, panel_Modes.Location.Y);
                this.mVentricleMeasureTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor(), isVentricleMeasureTableExpand);
            }
            else
            {
                // Using the same numbers, the collapsed width is 1500 / 2.1 / 9 ≈ 79.4, which
                // truncates to 79 px.
                this.mVentricleMeasureTable.Size = new Size((int)((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 2.1 / 9), (Height - panel_top_bar.Height - taskbarHeight) / 2);
                this.mVentricleMeasureTable.Location = new Point(Width - flowLayoutPanel_Right_Panel.Width - mVentricleMeasureTable.Width, panel_Modes.Location.Y);
                this.mVentricleMeasureTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor(), isVentricleMeasureTableExpand);
            }
        }

        /// <summary>
        /// Writes every ventricle result into its label as a localized caption, a space, the value
        /// with two decimals and the unit. Invariant culture keeps the decimal separator a dot
        /// whatever the UI language, so 3.456 shows as "3.46".
        /// </summary>
        public void SetMVentricleValue(Ultrasound.CustomView.MVentricleMeasure.Entity data)
        {
            // The six wall and diameter lengths use the distance unit resource. The capacity and
            // cardiac-output values below use their own unit resources.
            this.mVentricleMeasureTable.label_IVSd.Text = Ultrasound.Properties.Resources.ventricle_ivsd + ' ' + data.IVSdLengthMM.ToString("0.00", CultureInfo.InvariantCulture) + ' ' + Ultrasound.Properties.Resources.ventricle_distence_unit;
            this.mVentricleMeasureTable.label_LVIDd.Text = Ultrasound.Properties.Resources.ventricle_lvidd + ' ' + data.LVIDdLengthMM.ToString("0.00", CultureInfo.InvariantCulture) + ' ' + Ultrasound.Properties.Resources.ventricle_distence_unit;
            this.mVentricleMeasureTable.label_LVPWd.Text = Ultrasound.Properties.Resources.ventricle_lvpwd + ' ' + data.LVPWdLengthMM.ToString("0.00", CultureInfo.InvariantCulture) + ' ' + Ultrasound.Properties.Resources.ventricle_distence_unit;
            this.mVentricleMeasureTable.label_IVSs.Text = Ultrasound.Properties.Resources.ventricle_ivss + ' ' + data.IVSsLengthMM.ToString("0.00", CultureInfo.InvariantCulture) + ' ' + Ultrasound.Properties.Resources.ventricle_distence_unit;
            this.mVentricleMeasureTable.label_LVIDs.Text = Ultrasound.Properties.Resources.ventricle_lvids + ' ' + data.LVIDsLengthMM.ToString("0.00", CultureInfo.InvariantCulture) + ' ' + Ultrasound.Properties.Resources.ventricle_distence_unit;
            this.mVentricleMeasureTable.label_LVPWs.Text = Ultrasound.Properties.Resources.ventricle_lvpws + ' ' + data.LVPWsLengthMM.ToString("0.00", CultureInfo.InvariantCulture) + ' ' + Ultrasound.Properties.Resources.ventricle_distence_unit;
            this.mVentricleMeasureTable.label_EDV.Text = Ultrasound.Properties.Resources.ventricle_edv + ' ' + data.EDV.ToString("0.00", CultureInfo.InvariantCulture) + ' ' + Ultrasound.Properties.Resources.ventricle_capacity_unit;
            this.mVentricleMeasureTable.label_ESV.Text = Ultrasound.Properties.Resources.ventricle_esv + ' ' + data.ESV.ToString("0.00", CultureInfo.InvariantCulture) + ' ' + Ultrasound.Properties.Resources.ventricle_capacity_unit;
            // The two volume indices are shown with no unit text.
            this.mVentricleMeasureTable.label_EDV_Index.Text = Ultrasound.Properties.Resources.ventricle_edv_index + ' ' + data.EDVIndex.ToString("0.00", CultureInfo.InvariantCulture);
            this.mVentricleMeasureTable.label_ESV_Index.Text = Ultrasound.Properties.Resources.ventricle_esv_index + ' ' + data.ESVIndex.ToString("0.00", CultureInfo.InvariantCulture);
            this.mVentricleMeasureTable.label_SV.Text = Ultrasound.Properties.Resources.ventricle_sv + ' ' + data.SV.ToString("0.00", CultureInfo.InvariantCulture) + ' ' + Ultrasound.Properties.Resources.ventricle_capacity_unit;
            this.mVentricleMeasureTable.label_CO.Text = Ultrasound.Properties.Resources.ventricle_co + ' ' + data.CO.ToString("0.00", CultureInfo.InvariantCulture) + ' ' + Ultrasound.Properties.Resources.ventricle_co_unit;
            // EF and FS are shown with a literal percent sign instead of a unit resource.
            this.mVentricleMeasureTable.label_EF.Text = Ultrasound.Properties.Resources.ventricle_ef + ' ' + data.EF.ToString("0.00", CultureInfo.InvariantCulture) + " %";
            this.mVentricleMeasureTable.label_FS.Text = Ultrasound.Properties.Resources.ventricle_fs + ' ' + data.FS.ToString("0.00", CultureInfo.InvariantCulture) + " %";
        }
    }
}
