namespace serial_tool
{
    partial class Form1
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.SerialPort = new System.IO.Ports.SerialPort(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.右键contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.托盘toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Button_send = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.button_reset = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnOpenCom = new System.Windows.Forms.Button();
            this.textBox_massage = new System.Windows.Forms.TextBox();
            this.button_Pic_Open = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.checkBox_256Gray = new System.Windows.Forms.CheckBox();
            this.checkBox_16Gray = new System.Windows.Forms.CheckBox();
            this.checkBox_4Gray = new System.Windows.Forms.CheckBox();
            this.label_ColorStatus = new System.Windows.Forms.Label();
            this.button_SavePicture = new System.Windows.Forms.Button();
            this.cbx_COMPort = new System.Windows.Forms.ComboBox();
            this.托盘notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.cbxCOMPort = new System.Windows.Forms.ToolStripComboBox();
            this.button_256Gray = new System.Windows.Forms.Button();
            this.button_256toBW = new System.Windows.Forms.Button();
            this.button_256to16Gray = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.button_about = new System.Windows.Forms.Button();
            this.checkBox_Part = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_mirror2 = new System.Windows.Forms.Button();
            this.button_reverse = new System.Windows.Forms.Button();
            this.button_mirror = new System.Windows.Forms.Button();
            this.button_180 = new System.Windows.Forms.Button();
            this.右键contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // 右键contextMenuStrip
            // 
            this.右键contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.托盘toolStripMenuItem});
            this.右键contextMenuStrip.Name = "contextMenuStrip1";
            this.右键contextMenuStrip.Size = new System.Drawing.Size(103, 26);
            this.右键contextMenuStrip.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // 托盘toolStripMenuItem
            // 
            this.托盘toolStripMenuItem.Name = "托盘toolStripMenuItem";
            this.托盘toolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.托盘toolStripMenuItem.Text = "EXIT";
            this.托盘toolStripMenuItem.Click += new System.EventHandler(this.托盘toolStripMenuItem_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(6, 96);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(537, 352);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 51;
            this.pictureBox1.TabStop = false;
            // 
            // Button_send
            // 
            this.Button_send.BackColor = System.Drawing.Color.White;
            this.Button_send.Location = new System.Drawing.Point(73, 53);
            this.Button_send.Name = "Button_send";
            this.Button_send.Size = new System.Drawing.Size(70, 32);
            this.Button_send.TabIndex = 50;
            this.Button_send.Text = "Display";
            this.Button_send.UseVisualStyleBackColor = false;
            this.Button_send.Click += new System.EventHandler(this.Button_send_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // button_reset
            // 
            this.button_reset.BackColor = System.Drawing.Color.White;
            this.button_reset.Location = new System.Drawing.Point(6, 316);
            this.button_reset.Name = "button_reset";
            this.button_reset.Size = new System.Drawing.Size(45, 23);
            this.button_reset.TabIndex = 57;
            this.button_reset.Text = "Clear";
            this.button_reset.UseVisualStyleBackColor = false;
            this.button_reset.Click += new System.EventHandler(this.button_reset_Click);
            // 
            // btnOpenCom
            // 
            this.btnOpenCom.BackColor = System.Drawing.Color.White;
            this.btnOpenCom.Location = new System.Drawing.Point(73, 15);
            this.btnOpenCom.Name = "btnOpenCom";
            this.btnOpenCom.Size = new System.Drawing.Size(70, 32);
            this.btnOpenCom.TabIndex = 61;
            this.btnOpenCom.Text = "connect";
            this.btnOpenCom.UseVisualStyleBackColor = false;
            this.btnOpenCom.Click += new System.EventHandler(this.btnOpenCom_Click);
            // 
            // textBox_massage
            // 
            this.textBox_massage.Location = new System.Drawing.Point(6, 20);
            this.textBox_massage.Multiline = true;
            this.textBox_massage.Name = "textBox_massage";
            this.textBox_massage.Size = new System.Drawing.Size(136, 286);
            this.textBox_massage.TabIndex = 62;
            // 
            // button_Pic_Open
            // 
            this.button_Pic_Open.BackColor = System.Drawing.Color.White;
            this.button_Pic_Open.Location = new System.Drawing.Point(6, 14);
            this.button_Pic_Open.Name = "button_Pic_Open";
            this.button_Pic_Open.Size = new System.Drawing.Size(81, 32);
            this.button_Pic_Open.TabIndex = 63;
            this.button_Pic_Open.Text = "Open File..";
            this.button_Pic_Open.UseVisualStyleBackColor = false;
            this.button_Pic_Open.Click += new System.EventHandler(this.button_Pic_Open_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.label_ColorStatus);
            this.groupBox1.Controls.Add(this.button_SavePicture);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.button_Pic_Open);
            this.groupBox1.Location = new System.Drawing.Point(162, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(549, 452);
            this.groupBox1.TabIndex = 64;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Load image and display";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.checkBox_256Gray);
            this.groupBox6.Controls.Add(this.checkBox_16Gray);
            this.groupBox6.Controls.Add(this.checkBox_4Gray);
            this.groupBox6.Location = new System.Drawing.Point(307, 11);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(87, 79);
            this.groupBox6.TabIndex = 84;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Color Model";
            // 
            // checkBox_256Gray
            // 
            this.checkBox_256Gray.AutoSize = true;
            this.checkBox_256Gray.Location = new System.Drawing.Point(6, 63);
            this.checkBox_256Gray.Name = "checkBox_256Gray";
            this.checkBox_256Gray.Size = new System.Drawing.Size(72, 16);
            this.checkBox_256Gray.TabIndex = 82;
            this.checkBox_256Gray.Text = "256-Gray";
            this.checkBox_256Gray.UseVisualStyleBackColor = true;
            this.checkBox_256Gray.CheckedChanged += new System.EventHandler(this.checkBox_256Gray_CheckedChanged);
            // 
            // checkBox_16Gray
            // 
            this.checkBox_16Gray.AutoSize = true;
            this.checkBox_16Gray.Location = new System.Drawing.Point(6, 41);
            this.checkBox_16Gray.Name = "checkBox_16Gray";
            this.checkBox_16Gray.Size = new System.Drawing.Size(66, 16);
            this.checkBox_16Gray.TabIndex = 81;
            this.checkBox_16Gray.Text = "16-Gray";
            this.checkBox_16Gray.UseVisualStyleBackColor = true;
            this.checkBox_16Gray.CheckedChanged += new System.EventHandler(this.checkBox_16Gray_CheckedChanged);
            // 
            // checkBox_4Gray
            // 
            this.checkBox_4Gray.AutoSize = true;
            this.checkBox_4Gray.Location = new System.Drawing.Point(6, 19);
            this.checkBox_4Gray.Name = "checkBox_4Gray";
            this.checkBox_4Gray.Size = new System.Drawing.Size(60, 16);
            this.checkBox_4Gray.TabIndex = 80;
            this.checkBox_4Gray.Text = "4-Gray";
            this.checkBox_4Gray.UseVisualStyleBackColor = true;
            this.checkBox_4Gray.CheckedChanged += new System.EventHandler(this.checkBox_4Gray_CheckedChanged);
            // 
            // label_ColorStatus
            // 
            this.label_ColorStatus.AutoSize = true;
            this.label_ColorStatus.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ColorStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.label_ColorStatus.Location = new System.Drawing.Point(119, 43);
            this.label_ColorStatus.Name = "label_ColorStatus";
            this.label_ColorStatus.Size = new System.Drawing.Size(0, 19);
            this.label_ColorStatus.TabIndex = 74;
            // 
            // button_SavePicture
            // 
            this.button_SavePicture.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.button_SavePicture.Enabled = false;
            this.button_SavePicture.Location = new System.Drawing.Point(6, 52);
            this.button_SavePicture.Name = "button_SavePicture";
            this.button_SavePicture.Size = new System.Drawing.Size(81, 32);
            this.button_SavePicture.TabIndex = 64;
            this.button_SavePicture.Text = "Save C File";
            this.button_SavePicture.UseVisualStyleBackColor = false;
            this.button_SavePicture.Click += new System.EventHandler(this.button_SavePicture_Click);
            // 
            // cbx_COMPort
            // 
            this.cbx_COMPort.BackColor = System.Drawing.Color.White;
            this.cbx_COMPort.FormattingEnabled = true;
            this.cbx_COMPort.Location = new System.Drawing.Point(7, 27);
            this.cbx_COMPort.Name = "cbx_COMPort";
            this.cbx_COMPort.Size = new System.Drawing.Size(60, 20);
            this.cbx_COMPort.TabIndex = 65;
            this.cbx_COMPort.Click += new System.EventHandler(this.cbx_COMPort_Click);
            // 
            // 托盘notifyIcon
            // 
            this.托盘notifyIcon.ContextMenuStrip = this.右键contextMenuStrip;
            this.托盘notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("托盘notifyIcon.Icon")));
            this.托盘notifyIcon.Text = "ImageToEpd";
            this.托盘notifyIcon.Visible = true;
            this.托盘notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // cbxCOMPort
            // 
            this.cbxCOMPort.Name = "cbxCOMPort";
            this.cbxCOMPort.Size = new System.Drawing.Size(121, 25);
            // 
            // button_256Gray
            // 
            this.button_256Gray.BackColor = System.Drawing.Color.Gray;
            this.button_256Gray.Location = new System.Drawing.Point(285, 460);
            this.button_256Gray.Name = "button_256Gray";
            this.button_256Gray.Size = new System.Drawing.Size(71, 22);
            this.button_256Gray.TabIndex = 67;
            this.button_256Gray.Text = "Color_256Gray";
            this.button_256Gray.UseVisualStyleBackColor = false;
            this.button_256Gray.Visible = false;
            // 
            // button_256toBW
            // 
            this.button_256toBW.BackColor = System.Drawing.Color.White;
            this.button_256toBW.Location = new System.Drawing.Point(439, 460);
            this.button_256toBW.Name = "button_256toBW";
            this.button_256toBW.Size = new System.Drawing.Size(71, 22);
            this.button_256toBW.TabIndex = 68;
            this.button_256toBW.Text = "Color_BW";
            this.button_256toBW.UseVisualStyleBackColor = false;
            this.button_256toBW.Visible = false;
            this.button_256toBW.Click += new System.EventHandler(this.button_256toBW_Click);
            // 
            // button_256to16Gray
            // 
            this.button_256to16Gray.BackColor = System.Drawing.Color.DarkGray;
            this.button_256to16Gray.Location = new System.Drawing.Point(362, 460);
            this.button_256to16Gray.Name = "button_256to16Gray";
            this.button_256to16Gray.Size = new System.Drawing.Size(71, 22);
            this.button_256to16Gray.TabIndex = 69;
            this.button_256to16Gray.Text = "Color_16";
            this.button_256to16Gray.UseVisualStyleBackColor = false;
            this.button_256to16Gray.Visible = false;
            this.button_256to16Gray.Click += new System.EventHandler(this.button_256to16Gray_Click);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(6, 21);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(35, 16);
            this.radioButton1.TabIndex = 71;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "UC";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Click += new System.EventHandler(this.radio_Click);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(6, 43);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(41, 16);
            this.radioButton2.TabIndex = 72;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "SSD";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Click += new System.EventHandler(this.radio_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DarkRed;
            this.label1.Location = new System.Drawing.Point(6, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 73;
            this.label1.Text = "Now is UC";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButton2);
            this.groupBox3.Controls.Add(this.radioButton1);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Location = new System.Drawing.Point(12, 1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(111, 79);
            this.groupBox3.TabIndex = 83;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Model Selection";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnOpenCom);
            this.groupBox4.Controls.Add(this.Button_send);
            this.groupBox4.Controls.Add(this.cbx_COMPort);
            this.groupBox4.Location = new System.Drawing.Point(562, 1);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(149, 90);
            this.groupBox4.TabIndex = 84;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Data Transmission";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.textBox_massage);
            this.groupBox5.Controls.Add(this.button_reset);
            this.groupBox5.Location = new System.Drawing.Point(9, 143);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(147, 340);
            this.groupBox5.TabIndex = 83;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Status Information";
            // 
            // button_about
            // 
            this.button_about.Location = new System.Drawing.Point(168, 460);
            this.button_about.Name = "button_about";
            this.button_about.Size = new System.Drawing.Size(54, 23);
            this.button_about.TabIndex = 85;
            this.button_about.Text = "About";
            this.button_about.UseVisualStyleBackColor = true;
            this.button_about.Click += new System.EventHandler(this.button_about_Click);
            // 
            // checkBox_Part
            // 
            this.checkBox_Part.AutoSize = true;
            this.checkBox_Part.Location = new System.Drawing.Point(6, 20);
            this.checkBox_Part.Name = "checkBox_Part";
            this.checkBox_Part.Size = new System.Drawing.Size(48, 16);
            this.checkBox_Part.TabIndex = 79;
            this.checkBox_Part.Text = "Part";
            this.checkBox_Part.UseVisualStyleBackColor = true;
            this.checkBox_Part.CheckedChanged += new System.EventHandler(this.checkBox_Part_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBox_Part);
            this.groupBox2.Location = new System.Drawing.Point(12, 86);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(111, 51);
            this.groupBox2.TabIndex = 82;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Partial Setting";
            // 
            // button_mirror2
            // 
            this.button_mirror2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button_mirror2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_mirror2.Image = global::serial_tool.Properties.Resources.垂直;
            this.button_mirror2.Location = new System.Drawing.Point(608, 460);
            this.button_mirror2.Name = "button_mirror2";
            this.button_mirror2.Size = new System.Drawing.Size(40, 24);
            this.button_mirror2.TabIndex = 88;
            this.button_mirror2.UseVisualStyleBackColor = false;
            this.button_mirror2.Click += new System.EventHandler(this.button_mirror2_Click);
            // 
            // button_reverse
            // 
            this.button_reverse.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button_reverse.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_reverse.Image = global::serial_tool.Properties.Resources.反色;
            this.button_reverse.Location = new System.Drawing.Point(516, 460);
            this.button_reverse.Name = "button_reverse";
            this.button_reverse.Size = new System.Drawing.Size(40, 24);
            this.button_reverse.TabIndex = 87;
            this.button_reverse.UseVisualStyleBackColor = false;
            this.button_reverse.Click += new System.EventHandler(this.button_reverse_Click);
            // 
            // button_mirror
            // 
            this.button_mirror.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button_mirror.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_mirror.Image = global::serial_tool.Properties.Resources.水平;
            this.button_mirror.Location = new System.Drawing.Point(562, 460);
            this.button_mirror.Name = "button_mirror";
            this.button_mirror.Size = new System.Drawing.Size(40, 24);
            this.button_mirror.TabIndex = 86;
            this.button_mirror.UseVisualStyleBackColor = false;
            this.button_mirror.Click += new System.EventHandler(this.button_mirror_Click);
            // 
            // button_180
            // 
            this.button_180.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button_180.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_180.Image = global::serial_tool.Properties.Resources._180;
            this.button_180.Location = new System.Drawing.Point(654, 460);
            this.button_180.Name = "button_180";
            this.button_180.Size = new System.Drawing.Size(40, 24);
            this.button_180.TabIndex = 64;
            this.button_180.UseVisualStyleBackColor = false;
            this.button_180.Click += new System.EventHandler(this.button_180_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ClientSize = new System.Drawing.Size(711, 486);
            this.Controls.Add(this.button_mirror2);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.button_reverse);
            this.Controls.Add(this.button_about);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.button_mirror);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.button_256to16Gray);
            this.Controls.Add(this.button_256toBW);
            this.Controls.Add(this.button_256Gray);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button_180);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ImageToEpd v4.2";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.右键contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.IO.Ports.SerialPort SerialPort;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip 右键contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 托盘toolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button Button_send;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button button_reset;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnOpenCom;
        private System.Windows.Forms.TextBox textBox_massage;
        private System.Windows.Forms.Button button_Pic_Open;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NotifyIcon 托盘notifyIcon;
        private System.Windows.Forms.ToolStripComboBox cbxCOMPort;
        private System.Windows.Forms.ComboBox cbx_COMPort;
        private System.Windows.Forms.Button button_180;
        private System.Windows.Forms.Button button_SavePicture;
        private System.Windows.Forms.Button button_256Gray;
        private System.Windows.Forms.Button button_256toBW;
        private System.Windows.Forms.Button button_256to16Gray;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_ColorStatus;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button button_about;
        private System.Windows.Forms.CheckBox checkBox_4Gray;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox checkBox_16Gray;
        private System.Windows.Forms.Button button_mirror;
        private System.Windows.Forms.CheckBox checkBox_Part;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button_reverse;
        private System.Windows.Forms.Button button_mirror2;
        private System.Windows.Forms.CheckBox checkBox_256Gray;
    }
}
