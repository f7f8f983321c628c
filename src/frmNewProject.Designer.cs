namespace selvoVel
{
    partial class frmNewProject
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
            this.btnSelectPath = new System.Windows.Forms.Button();
            this.txtProPath = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAuthor = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtGroup = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtArtifact = new System.Windows.Forms.TextBox();
            this.lblArtifact = new System.Windows.Forms.Label();
            this.btnCreate = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.bgwCreate = new System.ComponentModel.BackgroundWorker();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.chkCusTemplates = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnSelectPath
            // 
            this.btnSelectPath.Location = new System.Drawing.Point(380, 39);
            this.btnSelectPath.Name = "btnSelectPath";
            this.btnSelectPath.Size = new System.Drawing.Size(32, 23);
            this.btnSelectPath.TabIndex = 78;
            this.btnSelectPath.Text = "...";
            this.btnSelectPath.UseVisualStyleBackColor = true;
            this.btnSelectPath.Click += new System.EventHandler(this.btnSelectPath_Click);
            // 
            // txtProPath
            // 
            this.txtProPath.Location = new System.Drawing.Point(79, 41);
            this.txtProPath.Name = "txtProPath";
            this.txtProPath.Size = new System.Drawing.Size(296, 21);
            this.txtProPath.TabIndex = 1;
            this.txtProPath.Text = "E:\\lxwtest";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(33, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 76;
            this.label5.Text = "Path：";
            // 
            // txtAuthor
            // 
            this.txtAuthor.Location = new System.Drawing.Point(79, 78);
            this.txtAuthor.Name = "txtAuthor";
            this.txtAuthor.Size = new System.Drawing.Size(163, 21);
            this.txtAuthor.TabIndex = 2;
            this.txtAuthor.Text = "milario";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 74;
            this.label4.Text = "\u007FAuthor：";
            // 
            // txtGroup
            // 
            this.txtGroup.Location = new System.Drawing.Point(79, 116);
            this.txtGroup.Name = "txtGroup";
            this.txtGroup.Size = new System.Drawing.Size(163, 21);
            this.txtGroup.TabIndex = 3;
            this.txtGroup.Text = "com.milario";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 118);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 79;
            this.label1.Text = "Group：";
            // 
            // txtArtifact
            // 
            this.txtArtifact.Location = new System.Drawing.Point(79, 154);
            this.txtArtifact.Name = "txtArtifact";
            this.txtArtifact.Size = new System.Drawing.Size(163, 21);
            this.txtArtifact.TabIndex = 4;
            this.txtArtifact.Text = "milarioDemo";
            // 
            // lblArtifact
            // 
            this.lblArtifact.AutoSize = true;
            this.lblArtifact.Location = new System.Drawing.Point(9, 156);
            this.lblArtifact.Name = "lblArtifact";
            this.lblArtifact.Size = new System.Drawing.Size(65, 12);
            this.lblArtifact.TabIndex = 81;
            this.lblArtifact.Text = "Artifact：";
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(210, 184);
            this.btnCreate.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(85, 34);
            this.btnCreate.TabIndex = 5;
            this.btnCreate.Text = "一键生成";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(33, 249);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(482, 21);
            this.progressBar1.TabIndex = 83;
            // 
            // bgwCreate
            // 
            this.bgwCreate.WorkerReportsProgress = true;
            this.bgwCreate.WorkerSupportsCancellation = true;
            this.bgwCreate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwCreate_DoWork);
            this.bgwCreate.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwCreate_ProgressChanged);
            this.bgwCreate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwCreate_RunWorkerCompleted);
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(33, 283);
            this.txtInfo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfo.Size = new System.Drawing.Size(485, 142);
            this.txtInfo.TabIndex = 84;
            // 
            // chkCusTemplates
            // 
            this.chkCusTemplates.AutoSize = true;
            this.chkCusTemplates.Location = new System.Drawing.Point(33, 227);
            this.chkCusTemplates.Name = "chkCusTemplates";
            this.chkCusTemplates.Size = new System.Drawing.Size(306, 16);
            this.chkCusTemplates.TabIndex = 85;
            this.chkCusTemplates.Text = "使用CustomTemplates目录下模板(包括目录结构)生成";
            this.chkCusTemplates.UseVisualStyleBackColor = true;
            // 
            // frmNewProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 444);
            this.Controls.Add(this.chkCusTemplates);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.txtArtifact);
            this.Controls.Add(this.lblArtifact);
            this.Controls.Add(this.txtGroup);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSelectPath);
            this.Controls.Add(this.txtProPath);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtAuthor);
            this.Controls.Add(this.label4);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewProject";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新建项目";
            this.Load += new System.EventHandler(this.frmNewProject_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSelectPath;
        private System.Windows.Forms.TextBox txtProPath;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtAuthor;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtGroup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtArtifact;
        private System.Windows.Forms.Label lblArtifact;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker bgwCreate;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.CheckBox chkCusTemplates;
    }
}
