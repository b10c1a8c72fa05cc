/*
 * Shows a long message in a scrollable box and asks whether to continue, storing "Yes" or "No" in
 * Result. Choosing No also writes the message text to a .txt file named from excelFile.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BridgeTool.BAL
{
    public class ErrorMessageBox : Form
    {
        public TextBox txtMessage;
        private Button btnYes;
        private Button btnClose;
        private Label label1;
        private IContainer components = null;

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
            this.txtMessage = new TextBox();
            this.btnYes = new Button();
            this.btnClose = new Button();
            this.label1 = new Label();
            this.SuspendLayout();
            //
            // txtMessage
            //
            this.txtMessage.Location = new Point(12, 12);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ScrollBars = ScrollBars.Both;
            this.txtMessage.Size = new Size(405, 340);
            this.txtMessage.TabIndex = 0;
            //
            // btnYes
            //
            this.btnYes.Location = new Point(196, 358);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new Size(85, 23);
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new EventHandler(this.btnYes_Click);
            //
            // btnClose
            //
            this.btnClose.Location = new Point(305, 358);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(85, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "No";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(22, 361);
            this.label1.Name = "label1";
            this.label1.Size = new Size(158, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Do you want to continue ?";
            //
            // ErrorMessageBox
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new Size(429, 395);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.txtMessage);
            this.Name = "ErrorMessageBox";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Required Action";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Prefix of that file name. Result stays empty until a button is pressed.
        /// </summary>
        public String excelFile = "";
        public string Result = "";

        public ErrorMessageBox()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            //Write file
            System.IO.FileStream fs1 = null;
            System.IO.TextWriter winLog = null;
            try
            {
                SaveFileDialog fd = new SaveFileDialog();
                // The name is excelFile, then _contexts_, then year-month-day without zero
                // padding, then the ticks of the time of day, so saves on the same day get
                // distinct names. Write errors are swallowed, and Result is still set to No.
                fd.FileName = excelFile + "_contexts_" + (DateTime.Now.Year) + "-" + (DateTime.Now.Month) + "-" + (DateTime.Now.Day) + "-" + ((DateTime.Now.TimeOfDay.Ticks).ToString()) + ".txt";
                using (fs1 = new System.IO.FileStream(fd.FileName, System.IO.FileMode.OpenOrCreate))
                {
                    using (winLog = new System.IO.StreamWriter(fs1))
                    {
                        winLog.Write(txtMessage.Text);
                        winLog.Close();
                        fs1.Close();
                    }
                }
            }
            catch (Exception)
            {
                if (fs1 != null)
                {
                    fs1.Close();
                }
                if (winLog != null)
                {
                    winLog.Close();
                }
            }
            Result = "No";
            this.Close();
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            Result = "Yes";
            this.Close();
        }
    }
}
