/*
 * Shows a fixed list of release notes in a dialog. The Load handler fills the details label, and
 * OK or Cancel sets DialogResult to end the dialog. If the box is ticked when OK is pressed, the
 * running product version is passed to TextOperate.SaveAgencyFund.
 */
using valbetor.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace valbetor
{
	public class frmAgencyWarm : Form
	{
		private IContainer components = null;

		private Label lblUpdateTip;

		private Label lblUpdateDetails;

		private Button btnOK;

		private CheckBox checkWarm;

		private Button btnCancel;

		public frmAgencyWarm()
		{
			this.InitializeComponent();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The version is recorded only on OK with the box ticked; Cancel never records it,
			// even if the box is ticked.
			if (this.checkWarm.Checked)
			{
				TextOperate.SaveAgencyFund(Application.ProductVersion);
			}
			// Setting DialogResult closes a form shown with ShowDialog and hands OK back to the
			// caller.
			base.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}

		private void frmAgencyWarm_Load(object sender, EventArgs e)
		{
			// The notes are built at load time; each item ends in a newline except the last, and
			// the details label is AutoSize so it grows to fit the text.
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("1. 导入成功的订单， 在拉取单号之前， 可以修改订单信息， 拉取之后不允许修改\n");
			stringBuilder.Append("2. 已打印的订单再次打印新单号时增加打印份数选项， 默认选择1份。再次打印旧单号没有份数选择\n");
			stringBuilder.Append("3. 订单管理奇偶行数所背景颜色交替， 选中一行背景高亮\n");
			stringBuilder.Append("4. 订单管理页面添加运单号、收件人手机号和发件人姓名查询条件， 去除详细地址查询条件\n");
			stringBuilder.Append("5. 添加订单界面， 一键解析的地址输入框加入， 以完整显示输入内容\n");
			stringBuilder.Append("6. 新增隐形面单功能， 打印面单时， 自动隐藏第二联（收件客户留存联）的收件人手机号码（中间四位为****）\n");
			stringBuilder.Append("7. 分公司开通代收权限后，方可发收货款电子面单，签订合同流程请咨询总公司网管中心COD项目组电话：010-55550100-1001\n");
			stringBuilder.Append("8. 分公司下载自动录单申请表交于省区电子面单对接人，确认系统自动录单功能配置成功后客户方可发货，\n");
			stringBuilder.Append("   总部电子面单项目组咨询电话：010-55550100-1002/1003");
			this.lblUpdateDetails.Text = stringBuilder.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmAgencyWarm));
			this.lblUpdateTip = new Label();
			this.lblUpdateDetails = new Label();
			this.btnOK = new Button();
			this.checkWarm = new CheckBox();
			this.btnCancel = new Button();
			base.SuspendLayout();
			this.lblUpdateTip.AutoSize = true;
			this.lblUpdateTip.Font = new Font("宋体", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.lblUpdateTip.Location = new Point(17, 19);
			this.lblUpdateTip.Name = "lblUpdateTip";
			this.lblUpdateTip.Size = new Size(248, 19);
			this.lblUpdateTip.TabIndex = 0;
			this.lblUpdateTip.Text = "v3.1.1.1版更新内容如下:";
			this.lblUpdateDetails.AutoSize = true;
			this.lblUpdateDetails.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.lblUpdateDetails.Location = new Point(55, 57);
			this.lblUpdateDetails.Name = "lblUpdateDetails";
			this.lblUpdateDetails.Size = new Size(0, 14);
			this.lblUpdateDetails.TabIndex = 1;
			this.btnOK.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnOK.Location = new Point(284, 217);
			this.btnOK.Margin = new Padding(3, 3, 3, 0);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(90, 30);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "确认";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.checkWarm.Location = new Point(67, 201);
			this.checkWarm.Name = "checkWarm";
			this.checkWarm.Size = new Size(72, 16);
			this.checkWarm.TabIndex = 5;
			this.checkWarm.Text = "不再提示";
			this.checkWarm.UseVisualStyleBackColor = true;
			this.btnCancel.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnCancel.Location = new Point(458, 217);
			this.btnCancel.Margin = new Padding(3, 3, 3, 0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(90, 30);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(838, 256);
			base.Controls.Add(this.checkWarm);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.lblUpdateDetails);
			base.Controls.Add(this.lblUpdateTip);
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmAgencyWarm";
			base.SizeGripStyle = SizeGripStyle.Show;
			this.Text = "软件更新明细";
			base.Load += new EventHandler(this.frmAgencyWarm_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
