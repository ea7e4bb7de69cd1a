/*
 * Prepares MainActivity2 for display when it first loads, when it is initialised for a calling
 * screen, and when it comes back from a child form. On load, each control's font size is recorded
 * by name and then scaled by the screen factors. Controls anchored top-left, top-right or
 * bottom-left, plus the loading picture box, are also resized. The font map filled by
 * InitialRecordFontSize must exist before InitialResize reads from it. FormInitialize and
 * ResumeFromChildForm both start the two loop timers and reset the exam start time.
 */
using AForge.Video.DirectShow;
using DALVOVIK.ScreenShare;
using DALVOVIK.Utility;
using System;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using Ultrasound.Sources;
using Ultrasound.Sources.UI;
using Ultrasound.Tools;
using Ultrasound.Utils;

namespace Ultrasound
{
	public partial class MainActivity2 : Form, UsImageView.CommonCallback, IReturnToParentForm
	{
        #region Constructor

        /// <summary>
        /// Chains to the parameterless constructor first, so the designer controls exist before the
        /// calling form is stored.
        /// </summary>
        public MainActivity2(Form callingForm)
            : this()
        {
            this.mCallingForm = callingForm;
        }

        #endregion

        #region ctrlevent4.01

        /// <summary>
        /// InitialRecordFontSize must run before InitialResize, because InitialResize looks up
        /// every control's font size by its name. SetTag runs only after the controls have been
        /// scaled.
        /// </summary>
        private void MainActivity2_Load(object sender, EventArgs e)
        {
            X = this.Width;
            Y = this.Height;
            InitialRecordFontSize(this);
            InitialResize(this);
            InitialLayout(Name);
            InitialParameter(Name);
            mResizeControl.SetTag(this);

            isActivityLoaded = true;
            DeviceConnActivity.isScanMode = true;

            //Add invisible panel to keep space with Button_Gain
            Panel panel = new System.Windows.Forms.Panel();
            // The spacer takes half the width and a third of the height of button_Gain, so a
            // 120×60 button gives a 60×20 panel.
            panel.Size = new System.Drawing.Size(button_Gain.Width / 2, button_Gain.Height / 3);
            flowLayoutPanel_Controls.Controls.Add(panel);

            //Activate slider initialization in next mode switch
            finishControlsPanelInitializationOnNextModeSwitch = true;

            //Don't allow any tab control
            SetAllControlsTabStop(this, false);
            button_invalid.Focus();
        }

        /// <summary>
        /// Walks the tree depth-first and sets TabStop on every descendant. The control passed in
        /// keeps its own TabStop value.
        /// </summary>
        private void SetAllControlsTabStop(Control control, bool tabStop)
        {
            foreach (Control con in control.Controls)
            {
                con.TabStop = tabStop;

                if (con.HasChildren)
                {
                    SetAllControlsTabStop(con, tabStop);
                }
            }
        }

        #endregion

        #region Method(s)

