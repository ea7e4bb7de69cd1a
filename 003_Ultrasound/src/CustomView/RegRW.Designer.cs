namespace Ultrasound.CustomView
{
    partial class RegRW
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_Address = new System.Windows.Forms.TextBox();
            this.textBox_Value = new System.Windows.Forms.TextBox();
            this.button_export = new System.Windows.Forms.Button();
            this.button_Exit = new System.Windows.Forms.Button();
            this.button_write8 = new System.Windows.Forms.Button();
            this.button_write16 = new System.Windows.Forms.Button();
            this.button_read16 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(170, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "Address(Hex)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(10, 70);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(142, 31);
            this.label2.TabIndex = 1;
            this.label2.Text = "Value(Hex)";
            // 
            // textBox_Address
            // 
            this.textBox_Address.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.textBox_Address.Location = new System.Drawing.Point(176, 17);
            this.textBox_Address.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_Address.Name = "textBox_Address";
            this.textBox_Address.Size = new System.Drawing.Size(208, 39);
            this.textBox_Address.TabIndex = 2;
            // 
            // textBox_Value
            // 
            this.textBox_Value.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.textBox_Value.Location = new System.Drawing.Point(176, 67);
            this.textBox_Value.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_Value.Name = "textBox_Value";
            this.textBox_Value.Size = new System.Drawing.Size(208, 39);
            this.textBox_Value.TabIndex = 3;
            // 
            // button_export
            // 
            this.button_export.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_export.Location = new System.Drawing.Point(8, 335);
            this.button_export.Margin = new System.Windows.Forms.Padding(2);
            this.button_export.Name = "button_export";
            this.button_export.Size = new System.Drawing.Size(220, 45);
            this.button_export.TabIndex = 4;
            this.button_export.Text = "Export All Reg";
            this.button_export.UseVisualStyleBackColor = true;
            this.button_export.Click += new System.EventHandler(this.button_export_Click);
            // 
            // button_Exit
            // 
            this.button_Exit.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Exit.Location = new System.Drawing.Point(269, 335);
            this.button_Exit.Margin = new System.Windows.Forms.Padding(2);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(115, 45);
            this.button_Exit.TabIndex = 5;
            this.button_Exit.Text = "Exit";
            this.button_Exit.UseVisualStyleBackColor = true;
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // button_write8
            // 
            this.button_write8.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_write8.Location = new System.Drawing.Point(176, 203);
            this.button_write8.Margin = new System.Windows.Forms.Padding(2);
            this.button_write8.Name = "button_write8";
            this.button_write8.Size = new System.Drawing.Size(208, 45);
            this.button_write8.TabIndex = 7;
            this.button_write8.Text = "Write 8";
            this.button_write8.UseVisualStyleBackColor = true;
            this.button_write8.Click += new System.EventHandler(this.button_write8_Click);
            // 
            // button_write16
            // 
            this.button_write16.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_write16.Location = new System.Drawing.Point(176, 274);
            this.button_write16.Margin = new System.Windows.Forms.Padding(2);
            this.button_write16.Name = "button_write16";
            this.button_write16.Size = new System.Drawing.Size(208, 45);
            this.button_write16.TabIndex = 8;
            this.button_write16.Text = "Write 16";
            this.button_write16.UseVisualStyleBackColor = true;
            this.button_write16.Click += new System.EventHandler(this.button_write16_Click);
            // 
            // button_read16
            // 
            this.button_read16.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_read16.Location = new System.Drawing.Point(176, 137);
            this.button_read16.Margin = new System.Windows.Forms.Padding(2);
            this.button_read16.Name = "button_read16";
            this.button_read16.Size = new System.Drawing.Size(208, 45);
            this.button_read16.TabIndex = 6;
            this.button_read16.Text = "Read 16";
            this.button_read16.UseVisualStyleBackColor = true;
            this.button_read16.Click += new System.EventHandler(this.button_read16_Click);
            // 
            // RegRW
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 9F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.Controls.Add(this.button_write16);
            this.Controls.Add(this.button_write8);
            this.Controls.Add(this.button_read16);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.button_export);
            this.Controls.Add(this.textBox_Value);
            this.Controls.Add(this.textBox_Address);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "RegRW";
            this.Size = new System.Drawing.Size(400, 400);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_Address;
        private System.Windows.Forms.TextBox textBox_Value;
        private System.Windows.Forms.Button button_export;
        private System.Windows.Forms.Button button_Exit;
        private System.Windows.Forms.Button button_write8;
        private System.Windows.Forms.Button button_write16;
        private System.Windows.Forms.Button button_read16;
    }
}
