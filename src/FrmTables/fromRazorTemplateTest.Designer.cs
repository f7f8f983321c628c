namespace selvoVel.FrmTables
{
    partial class fromRazorTemplateTest
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtTemplate = new System.Windows.Forms.TextBox();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.btnRender = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtTemplate
            // 
            this.txtTemplate.AcceptsReturn = true;
            this.txtTemplate.AcceptsTab = true;
            this.txtTemplate.Location = new System.Drawing.Point(12, 12);
            this.txtTemplate.Multiline = true;
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtTemplate.Size = new System.Drawing.Size(360, 400);
            this.txtTemplate.TabIndex = 0;
            this.txtTemplate.Text = "package @Model.PackageName;\r\n\r\n/**\r\n * @Model.Table_Comments\r\n */\r\npublic class @Model.Table_Name_Pascal {\r\n@foreach (var col in Model.ltCols)\r\n{\r\n@:    private @col.Column_Name_Java_Type @col.Column_Name_Camel;\r\n}\r\n}\r\n";
            this.txtTemplate.WordWrap = false;
            // 
            // txtOutput
            // 
            this.txtOutput.Location = new System.Drawing.Point(468, 12);
            this.txtOutput.Multiline = true;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtOutput.Size = new System.Drawing.Size(360, 400);
            this.txtOutput.TabIndex = 2;
            this.txtOutput.WordWrap = false;
            // 
            // btnRender
            // 
            this.btnRender.Location = new System.Drawing.Point(380, 190);
            this.btnRender.Name = "btnRender";
            this.btnRender.Size = new System.Drawing.Size(80, 34);
            this.btnRender.TabIndex = 1;
            this.btnRender.Text = "生成";
            this.btnRender.UseVisualStyleBackColor = true;
            this.btnRender.Click += new System.EventHandler(this.btnRender_Click);
            // 
            // fromRazorTemplateTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 424);
            this.Controls.Add(this.btnRender);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.txtTemplate);
            this.Name = "fromRazorTemplateTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Razor模板测试";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtTemplate;
        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.Button btnRender;
    }
}