        public void FormInitialize(string callingActivityName)
        {
            //Initial params: first, since setting the size below raises Resize, whose relayout
            // needs the UI feature that InitialParameter creates.
            InitialParameter(callingActivityName);

            // A stored form style of 2 maximises the window. Any other value restores the stored
            // size and position.
            if (InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE) == 2)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                WindowState = FormWindowState.Normal;
                this.Size = new System.Drawing.Size(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_WIDTH), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_HEIGHT));
                this.Location = new System.Drawing.Point(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_X), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_Y)); //注:先设置大小，再设置位置，不然位置会叠加上窗体的大小
            }

            // When dual view is on but the UI is in single mode, the dual mode is restored, either
            // unfolded or normal according to the static flag. Arriving from DeviceConnActivity
            // clears both dual flags instead.
            if (DualIsOn && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE && callingActivityName != "DeviceConnActivity")
            {
                if (UsImageView.isDualScrUnfolded)
                {
                    mUIFeature.SetScreenMode(UIFeature.ScreenMode.MODE_DUAL_UNFOLD);
                }
                else
                {
                    mUIFeature.SetScreenMode(UIFeature.ScreenMode.MODE_DUAL);
                }
            }
            else if (callingActivityName == "DeviceConnActivity")
            {
                UsImageView.isDualScrUnfolded = false;
                DualIsOn = false;
            }

            //Initial mode layout
            InitialLayout(callingActivityName);

            SyncCastIconState();

            ShowLoading();

            // These timers are started here unconditionally. ResumeFromChildForm starts each one
            // only if it is not already enabled.
            timer_loop.Start();
            timer_loop_1s.Start();

            createExamStartDateTime();
        }

        /// <summary>
        /// Does nothing if the form has been disposed. Otherwise it clears the annotation-form
        /// state, restarts any stopped timers, resets the exam start time, hides the loading
        /// indicator, then shows and activates this form.
        /// </summary>
        public void ResumeFromChildForm()
        {
            if (this.IsDisposed)
            {
                return;
            }

            _resumefromchildform = true;
            isAnnotationActivityOpening = false;
            mAnnotationActivity = null;
            if (!timer_loop.Enabled)
            {
                timer_loop.Start();
            }
            if (!timer_loop_1s.Enabled)
            {
                timer_loop_1s.Start();
            }

            createExamStartDateTime();

            CloseLoading();

            Show();
            Activate();
        }

        /// <summary>
        /// Only the first size seen for a name is kept. Any later control sharing that name is
        /// therefore scaled from the first control's size.
        /// </summary>
        public void InitialRecordFontSize(System.Windows.Forms.Control cons)
        {
            foreach (System.Windows.Forms.Control con in cons.Controls)
            {
                if (!mDictionaryFont.ContainsKey(con.Name))
                {
                    mDictionaryFont.Add(con.Name, con.Font.Size);
                }

                if (con.Controls.Count > 0)
                {
                    InitialRecordFontSize(con);
                }
            }
        }

        /// <summary>
        /// Requires InitialRecordFontSize to have run on the same tree first; a control whose name
        /// was never recorded makes the dictionary lookup throw. Every font becomes bold in pixel
        /// units, so a recorded size of 12 with a vertical factor of 1.5 becomes 18px.
        /// </summary>
        public void InitialResize(System.Windows.Forms.Control cons)
        {
            foreach (System.Windows.Forms.Control con in cons.Controls)
            {
                float newFontSize = mDictionaryFont[con.Name] * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
                con.Font = new System.Drawing.Font(con.Font.FontFamily, newFontSize, FontStyle.Bold, GraphicsUnit.Pixel);

                // The loading picture box is resized whatever its anchor is, and its location is
                // left unchanged.
                if (con.Name.ToString() == "pictureBox_loading")
                {
                    con.Size = new System.Drawing.Size((int)(con.Size.Width *
                        ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                        (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (con.Anchor == (AnchorStyles.Top | AnchorStyles.Left))
                {
                    // Only top-left anchored controls are moved. The int casts truncate, so an X
                    // of 101 scaled by 1.5 gives 151.
                    con.Location = new System.Drawing.Point(
                        (int)(con.Location.X * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                        (int)(con.Location.Y * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                    con.Size = new System.Drawing.Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                        (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (con.Anchor == (AnchorStyles.Top | AnchorStyles.Right))
                {
                    // Right- and bottom-anchored controls are only resized, because their anchors
                    // already track the form edges. Controls with any other anchor keep their size
                    // and location.
                    con.Size = new System.Drawing.Size((int)(con.Size.Width *
                        ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                        (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (con.Anchor == (AnchorStyles.Bottom | AnchorStyles.Left))
                {
                    con.Size = new System.Drawing.Size((int)(con.Size.Width *
                        ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                        (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }

                // Children are scaled after their parent, each from its own original position
                // relative to that parent.
                if (con.Controls.Count > 0)
                {
                    InitialResize(con);
                }
            }
        }

#endregion
    }
}
