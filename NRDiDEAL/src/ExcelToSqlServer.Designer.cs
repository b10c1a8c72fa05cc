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
            this.BtnValidate = new System.Windows.Forms.Button();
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
            // BtnValidate
            // 
            this.BtnValidate.Location = new System.Drawing.Point(180, 114);
            this.BtnValidate.Name = "BtnValidate";
            this.BtnValidate.Size = new System.Drawing.Size(131, 30);
            this.BtnValidate.TabIndex = 1;
            this.BtnValidate.Text = "Validate";
            this.BtnValidate.UseVisualStyleBackColor = true;
            this.BtnValidate.Click += new System.EventHandler(this.BtnValidate_Click);
            // 
            // ExcelToSqlServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 258);
            this.Controls.Add(this.BtnValidate);
            this.Controls.Add(this.BtnExcelToSql);
            this.Name = "ExcelToSqlServer";
            this.Text = "ExcelToSqlServer";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button BtnExcelToSql;
        private System.Windows.Forms.Button BtnValidate;
    }
}
