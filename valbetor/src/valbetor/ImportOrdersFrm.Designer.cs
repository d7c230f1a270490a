namespace valbetor
{
    partial class ImportOrdersFrm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportOrdersFrm));
            this.cmbTempTypes = new System.Windows.Forms.ComboBox();
            this.lblSelectImportFileMain = new System.Windows.Forms.Label();
            this.txtBasicInfoPath = new System.Windows.Forms.TextBox();
            this.btnPreviewFile_basic = new System.Windows.Forms.Button();
            this.btnImportFile = new System.Windows.Forms.Button();
            this.gbImportExcel = new System.Windows.Forms.GroupBox();
            this.btnCustomizeImportTemp = new System.Windows.Forms.Button();
            this.gbANetPullBNetTrackingNo = new System.Windows.Forms.GroupBox();
            this.rbANetPullANetTrackingNo = new System.Windows.Forms.RadioButton();
            this.rbANetPullBNetTrackingNo = new System.Windows.Forms.RadioButton();
            this.gbTemplateType = new System.Windows.Forms.GroupBox();
            this.rbCustomTemplate = new System.Windows.Forms.RadioButton();
            this.rbOtherTemplate = new System.Windows.Forms.RadioButton();
            this.rbWecharBusinessTemplate = new System.Windows.Forms.RadioButton();
            this.rbStandardTemplate = new System.Windows.Forms.RadioButton();
            this.gbImportFileType = new System.Windows.Forms.GroupBox();
            this.rbCsvType = new System.Windows.Forms.RadioButton();
            this.rbExcelType = new System.Windows.Forms.RadioButton();
            this.gbStopOnError = new System.Windows.Forms.GroupBox();
            this.rbStopOnError = new System.Windows.Forms.RadioButton();
            this.rbImportOnError = new System.Windows.Forms.RadioButton();
            this.gbInternationalType = new System.Windows.Forms.GroupBox();
            this.isExport = new System.Windows.Forms.RadioButton();
            this.isNative = new System.Windows.Forms.RadioButton();
            this.isImport = new System.Windows.Forms.RadioButton();
            this.lblSplit = new System.Windows.Forms.Label();
            this.lblImportTip = new System.Windows.Forms.Label();
            this.btnDownLoadImportTemp = new System.Windows.Forms.Button();
            this.gbImportExcel.SuspendLayout();
            this.gbANetPullBNetTrackingNo.SuspendLayout();
            this.gbTemplateType.SuspendLayout();
            this.gbImportFileType.SuspendLayout();
            this.gbStopOnError.SuspendLayout();
            this.gbInternationalType.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbTempTypes
            // 
            this.cmbTempTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTempTypes.FormattingEnabled = true;
            this.cmbTempTypes.Location = new System.Drawing.Point(12, 42);
            this.cmbTempTypes.Name = "cmbTempTypes";
            this.cmbTempTypes.Size = new System.Drawing.Size(218, 20);
            this.cmbTempTypes.TabIndex = 0;
            this.cmbTempTypes.SelectedIndexChanged += new System.EventHandler(this.cmbTempTypes_SelectedIndexChanged);
            // 
            // lblSelectImportFileMain
            // 
            this.lblSelectImportFileMain.AutoSize = true;
            this.lblSelectImportFileMain.Location = new System.Drawing.Point(4, 279);
            this.lblSelectImportFileMain.Name = "lblSelectImportFileMain";
            this.lblSelectImportFileMain.Size = new System.Drawing.Size(155, 12);
            this.lblSelectImportFileMain.TabIndex = 2;
            this.lblSelectImportFileMain.Text = "选择订单基本信息(文件1)：";
            // 
            // txtBasicInfoPath
            // 
            this.txtBasicInfoPath.Location = new System.Drawing.Point(159, 275);
            this.txtBasicInfoPath.Name = "txtBasicInfoPath";
            this.txtBasicInfoPath.Size = new System.Drawing.Size(124, 21);
            this.txtBasicInfoPath.TabIndex = 3;
            // 
            // btnPreviewFile_basic
            // 
            this.btnPreviewFile_basic.Location = new System.Drawing.Point(288, 274);
            this.btnPreviewFile_basic.Name = "btnPreviewFile_basic";
            this.btnPreviewFile_basic.Size = new System.Drawing.Size(35, 23);
            this.btnPreviewFile_basic.TabIndex = 4;
            this.btnPreviewFile_basic.Text = "...";
            this.btnPreviewFile_basic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPreviewFile_basic.UseVisualStyleBackColor = true;
            this.btnPreviewFile_basic.Click += new System.EventHandler(this.btnPreviewFile_basic_Click);
            // 
            // btnImportFile
            // 
            this.btnImportFile.Image = ((System.Drawing.Image)(resources.GetObject("btnImportFile.Image")));
            this.btnImportFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImportFile.Location = new System.Drawing.Point(12, 345);
            this.btnImportFile.Name = "btnImportFile";
            this.btnImportFile.Size = new System.Drawing.Size(75, 23);
            this.btnImportFile.TabIndex = 5;
            this.btnImportFile.Text = "导入";
            this.btnImportFile.UseVisualStyleBackColor = true;
            this.btnImportFile.Click += new System.EventHandler(this.btnImportFile_Click);
            // 
            // gbImportExcel
            // 
            this.gbImportExcel.Controls.Add(this.btnCustomizeImportTemp);
            this.gbImportExcel.Controls.Add(this.gbANetPullBNetTrackingNo);
            this.gbImportExcel.Controls.Add(this.gbTemplateType);
            this.gbImportExcel.Controls.Add(this.gbImportFileType);
            this.gbImportExcel.Controls.Add(this.gbStopOnError);
            this.gbImportExcel.Controls.Add(this.gbInternationalType);
            this.gbImportExcel.Controls.Add(this.lblSplit);
            this.gbImportExcel.Controls.Add(this.lblImportTip);
            this.gbImportExcel.Controls.Add(this.btnDownLoadImportTemp);
            this.gbImportExcel.Controls.Add(this.lblSelectImportFileMain);
            this.gbImportExcel.Controls.Add(this.btnPreviewFile_basic);
            this.gbImportExcel.Controls.Add(this.txtBasicInfoPath);
            this.gbImportExcel.Location = new System.Drawing.Point(12, 12);
            this.gbImportExcel.Name = "gbImportExcel";
            this.gbImportExcel.Size = new System.Drawing.Size(440, 314);
            this.gbImportExcel.TabIndex = 6;
            this.gbImportExcel.TabStop = false;
            this.gbImportExcel.Text = "订单模板和文件选择";
            // 
            // btnCustomizeImportTemp
            // 
            this.btnCustomizeImportTemp.Location = new System.Drawing.Point(359, 53);
            this.btnCustomizeImportTemp.Name = "btnCustomizeImportTemp";
            this.btnCustomizeImportTemp.Size = new System.Drawing.Size(75, 23);
            this.btnCustomizeImportTemp.TabIndex = 17;
            this.btnCustomizeImportTemp.Text = "自定义模板";
            this.btnCustomizeImportTemp.UseVisualStyleBackColor = true;
            this.btnCustomizeImportTemp.Click += new System.EventHandler(this.btnCustomizeImportTemp_Click);
            // 
            // gbANetPullBNetTrackingNo
            // 
            this.gbANetPullBNetTrackingNo.Controls.Add(this.rbANetPullANetTrackingNo);
            this.gbANetPullBNetTrackingNo.Controls.Add(this.rbANetPullBNetTrackingNo);
            this.gbANetPullBNetTrackingNo.Enabled = false;
            this.gbANetPullBNetTrackingNo.Location = new System.Drawing.Point(12, 180);
            this.gbANetPullBNetTrackingNo.Name = "gbANetPullBNetTrackingNo";
            this.gbANetPullBNetTrackingNo.Size = new System.Drawing.Size(333, 40);
            this.gbANetPullBNetTrackingNo.TabIndex = 16;
            this.gbANetPullBNetTrackingNo.TabStop = false;
            this.gbANetPullBNetTrackingNo.Text = "是否A网拉取B网单号";
            this.gbANetPullBNetTrackingNo.Visible = false;
            // 
            // rbANetPullANetTrackingNo
            // 
            this.rbANetPullANetTrackingNo.AutoSize = true;
            this.rbANetPullANetTrackingNo.Location = new System.Drawing.Point(83, 18);
            this.rbANetPullANetTrackingNo.Name = "rbANetPullANetTrackingNo";
            this.rbANetPullANetTrackingNo.Size = new System.Drawing.Size(35, 16);
            this.rbANetPullANetTrackingNo.TabIndex = 17;
            this.rbANetPullANetTrackingNo.TabStop = true;
            this.rbANetPullANetTrackingNo.Text = "否";
            this.rbANetPullANetTrackingNo.UseVisualStyleBackColor = true;
            // 
            // rbANetPullBNetTrackingNo
            // 
            this.rbANetPullBNetTrackingNo.AutoSize = true;
            this.rbANetPullBNetTrackingNo.Location = new System.Drawing.Point(6, 18);
            this.rbANetPullBNetTrackingNo.Name = "rbANetPullBNetTrackingNo";
            this.rbANetPullBNetTrackingNo.Size = new System.Drawing.Size(35, 16);
            this.rbANetPullBNetTrackingNo.TabIndex = 13;
            this.rbANetPullBNetTrackingNo.TabStop = true;
            this.rbANetPullBNetTrackingNo.Text = "是";
            this.rbANetPullBNetTrackingNo.UseVisualStyleBackColor = true;
            // 
            // gbTemplateType
            // 
            this.gbTemplateType.Controls.Add(this.rbCustomTemplate);
            this.gbTemplateType.Controls.Add(this.rbOtherTemplate);
            this.gbTemplateType.Controls.Add(this.rbWecharBusinessTemplate);
            this.gbTemplateType.Controls.Add(this.rbStandardTemplate);
            this.gbTemplateType.Controls.Add(this.cmbTempTypes);
            this.gbTemplateType.Location = new System.Drawing.Point(6, 47);
            this.gbTemplateType.Name = "gbTemplateType";
            this.gbTemplateType.Size = new System.Drawing.Size(243, 73);
            this.gbTemplateType.TabIndex = 15;
            this.gbTemplateType.TabStop = false;
            this.gbTemplateType.Text = "导入模板类型";
            // 
            // rbCustomTemplate
            // 
            this.rbCustomTemplate.AutoSize = true;
            this.rbCustomTemplate.Location = new System.Drawing.Point(171, 13);
            this.rbCustomTemplate.Name = "rbCustomTemplate";
            this.rbCustomTemplate.Size = new System.Drawing.Size(59, 16);
            this.rbCustomTemplate.TabIndex = 17;
            this.rbCustomTemplate.TabStop = true;
            this.rbCustomTemplate.Text = "自定义";
            this.rbCustomTemplate.UseVisualStyleBackColor = true;
            this.rbCustomTemplate.CheckedChanged += new System.EventHandler(this.rbCustomTemplate_CheckedChanged);
            // 
            // rbOtherTemplate
            // 
            this.rbOtherTemplate.AutoSize = true;
            this.rbOtherTemplate.Location = new System.Drawing.Point(118, 15);
            this.rbOtherTemplate.Name = "rbOtherTemplate";
            this.rbOtherTemplate.Size = new System.Drawing.Size(47, 16);
            this.rbOtherTemplate.TabIndex = 16;
            this.rbOtherTemplate.TabStop = true;
            this.rbOtherTemplate.Text = "其它";
            this.rbOtherTemplate.UseVisualStyleBackColor = true;
            this.rbOtherTemplate.CheckedChanged += new System.EventHandler(this.rbOtherTemplate_CheckedChanged);
            // 
            // rbWecharBusinessTemplate
            // 
            this.rbWecharBusinessTemplate.AutoSize = true;
            this.rbWecharBusinessTemplate.Location = new System.Drawing.Point(65, 15);
            this.rbWecharBusinessTemplate.Name = "rbWecharBusinessTemplate";
            this.rbWecharBusinessTemplate.Size = new System.Drawing.Size(47, 16);
            this.rbWecharBusinessTemplate.TabIndex = 16;
            this.rbWecharBusinessTemplate.TabStop = true;
            this.rbWecharBusinessTemplate.Text = "微商";
            this.rbWecharBusinessTemplate.UseVisualStyleBackColor = true;
            this.rbWecharBusinessTemplate.CheckedChanged += new System.EventHandler(this.rbWecharBusinessTemplate_CheckedChanged);
            // 
            // rbStandardTemplate
            // 
            this.rbStandardTemplate.AutoSize = true;
            this.rbStandardTemplate.Location = new System.Drawing.Point(12, 15);
            this.rbStandardTemplate.Name = "rbStandardTemplate";
            this.rbStandardTemplate.Size = new System.Drawing.Size(47, 16);
            this.rbStandardTemplate.TabIndex = 16;
            this.rbStandardTemplate.TabStop = true;
            this.rbStandardTemplate.Text = "标准";
            this.rbStandardTemplate.UseVisualStyleBackColor = true;
            this.rbStandardTemplate.CheckedChanged += new System.EventHandler(this.rbStandardTemplate_CheckedChanged);
            // 
            // gbImportFileType
            // 
            this.gbImportFileType.Controls.Add(this.rbCsvType);
            this.gbImportFileType.Controls.Add(this.rbExcelType);
            this.gbImportFileType.Location = new System.Drawing.Point(255, 49);
            this.gbImportFileType.Name = "gbImportFileType";
            this.gbImportFileType.Size = new System.Drawing.Size(93, 71);
            this.gbImportFileType.TabIndex = 14;
            this.gbImportFileType.TabStop = false;
            this.gbImportFileType.Text = "导入文件类型";
            // 
            // rbCsvType
            // 
            this.rbCsvType.AutoSize = true;
            this.rbCsvType.Location = new System.Drawing.Point(21, 40);
            this.rbCsvType.Name = "rbCsvType";
            this.rbCsvType.Size = new System.Drawing.Size(41, 16);
            this.rbCsvType.TabIndex = 1;
            this.rbCsvType.TabStop = true;
            this.rbCsvType.Text = "Csv";
            this.rbCsvType.UseVisualStyleBackColor = true;
            // 
            // rbExcelType
            // 
            this.rbExcelType.AutoSize = true;
            this.rbExcelType.Location = new System.Drawing.Point(21, 13);
            this.rbExcelType.Name = "rbExcelType";
            this.rbExcelType.Size = new System.Drawing.Size(53, 16);
            this.rbExcelType.TabIndex = 0;
            this.rbExcelType.TabStop = true;
            this.rbExcelType.Text = "Excel";
            this.rbExcelType.UseVisualStyleBackColor = true;
            // 
            // gbStopOnError
            // 
            this.gbStopOnError.Controls.Add(this.rbStopOnError);
            this.gbStopOnError.Controls.Add(this.rbImportOnError);
            this.gbStopOnError.Location = new System.Drawing.Point(12, 134);
            this.gbStopOnError.Name = "gbStopOnError";
            this.gbStopOnError.Size = new System.Drawing.Size(332, 40);
            this.gbStopOnError.TabIndex = 13;
            this.gbStopOnError.TabStop = false;
            this.gbStopOnError.Text = "数据校验遇错是否自动导入成功数据";
            // 
            // rbStopOnError
            // 
            this.rbStopOnError.AutoSize = true;
            this.rbStopOnError.Location = new System.Drawing.Point(83, 18);
            this.rbStopOnError.Name = "rbStopOnError";
            this.rbStopOnError.Size = new System.Drawing.Size(35, 16);
            this.rbStopOnError.TabIndex = 14;
            this.rbStopOnError.TabStop = true;
            this.rbStopOnError.Text = "否";
            this.rbStopOnError.UseVisualStyleBackColor = true;
            // 
            // rbImportOnError
            // 
            this.rbImportOnError.AutoSize = true;
            this.rbImportOnError.Location = new System.Drawing.Point(6, 18);
            this.rbImportOnError.Name = "rbImportOnError";
            this.rbImportOnError.Size = new System.Drawing.Size(35, 16);
            this.rbImportOnError.TabIndex = 14;
            this.rbImportOnError.TabStop = true;
            this.rbImportOnError.Text = "是";
            this.rbImportOnError.UseVisualStyleBackColor = true;
            // 
            // gbInternationalType
            // 
            this.gbInternationalType.Controls.Add(this.isExport);
            this.gbInternationalType.Controls.Add(this.isNative);
            this.gbInternationalType.Controls.Add(this.isImport);
            this.gbInternationalType.Location = new System.Drawing.Point(11, 224);
            this.gbInternationalType.Name = "gbInternationalType";
            this.gbInternationalType.Size = new System.Drawing.Size(333, 40);
            this.gbInternationalType.TabIndex = 12;
            this.gbInternationalType.TabStop = false;
            this.gbInternationalType.Text = "快件类型";
            // 
            // isExport
            // 
            this.isExport.AutoSize = true;
            this.isExport.Location = new System.Drawing.Point(84, 20);
            this.isExport.Name = "isExport";
            this.isExport.Size = new System.Drawing.Size(83, 16);
            this.isExport.TabIndex = 12;
            this.isExport.TabStop = true;
            this.isExport.Text = "国际出口件";
            this.isExport.UseVisualStyleBackColor = true;
            // 
            // isNative
            // 
            this.isNative.AutoSize = true;
            this.isNative.Location = new System.Drawing.Point(6, 20);
            this.isNative.Name = "isNative";
            this.isNative.Size = new System.Drawing.Size(59, 16);
            this.isNative.TabIndex = 10;
            this.isNative.TabStop = true;
            this.isNative.Text = "国内件";
            this.isNative.UseVisualStyleBackColor = true;
            // 
            // isImport
            // 
            this.isImport.AutoSize = true;
            this.isImport.Location = new System.Drawing.Point(176, 19);
            this.isImport.Name = "isImport";
            this.isImport.Size = new System.Drawing.Size(83, 16);
            this.isImport.TabIndex = 11;
            this.isImport.TabStop = true;
            this.isImport.Text = "国际进口件";
            this.isImport.UseVisualStyleBackColor = true;
            // 
            // lblSplit
            // 
            this.lblSplit.AutoSize = true;
            this.lblSplit.Location = new System.Drawing.Point(6, 147);
            this.lblSplit.Name = "lblSplit";
            this.lblSplit.Size = new System.Drawing.Size(0, 12);
            this.lblSplit.TabIndex = 7;
            // 
            // lblImportTip
            // 
            this.lblImportTip.AutoSize = true;
            this.lblImportTip.ForeColor = System.Drawing.Color.Red;
            this.lblImportTip.Location = new System.Drawing.Point(4, 28);
            this.lblImportTip.Name = "lblImportTip";
            this.lblImportTip.Size = new System.Drawing.Size(245, 12);
            this.lblImportTip.TabIndex = 6;
            this.lblImportTip.Text = "微商订单推荐使用“微商一键解析专用”模板";
            // 
            // btnDownLoadImportTemp
            // 
            this.btnDownLoadImportTemp.Image = ((System.Drawing.Image)(resources.GetObject("btnDownLoadImportTemp.Image")));
            this.btnDownLoadImportTemp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDownLoadImportTemp.Location = new System.Drawing.Point(359, 87);
            this.btnDownLoadImportTemp.Name = "btnDownLoadImportTemp";
            this.btnDownLoadImportTemp.Size = new System.Drawing.Size(75, 23);
            this.btnDownLoadImportTemp.TabIndex = 5;
            this.btnDownLoadImportTemp.Text = "下载模板";
            this.btnDownLoadImportTemp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDownLoadImportTemp.UseVisualStyleBackColor = true;
            this.btnDownLoadImportTemp.Click += new System.EventHandler(this.btnDownLoadImportTemp_Click);
            // 
            // ImportOrdersFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 380);
            this.Controls.Add(this.gbImportExcel);
            this.Controls.Add(this.btnImportFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ImportOrdersFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "订单导入";
            this.Load += new System.EventHandler(this.ImportOrdersFrm_Load);
            this.gbImportExcel.ResumeLayout(false);
            this.gbImportExcel.PerformLayout();
            this.gbANetPullBNetTrackingNo.ResumeLayout(false);
            this.gbANetPullBNetTrackingNo.PerformLayout();
            this.gbTemplateType.ResumeLayout(false);
            this.gbTemplateType.PerformLayout();
            this.gbImportFileType.ResumeLayout(false);
            this.gbImportFileType.PerformLayout();
            this.gbStopOnError.ResumeLayout(false);
            this.gbStopOnError.PerformLayout();
            this.gbInternationalType.ResumeLayout(false);
            this.gbInternationalType.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbTempTypes;
        private System.Windows.Forms.Label lblSelectImportFileMain;
        private System.Windows.Forms.TextBox txtBasicInfoPath;
        private System.Windows.Forms.Button btnPreviewFile_basic;
        private System.Windows.Forms.Button btnImportFile;
        private System.Windows.Forms.GroupBox gbImportExcel;
        private System.Windows.Forms.Button btnDownLoadImportTemp;
        private System.Windows.Forms.Label lblImportTip;
        private System.Windows.Forms.Label lblSplit;
        private System.Windows.Forms.GroupBox gbInternationalType;
        private System.Windows.Forms.RadioButton isImport;
        private System.Windows.Forms.RadioButton isExport;
        private System.Windows.Forms.RadioButton isNative;
        private System.Windows.Forms.GroupBox gbStopOnError;
        private System.Windows.Forms.RadioButton rbStopOnError;
        private System.Windows.Forms.RadioButton rbImportOnError;
        private System.Windows.Forms.GroupBox gbImportFileType;
        private System.Windows.Forms.RadioButton rbExcelType;
        private System.Windows.Forms.RadioButton rbCsvType;
        private System.Windows.Forms.GroupBox gbTemplateType;
        private System.Windows.Forms.RadioButton rbWecharBusinessTemplate;
        private System.Windows.Forms.RadioButton rbStandardTemplate;
        private System.Windows.Forms.RadioButton rbOtherTemplate;
        private System.Windows.Forms.GroupBox gbANetPullBNetTrackingNo;
        private System.Windows.Forms.RadioButton rbANetPullANetTrackingNo;
        private System.Windows.Forms.RadioButton rbANetPullBNetTrackingNo;
        private System.Windows.Forms.Button btnCustomizeImportTemp;
        private System.Windows.Forms.RadioButton rbCustomTemplate;
    }
}
