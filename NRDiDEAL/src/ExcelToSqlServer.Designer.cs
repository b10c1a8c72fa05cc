namespace NRDiDEAL
{
    partial class ExcelToSqlServer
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
            this.BtnExcelToSql = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // BtnExcelToSql
            // 
            this.BtnExcelToSql.Location = new System.Drawing.Point(183, 70);
            this.BtnExcelToSql.Name = "BtnExcelToSql";
            this.BtnExcelToSql.Size = new System.Drawing.Size(131, 30);
            this.BtnExcelToSql.TabIndex = 0;
            this.BtnExcelToSql.Text = "Excel To Sql Server";
            this.BtnExcelToSql.UseVisualStyleBackColor = true;
            this.BtnExcelToSql.Click += new System.EventHandler(this.BtnExcelToSql_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(180, 114);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(131, 30);
            this.button1.TabIndex = 1;
            this.button1.Text = "Validate";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ExcelToSqlServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 258);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.BtnExcelToSql);
            this.Name = "ExcelToSqlServer";
            this.Text = "ExcelToSqlServer";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button BtnExcelToSql;
        private System.Windows.Forms.Button button1;
    }
}
