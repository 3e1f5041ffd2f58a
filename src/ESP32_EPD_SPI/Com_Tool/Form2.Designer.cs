namespace serial_tool
{
    partial class Form2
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
            this.label_about = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_about
            // 
            this.label_about.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_about.Location = new System.Drawing.Point(0, 0);
            this.label_about.Name = "label_about";
            this.label_about.Size = new System.Drawing.Size(284, 91);
            this.label_about.TabIndex = 0;
            this.label_about.Text = "ImageToEpd v4.2\r\n\r\nImage to e-paper display data:\r\nsend it to the ESP32 e-paper board or save it as a C file.";
            this.label_about.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 91);
            this.Controls.Add(this.label_about);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label_about;
    }
}
