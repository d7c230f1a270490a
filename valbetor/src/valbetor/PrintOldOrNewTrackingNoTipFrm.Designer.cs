namespace valbetor
{
    partial class PrintOldOrNewTrackingNoTipFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintOldOrNewTrackingNoTipFrm));
            this.lblTrackingNoIsPrinted = new System.Windows.Forms.Label();
            this.lblConfirmPrintingType = new System.Windows.Forms.Label();
            this.btnPrintOldOrNewTrackingNo = new System.Windows.Forms.Button();
            this.btnCancelPrint = new System.Windows.Forms.Button();
            this.gbPrintOldOrNewTrackingNo = new System.Windows.Forms.GroupBox();
            this.rbNewTrackingNo = new System.Windows.Forms.RadioButton();
            this.rbOldTrackingNo = new System.Windows.Forms.RadioButton();
            this.lblPrintCount = new System.Windows.Forms.Label();
            this.nudPrintCount = new System.Windows.Forms.NumericUpDown();
            this.gbPrintOldOrNewTrackingNo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintCount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTrackingNoIsPrinted
            // 
            this.lblTrackingNoIsPrinted.AutoSize = true;
            this.lblTrackingNoIsPrinted.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTrackingNoIsPrinted.Location = new System.Drawing.Point(65, 26);
            this.lblTrackingNoIsPrinted.Name = "lblTrackingNoIsPrinted";
            this.lblTrackingNoIsPrinted.Size = new System.Drawing.Size(119, 14);
            this.lblTrackingNoIsPrinted.TabIndex = 0;
            this.lblTrackingNoIsPrinted.Text = "该订单已经打印过";
            // 
            // lblConfirmPrintingType
            // 
            this.lblConfirmPrintingType.AutoSize = true;
            this.lblConfirmPrintingType.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblConfirmPrintingType.Location = new System.Drawing.Point(43, 53);
            this.lblConfirmPrintingType.Name = "lblConfirmPrintingType";
            this.lblConfirmPrintingType.Size = new System.Drawing.Size(175, 14);
            this.lblConfirmPrintingType.TabIndex = 1;
            this.lblConfirmPrintingType.Text = "请确认打印老单号或新单号";
            // 
            // btnPrintOldOrNewTrackingNo
            // 
            this.btnPrintOldOrNewTrackingNo.Location = new System.Drawing.Point(46, 185);
            this.btnPrintOldOrNewTrackingNo.Name = "btnPrintOldOrNewTrackingNo";
            this.btnPrintOldOrNewTrackingNo.Size = new System.Drawing.Size(61, 23);
            this.btnPrintOldOrNewTrackingNo.TabIndex = 2;
            this.btnPrintOldOrNewTrackingNo.Text = "打印";
            this.btnPrintOldOrNewTrackingNo.UseVisualStyleBackColor = true;
            this.btnPrintOldOrNewTrackingNo.Click += new System.EventHandler(this.btnPrintOldOrNewTrackingNo_Click);
            // 
            // btnCancelPrint
            // 
            this.btnCancelPrint.Location = new System.Drawing.Point(140, 185);
            this.btnCancelPrint.Name = "btnCancelPrint";
            this.btnCancelPrint.Size = new System.Drawing.Size(67, 23);
            this.btnCancelPrint.TabIndex = 3;
            this.btnCancelPrint.Text = "取消";
            this.btnCancelPrint.UseVisualStyleBackColor = true;
            this.btnCancelPrint.Click += new System.EventHandler(this.btnCancelPrint_Click);
            // 
            // gbPrintOldOrNewTrackingNo
            // 
            this.gbPrintOldOrNewTrackingNo.Controls.Add(this.rbNewTrackingNo);
            this.gbPrintOldOrNewTrackingNo.Controls.Add(this.rbOldTrackingNo);
            this.gbPrintOldOrNewTrackingNo.Location = new System.Drawing.Point(46, 85);
            this.gbPrintOldOrNewTrackingNo.Name = "gbPrintOldOrNewTrackingNo";
            this.gbPrintOldOrNewTrackingNo.Size = new System.Drawing.Size(182, 42);
            this.gbPrintOldOrNewTrackingNo.TabIndex = 4;
            this.gbPrintOldOrNewTrackingNo.TabStop = false;
            // 
            // rbNewTrackingNo
            // 
            this.rbNewTrackingNo.AutoSize = true;
            this.rbNewTrackingNo.Location = new System.Drawing.Point(97, 18);
            this.rbNewTrackingNo.Name = "rbNewTrackingNo";
            this.rbNewTrackingNo.Size = new System.Drawing.Size(59, 16);
            this.rbNewTrackingNo.TabIndex = 5;
            this.rbNewTrackingNo.TabStop = true;
            this.rbNewTrackingNo.Text = "新单号";
            this.rbNewTrackingNo.UseVisualStyleBackColor = true;
            this.rbNewTrackingNo.CheckedChanged += new System.EventHandler(this.rbNewTrackingNo_CheckedChanged);
            // 
            // rbOldTrackingNo
            // 
            this.rbOldTrackingNo.AutoSize = true;
            this.rbOldTrackingNo.Location = new System.Drawing.Point(18, 18);
            this.rbOldTrackingNo.Name = "rbOldTrackingNo";
            this.rbOldTrackingNo.Size = new System.Drawing.Size(59, 16);
            this.rbOldTrackingNo.TabIndex = 5;
            this.rbOldTrackingNo.TabStop = true;
            this.rbOldTrackingNo.Text = "老单号";
            this.rbOldTrackingNo.UseVisualStyleBackColor = true;
            this.rbOldTrackingNo.CheckedChanged += new System.EventHandler(this.rbOldTrackingNo_CheckedChanged);
            // 
            // lblPrintCount
            // 
            this.lblPrintCount.AutoSize = true;
            this.lblPrintCount.Location = new System.Drawing.Point(44, 148);
            this.lblPrintCount.Name = "lblPrintCount";
            this.lblPrintCount.Size = new System.Drawing.Size(65, 12);
            this.lblPrintCount.TabIndex = 5;
            this.lblPrintCount.Text = "打印份数：";
            // 
            // nudPrintCount
            // 
            this.nudPrintCount.Enabled = false;
            this.nudPrintCount.Location = new System.Drawing.Point(108, 146);
            this.nudPrintCount.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudPrintCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPrintCount.Name = "nudPrintCount";
            this.nudPrintCount.ReadOnly = true;
            this.nudPrintCount.Size = new System.Drawing.Size(120, 21);
            this.nudPrintCount.TabIndex = 6;
            this.nudPrintCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // PrintOldOrNewTrackingNoTipFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 259);
            this.Controls.Add(this.nudPrintCount);
            this.Controls.Add(this.lblPrintCount);
            this.Controls.Add(this.gbPrintOldOrNewTrackingNo);
            this.Controls.Add(this.btnCancelPrint);
            this.Controls.Add(this.btnPrintOldOrNewTrackingNo);
            this.Controls.Add(this.lblConfirmPrintingType);
            this.Controls.Add(this.lblTrackingNoIsPrinted);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintOldOrNewTrackingNoTipFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "提示";
            this.Load += new System.EventHandler(this.PrintOldOrNewTrackingNoTipFrm_Load);
            this.gbPrintOldOrNewTrackingNo.ResumeLayout(false);
            this.gbPrintOldOrNewTrackingNo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTrackingNoIsPrinted;
        private System.Windows.Forms.Label lblConfirmPrintingType;
        private System.Windows.Forms.Button btnPrintOldOrNewTrackingNo;
        private System.Windows.Forms.Button btnCancelPrint;
        private System.Windows.Forms.GroupBox gbPrintOldOrNewTrackingNo;
        private System.Windows.Forms.RadioButton rbNewTrackingNo;
        private System.Windows.Forms.Label lblPrintCount;
        private System.Windows.Forms.NumericUpDown nudPrintCount;
        private System.Windows.Forms.RadioButton rbOldTrackingNo;
    }
}
