/*
 * Builds a read-only window with a top-docked panel holding a success label and an error label,
 * above a grid that fills the rest of the window and lists rejected rows. Each grid column is tied
 * to a data property by name, so the grid shows rows only once a data source is assigned to it.
 * The constructor builds all the controls through InitializeComponent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valbetor.BLL;
using valbetor.Common;

namespace valbetor
{
    public class WechatBusinessAnalyzeImportResultFrm : Form
    {
        private Panel panel1;
        private Label errorLabel;
        private Label successLabel;
        /// <summary>
        /// The grid binds each column to a property by its DataPropertyName, so a data source must
        /// expose properties with exactly those names, or that column stays empty.
        /// </summary>
        private DataGridView dgvImportResultWechatBusinessAnalyze;
        /// <summary>
        /// These two columns get red cell backgrounds, and the ErrorMessage cells wrap their text,
        /// with rows auto-sizing to fit.
        /// </summary>
        private DataGridViewTextBoxColumn RowNo;
        private DataGridViewTextBoxColumn ErrorMessage;
        /// <summary>
        /// These columns use no custom cell style; each one is read-only and bound by the name set
        /// in InitializeComponent.
        /// </summary>
        private DataGridViewTextBoxColumn Tx_logistic_id;
        private DataGridViewTextBoxColumn Item_name;
        /// <summary>
        /// Item_number has the same 35-pixel width as RowNo, and the other columns keep the default
        /// width.
        /// </summary>
        private DataGridViewTextBoxColumn Item_number;
        private DataGridViewTextBoxColumn Buy_address;
        private DataGridViewTextBoxColumn Sale_address;
        private DataGridViewTextBoxColumn Sale_postcode;
        private DataGridViewTextBoxColumn Agency_fund;
        private DataGridViewTextBoxColumn Remark;
        private DataGridViewTextBoxColumn Buy_postcode;
        private DataGridViewTextBoxColumn InsuranceValue;

        /// <summary>
        /// InitializeComponent never assigns components, so the null check in Dispose skips it
        /// unless other code sets it.
        /// </summary>
        private IContainer components = null;

        public WechatBusinessAnalyzeImportResultFrm()
        {
            // Every control field is null until this call creates it, so no control may be touched
            // before it runs.
            InitializeComponent();
        }

        /// <summary>
        /// 导入数据集合
        /// </summary>
        public object ImportDsDtos { get; set; }

        /// <summary>
        /// Disposes the designer container only when disposing is true, then calls the base form's
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the call comes from a finalizer, where other managed
            // objects must not be touched.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is added before the panel, so the top-docked panel is laid out first and the
        /// fill-docked grid takes the space left below it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WechatBusinessAnalyzeImportResultFrm));
            DataGridViewCellStyle rowNoCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle errorMessageCellStyle = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.errorLabel = new Label();
            this.successLabel = new Label();
            this.dgvImportResultWechatBusinessAnalyze = new DataGridView();
            this.RowNo = new DataGridViewTextBoxColumn();
            this.ErrorMessage = new DataGridViewTextBoxColumn();
            this.Tx_logistic_id = new DataGridViewTextBoxColumn();
            this.Item_name = new DataGridViewTextBoxColumn();
            this.Item_number = new DataGridViewTextBoxColumn();
            this.Buy_address = new DataGridViewTextBoxColumn();
            this.Sale_address = new DataGridViewTextBoxColumn();
            this.Sale_postcode = new DataGridViewTextBoxColumn();
            this.Agency_fund = new DataGridViewTextBoxColumn();
            this.Remark = new DataGridViewTextBoxColumn();
            this.Buy_postcode = new DataGridViewTextBoxColumn();
            this.InsuranceValue = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.dgvImportResultWechatBusinessAnalyze).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.errorLabel);
            this.panel1.Controls.Add(this.successLabel);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(839, 58);
            this.panel1.TabIndex = 9;
            // 
            // errorLabel
            // 
            this.errorLabel.AutoSize = true;
            this.errorLabel.Font = new Font("宋体", 12F);
            this.errorLabel.Image = (Image)resources.GetObject("errorLabel.Image");
            this.errorLabel.ImageAlign = ContentAlignment.MiddleLeft;
            this.errorLabel.Location = new Point(3, 30);
            this.errorLabel.Margin = new Padding(3, 6, 3, 3);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new Size(520, 16);
            this.errorLabel.TabIndex = 7;
            this.errorLabel.Text = "   以下数据为非法数据明细，只需从Excel中挑出并更正后单独导入即可";
            this.errorLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // successLabel
            // 
            this.successLabel.AutoSize = true;
            this.successLabel.Font = new Font("宋体", 12F);
            this.successLabel.Image = (Image)resources.GetObject("successLabel.Image");
            this.successLabel.ImageAlign = ContentAlignment.MiddleLeft;
            this.successLabel.Location = new Point(3, 8);
            this.successLabel.Margin = new Padding(0);
            this.successLabel.Name = "successLabel";
            this.successLabel.Size = new Size(176, 16);
            this.successLabel.TabIndex = 6;
            this.successLabel.Text = "   合法数据已导入成功";
            this.successLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // dgvImportResultWechatBusinessAnalyze
            // 
            this.dgvImportResultWechatBusinessAnalyze.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvImportResultWechatBusinessAnalyze.Columns.AddRange(new DataGridViewColumn[] {
                this.RowNo,
                this.ErrorMessage,
                this.Tx_logistic_id,
                this.Item_name,
                this.Item_number,
                this.Buy_address,
                this.Sale_address,
                this.Sale_postcode,
                this.Agency_fund,
                this.Remark,
                this.Buy_postcode,
                this.InsuranceValue});
            this.dgvImportResultWechatBusinessAnalyze.Dock = DockStyle.Fill;
            this.dgvImportResultWechatBusinessAnalyze.Location = new Point(0, 58);
            this.dgvImportResultWechatBusinessAnalyze.Name = "dgvImportResultWechatBusinessAnalyze";
            this.dgvImportResultWechatBusinessAnalyze.RowTemplate.Height = 23;
            this.dgvImportResultWechatBusinessAnalyze.Size = new Size(839, 229);
            this.dgvImportResultWechatBusinessAnalyze.TabIndex = 10;
            // 
            // RowNo
            // 
            this.RowNo.DataPropertyName = "RowNo";
            rowNoCellStyle.BackColor = Color.Red;
            this.RowNo.DefaultCellStyle = rowNoCellStyle;
            this.RowNo.HeaderText = "行号";
            this.RowNo.Name = "RowNo";
            this.RowNo.ReadOnly = true;
            this.RowNo.Width = 35;
            // 
            // ErrorMessage
            // 
            this.ErrorMessage.DataPropertyName = "ErrorMessage";
            errorMessageCellStyle.BackColor = Color.Red;
            errorMessageCellStyle.WrapMode = DataGridViewTriState.True;
            this.ErrorMessage.DefaultCellStyle = errorMessageCellStyle;
            this.ErrorMessage.HeaderText = "失败原因";
            this.ErrorMessage.Name = "ErrorMessage";
            this.ErrorMessage.ReadOnly = true;
            // 
            // Tx_logistic_id
            // 
            this.Tx_logistic_id.DataPropertyName = "Tx_logistic_id";
            this.Tx_logistic_id.HeaderText = "物流订单号";
            this.Tx_logistic_id.Name = "Tx_logistic_id";
            this.Tx_logistic_id.ReadOnly = true;
            // 
            // Item_name
            // 
            this.Item_name.DataPropertyName = "Item_name";
            this.Item_name.HeaderText = "商品名称";
            this.Item_name.Name = "Item_name";
            this.Item_name.ReadOnly = true;
            // 
            // Item_number
            // 
            this.Item_number.DataPropertyName = "Item_number";
            this.Item_number.HeaderText = "数量";
            this.Item_number.Name = "Item_number";
            this.Item_number.ReadOnly = true;
            this.Item_number.Width = 35;
            // 
            // Buy_address
            // 
            this.Buy_address.DataPropertyName = "Buy_address";
            this.Buy_address.HeaderText = "收件";
            this.Buy_address.Name = "Buy_address";
            this.Buy_address.ReadOnly = true;
            // 
            // Sale_address
            // 
            this.Sale_address.DataPropertyName = "Sale_address";
            this.Sale_address.HeaderText = "发件";
            this.Sale_address.Name = "Sale_address";
            this.Sale_address.ReadOnly = true;
            // 
            // Sale_postcode
            // 
            this.Sale_postcode.DataPropertyName = "SalePostcode";
            this.Sale_postcode.HeaderText = "发件人邮编";
            this.Sale_postcode.Name = "Sale_postcode";
            this.Sale_postcode.ReadOnly = true;
            // 
            // Agency_fund
            // 
            this.Agency_fund.DataPropertyName = "Agency_fund";
            this.Agency_fund.HeaderText = "代收货款";
            this.Agency_fund.Name = "Agency_fund";
            this.Agency_fund.ReadOnly = true;
            // 
            // Remark
            // 
            this.Remark.DataPropertyName = "Remark";
            this.Remark.HeaderText = "备注";
            this.Remark.Name = "Remark";
            this.Remark.ReadOnly = true;
            // 
            // Buy_postcode
            // 
            this.Buy_postcode.DataPropertyName = "Buy_postcode";
            this.Buy_postcode.HeaderText = "买家邮编";
            this.Buy_postcode.Name = "Buy_postcode";
            this.Buy_postcode.ReadOnly = true;
            // 
            // InsuranceValue
            // 
            this.InsuranceValue.DataPropertyName = "InsuranceValue";
            this.InsuranceValue.HeaderText = "保价金额";
            this.InsuranceValue.Name = "InsuranceValue";
            this.InsuranceValue.ReadOnly = true;
            // 
            // WechatBusinessAnalyzeImportResultFrm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(839, 287);
            this.Controls.Add(this.dgvImportResultWechatBusinessAnalyze);
            this.Controls.Add(this.panel1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "WechatBusinessAnalyzeImportResultFrm";
            this.Text = "导入失败结果";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.dgvImportResultWechatBusinessAnalyze).EndInit();
            this.ResumeLayout(false);
        }
    }
}
