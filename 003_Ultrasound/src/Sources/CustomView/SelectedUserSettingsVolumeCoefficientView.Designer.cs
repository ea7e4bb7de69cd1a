namespace Ultrasound.Sources.CustomView
{
    partial class SelectedUserSettingsVolumeCoefficientView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_coefficient_52 = new System.Windows.Forms.Button();
            this.button_coefficient_70 = new System.Windows.Forms.Button();
            this.button_user_defined = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_coefficient_52
            // 
            this.button_coefficient_52.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_coefficient_52.BackgroundImage = global::Ultrasound.Properties.Resources.bg___77E600;
            this.button_coefficient_52.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_coefficient_52.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.button_coefficient_52.ForeColor = System.Drawing.Color.White;
            this.button_coefficient_52.Location = new System.Drawing.Point(0, 0);
            this.button_coefficient_52.Name = "button_coefficient_52";
            this.button_coefficient_52.Size = new System.Drawing.Size(320, 77);
            this.button_coefficient_52.TabIndex = 0;
            this.button_coefficient_52.Text = "0.52 ("+Ultrasound.Properties.Resources.user_settings_default+")";
            this.button_coefficient_52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_coefficient_52.UseVisualStyleBackColor = false;
            this.button_coefficient_52.Click += new System.EventHandler(this.button_coefficient_52_Click);
            // 
            // button_coefficient_70
            // 
            this.button_coefficient_70.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_coefficient_70.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_coefficient_70.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.button_coefficient_70.ForeColor = System.Drawing.Color.White;
            this.button_coefficient_70.Location = new System.Drawing.Point(0, 80);
            this.button_coefficient_70.Name = "button_coefficient_70";
            this.button_coefficient_70.Size = new System.Drawing.Size(320, 77);
            this.button_coefficient_70.TabIndex = 1;
            this.button_coefficient_70.Text = "0.7";
            this.button_coefficient_70.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_coefficient_70.UseVisualStyleBackColor = false;
            this.button_coefficient_70.Click += new System.EventHandler(this.button_coefficient_70_Click);
            // 
            // button_user_defined
            // 
            this.button_user_defined.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_user_defined.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_user_defined.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.button_user_defined.ForeColor = System.Drawing.Color.White;
            this.button_user_defined.Location = new System.Drawing.Point(0, 160);
            this.button_user_defined.Name = "button_user_defined";
            this.button_user_defined.Size = new System.Drawing.Size(320, 77);
            this.button_user_defined.TabIndex = 2;
            this.button_user_defined.Text = Ultrasound.Properties.Resources.user_settings_user_defined;
            this.button_user_defined.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_user_defined.UseVisualStyleBackColor = false;
            this.button_user_defined.Click += new System.EventHandler(this.button_user_defined_Click);
            // 
            // SelectedUserSettingsVolumeCoefficientView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.button_user_defined);
            this.Controls.Add(this.button_coefficient_70);
            this.Controls.Add(this.button_coefficient_52);
            this.Name = "SelectedUserSettingsVolumeCoefficientView";
            this.Size = new System.Drawing.Size(321, 244);
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.Button button_coefficient_52;
        public System.Windows.Forms.Button button_coefficient_70;
        public System.Windows.Forms.Button button_user_defined;
    }
}
