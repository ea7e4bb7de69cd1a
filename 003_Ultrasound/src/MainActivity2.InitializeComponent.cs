using System.Windows.Forms;
using Ultrasound.CustomView;
using static Ultrasound.UsImageView;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, CommonCallback, Utils.IReturnToParentForm
    {
        /// <summary>
        /// Creates the scan form's designer controls (MainActivity2.cs) with their first sizes at the
        /// 1920 x 1080 design resolution, adds them to the form and wires their handlers. InitialResize
        /// scales these sizes to the screen and InitialLayout then places the panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel_top_bar = new System.Windows.Forms.Panel();
            this.pictureBox_icon_menu = new System.Windows.Forms.PictureBox();
            this.label_MRN_Top_Title = new System.Windows.Forms.Label();
            this.pictureBox_split_screen = new System.Windows.Forms.PictureBox();
            this.pictureBox_CenterLine = new System.Windows.Forms.PictureBox();
            this.pictureBox_screenShot = new System.Windows.Forms.PictureBox();
            this.pictureBox_video_record = new System.Windows.Forms.PictureBox();
            this.pictureBox_printer = new System.Windows.Forms.PictureBox();
            this.pictureBox_bladder_meas = new System.Windows.Forms.PictureBox();
            this.pictureBox_IQscan = new System.Windows.Forms.PictureBox();
            this.panel_zoom = new System.Windows.Forms.Panel();
            this.pictureBox_zoom_out = new System.Windows.Forms.PictureBox();
            this.trackBar_zoom = new System.Windows.Forms.TrackBar();
            this.pictureBox_zoom_in = new System.Windows.Forms.PictureBox();
            this.label_socketPort = new System.Windows.Forms.Label();
            this.label_WiFi_Channel = new System.Windows.Forms.Label();
            this.label_fps = new System.Windows.Forms.Label();
            this.label_temperature = new System.Windows.Forms.Label();
            this.pictureBox_cast = new System.Windows.Forms.PictureBox();
            this.pictureBox_Temperature = new System.Windows.Forms.PictureBox();
            this.pictureBox_WiFi = new System.Windows.Forms.PictureBox();
            this.pictureBox_Battery = new System.Windows.Forms.PictureBox();
            this.label_battery_level = new System.Windows.Forms.Label();
            this.label_end_exam = new System.Windows.Forms.Label();
            this.pictureBox_Green_Line = new System.Windows.Forms.PictureBox();
            this.panel_Modes = new System.Windows.Forms.Panel();
            this.button_Freeze = new System.Windows.Forms.Button();
            this.button_B = new ModeButton();
            this.button_CF = new ModeButton();
            this.button_M = new ModeButton();
            this.button_PW = new ModeButton();
            this.button_PD = new ModeButton();
            this.button_invalid = new System.Windows.Forms.Button();
            this.flowLayoutPanel_Controls = new System.Windows.Forms.FlowLayoutPanel();
            this.button_THI = new System.Windows.Forms.Button();
            this.button_TDI = new System.Windows.Forms.Button();
            this.button_Elastography = new System.Windows.Forms.Button();
            this.button_Elastography_Sensitivity = new System.Windows.Forms.Button();
            this.button_Elastography_Opacity = new System.Windows.Forms.Button();
            this.button_Elastography_Inverse = new System.Windows.Forms.Button();
            this.button_Spatial_Compd = new System.Windows.Forms.Button();
            this.button_View_Extension = new System.Windows.Forms.Button();
            this.button_multifocus = new System.Windows.Forms.Button();
            this.button_multifocus_depth = new System.Windows.Forms.Button();
            this.button_Needle_Enhance = new System.Windows.Forms.Button();
            this.button_Needle_Angle = new System.Windows.Forms.Button();
            this.button_Needle_Gain = new System.Windows.Forms.Button();
            this.button_Freq = new System.Windows.Forms.Button();
            this.button_Gain = new System.Windows.Forms.Button();
            this.button_Enhance = new System.Windows.Forms.Button();
            this.button_FPS = new System.Windows.Forms.Button();
            this.button_Dynamic_Range = new System.Windows.Forms.Button();
            this.button_Adv_Setting = new System.Windows.Forms.Button();
            this.button_GrayMap = new System.Windows.Forms.Button();
            this.button_Freeze_Timer = new System.Windows.Forms.Button();
            this.button_C_frame_rate = new System.Windows.Forms.Button();
            this.button_C_Persist_Coef = new System.Windows.Forms.Button();
            this.button_C_Kernel2Size = new System.Windows.Forms.Button();
            this.button_Set_Channel = new System.Windows.Forms.Button();
            this.button_Mirror = new System.Windows.Forms.Button();
            this.button_Mirror_Up_Down = new System.Windows.Forms.Button();
            this.button_Persistence = new System.Windows.Forms.Button();
            this.button_Voltage = new System.Windows.Forms.Button();
            this.button_m_prf = new System.Windows.Forms.Button();
            this.button_Color_PRF = new System.Windows.Forms.Button();
            this.button_Color_Gain = new System.Windows.Forms.Button();
            this.button_Color_Wall_Filter = new System.Windows.Forms.Button();
            this.button_Color_Threshold = new System.Windows.Forms.Button();
            this.button_PW_Angle = new System.Windows.Forms.Button();
            this.button_PW_Baseline = new System.Windows.Forms.Button();
            this.button_PW_Sweep_Speed = new System.Windows.Forms.Button();
            this.button_PW_Reverse = new System.Windows.Forms.Button();
            this.button_PW_Gate = new System.Windows.Forms.Button();
            this.button_PW_PRF = new System.Windows.Forms.Button();
            this.button_PW_Gain = new System.Windows.Forms.Button();
            this.button_PW_Wall_Filter = new System.Windows.Forms.Button();
            this.button_PW_Auto_Envelope = new System.Windows.Forms.Button();
            this.button_PW_Auto_Measure = new System.Windows.Forms.Button();
            this.button_Steering_Angle = new System.Windows.Forms.Button();
            this.button_RegRW = new System.Windows.Forms.Button();
            this.button_lineDensity = new System.Windows.Forms.Button();
            this.button_invert = new System.Windows.Forms.Button();
            this.button_DPD = new System.Windows.Forms.Button();
            this.flowLayoutPanel_Right_Panel = new System.Windows.Forms.FlowLayoutPanel();
            this.label_RP_ProbeType_Title = new System.Windows.Forms.Label();
            this.label_RP_ProbeType = new System.Windows.Forms.Label();
            this.label_RP_Curr_Preset_Title = new System.Windows.Forms.Label();
            this.label_RP_Curr_Preset = new System.Windows.Forms.Label();
            this.label_RP_Depth_Title = new System.Windows.Forms.Label();
            this.label_RP_Depth = new System.Windows.Forms.Label();
            this.label_RP_Gain_Title = new System.Windows.Forms.Label();
            this.label_RP_Gain = new System.Windows.Forms.Label();
            this.label_RP_Freq_Title = new System.Windows.Forms.Label();
            this.label_RP_Freq = new System.Windows.Forms.Label();
            this.label_RP_MHz = new System.Windows.Forms.Label();
            this.label_RP_Dynamic_Range_Title = new System.Windows.Forms.Label();
            this.label_RP_Dynamic_Range = new System.Windows.Forms.Label();
            this.label_RP_GrayMap_Title = new System.Windows.Forms.Label();
            this.label_RP_GrayMap = new System.Windows.Forms.Label();
            this.label_RP_Voltage_Title = new System.Windows.Forms.Label();
            this.label_RP_Voltage = new System.Windows.Forms.Label();
            this.label_RP_MI_Title = new System.Windows.Forms.Label();
            this.label_RP_MI = new System.Windows.Forms.Label();
            this.label_RP_TI_Title = new System.Windows.Forms.Label();
            this.label_RP_TI = new System.Windows.Forms.Label();
            this.label_RP_blank = new System.Windows.Forms.Label();
            this.label_RP_HR = new System.Windows.Forms.Label();
            this.label_RP_PSV = new System.Windows.Forms.Label();
            this.label_RP_EDV = new System.Windows.Forms.Label();
            this.label_RP_PI = new System.Windows.Forms.Label();
            this.label_RP_RI = new System.Windows.Forms.Label();
            this.label_RP_VTI = new System.Windows.Forms.Label();
            this.label_RP_TAV_MAX = new System.Windows.Forms.Label();
            this.label_RP_SB = new System.Windows.Forms.Label();
            this.label_RP_SD = new System.Windows.Forms.Label();
            this.label_RP_ACCL = new System.Windows.Forms.Label();
            this.label_RP_ACCT = new System.Windows.Forms.Label();
            this.label_RP_VFM = new System.Windows.Forms.Label();
            this.label_RP_VFM_Max = new System.Windows.Forms.Label();
            this.label_RP_Diam = new System.Windows.Forms.Label();
            this.label_RP_blank2 = new System.Windows.Forms.Label();
            this.comboBox_depth = new System.Windows.Forms.ComboBox();
            this.pictureBox_loading = new System.Windows.Forms.PictureBox();
            this.toastLabel = new ToastLabel();
            this.timer_loop = new System.Windows.Forms.Timer(this.components);
            this.timer_loop_1s = new System.Windows.Forms.Timer(this.components);
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.timer_Delay_no_close = new System.Windows.Forms.Timer(this.components);
            this.timer_toast = new System.Windows.Forms.Timer(this.components);
            this.timer_toast_live = new System.Windows.Forms.Timer(this.components);
            this.timer_PW_Measure = new System.Windows.Forms.Timer(this.components);
            this.timer_PW_gate_moving = new System.Windows.Forms.Timer(this.components);
            this.timer_eng_mode = new System.Windows.Forms.Timer(this.components);
            this.timer_Gsensor_freeze = new System.Windows.Forms.Timer(this.components);
            this.timer_hook_mouse = new System.Windows.Forms.Timer(this.components);
            this.timer_fps = new System.Windows.Forms.Timer(this.components);
            this.timer_inference = new System.Windows.Forms.Timer(this.components);
            this.timer_start_videoRecording_animation = new System.Windows.Forms.Timer(this.components);
            this.timer_show_video_record_animation = new System.Windows.Forms.Timer(this.components);
            this.timer_WiFi_Strength = new System.Windows.Forms.Timer(this.components);
            this.panel_top_bar.SuspendLayout();
            this.panel_zoom.SuspendLayout();
            this.panel_Modes.SuspendLayout();
            this.flowLayoutPanel_Controls.SuspendLayout();
            this.flowLayoutPanel_Right_Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_top_bar
            // 
            this.panel_top_bar.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.panel_top_bar.Location = new System.Drawing.Point(0, 0);
            this.panel_top_bar.Size = new System.Drawing.Size(1920, 90);
            this.panel_top_bar.Name = "panel_top_bar";
            this.panel_top_bar.Controls.Add(this.pictureBox_icon_menu);
            this.panel_top_bar.Controls.Add(this.label_MRN_Top_Title);
            this.panel_top_bar.Controls.Add(this.pictureBox_split_screen);
            this.panel_top_bar.Controls.Add(this.pictureBox_CenterLine);
            this.panel_top_bar.Controls.Add(this.pictureBox_screenShot);
            this.panel_top_bar.Controls.Add(this.pictureBox_video_record);
            this.panel_top_bar.Controls.Add(this.pictureBox_printer);
            this.panel_top_bar.Controls.Add(this.pictureBox_bladder_meas);
            this.panel_top_bar.Controls.Add(this.pictureBox_IQscan);
            this.panel_top_bar.Controls.Add(this.panel_zoom);
            this.panel_top_bar.Controls.Add(this.label_socketPort);
            this.panel_top_bar.Controls.Add(this.label_WiFi_Channel);
            this.panel_top_bar.Controls.Add(this.label_fps);
            this.panel_top_bar.Controls.Add(this.label_temperature);
            this.panel_top_bar.Controls.Add(this.pictureBox_cast);
            this.panel_top_bar.Controls.Add(this.pictureBox_Temperature);
            this.panel_top_bar.Controls.Add(this.pictureBox_WiFi);
            this.panel_top_bar.Controls.Add(this.pictureBox_Battery);
            this.panel_top_bar.Controls.Add(this.label_battery_level);
            this.panel_top_bar.Controls.Add(this.label_end_exam);
            this.panel_top_bar.Controls.Add(this.pictureBox_Green_Line);
            // 
            // pictureBox_icon_menu
            // 
            this.pictureBox_icon_menu.BackgroundImage = global::Ultrasound.Properties.Resources.icon_menu;
            this.pictureBox_icon_menu.Location = new System.Drawing.Point(15, 15);
            this.pictureBox_icon_menu.Size = new System.Drawing.Size(60, 60);
            this.pictureBox_icon_menu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_icon_menu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_icon_menu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_icon_menu.TabStop = false;
            this.pictureBox_icon_menu.Name = "pictureBox_icon_menu";
            this.pictureBox_icon_menu.Click += new System.EventHandler(this.pictureBox_icon_menu_Click);
            // 
            // label_MRN_Top_Title
            // 
            this.label_MRN_Top_Title.AutoSize = false;
            this.label_MRN_Top_Title.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_MRN_Top_Title.ForeColor = System.Drawing.Color.White;
            this.label_MRN_Top_Title.Location = new System.Drawing.Point(90, 25);
            this.label_MRN_Top_Title.Size = new System.Drawing.Size(450, 40);
            this.label_MRN_Top_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_MRN_Top_Title.Name = "label_MRN_Top_Title";
            // 
            // pictureBox_split_screen
            // 
            this.pictureBox_split_screen.BackgroundImage = global::Ultrasound.Properties.Resources.icon___Dual;
            this.pictureBox_split_screen.Location = new System.Drawing.Point(560, 17);
            this.pictureBox_split_screen.Size = new System.Drawing.Size(56, 56);
            this.pictureBox_split_screen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_split_screen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_split_screen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_split_screen.TabStop = false;
            this.pictureBox_split_screen.Name = "pictureBox_split_screen";
            this.pictureBox_split_screen.Click += new System.EventHandler(this.pictureBox_split_screen_Click);
            // 
            // pictureBox_CenterLine
            // 
            this.pictureBox_CenterLine.BackgroundImage = global::Ultrasound.Properties.Resources.center_line;
            this.pictureBox_CenterLine.Location = new System.Drawing.Point(620, 17);
            this.pictureBox_CenterLine.Size = new System.Drawing.Size(56, 56);
            this.pictureBox_CenterLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_CenterLine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_CenterLine.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_CenterLine.TabStop = false;
            this.pictureBox_CenterLine.Name = "pictureBox_CenterLine";
            this.pictureBox_CenterLine.Click += new System.EventHandler(this.pictureBox_CenterLine_Click);
            // 
            // pictureBox_screenShot
            // 
            this.pictureBox_screenShot.BackgroundImage = global::Ultrasound.Properties.Resources.btn_screenshot;
            this.pictureBox_screenShot.Location = new System.Drawing.Point(680, 17);
            this.pictureBox_screenShot.Size = new System.Drawing.Size(56, 56);
            this.pictureBox_screenShot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_screenShot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_screenShot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_screenShot.TabStop = false;
            this.pictureBox_screenShot.Name = "pictureBox_screenShot";
            this.pictureBox_screenShot.Click += new System.EventHandler(this.pictureBox_screenShot_Click);
            // 
            // pictureBox_video_record
            // 
            this.pictureBox_video_record.Location = new System.Drawing.Point(740, 17);
            this.pictureBox_video_record.Size = new System.Drawing.Size(56, 56);
            this.pictureBox_video_record.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_video_record.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_video_record.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_video_record.TabStop = false;
            this.pictureBox_video_record.Image = global::Ultrasound.Properties.Resources.record_normal;
            this.pictureBox_video_record.Name = "pictureBox_video_record";
            this.pictureBox_video_record.Click += new System.EventHandler(this.pictureBox_video_record_Click);
            // 
            // pictureBox_printer
            // 
            this.pictureBox_printer.BackgroundImage = global::Ultrasound.Properties.Resources.icon_print_btn;
            this.pictureBox_printer.Location = new System.Drawing.Point(800, 17);
            this.pictureBox_printer.Size = new System.Drawing.Size(56, 56);
            this.pictureBox_printer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_printer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_printer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_printer.TabStop = false;
            this.pictureBox_printer.Name = "pictureBox_printer";
            this.pictureBox_printer.Click += new System.EventHandler(this.pictureBox_printer_Click);
            // 
            // pictureBox_bladder_meas
            // 
            this.pictureBox_bladder_meas.BackgroundImage = global::Ultrasound.Properties.Resources.btn_screenshotForBladder1_0;
            this.pictureBox_bladder_meas.Location = new System.Drawing.Point(860, 17);
            this.pictureBox_bladder_meas.Size = new System.Drawing.Size(56, 56);
            this.pictureBox_bladder_meas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_bladder_meas.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_bladder_meas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_bladder_meas.TabStop = false;
            this.pictureBox_bladder_meas.Name = "pictureBox_bladder_meas";
            this.pictureBox_bladder_meas.Click += new System.EventHandler(this.pictureBox_bladder_meas_Click);
            // 
            // pictureBox_IQscan
            // 
            this.pictureBox_IQscan.Location = new System.Drawing.Point(920, 17);
            this.pictureBox_IQscan.Size = new System.Drawing.Size(56, 56);
            this.pictureBox_IQscan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_IQscan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_IQscan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_IQscan.TabStop = false;
            this.pictureBox_IQscan.Name = "pictureBox_IQscan";
            this.pictureBox_IQscan.Click += new System.EventHandler(this.pictureBox_IQscan_Click);
            // 
            // panel_zoom
            // 
            this.panel_zoom.Location = new System.Drawing.Point(990, 15);
            this.panel_zoom.Size = new System.Drawing.Size(320, 60);
            this.panel_zoom.Name = "panel_zoom";
            this.panel_zoom.Controls.Add(this.pictureBox_zoom_out);
            this.panel_zoom.Controls.Add(this.trackBar_zoom);
            this.panel_zoom.Controls.Add(this.pictureBox_zoom_in);
            // 
            // pictureBox_zoom_out
            // 
            this.pictureBox_zoom_out.BackgroundImage = global::Ultrasound.Properties.Resources.Zoom_Out;
            this.pictureBox_zoom_out.Location = new System.Drawing.Point(0, 5);
            this.pictureBox_zoom_out.Size = new System.Drawing.Size(50, 50);
            this.pictureBox_zoom_out.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_zoom_out.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_zoom_out.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_zoom_out.TabStop = false;
            this.pictureBox_zoom_out.Name = "pictureBox_zoom_out";
            // 
            // trackBar_zoom
            // 
            this.trackBar_zoom.AutoSize = false;
            this.trackBar_zoom.Location = new System.Drawing.Point(55, 5);
            this.trackBar_zoom.Size = new System.Drawing.Size(210, 45);
            this.trackBar_zoom.Maximum = 100;
            this.trackBar_zoom.TickFrequency = 10;
            this.trackBar_zoom.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_zoom.Name = "trackBar_zoom";
            this.trackBar_zoom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar_zoom_MouseDown);
            this.trackBar_zoom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar_zoom_MouseUp);
            this.trackBar_zoom.Scroll += new System.EventHandler(this.trackBar_zoom_Scroll);
            // 
            // pictureBox_zoom_in
            // 
            this.pictureBox_zoom_in.BackgroundImage = global::Ultrasound.Properties.Resources.Zoom_In;
            this.pictureBox_zoom_in.Location = new System.Drawing.Point(270, 5);
            this.pictureBox_zoom_in.Size = new System.Drawing.Size(50, 50);
            this.pictureBox_zoom_in.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_zoom_in.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_zoom_in.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_zoom_in.TabStop = false;
            this.pictureBox_zoom_in.Name = "pictureBox_zoom_in";
            // 
            // label_socketPort
            // 
            this.label_socketPort.AutoSize = false;
            this.label_socketPort.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_socketPort.ForeColor = System.Drawing.Color.White;
            this.label_socketPort.Location = new System.Drawing.Point(1028, 25);
            this.label_socketPort.Size = new System.Drawing.Size(100, 40);
            this.label_socketPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_socketPort.Name = "label_socketPort";
            // 
            // label_WiFi_Channel
            // 
            this.label_WiFi_Channel.AutoSize = false;
            this.label_WiFi_Channel.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_WiFi_Channel.ForeColor = System.Drawing.Color.White;
            this.label_WiFi_Channel.Location = new System.Drawing.Point(1128, 25);
            this.label_WiFi_Channel.Size = new System.Drawing.Size(100, 40);
            this.label_WiFi_Channel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_WiFi_Channel.Name = "label_WiFi_Channel";
            // 
            // label_fps
            // 
            this.label_fps.AutoSize = false;
            this.label_fps.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_fps.ForeColor = System.Drawing.Color.White;
            this.label_fps.Location = new System.Drawing.Point(1228, 25);
            this.label_fps.Size = new System.Drawing.Size(100, 40);
            this.label_fps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_fps.Name = "label_fps";
            // 
            // label_temperature
            // 
            this.label_temperature.AutoSize = false;
            this.label_temperature.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_temperature.ForeColor = System.Drawing.Color.White;
            this.label_temperature.Location = new System.Drawing.Point(1328, 25);
            this.label_temperature.Size = new System.Drawing.Size(80, 40);
            this.label_temperature.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_temperature.Name = "label_temperature";
            // 
            // pictureBox_cast
            // 
            this.pictureBox_cast.BackgroundImage = global::Ultrasound.Properties.Resources.icon_cast_idle;
            this.pictureBox_cast.Location = new System.Drawing.Point(1408, 15);
            this.pictureBox_cast.Size = new System.Drawing.Size(60, 60);
            this.pictureBox_cast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_cast.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_cast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_cast.TabStop = false;
            this.pictureBox_cast.Name = "pictureBox_cast";
            this.pictureBox_cast.Click += new System.EventHandler(this.pictureBox_cast_Click);
            // 
            // pictureBox_Temperature
            // 
            this.pictureBox_Temperature.BackgroundImage = global::Ultrasound.Properties.Resources.temp_low;
            this.pictureBox_Temperature.Location = new System.Drawing.Point(1468, 15);
            this.pictureBox_Temperature.Size = new System.Drawing.Size(60, 60);
            this.pictureBox_Temperature.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_Temperature.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_Temperature.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_Temperature.TabStop = false;
            this.pictureBox_Temperature.Name = "pictureBox_Temperature";
            // 
            // pictureBox_WiFi
            // 
            this.pictureBox_WiFi.BackgroundImage = global::Ultrasound.Properties.Resources.signal5_64x64;
            this.pictureBox_WiFi.Location = new System.Drawing.Point(1528, 15);
            this.pictureBox_WiFi.Size = new System.Drawing.Size(60, 60);
            this.pictureBox_WiFi.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_WiFi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_WiFi.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_WiFi.TabStop = false;
            this.pictureBox_WiFi.Name = "pictureBox_WiFi";
            // 
            // pictureBox_Battery
            // 
            this.pictureBox_Battery.BackgroundImage = global::Ultrasound.Properties.Resources.icon_battery_75;
            this.pictureBox_Battery.Location = new System.Drawing.Point(1588, 15);
            this.pictureBox_Battery.Size = new System.Drawing.Size(60, 60);
            this.pictureBox_Battery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_Battery.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_Battery.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_Battery.TabStop = false;
            this.pictureBox_Battery.Name = "pictureBox_Battery";
            // 
            // label_battery_level
            // 
            this.label_battery_level.AutoSize = false;
            this.label_battery_level.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_battery_level.ForeColor = System.Drawing.Color.White;
            this.label_battery_level.Location = new System.Drawing.Point(1648, 25);
            this.label_battery_level.Size = new System.Drawing.Size(80, 40);
            this.label_battery_level.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_battery_level.Name = "label_battery_level";
            // 
            // label_end_exam
            // 
            this.label_end_exam.AutoSize = false;
            this.label_end_exam.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_end_exam.ForeColor = System.Drawing.Color.White;
            this.label_end_exam.Location = new System.Drawing.Point(1728, 25);
            this.label_end_exam.Size = new System.Drawing.Size(192, 40);
            this.label_end_exam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_end_exam.Text = Ultrasound.Properties.Resources.end_exam;
            this.label_end_exam.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_end_exam.Name = "label_end_exam";
            this.label_end_exam.Click += new System.EventHandler(this.label_end_exam_Click);
            // 
            // pictureBox_Green_Line
            // 
            this.pictureBox_Green_Line.BackColor = System.Drawing.Color.FromArgb(0, 255, 0);
            this.pictureBox_Green_Line.Location = new System.Drawing.Point(0, 87);
            this.pictureBox_Green_Line.Size = new System.Drawing.Size(1920, 3);
            this.pictureBox_Green_Line.TabStop = false;
            this.pictureBox_Green_Line.Name = "pictureBox_Green_Line";
            // 
            // panel_Modes
            // 
            this.panel_Modes.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.panel_Modes.Location = new System.Drawing.Point(0, 90);
            this.panel_Modes.Size = new System.Drawing.Size(240, 950);
            this.panel_Modes.Name = "panel_Modes";
            this.panel_Modes.Controls.Add(this.button_Freeze);
            this.panel_Modes.Controls.Add(this.button_B);
            this.panel_Modes.Controls.Add(this.button_CF);
            this.panel_Modes.Controls.Add(this.button_M);
            this.panel_Modes.Controls.Add(this.button_PW);
            this.panel_Modes.Controls.Add(this.button_PD);
            this.panel_Modes.Controls.Add(this.button_invalid);
            // 
            // button_Freeze
            // 
            this.button_Freeze.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Freeze.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Freeze.Font = new System.Drawing.Font("微軟正黑體", 28F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Freeze.ForeColor = System.Drawing.Color.White;
            this.button_Freeze.Location = new System.Drawing.Point(15, 15);
            this.button_Freeze.Size = new System.Drawing.Size(210, 70);
            this.button_Freeze.UseVisualStyleBackColor = false;
            this.button_Freeze.Text = Ultrasound.Properties.Resources.freeze;
            this.button_Freeze.Name = "button_Freeze";
            this.button_Freeze.Click += new System.EventHandler(this.button_Freeze_Click);
            // 
            // button_B
            // 
            this.button_B.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_B.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_B.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_B.ForeColor = System.Drawing.Color.White;
            this.button_B.Location = new System.Drawing.Point(15, 101);
            this.button_B.Size = new System.Drawing.Size(60, 70);
            this.button_B.UseVisualStyleBackColor = false;
            this.button_B.Text = Ultrasound.Properties.Resources.mode_b;
            this.button_B.Name = "button_B";
            this.button_B.Click += new System.EventHandler(this.button_B_Click);
            // 
            // button_CF
            // 
            this.button_CF.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_CF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_CF.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_CF.ForeColor = System.Drawing.Color.White;
            this.button_CF.Location = new System.Drawing.Point(90, 101);
            this.button_CF.Size = new System.Drawing.Size(60, 70);
            this.button_CF.UseVisualStyleBackColor = false;
            this.button_CF.Text = Ultrasound.Properties.Resources.mode_c;
            this.button_CF.Name = "button_CF";
            this.button_CF.Click += new System.EventHandler(this.button_CF_Click);
            // 
            // button_M
            // 
            this.button_M.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_M.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_M.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_M.ForeColor = System.Drawing.Color.White;
            this.button_M.Location = new System.Drawing.Point(165, 101);
            this.button_M.Size = new System.Drawing.Size(60, 70);
            this.button_M.UseVisualStyleBackColor = false;
            this.button_M.Text = Ultrasound.Properties.Resources.mode_m;
            this.button_M.Name = "button_M";
            this.button_M.Click += new System.EventHandler(this.button_M_Click);
            // 
            // button_PW
            // 
            this.button_PW.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_PW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PW.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_PW.ForeColor = System.Drawing.Color.White;
            this.button_PW.Location = new System.Drawing.Point(15, 183);
            this.button_PW.Size = new System.Drawing.Size(95, 70);
            this.button_PW.UseVisualStyleBackColor = false;
            this.button_PW.Text = Ultrasound.Properties.Resources.mode_pw;
            this.button_PW.Name = "button_PW";
            this.button_PW.Click += new System.EventHandler(this.button_PW_Click);
            // 
            // button_PD
            // 
            this.button_PD.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_PD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PD.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_PD.ForeColor = System.Drawing.Color.White;
            this.button_PD.Location = new System.Drawing.Point(130, 183);
            this.button_PD.Size = new System.Drawing.Size(95, 70);
            this.button_PD.UseVisualStyleBackColor = false;
            this.button_PD.Text = Ultrasound.Properties.Resources.mode_power_doppler;
            this.button_PD.Name = "button_PD";
            this.button_PD.Click += new System.EventHandler(this.button_PD_Click);
            // 
            // button_invalid
            // 
            this.button_invalid.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_invalid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_invalid.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_invalid.ForeColor = System.Drawing.Color.White;
            this.button_invalid.Location = new System.Drawing.Point(-1000, -1000);
            this.button_invalid.Size = new System.Drawing.Size(1, 1);
            this.button_invalid.UseVisualStyleBackColor = false;
            this.button_invalid.Name = "button_invalid";
            this.button_invalid.Click += new System.EventHandler(this.button_invalid_Click);
            // 
            // flowLayoutPanel_Controls
            // 
            this.flowLayoutPanel_Controls.AutoScroll = true;
            this.flowLayoutPanel_Controls.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.flowLayoutPanel_Controls.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel_Controls.Location = new System.Drawing.Point(0, 358);
            this.flowLayoutPanel_Controls.Size = new System.Drawing.Size(240, 682);
            this.flowLayoutPanel_Controls.WrapContents = false;
            this.flowLayoutPanel_Controls.Name = "flowLayoutPanel_Controls";
            this.flowLayoutPanel_Controls.Controls.Add(this.button_THI);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_TDI);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Elastography);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Elastography_Sensitivity);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Elastography_Opacity);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Elastography_Inverse);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Spatial_Compd);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_View_Extension);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_multifocus);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_multifocus_depth);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Needle_Enhance);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Needle_Angle);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Needle_Gain);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Freq);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Gain);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Enhance);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_FPS);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Dynamic_Range);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Adv_Setting);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_GrayMap);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Freeze_Timer);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_C_frame_rate);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_C_Persist_Coef);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_C_Kernel2Size);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Set_Channel);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Mirror);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Mirror_Up_Down);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Persistence);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Voltage);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_m_prf);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Color_PRF);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Color_Gain);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Color_Wall_Filter);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Color_Threshold);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_PW_Angle);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_PW_Baseline);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_PW_Sweep_Speed);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_PW_Reverse);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_PW_Gate);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_PW_PRF);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_PW_Gain);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_PW_Wall_Filter);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_PW_Auto_Envelope);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_PW_Auto_Measure);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_Steering_Angle);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_RegRW);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_lineDensity);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_invert);
            this.flowLayoutPanel_Controls.Controls.Add(this.button_DPD);
            // 
            // button_THI
            // 
            this.button_THI.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_THI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_THI.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_THI.ForeColor = System.Drawing.Color.White;
            this.button_THI.Location = new System.Drawing.Point(3, 3);
            this.button_THI.Size = new System.Drawing.Size(210, 56);
            this.button_THI.UseVisualStyleBackColor = false;
            this.button_THI.Text = Ultrasound.Properties.Resources.b_thi_status_off;
            this.button_THI.Name = "button_THI";
            this.button_THI.Click += new System.EventHandler(this.button_THI_Click);
            // 
            // button_TDI
            // 
            this.button_TDI.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_TDI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_TDI.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_TDI.ForeColor = System.Drawing.Color.White;
            this.button_TDI.Location = new System.Drawing.Point(3, 3);
            this.button_TDI.Size = new System.Drawing.Size(210, 56);
            this.button_TDI.UseVisualStyleBackColor = false;
            this.button_TDI.Text = Ultrasound.Properties.Resources.b_td;
            this.button_TDI.Name = "button_TDI";
            this.button_TDI.Click += new System.EventHandler(this.button_TDI_Click);
            // 
            // button_Elastography
            // 
            this.button_Elastography.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Elastography.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Elastography.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Elastography.ForeColor = System.Drawing.Color.White;
            this.button_Elastography.Location = new System.Drawing.Point(3, 3);
            this.button_Elastography.Size = new System.Drawing.Size(210, 56);
            this.button_Elastography.UseVisualStyleBackColor = false;
            this.button_Elastography.Text = Ultrasound.Properties.Resources.b_elastography;
            this.button_Elastography.Name = "button_Elastography";
            this.button_Elastography.Click += new System.EventHandler(this.button_Elastography_Click);
            // 
            // button_Elastography_Sensitivity
            // 
            this.button_Elastography_Sensitivity.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Elastography_Sensitivity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Elastography_Sensitivity.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Elastography_Sensitivity.ForeColor = System.Drawing.Color.White;
            this.button_Elastography_Sensitivity.Location = new System.Drawing.Point(3, 3);
            this.button_Elastography_Sensitivity.Size = new System.Drawing.Size(210, 56);
            this.button_Elastography_Sensitivity.UseVisualStyleBackColor = false;
            this.button_Elastography_Sensitivity.Text = Ultrasound.Properties.Resources.b_elastography_sensitivity;
            this.button_Elastography_Sensitivity.Name = "button_Elastography_Sensitivity";
            this.button_Elastography_Sensitivity.Click += new System.EventHandler(this.button_Elastography_Sensitivity_Click);
            // 
            // button_Elastography_Opacity
            // 
            this.button_Elastography_Opacity.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Elastography_Opacity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Elastography_Opacity.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Elastography_Opacity.ForeColor = System.Drawing.Color.White;
            this.button_Elastography_Opacity.Location = new System.Drawing.Point(3, 3);
            this.button_Elastography_Opacity.Size = new System.Drawing.Size(210, 56);
            this.button_Elastography_Opacity.UseVisualStyleBackColor = false;
            this.button_Elastography_Opacity.Text = Ultrasound.Properties.Resources.b_elastography_opacity;
            this.button_Elastography_Opacity.Name = "button_Elastography_Opacity";
            this.button_Elastography_Opacity.Click += new System.EventHandler(this.button_Elastography_Opacity_Click);
            // 
            // button_Elastography_Inverse
            // 
            this.button_Elastography_Inverse.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Elastography_Inverse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Elastography_Inverse.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Elastography_Inverse.ForeColor = System.Drawing.Color.White;
            this.button_Elastography_Inverse.Location = new System.Drawing.Point(3, 3);
            this.button_Elastography_Inverse.Size = new System.Drawing.Size(210, 56);
            this.button_Elastography_Inverse.UseVisualStyleBackColor = false;
            this.button_Elastography_Inverse.Text = Ultrasound.Properties.Resources.b_elastography_inverse;
            this.button_Elastography_Inverse.Name = "button_Elastography_Inverse";
            this.button_Elastography_Inverse.Click += new System.EventHandler(this.button_Elastography_Inverse_Click);
            // 
            // button_Spatial_Compd
            // 
            this.button_Spatial_Compd.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Spatial_Compd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Spatial_Compd.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Spatial_Compd.ForeColor = System.Drawing.Color.White;
            this.button_Spatial_Compd.Location = new System.Drawing.Point(3, 3);
            this.button_Spatial_Compd.Size = new System.Drawing.Size(210, 56);
            this.button_Spatial_Compd.UseVisualStyleBackColor = false;
            this.button_Spatial_Compd.Text = Ultrasound.Properties.Resources.sp_compounding;
            this.button_Spatial_Compd.Name = "button_Spatial_Compd";
            this.button_Spatial_Compd.Click += new System.EventHandler(this.button_Spatial_Compd_Click);
            // 
            // button_View_Extension
            // 
            this.button_View_Extension.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_View_Extension.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_View_Extension.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_View_Extension.ForeColor = System.Drawing.Color.White;
            this.button_View_Extension.Location = new System.Drawing.Point(3, 3);
            this.button_View_Extension.Size = new System.Drawing.Size(210, 56);
            this.button_View_Extension.UseVisualStyleBackColor = false;
            this.button_View_Extension.Text = Ultrasound.Properties.Resources.view_extension;
            this.button_View_Extension.Name = "button_View_Extension";
            this.button_View_Extension.Click += new System.EventHandler(this.button_View_Extension_Click);
            // 
            // button_multifocus
            // 
            this.button_multifocus.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_multifocus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_multifocus.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_multifocus.ForeColor = System.Drawing.Color.White;
            this.button_multifocus.Location = new System.Drawing.Point(3, 3);
            this.button_multifocus.Size = new System.Drawing.Size(210, 56);
            this.button_multifocus.UseVisualStyleBackColor = false;
            this.button_multifocus.Text = Ultrasound.Properties.Resources.b_multi_focus_off;
            this.button_multifocus.Name = "button_multifocus";
            this.button_multifocus.Click += new System.EventHandler(this.button_multifocus_Click);
            // 
            // button_multifocus_depth
            // 
            this.button_multifocus_depth.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_multifocus_depth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_multifocus_depth.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_multifocus_depth.ForeColor = System.Drawing.Color.White;
            this.button_multifocus_depth.Location = new System.Drawing.Point(3, 3);
            this.button_multifocus_depth.Size = new System.Drawing.Size(210, 56);
            this.button_multifocus_depth.UseVisualStyleBackColor = false;
            this.button_multifocus_depth.Text = Ultrasound.Properties.Resources.b_multi_depth_ratio;
            this.button_multifocus_depth.Name = "button_multifocus_depth";
            this.button_multifocus_depth.Click += new System.EventHandler(this.button_multifocus_depth_Click);
            // 
            // button_Needle_Enhance
            // 
            this.button_Needle_Enhance.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Needle_Enhance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Needle_Enhance.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Needle_Enhance.ForeColor = System.Drawing.Color.White;
            this.button_Needle_Enhance.Location = new System.Drawing.Point(3, 3);
            this.button_Needle_Enhance.Size = new System.Drawing.Size(210, 56);
            this.button_Needle_Enhance.UseVisualStyleBackColor = false;
            this.button_Needle_Enhance.Text = Ultrasound.Properties.Resources.b_needle_enhance_off;
            this.button_Needle_Enhance.Name = "button_Needle_Enhance";
            this.button_Needle_Enhance.Click += new System.EventHandler(this.button_Needle_Enhance_Click);
            // 
            // button_Needle_Angle
            // 
            this.button_Needle_Angle.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Needle_Angle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Needle_Angle.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Needle_Angle.ForeColor = System.Drawing.Color.White;
            this.button_Needle_Angle.Location = new System.Drawing.Point(3, 3);
            this.button_Needle_Angle.Size = new System.Drawing.Size(210, 56);
            this.button_Needle_Angle.UseVisualStyleBackColor = false;
            this.button_Needle_Angle.Text = Ultrasound.Properties.Resources.b_needle_angle;
            this.button_Needle_Angle.Name = "button_Needle_Angle";
            this.button_Needle_Angle.Click += new System.EventHandler(this.button_Needle_Angle_Click);
            // 
            // button_Needle_Gain
            // 
            this.button_Needle_Gain.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Needle_Gain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Needle_Gain.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Needle_Gain.ForeColor = System.Drawing.Color.White;
            this.button_Needle_Gain.Location = new System.Drawing.Point(3, 3);
            this.button_Needle_Gain.Size = new System.Drawing.Size(210, 56);
            this.button_Needle_Gain.UseVisualStyleBackColor = false;
            this.button_Needle_Gain.Text = Ultrasound.Properties.Resources.b_needle_gain;
            this.button_Needle_Gain.Name = "button_Needle_Gain";
            this.button_Needle_Gain.Click += new System.EventHandler(this.button_Needle_Gain_Click);
            // 
            // button_Freq
            // 
            this.button_Freq.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Freq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Freq.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Freq.ForeColor = System.Drawing.Color.White;
            this.button_Freq.Location = new System.Drawing.Point(3, 3);
            this.button_Freq.Size = new System.Drawing.Size(210, 56);
            this.button_Freq.UseVisualStyleBackColor = false;
            this.button_Freq.Text = Ultrasound.Properties.Resources.freq;
            this.button_Freq.Name = "button_Freq";
            this.button_Freq.Click += new System.EventHandler(this.button_Freq_Click);
            // 
            // button_Gain
            // 
            this.button_Gain.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Gain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Gain.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Gain.ForeColor = System.Drawing.Color.White;
            this.button_Gain.Location = new System.Drawing.Point(3, 3);
            this.button_Gain.Size = new System.Drawing.Size(210, 56);
            this.button_Gain.UseVisualStyleBackColor = false;
            this.button_Gain.Text = Ultrasound.Properties.Resources.gain;
            this.button_Gain.Name = "button_Gain";
            this.button_Gain.Click += new System.EventHandler(this.button_Gain_Click);
            // 
            // button_Enhance
            // 
            this.button_Enhance.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Enhance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Enhance.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Enhance.ForeColor = System.Drawing.Color.White;
            this.button_Enhance.Location = new System.Drawing.Point(3, 3);
            this.button_Enhance.Size = new System.Drawing.Size(210, 56);
            this.button_Enhance.UseVisualStyleBackColor = false;
            this.button_Enhance.Text = Ultrasound.Properties.Resources.enhance;
            this.button_Enhance.Name = "button_Enhance";
            this.button_Enhance.Click += new System.EventHandler(this.button_Enhance_Click);
            // 
            // button_FPS
            // 
            this.button_FPS.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_FPS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_FPS.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_FPS.ForeColor = System.Drawing.Color.White;
            this.button_FPS.Location = new System.Drawing.Point(3, 3);
            this.button_FPS.Size = new System.Drawing.Size(210, 56);
            this.button_FPS.UseVisualStyleBackColor = false;
            this.button_FPS.Text = Ultrasound.Properties.Resources.b_frame_rate;
            this.button_FPS.Name = "button_FPS";
            this.button_FPS.Click += new System.EventHandler(this.button_FPS_Click);
            // 
            // button_Dynamic_Range
            // 
            this.button_Dynamic_Range.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Dynamic_Range.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Dynamic_Range.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Dynamic_Range.ForeColor = System.Drawing.Color.White;
            this.button_Dynamic_Range.Location = new System.Drawing.Point(3, 3);
            this.button_Dynamic_Range.Size = new System.Drawing.Size(210, 56);
            this.button_Dynamic_Range.UseVisualStyleBackColor = false;
            this.button_Dynamic_Range.Text = Ultrasound.Properties.Resources.dr;
            this.button_Dynamic_Range.Name = "button_Dynamic_Range";
            this.button_Dynamic_Range.Click += new System.EventHandler(this.button_Dynamic_Range_Click);
            // 
            // button_Adv_Setting
            // 
            this.button_Adv_Setting.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Adv_Setting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Adv_Setting.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Adv_Setting.ForeColor = System.Drawing.Color.White;
            this.button_Adv_Setting.Location = new System.Drawing.Point(3, 3);
            this.button_Adv_Setting.Size = new System.Drawing.Size(210, 56);
            this.button_Adv_Setting.UseVisualStyleBackColor = false;
            this.button_Adv_Setting.Text = Ultrasound.Properties.Resources.adv_setting;
            this.button_Adv_Setting.Name = "button_Adv_Setting";
            this.button_Adv_Setting.Click += new System.EventHandler(this.button_Adv_Setting_Click);
            // 
            // button_GrayMap
            // 
            this.button_GrayMap.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_GrayMap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_GrayMap.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_GrayMap.ForeColor = System.Drawing.Color.White;
            this.button_GrayMap.Location = new System.Drawing.Point(3, 3);
            this.button_GrayMap.Size = new System.Drawing.Size(210, 56);
            this.button_GrayMap.UseVisualStyleBackColor = false;
            this.button_GrayMap.Text = Ultrasound.Properties.Resources.gray_map;
            this.button_GrayMap.Name = "button_GrayMap";
            this.button_GrayMap.Click += new System.EventHandler(this.button_GrayMap_Click);
            // 
            // button_Freeze_Timer
            // 
            this.button_Freeze_Timer.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Freeze_Timer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Freeze_Timer.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Freeze_Timer.ForeColor = System.Drawing.Color.White;
            this.button_Freeze_Timer.Location = new System.Drawing.Point(3, 3);
            this.button_Freeze_Timer.Size = new System.Drawing.Size(210, 56);
            this.button_Freeze_Timer.UseVisualStyleBackColor = false;
            this.button_Freeze_Timer.Text = Ultrasound.Properties.Resources.freeze_timer;
            this.button_Freeze_Timer.Name = "button_Freeze_Timer";
            this.button_Freeze_Timer.Click += new System.EventHandler(this.button_Freeze_Timer_Click);
            // 
            // button_C_frame_rate
            // 
            this.button_C_frame_rate.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_C_frame_rate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_C_frame_rate.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_C_frame_rate.ForeColor = System.Drawing.Color.White;
            this.button_C_frame_rate.Location = new System.Drawing.Point(3, 3);
            this.button_C_frame_rate.Size = new System.Drawing.Size(210, 56);
            this.button_C_frame_rate.UseVisualStyleBackColor = false;
            this.button_C_frame_rate.Text = Ultrasound.Properties.Resources.c_frame_rate;
            this.button_C_frame_rate.Name = "button_C_frame_rate";
            this.button_C_frame_rate.Click += new System.EventHandler(this.button_C_frame_rate_Click);
            // 
            // button_C_Persist_Coef
            // 
            this.button_C_Persist_Coef.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_C_Persist_Coef.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_C_Persist_Coef.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_C_Persist_Coef.ForeColor = System.Drawing.Color.White;
            this.button_C_Persist_Coef.Location = new System.Drawing.Point(3, 3);
            this.button_C_Persist_Coef.Size = new System.Drawing.Size(210, 56);
            this.button_C_Persist_Coef.UseVisualStyleBackColor = false;
            this.button_C_Persist_Coef.Text = Ultrasound.Properties.Resources.persis;
            this.button_C_Persist_Coef.Name = "button_C_Persist_Coef";
            this.button_C_Persist_Coef.Click += new System.EventHandler(this.button_C_Persist_Coef_Click);
            // 
            // button_C_Kernel2Size
            // 
            this.button_C_Kernel2Size.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_C_Kernel2Size.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_C_Kernel2Size.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_C_Kernel2Size.ForeColor = System.Drawing.Color.White;
            this.button_C_Kernel2Size.Location = new System.Drawing.Point(3, 3);
            this.button_C_Kernel2Size.Size = new System.Drawing.Size(210, 56);
            this.button_C_Kernel2Size.UseVisualStyleBackColor = false;
            this.button_C_Kernel2Size.Text = Ultrasound.Properties.Resources.enhance;
            this.button_C_Kernel2Size.Name = "button_C_Kernel2Size";
            this.button_C_Kernel2Size.Click += new System.EventHandler(this.button_C_Kernel2Size_Click);
            // 
            // button_Set_Channel
            // 
            this.button_Set_Channel.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Set_Channel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Set_Channel.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Set_Channel.ForeColor = System.Drawing.Color.White;
            this.button_Set_Channel.Location = new System.Drawing.Point(3, 3);
            this.button_Set_Channel.Size = new System.Drawing.Size(210, 56);
            this.button_Set_Channel.UseVisualStyleBackColor = false;
            this.button_Set_Channel.Text = Ultrasound.Properties.Resources.set_channel_btn;
            this.button_Set_Channel.Name = "button_Set_Channel";
            this.button_Set_Channel.Click += new System.EventHandler(this.button_Set_Channel_Click);
            // 
            // button_Mirror
            // 
            this.button_Mirror.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Mirror.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Mirror.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Mirror.ForeColor = System.Drawing.Color.White;
            this.button_Mirror.Location = new System.Drawing.Point(3, 3);
            this.button_Mirror.Size = new System.Drawing.Size(210, 56);
            this.button_Mirror.UseVisualStyleBackColor = false;
            this.button_Mirror.Text = Ultrasound.Properties.Resources.mirror;
            this.button_Mirror.Name = "button_Mirror";
            this.button_Mirror.Click += new System.EventHandler(this.button_Mirror_Click);
            // 
            // button_Mirror_Up_Down
            // 
            this.button_Mirror_Up_Down.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Mirror_Up_Down.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Mirror_Up_Down.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Mirror_Up_Down.ForeColor = System.Drawing.Color.White;
            this.button_Mirror_Up_Down.Location = new System.Drawing.Point(3, 3);
            this.button_Mirror_Up_Down.Size = new System.Drawing.Size(210, 56);
            this.button_Mirror_Up_Down.UseVisualStyleBackColor = false;
            this.button_Mirror_Up_Down.Text = Ultrasound.Properties.Resources.mirror_up_down;
            this.button_Mirror_Up_Down.Name = "button_Mirror_Up_Down";
            this.button_Mirror_Up_Down.Click += new System.EventHandler(this.button_Mirror_Up_Down_Click);
            // 
            // button_Persistence
            // 
            this.button_Persistence.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Persistence.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Persistence.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Persistence.ForeColor = System.Drawing.Color.White;
            this.button_Persistence.Location = new System.Drawing.Point(3, 3);
            this.button_Persistence.Size = new System.Drawing.Size(210, 56);
            this.button_Persistence.UseVisualStyleBackColor = false;
            this.button_Persistence.Text = Ultrasound.Properties.Resources.persis;
            this.button_Persistence.Name = "button_Persistence";
            this.button_Persistence.Click += new System.EventHandler(this.button_Persistence_Click);
            // 
            // button_Voltage
            // 
            this.button_Voltage.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Voltage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Voltage.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Voltage.ForeColor = System.Drawing.Color.White;
            this.button_Voltage.Location = new System.Drawing.Point(3, 3);
            this.button_Voltage.Size = new System.Drawing.Size(210, 56);
            this.button_Voltage.UseVisualStyleBackColor = false;
            this.button_Voltage.Text = Ultrasound.Properties.Resources.voltage;
            this.button_Voltage.Name = "button_Voltage";
            this.button_Voltage.Click += new System.EventHandler(this.button_Voltage_Click);
            // 
            // button_m_prf
            // 
            this.button_m_prf.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_m_prf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_m_prf.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_m_prf.ForeColor = System.Drawing.Color.White;
            this.button_m_prf.Location = new System.Drawing.Point(3, 3);
            this.button_m_prf.Size = new System.Drawing.Size(210, 56);
            this.button_m_prf.UseVisualStyleBackColor = false;
            this.button_m_prf.Text = Ultrasound.Properties.Resources.m_prf;
            this.button_m_prf.Name = "button_m_prf";
            this.button_m_prf.Click += new System.EventHandler(this.button_m_prf_Click);
            // 
            // button_Color_PRF
            // 
            this.button_Color_PRF.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Color_PRF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Color_PRF.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Color_PRF.ForeColor = System.Drawing.Color.White;
            this.button_Color_PRF.Location = new System.Drawing.Point(3, 3);
            this.button_Color_PRF.Size = new System.Drawing.Size(210, 56);
            this.button_Color_PRF.UseVisualStyleBackColor = false;
            this.button_Color_PRF.Text = Ultrasound.Properties.Resources.c_prf;
            this.button_Color_PRF.Name = "button_Color_PRF";
            this.button_Color_PRF.Click += new System.EventHandler(this.button_Color_PRF_Click);
            // 
            // button_Color_Gain
            // 
            this.button_Color_Gain.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Color_Gain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Color_Gain.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Color_Gain.ForeColor = System.Drawing.Color.White;
            this.button_Color_Gain.Location = new System.Drawing.Point(3, 3);
            this.button_Color_Gain.Size = new System.Drawing.Size(210, 56);
            this.button_Color_Gain.UseVisualStyleBackColor = false;
            this.button_Color_Gain.Text = Ultrasound.Properties.Resources.c_sensitive;
            this.button_Color_Gain.Name = "button_Color_Gain";
            this.button_Color_Gain.Click += new System.EventHandler(this.button_Color_Gain_Click);
            // 
            // button_Color_Wall_Filter
            // 
            this.button_Color_Wall_Filter.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Color_Wall_Filter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Color_Wall_Filter.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Color_Wall_Filter.ForeColor = System.Drawing.Color.White;
            this.button_Color_Wall_Filter.Location = new System.Drawing.Point(3, 3);
            this.button_Color_Wall_Filter.Size = new System.Drawing.Size(210, 56);
            this.button_Color_Wall_Filter.UseVisualStyleBackColor = false;
            this.button_Color_Wall_Filter.Text = Ultrasound.Properties.Resources.c_wallfilter;
            this.button_Color_Wall_Filter.Name = "button_Color_Wall_Filter";
            this.button_Color_Wall_Filter.Click += new System.EventHandler(this.button_Color_Wall_Filter_Click);
            // 
            // button_Color_Threshold
            // 
            this.button_Color_Threshold.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Color_Threshold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Color_Threshold.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Color_Threshold.ForeColor = System.Drawing.Color.White;
            this.button_Color_Threshold.Location = new System.Drawing.Point(3, 3);
            this.button_Color_Threshold.Size = new System.Drawing.Size(210, 56);
            this.button_Color_Threshold.UseVisualStyleBackColor = false;
            this.button_Color_Threshold.Text = Ultrasound.Properties.Resources.c_noise;
            this.button_Color_Threshold.Name = "button_Color_Threshold";
            this.button_Color_Threshold.Click += new System.EventHandler(this.button_Color_Threshold_Click);
            // 
            // button_PW_Angle
            // 
            this.button_PW_Angle.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_PW_Angle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PW_Angle.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_PW_Angle.ForeColor = System.Drawing.Color.White;
            this.button_PW_Angle.Location = new System.Drawing.Point(3, 3);
            this.button_PW_Angle.Size = new System.Drawing.Size(210, 56);
            this.button_PW_Angle.UseVisualStyleBackColor = false;
            this.button_PW_Angle.Text = Ultrasound.Properties.Resources.pw_angle;
            this.button_PW_Angle.Name = "button_PW_Angle";
            this.button_PW_Angle.Click += new System.EventHandler(this.button_PW_Angle_Click);
            // 
            // button_PW_Baseline
            // 
            this.button_PW_Baseline.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_PW_Baseline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PW_Baseline.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_PW_Baseline.ForeColor = System.Drawing.Color.White;
            this.button_PW_Baseline.Location = new System.Drawing.Point(3, 3);
            this.button_PW_Baseline.Size = new System.Drawing.Size(210, 56);
            this.button_PW_Baseline.UseVisualStyleBackColor = false;
            this.button_PW_Baseline.Text = Ultrasound.Properties.Resources.pw_baseline;
            this.button_PW_Baseline.Name = "button_PW_Baseline";
            this.button_PW_Baseline.Click += new System.EventHandler(this.button_PW_Baseline_Click);
            // 
            // button_PW_Sweep_Speed
            // 
            this.button_PW_Sweep_Speed.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_PW_Sweep_Speed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PW_Sweep_Speed.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_PW_Sweep_Speed.ForeColor = System.Drawing.Color.White;
            this.button_PW_Sweep_Speed.Location = new System.Drawing.Point(3, 3);
            this.button_PW_Sweep_Speed.Size = new System.Drawing.Size(210, 56);
            this.button_PW_Sweep_Speed.UseVisualStyleBackColor = false;
            this.button_PW_Sweep_Speed.Text = Ultrasound.Properties.Resources.pw_sweep_speed;
            this.button_PW_Sweep_Speed.Name = "button_PW_Sweep_Speed";
            this.button_PW_Sweep_Speed.Click += new System.EventHandler(this.button_PW_Sweep_Speed_Click);
            // 
            // button_PW_Reverse
            // 
            this.button_PW_Reverse.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_PW_Reverse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PW_Reverse.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_PW_Reverse.ForeColor = System.Drawing.Color.White;
            this.button_PW_Reverse.Location = new System.Drawing.Point(3, 3);
            this.button_PW_Reverse.Size = new System.Drawing.Size(210, 56);
            this.button_PW_Reverse.UseVisualStyleBackColor = false;
            this.button_PW_Reverse.Text = Ultrasound.Properties.Resources.pw_reverse;
            this.button_PW_Reverse.Name = "button_PW_Reverse";
            this.button_PW_Reverse.Click += new System.EventHandler(this.button_PW_Reverse_Click);
            // 
            // button_PW_Gate
            // 
            this.button_PW_Gate.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_PW_Gate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PW_Gate.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_PW_Gate.ForeColor = System.Drawing.Color.White;
            this.button_PW_Gate.Location = new System.Drawing.Point(3, 3);
            this.button_PW_Gate.Size = new System.Drawing.Size(210, 56);
            this.button_PW_Gate.UseVisualStyleBackColor = false;
            this.button_PW_Gate.Text = Ultrasound.Properties.Resources.adv_pw_gate;
            this.button_PW_Gate.Name = "button_PW_Gate";
            this.button_PW_Gate.Click += new System.EventHandler(this.button_PW_Gate_Click);
            // 
            // button_PW_PRF
            // 
            this.button_PW_PRF.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_PW_PRF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PW_PRF.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_PW_PRF.ForeColor = System.Drawing.Color.White;
            this.button_PW_PRF.Location = new System.Drawing.Point(3, 3);
            this.button_PW_PRF.Size = new System.Drawing.Size(210, 56);
            this.button_PW_PRF.UseVisualStyleBackColor = false;
            this.button_PW_PRF.Text = Ultrasound.Properties.Resources.pw_prf;
            this.button_PW_PRF.Name = "button_PW_PRF";
            this.button_PW_PRF.Click += new System.EventHandler(this.button_PW_PRF_Click);
            // 
            // button_PW_Gain
            // 
            this.button_PW_Gain.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_PW_Gain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PW_Gain.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_PW_Gain.ForeColor = System.Drawing.Color.White;
            this.button_PW_Gain.Location = new System.Drawing.Point(3, 3);
            this.button_PW_Gain.Size = new System.Drawing.Size(210, 56);
            this.button_PW_Gain.UseVisualStyleBackColor = false;
            this.button_PW_Gain.Text = Ultrasound.Properties.Resources.pw_gain;
            this.button_PW_Gain.Name = "button_PW_Gain";
            this.button_PW_Gain.Click += new System.EventHandler(this.button_PW_Gain_Click);
            // 
            // button_PW_Wall_Filter
            // 
            this.button_PW_Wall_Filter.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_PW_Wall_Filter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PW_Wall_Filter.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_PW_Wall_Filter.ForeColor = System.Drawing.Color.White;
            this.button_PW_Wall_Filter.Location = new System.Drawing.Point(3, 3);
            this.button_PW_Wall_Filter.Size = new System.Drawing.Size(210, 56);
            this.button_PW_Wall_Filter.UseVisualStyleBackColor = false;
            this.button_PW_Wall_Filter.Text = Ultrasound.Properties.Resources.pw_wallfilter;
            this.button_PW_Wall_Filter.Name = "button_PW_Wall_Filter";
            this.button_PW_Wall_Filter.Click += new System.EventHandler(this.button_PW_Wall_Filter_Click);
            // 
            // button_PW_Auto_Envelope
            // 
            this.button_PW_Auto_Envelope.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_PW_Auto_Envelope.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PW_Auto_Envelope.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_PW_Auto_Envelope.ForeColor = System.Drawing.Color.White;
            this.button_PW_Auto_Envelope.Location = new System.Drawing.Point(3, 3);
            this.button_PW_Auto_Envelope.Size = new System.Drawing.Size(210, 56);
            this.button_PW_Auto_Envelope.UseVisualStyleBackColor = false;
            this.button_PW_Auto_Envelope.Text = Ultrasound.Properties.Resources.pw_auto_envelope;
            this.button_PW_Auto_Envelope.Name = "button_PW_Auto_Envelope";
            this.button_PW_Auto_Envelope.Click += new System.EventHandler(this.button_PW_Auto_Envelope_Click);
            // 
            // button_PW_Auto_Measure
            // 
            this.button_PW_Auto_Measure.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_PW_Auto_Measure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PW_Auto_Measure.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_PW_Auto_Measure.ForeColor = System.Drawing.Color.White;
            this.button_PW_Auto_Measure.Location = new System.Drawing.Point(3, 3);
            this.button_PW_Auto_Measure.Size = new System.Drawing.Size(210, 56);
            this.button_PW_Auto_Measure.UseVisualStyleBackColor = false;
            this.button_PW_Auto_Measure.Text = Ultrasound.Properties.Resources.pw_auto_compu;
            this.button_PW_Auto_Measure.Name = "button_PW_Auto_Measure";
            this.button_PW_Auto_Measure.Click += new System.EventHandler(this.button_PW_Auto_Measure_Click);
            // 
            // button_Steering_Angle
            // 
            this.button_Steering_Angle.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_Steering_Angle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Steering_Angle.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Steering_Angle.ForeColor = System.Drawing.Color.White;
            this.button_Steering_Angle.Location = new System.Drawing.Point(3, 3);
            this.button_Steering_Angle.Size = new System.Drawing.Size(210, 56);
            this.button_Steering_Angle.UseVisualStyleBackColor = false;
            this.button_Steering_Angle.Text = Ultrasound.Properties.Resources.c_angle;
            this.button_Steering_Angle.Name = "button_Steering_Angle";
            this.button_Steering_Angle.Click += new System.EventHandler(this.button_Steering_Angle_Click);
            // 
            // button_RegRW
            // 
            this.button_RegRW.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_RegRW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_RegRW.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_RegRW.ForeColor = System.Drawing.Color.White;
            this.button_RegRW.Location = new System.Drawing.Point(3, 3);
            this.button_RegRW.Size = new System.Drawing.Size(210, 56);
            this.button_RegRW.UseVisualStyleBackColor = false;
            this.button_RegRW.Text = Ultrasound.Properties.Resources.b_reg_rw;
            this.button_RegRW.Name = "button_RegRW";
            this.button_RegRW.Click += new System.EventHandler(this.button_RegRW_Click);
            // 
            // button_lineDensity
            // 
            this.button_lineDensity.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_lineDensity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_lineDensity.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_lineDensity.ForeColor = System.Drawing.Color.White;
            this.button_lineDensity.Location = new System.Drawing.Point(3, 3);
            this.button_lineDensity.Size = new System.Drawing.Size(210, 56);
            this.button_lineDensity.UseVisualStyleBackColor = false;
            this.button_lineDensity.Text = Ultrasound.Properties.Resources.b_sc_lines;
            this.button_lineDensity.Name = "button_lineDensity";
            this.button_lineDensity.Click += new System.EventHandler(this.button_lineDensity_Click);
            // 
            // button_invert
            // 
            this.button_invert.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_invert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_invert.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_invert.ForeColor = System.Drawing.Color.White;
            this.button_invert.Location = new System.Drawing.Point(3, 3);
            this.button_invert.Size = new System.Drawing.Size(210, 56);
            this.button_invert.UseVisualStyleBackColor = false;
            this.button_invert.Text = Ultrasound.Properties.Resources.c_invert_off;
            this.button_invert.Name = "button_invert";
            this.button_invert.Click += new System.EventHandler(this.button_invert_Click);
            // 
            // button_DPD
            // 
            this.button_DPD.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_DPD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_DPD.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_DPD.ForeColor = System.Drawing.Color.White;
            this.button_DPD.Location = new System.Drawing.Point(3, 3);
            this.button_DPD.Size = new System.Drawing.Size(210, 56);
            this.button_DPD.UseVisualStyleBackColor = false;
            this.button_DPD.Text = Ultrasound.Properties.Resources.pd_DPD_off;
            this.button_DPD.Name = "button_DPD";
            this.button_DPD.Click += new System.EventHandler(this.button_DPD_Click);
            // 
            // flowLayoutPanel_Right_Panel
            // 
            this.flowLayoutPanel_Right_Panel.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.flowLayoutPanel_Right_Panel.Location = new System.Drawing.Point(1730, 90);
            this.flowLayoutPanel_Right_Panel.Size = new System.Drawing.Size(192, 950);
            this.flowLayoutPanel_Right_Panel.Name = "flowLayoutPanel_Right_Panel";
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_ProbeType_Title);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_ProbeType);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_Curr_Preset_Title);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_Curr_Preset);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_Depth_Title);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_Depth);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_Gain_Title);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_Gain);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_Freq_Title);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_Freq);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_MHz);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_Dynamic_Range_Title);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_Dynamic_Range);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_GrayMap_Title);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_GrayMap);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_Voltage_Title);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_Voltage);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_MI_Title);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_MI);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_TI_Title);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_TI);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_blank);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_HR);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_PSV);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_EDV);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_PI);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_RI);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_VTI);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_TAV_MAX);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_SB);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_SD);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_ACCL);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_ACCT);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_VFM);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_VFM_Max);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_Diam);
            this.flowLayoutPanel_Right_Panel.Controls.Add(this.label_RP_blank2);
            // 
            // label_RP_ProbeType_Title
            // 
            this.label_RP_ProbeType_Title.AutoSize = false;
            this.label_RP_ProbeType_Title.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_ProbeType_Title.ForeColor = System.Drawing.Color.White;
            this.label_RP_ProbeType_Title.Location = new System.Drawing.Point(0, 0);
            this.label_RP_ProbeType_Title.Size = new System.Drawing.Size(188, 30);
            this.label_RP_ProbeType_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_ProbeType_Title.Text = Ultrasound.Properties.Resources.transducer;
            this.label_RP_ProbeType_Title.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_ProbeType_Title.Name = "label_RP_ProbeType_Title";
            // 
            // label_RP_ProbeType
            // 
            this.label_RP_ProbeType.AutoSize = false;
            this.label_RP_ProbeType.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_ProbeType.ForeColor = System.Drawing.Color.White;
            this.label_RP_ProbeType.Location = new System.Drawing.Point(0, 0);
            this.label_RP_ProbeType.Size = new System.Drawing.Size(188, 34);
            this.label_RP_ProbeType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_ProbeType.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_ProbeType.Name = "label_RP_ProbeType";
            // 
            // label_RP_Curr_Preset_Title
            // 
            this.label_RP_Curr_Preset_Title.AutoSize = false;
            this.label_RP_Curr_Preset_Title.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_Curr_Preset_Title.ForeColor = System.Drawing.Color.White;
            this.label_RP_Curr_Preset_Title.Location = new System.Drawing.Point(0, 0);
            this.label_RP_Curr_Preset_Title.Size = new System.Drawing.Size(188, 30);
            this.label_RP_Curr_Preset_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_Curr_Preset_Title.Text = Ultrasound.Properties.Resources.preset;
            this.label_RP_Curr_Preset_Title.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_Curr_Preset_Title.Name = "label_RP_Curr_Preset_Title";
            // 
            // label_RP_Curr_Preset
            // 
            this.label_RP_Curr_Preset.AutoSize = false;
            this.label_RP_Curr_Preset.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_Curr_Preset.ForeColor = System.Drawing.Color.White;
            this.label_RP_Curr_Preset.Location = new System.Drawing.Point(0, 0);
            this.label_RP_Curr_Preset.Size = new System.Drawing.Size(188, 34);
            this.label_RP_Curr_Preset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_Curr_Preset.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_Curr_Preset.Name = "label_RP_Curr_Preset";
            // 
            // label_RP_Depth_Title
            // 
            this.label_RP_Depth_Title.AutoSize = false;
            this.label_RP_Depth_Title.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_Depth_Title.ForeColor = System.Drawing.Color.White;
            this.label_RP_Depth_Title.Location = new System.Drawing.Point(0, 0);
            this.label_RP_Depth_Title.Size = new System.Drawing.Size(188, 30);
            this.label_RP_Depth_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_Depth_Title.Text = Ultrasound.Properties.Resources.depth;
            this.label_RP_Depth_Title.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_Depth_Title.Name = "label_RP_Depth_Title";
            // 
            // label_RP_Depth
            // 
            this.label_RP_Depth.AutoSize = false;
            this.label_RP_Depth.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_Depth.ForeColor = System.Drawing.Color.White;
            this.label_RP_Depth.Location = new System.Drawing.Point(0, 0);
            this.label_RP_Depth.Size = new System.Drawing.Size(188, 34);
            this.label_RP_Depth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_Depth.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_Depth.Name = "label_RP_Depth";
            // 
            // label_RP_Gain_Title
            // 
            this.label_RP_Gain_Title.AutoSize = false;
            this.label_RP_Gain_Title.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_Gain_Title.ForeColor = System.Drawing.Color.White;
            this.label_RP_Gain_Title.Location = new System.Drawing.Point(0, 0);
            this.label_RP_Gain_Title.Size = new System.Drawing.Size(188, 30);
            this.label_RP_Gain_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_Gain_Title.Text = Ultrasound.Properties.Resources.gain;
            this.label_RP_Gain_Title.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_Gain_Title.Name = "label_RP_Gain_Title";
            // 
            // label_RP_Gain
            // 
            this.label_RP_Gain.AutoSize = false;
            this.label_RP_Gain.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_Gain.ForeColor = System.Drawing.Color.White;
            this.label_RP_Gain.Location = new System.Drawing.Point(0, 0);
            this.label_RP_Gain.Size = new System.Drawing.Size(188, 34);
            this.label_RP_Gain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_Gain.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_Gain.Name = "label_RP_Gain";
            // 
            // label_RP_Freq_Title
            // 
            this.label_RP_Freq_Title.AutoSize = false;
            this.label_RP_Freq_Title.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_Freq_Title.ForeColor = System.Drawing.Color.White;
            this.label_RP_Freq_Title.Location = new System.Drawing.Point(0, 0);
            this.label_RP_Freq_Title.Size = new System.Drawing.Size(188, 30);
            this.label_RP_Freq_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_Freq_Title.Text = Ultrasound.Properties.Resources.freq;
            this.label_RP_Freq_Title.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_Freq_Title.Name = "label_RP_Freq_Title";
            // 
            // label_RP_Freq
            // 
            this.label_RP_Freq.AutoSize = false;
            this.label_RP_Freq.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_Freq.ForeColor = System.Drawing.Color.White;
            this.label_RP_Freq.Location = new System.Drawing.Point(0, 0);
            this.label_RP_Freq.Size = new System.Drawing.Size(118, 34);
            this.label_RP_Freq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_Freq.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_Freq.Name = "label_RP_Freq";
            // 
            // label_RP_MHz
            // 
            this.label_RP_MHz.AutoSize = false;
            this.label_RP_MHz.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_MHz.ForeColor = System.Drawing.Color.White;
            this.label_RP_MHz.Location = new System.Drawing.Point(0, 0);
            this.label_RP_MHz.Size = new System.Drawing.Size(66, 34);
            this.label_RP_MHz.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_MHz.Text = "MHz";
            this.label_RP_MHz.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_MHz.Name = "label_RP_MHz";
            // 
            // label_RP_Dynamic_Range_Title
            // 
            this.label_RP_Dynamic_Range_Title.AutoSize = false;
            this.label_RP_Dynamic_Range_Title.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_Dynamic_Range_Title.ForeColor = System.Drawing.Color.White;
            this.label_RP_Dynamic_Range_Title.Location = new System.Drawing.Point(0, 0);
            this.label_RP_Dynamic_Range_Title.Size = new System.Drawing.Size(188, 30);
            this.label_RP_Dynamic_Range_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_Dynamic_Range_Title.Text = Ultrasound.Properties.Resources.dr;
            this.label_RP_Dynamic_Range_Title.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_Dynamic_Range_Title.Name = "label_RP_Dynamic_Range_Title";
            // 
            // label_RP_Dynamic_Range
            // 
            this.label_RP_Dynamic_Range.AutoSize = false;
            this.label_RP_Dynamic_Range.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_Dynamic_Range.ForeColor = System.Drawing.Color.White;
            this.label_RP_Dynamic_Range.Location = new System.Drawing.Point(0, 0);
            this.label_RP_Dynamic_Range.Size = new System.Drawing.Size(188, 34);
            this.label_RP_Dynamic_Range.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_Dynamic_Range.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_Dynamic_Range.Name = "label_RP_Dynamic_Range";
            // 
            // label_RP_GrayMap_Title
            // 
            this.label_RP_GrayMap_Title.AutoSize = false;
            this.label_RP_GrayMap_Title.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_GrayMap_Title.ForeColor = System.Drawing.Color.White;
            this.label_RP_GrayMap_Title.Location = new System.Drawing.Point(0, 0);
            this.label_RP_GrayMap_Title.Size = new System.Drawing.Size(188, 30);
            this.label_RP_GrayMap_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_GrayMap_Title.Text = Ultrasound.Properties.Resources.gray_map;
            this.label_RP_GrayMap_Title.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_GrayMap_Title.Name = "label_RP_GrayMap_Title";
            // 
            // label_RP_GrayMap
            // 
            this.label_RP_GrayMap.AutoSize = false;
            this.label_RP_GrayMap.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_GrayMap.ForeColor = System.Drawing.Color.White;
            this.label_RP_GrayMap.Location = new System.Drawing.Point(0, 0);
            this.label_RP_GrayMap.Size = new System.Drawing.Size(188, 34);
            this.label_RP_GrayMap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_GrayMap.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_GrayMap.Name = "label_RP_GrayMap";
            // 
            // label_RP_Voltage_Title
            // 
            this.label_RP_Voltage_Title.AutoSize = false;
            this.label_RP_Voltage_Title.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_Voltage_Title.ForeColor = System.Drawing.Color.White;
            this.label_RP_Voltage_Title.Location = new System.Drawing.Point(0, 0);
            this.label_RP_Voltage_Title.Size = new System.Drawing.Size(188, 30);
            this.label_RP_Voltage_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_Voltage_Title.Text = Ultrasound.Properties.Resources.voltage;
            this.label_RP_Voltage_Title.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_Voltage_Title.Name = "label_RP_Voltage_Title";
            // 
            // label_RP_Voltage
            // 
            this.label_RP_Voltage.AutoSize = false;
            this.label_RP_Voltage.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_Voltage.ForeColor = System.Drawing.Color.White;
            this.label_RP_Voltage.Location = new System.Drawing.Point(0, 0);
            this.label_RP_Voltage.Size = new System.Drawing.Size(188, 34);
            this.label_RP_Voltage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_Voltage.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_Voltage.Name = "label_RP_Voltage";
            // 
            // label_RP_MI_Title
            // 
            this.label_RP_MI_Title.AutoSize = false;
            this.label_RP_MI_Title.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_MI_Title.ForeColor = System.Drawing.Color.White;
            this.label_RP_MI_Title.Location = new System.Drawing.Point(0, 0);
            this.label_RP_MI_Title.Size = new System.Drawing.Size(188, 30);
            this.label_RP_MI_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_MI_Title.Text = Ultrasound.Properties.Resources.mi;
            this.label_RP_MI_Title.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_MI_Title.Name = "label_RP_MI_Title";
            // 
            // label_RP_MI
            // 
            this.label_RP_MI.AutoSize = false;
            this.label_RP_MI.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_MI.ForeColor = System.Drawing.Color.White;
            this.label_RP_MI.Location = new System.Drawing.Point(0, 0);
            this.label_RP_MI.Size = new System.Drawing.Size(188, 34);
            this.label_RP_MI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_MI.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_MI.Name = "label_RP_MI";
            // 
            // label_RP_TI_Title
            // 
            this.label_RP_TI_Title.AutoSize = false;
            this.label_RP_TI_Title.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_TI_Title.ForeColor = System.Drawing.Color.White;
            this.label_RP_TI_Title.Location = new System.Drawing.Point(0, 0);
            this.label_RP_TI_Title.Size = new System.Drawing.Size(188, 30);
            this.label_RP_TI_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_TI_Title.Text = Ultrasound.Properties.Resources.ti;
            this.label_RP_TI_Title.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_TI_Title.Name = "label_RP_TI_Title";
            // 
            // label_RP_TI
            // 
            this.label_RP_TI.AutoSize = false;
            this.label_RP_TI.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_TI.ForeColor = System.Drawing.Color.White;
            this.label_RP_TI.Location = new System.Drawing.Point(0, 0);
            this.label_RP_TI.Size = new System.Drawing.Size(188, 34);
            this.label_RP_TI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_TI.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_TI.Name = "label_RP_TI";
            // 
            // label_RP_blank
            // 
            this.label_RP_blank.AutoSize = false;
            this.label_RP_blank.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_blank.ForeColor = System.Drawing.Color.White;
            this.label_RP_blank.Location = new System.Drawing.Point(0, 0);
            this.label_RP_blank.Size = new System.Drawing.Size(188, 34);
            this.label_RP_blank.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_blank.Text = "";
            this.label_RP_blank.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_blank.Name = "label_RP_blank";
            // 
            // label_RP_HR
            // 
            this.label_RP_HR.AutoSize = false;
            this.label_RP_HR.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_HR.ForeColor = System.Drawing.Color.White;
            this.label_RP_HR.Location = new System.Drawing.Point(0, 0);
            this.label_RP_HR.Size = new System.Drawing.Size(188, 34);
            this.label_RP_HR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_HR.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_HR.Name = "label_RP_HR";
            // 
            // label_RP_PSV
            // 
            this.label_RP_PSV.AutoSize = false;
            this.label_RP_PSV.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_PSV.ForeColor = System.Drawing.Color.White;
            this.label_RP_PSV.Location = new System.Drawing.Point(0, 0);
            this.label_RP_PSV.Size = new System.Drawing.Size(188, 34);
            this.label_RP_PSV.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_PSV.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_PSV.Name = "label_RP_PSV";
            // 
            // label_RP_EDV
            // 
            this.label_RP_EDV.AutoSize = false;
            this.label_RP_EDV.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_EDV.ForeColor = System.Drawing.Color.White;
            this.label_RP_EDV.Location = new System.Drawing.Point(0, 0);
            this.label_RP_EDV.Size = new System.Drawing.Size(188, 34);
            this.label_RP_EDV.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_EDV.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_EDV.Name = "label_RP_EDV";
            // 
            // label_RP_PI
            // 
            this.label_RP_PI.AutoSize = false;
            this.label_RP_PI.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_PI.ForeColor = System.Drawing.Color.White;
            this.label_RP_PI.Location = new System.Drawing.Point(0, 0);
            this.label_RP_PI.Size = new System.Drawing.Size(188, 34);
            this.label_RP_PI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_PI.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_PI.Name = "label_RP_PI";
            // 
            // label_RP_RI
            // 
            this.label_RP_RI.AutoSize = false;
            this.label_RP_RI.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_RI.ForeColor = System.Drawing.Color.White;
            this.label_RP_RI.Location = new System.Drawing.Point(0, 0);
            this.label_RP_RI.Size = new System.Drawing.Size(188, 34);
            this.label_RP_RI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_RI.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_RI.Name = "label_RP_RI";
            // 
            // label_RP_VTI
            // 
            this.label_RP_VTI.AutoSize = false;
            this.label_RP_VTI.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_VTI.ForeColor = System.Drawing.Color.White;
            this.label_RP_VTI.Location = new System.Drawing.Point(0, 0);
            this.label_RP_VTI.Size = new System.Drawing.Size(188, 34);
            this.label_RP_VTI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_VTI.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_VTI.Name = "label_RP_VTI";
            // 
            // label_RP_TAV_MAX
            // 
            this.label_RP_TAV_MAX.AutoSize = false;
            this.label_RP_TAV_MAX.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_TAV_MAX.ForeColor = System.Drawing.Color.White;
            this.label_RP_TAV_MAX.Location = new System.Drawing.Point(0, 0);
            this.label_RP_TAV_MAX.Size = new System.Drawing.Size(188, 34);
            this.label_RP_TAV_MAX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_TAV_MAX.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_TAV_MAX.Name = "label_RP_TAV_MAX";
            // 
            // label_RP_SB
            // 
            this.label_RP_SB.AutoSize = false;
            this.label_RP_SB.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_SB.ForeColor = System.Drawing.Color.White;
            this.label_RP_SB.Location = new System.Drawing.Point(0, 0);
            this.label_RP_SB.Size = new System.Drawing.Size(188, 34);
            this.label_RP_SB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_SB.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_SB.Name = "label_RP_SB";
            // 
            // label_RP_SD
            // 
            this.label_RP_SD.AutoSize = false;
            this.label_RP_SD.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_SD.ForeColor = System.Drawing.Color.White;
            this.label_RP_SD.Location = new System.Drawing.Point(0, 0);
            this.label_RP_SD.Size = new System.Drawing.Size(188, 34);
            this.label_RP_SD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_SD.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_SD.Name = "label_RP_SD";
            // 
            // label_RP_ACCL
            // 
            this.label_RP_ACCL.AutoSize = false;
            this.label_RP_ACCL.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_ACCL.ForeColor = System.Drawing.Color.White;
            this.label_RP_ACCL.Location = new System.Drawing.Point(0, 0);
            this.label_RP_ACCL.Size = new System.Drawing.Size(188, 34);
            this.label_RP_ACCL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_ACCL.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_ACCL.Name = "label_RP_ACCL";
            // 
            // label_RP_ACCT
            // 
            this.label_RP_ACCT.AutoSize = false;
            this.label_RP_ACCT.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_ACCT.ForeColor = System.Drawing.Color.White;
            this.label_RP_ACCT.Location = new System.Drawing.Point(0, 0);
            this.label_RP_ACCT.Size = new System.Drawing.Size(188, 34);
            this.label_RP_ACCT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_ACCT.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_ACCT.Name = "label_RP_ACCT";
            // 
            // label_RP_VFM
            // 
            this.label_RP_VFM.AutoSize = false;
            this.label_RP_VFM.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_VFM.ForeColor = System.Drawing.Color.White;
            this.label_RP_VFM.Location = new System.Drawing.Point(0, 0);
            this.label_RP_VFM.Size = new System.Drawing.Size(188, 34);
            this.label_RP_VFM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_VFM.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_VFM.Name = "label_RP_VFM";
            // 
            // label_RP_VFM_Max
            // 
            this.label_RP_VFM_Max.AutoSize = false;
            this.label_RP_VFM_Max.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_VFM_Max.ForeColor = System.Drawing.Color.White;
            this.label_RP_VFM_Max.Location = new System.Drawing.Point(0, 0);
            this.label_RP_VFM_Max.Size = new System.Drawing.Size(188, 34);
            this.label_RP_VFM_Max.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_VFM_Max.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_VFM_Max.Name = "label_RP_VFM_Max";
            // 
            // label_RP_Diam
            // 
            this.label_RP_Diam.AutoSize = false;
            this.label_RP_Diam.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_Diam.ForeColor = System.Drawing.Color.White;
            this.label_RP_Diam.Location = new System.Drawing.Point(0, 0);
            this.label_RP_Diam.Size = new System.Drawing.Size(188, 34);
            this.label_RP_Diam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_Diam.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_Diam.Name = "label_RP_Diam";
            // 
            // label_RP_blank2
            // 
            this.label_RP_blank2.AutoSize = false;
            this.label_RP_blank2.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_RP_blank2.ForeColor = System.Drawing.Color.White;
            this.label_RP_blank2.Location = new System.Drawing.Point(0, 0);
            this.label_RP_blank2.Size = new System.Drawing.Size(188, 34);
            this.label_RP_blank2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_RP_blank2.Text = "";
            this.label_RP_blank2.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.label_RP_blank2.Name = "label_RP_blank2";
            // 
            // comboBox_depth
            // 
            this.comboBox_depth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_depth.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.comboBox_depth.Location = new System.Drawing.Point(325, 918);
            this.comboBox_depth.Size = new System.Drawing.Size(120, 30);
            this.comboBox_depth.Name = "comboBox_depth";
            this.comboBox_depth.SelectedIndexChanged += new System.EventHandler(this.comboBox_depth_SelectedIndexChanged);
            // 
            // pictureBox_loading
            // 
            this.pictureBox_loading.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_loading.Image = global::Ultrasound.Properties.Resources.Loading;
            this.pictureBox_loading.Location = new System.Drawing.Point(941, 546);
            this.pictureBox_loading.Size = new System.Drawing.Size(38, 38);
            this.pictureBox_loading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_loading.TabStop = false;
            this.pictureBox_loading.Visible = false;
            this.pictureBox_loading.Name = "pictureBox_loading";
            // 
            // toastLabel
            // 
            this.toastLabel.AutoSize = false;
            this.toastLabel.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.toastLabel.ForeColor = System.Drawing.Color.White;
            this.toastLabel.Location = new System.Drawing.Point(710, 918);
            this.toastLabel.Size = new System.Drawing.Size(560, 50);
            this.toastLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toastLabel.Visible = false;
            this.toastLabel.Name = "toastLabel";
            // 
            // timer_loop
            // 
            this.timer_loop.Interval = 10;
            this.timer_loop.Tick += new System.EventHandler(this.timer_loop_Tick);
            // 
            // timer_loop_1s
            // 
            this.timer_loop_1s.Interval = 1000;
            this.timer_loop_1s.Tick += new System.EventHandler(this.timer_loop_1s_Tick);
            // 
            // timer_Delay
            // 
            this.timer_Delay.Interval = 500;
            this.timer_Delay.Tick += new System.EventHandler(this.timer_Delay_Tick);
            // 
            // timer_Delay_no_close
            // 
            this.timer_Delay_no_close.Interval = 500;
            this.timer_Delay_no_close.Tick += new System.EventHandler(this.timer_Delay_no_close_Tick);
            // 
            // timer_toast
            // 
            this.timer_toast.Interval = 50;
            this.timer_toast.Tick += new System.EventHandler(this.timer_toast_Tick);
            // 
            // timer_toast_live
            // 
            this.timer_toast_live.Interval = 50;
            this.timer_toast_live.Tick += new System.EventHandler(this.timer_toast_live_Tick);
            // 
            // timer_PW_Measure
            // 
            this.timer_PW_Measure.Interval = 500;
            this.timer_PW_Measure.Tick += new System.EventHandler(this.timer_PW_Measure_Tick);
            // 
            // timer_PW_gate_moving
            // 
            this.timer_PW_gate_moving.Interval = 100;
            this.timer_PW_gate_moving.Tick += new System.EventHandler(this.timer_PW_gate_moving_Tick);
            // 
            // timer_eng_mode
            // 
            this.timer_eng_mode.Interval = 3000;
            this.timer_eng_mode.Tick += new System.EventHandler(this.timer_eng_mode_Tick);
            // 
            // timer_Gsensor_freeze
            // 
            this.timer_Gsensor_freeze.Interval = 1000;
            this.timer_Gsensor_freeze.Tick += new System.EventHandler(this.timer_Gsensor_freeze_Tick);
            // 
            // timer_hook_mouse
            // 
            this.timer_hook_mouse.Interval = 10000;
            this.timer_hook_mouse.Tick += new System.EventHandler(this.timer_hook_mouse_Tick);
            // 
            // timer_fps
            // 
            this.timer_fps.Interval = 1000;
            this.timer_fps.Tick += new System.EventHandler(this.timer_fps_Tick);
            // 
            // timer_inference
            // 
            this.timer_inference.Interval = 100;
            this.timer_inference.Tick += new System.EventHandler(this.timer_inference_Tick);
            // 
            // timer_start_videoRecording_animation
            // 
            this.timer_start_videoRecording_animation.Interval = 3000;
            this.timer_start_videoRecording_animation.Tick += new System.EventHandler(this.timer_start_videoRecording_animation_Tick);
            // 
            // timer_show_video_record_animation
            // 
            this.timer_show_video_record_animation.Interval = 100;
            this.timer_show_video_record_animation.Tick += new System.EventHandler(this.timer_show_video_record_animation_Tick);
            // 
            // timer_WiFi_Strength
            // 
            this.timer_WiFi_Strength.Interval = 1000;
            this.timer_WiFi_Strength.Tick += new System.EventHandler(this.timer_WiFi_Strength_Tick);
            // 
            // MainActivity2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1920, 1080);
            this.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.ForeColor = System.Drawing.Color.White;
            this.Controls.Add(this.toastLabel);
            this.Controls.Add(this.pictureBox_loading);
            this.Controls.Add(this.comboBox_depth);
            this.Controls.Add(this.panel_top_bar);
            this.Controls.Add(this.flowLayoutPanel_Controls);
            this.Controls.Add(this.panel_Modes);
            this.Controls.Add(this.flowLayoutPanel_Right_Panel);
            this.Name = "MainActivity2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Ultrasound";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainActivity2_FormClosed);
            this.Load += new System.EventHandler(this.MainActivity2_Load);
            this.ResizeBegin += new System.EventHandler(this.MainActivity2_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.MainActivity2_ResizeEnd);
            this.Resize += new System.EventHandler(this.MainActivity2_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainActivity2_KeyDown);
            this.flowLayoutPanel_Right_Panel.ResumeLayout(false);
            this.flowLayoutPanel_Controls.ResumeLayout(false);
            this.panel_Modes.ResumeLayout(false);
            this.panel_zoom.ResumeLayout(false);
            this.panel_top_bar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
