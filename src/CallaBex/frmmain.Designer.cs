namespace CallaBex
{
    partial class frmmain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblXmlUrl = new System.Windows.Forms.Label();
            this.txtXmlUrl = new System.Windows.Forms.TextBox();
            this.lblSDKPath = new System.Windows.Forms.Label();
            this.txtSDKPath = new System.Windows.Forms.TextBox();
            this.btnCheck = new System.Windows.Forms.Button();
            this.lvSDK = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colVer = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colUrl = new System.Windows.Forms.ColumnHeader();
            this.colState = new System.Windows.Forms.ColumnHeader();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.pbDownload = new System.Windows.Forms.ProgressBar();
            this.btnDownload = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblXmlUrl
            // 
            this.lblXmlUrl.AutoSize = true;
            this.lblXmlUrl.Location = new System.Drawing.Point(12, 15);
            this.lblXmlUrl.Name = "lblXmlUrl";
            this.lblXmlUrl.Text = "SDK列表地址：";
            // 
            // txtXmlUrl
            // 
            this.txtXmlUrl.Location = new System.Drawing.Point(100, 12);
            this.txtXmlUrl.Name = "txtXmlUrl";
            this.txtXmlUrl.Size = new System.Drawing.Size(420, 21);
            // 
            // lblSDKPath
            // 
            this.lblSDKPath.AutoSize = true;
            this.lblSDKPath.Location = new System.Drawing.Point(12, 43);
            this.lblSDKPath.Name = "lblSDKPath";
            this.lblSDKPath.Text = "本地SDK目录：";
            // 
            // txtSDKPath
            // 
            this.txtSDKPath.Location = new System.Drawing.Point(100, 40);
            this.txtSDKPath.Name = "txtSDKPath";
            this.txtSDKPath.Size = new System.Drawing.Size(420, 21);
            this.txtSDKPath.Text = "SDK";
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(530, 10);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(82, 23);
            this.btnCheck.Text = "检查更新";
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // lvSDK
            // 
            this.lvSDK.CheckBoxes = true;
            this.lvSDK.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colVer,
            this.colDate,
            this.colUrl,
            this.colState});
            this.lvSDK.FullRowSelect = true;
            this.lvSDK.Location = new System.Drawing.Point(12, 70);
            this.lvSDK.Name = "lvSDK";
            this.lvSDK.Size = new System.Drawing.Size(600, 200);
            this.lvSDK.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "名称";
            this.colName.Width = 120;
            // 
            // colVer
            // 
            this.colVer.Text = "版本";
            // 
            // colDate
            // 
            this.colDate.Text = "日期";
            this.colDate.Width = 90;
            // 
            // colUrl
            // 
            this.colUrl.Text = "URL";
            this.colUrl.Width = 230;
            // 
            // colState
            // 
            this.colState.Text = "状态";
            this.colState.Width = 80;
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(12, 280);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ReadOnly = true;
            this.txtMemo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMemo.Size = new System.Drawing.Size(600, 60);
            // 
            // pbDownload
            // 
            this.pbDownload.Location = new System.Drawing.Point(12, 350);
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.Size = new System.Drawing.Size(510, 23);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(530, 350);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(82, 23);
            this.btnDownload.Text = "下载";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 382);
            this.lblStatus.Name = "lblStatus";
            // 
            // frmmain
            // 
            this.ClientSize = new System.Drawing.Size(624, 405);
            this.Controls.Add(this.lblXmlUrl);
            this.Controls.Add(this.txtXmlUrl);
            this.Controls.Add(this.lblSDKPath);
            this.Controls.Add(this.txtSDKPath);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.lvSDK);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.pbDownload);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.lblStatus);
            this.Name = "frmmain";
            this.Text = "SDK更新";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblXmlUrl;
        private System.Windows.Forms.TextBox txtXmlUrl;
        private System.Windows.Forms.Label lblSDKPath;
        private System.Windows.Forms.TextBox txtSDKPath;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.ListView lvSDK;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colVer;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.ColumnHeader colUrl;
        private System.Windows.Forms.ColumnHeader colState;
        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.ProgressBar pbDownload;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Label lblStatus;
    }
}
