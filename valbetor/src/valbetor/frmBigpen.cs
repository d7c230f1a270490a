/*
 * A dialog for adding or editing one print-region record: province, city, district and a title
 * text. Callers set BigpenType and, for editing, Id before showing it. Load fills the province
 * list, then either clears the fields or loads the record by Id. Picking a province reloads the
 * cities and picking a city reloads the districts, each filtered by a LIKE expression on
 * full_path_name. Save requires all four fields, refuses duplicates through the business layer,
 * then inserts or updates and returns DialogResult.OK.
 */
using valbetor.BLL.Biz;
using valbetor.BLL.Biz.Impl;
using valbetor.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace valbetor
{
	public class frmBigpen : Form
	{
		/// <summary>
		/// The mode is read in Load and in Save; any value other than Add is handled as an edit.
		/// </summary>
		private BigpenType bigpenType;

		/// <summary>
		/// The record id loads the record in edit mode and tells GetId hits for this row apart from
		/// duplicates; it is not used on Add.
		/// </summary>
		private int _id;

		private Label lblBigpen;

		private Label lblDistrict;

		private Label lblCity;

		private Label lblProv;

		private Button btnSaveBigpen;

		private ComboBox cmbProv;

		private ComboBox cmbCity;

		private ComboBox cmbDistrict;

		private TextBox txtBigpen;

		public BigpenType BigpenType
		{
			get
			{
				return this.bigpenType;
			}
			set
			{
				this.bigpenType = value;
			}
		}

		public int Id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		private IPrintRegionBiz printRegionBiz = null;

		private IRegionBiz regionBiz = null;

		private IContainer components = null;

		public frmBigpen()
		{
			this.printRegionBiz = new PrintRegionBizImpl();
			this.regionBiz = new RegionBizImpl();
			this.InitializeComponent();
		}

		private void frmBigpen_Load(object sender, EventArgs e)
		{
			System.Data.DataTable provRegion = this.regionBiz.GetProvRegion();
			this.BindControlSource(this.cmbProv, provRegion);
			// Binding the table can select the first province and fire SelectedValueChanged, which
			// fills the cities; the three resets that follow leave every box blank for the user.
			this.cmbProv.Text = null;
			this.cmbCity.Text = null;
			this.cmbDistrict.Text = null;
			if (this.bigpenType == valbetor.BigpenType.Add)
			{
				this.txtBigpen.Text = null;
				this.Text = "新增大头笔";
				this.cmbProv.Focus();
				return;
			}
			this.Text = "修改大头笔";
			PrintRegionInfo printRegionInfo = new PrintRegionInfo();
			printRegionInfo.Id = this._id;
			// Edit mode requires Id to match a stored record, because only the first returned row
			// is read.
			List<PrintRegionInfo> printInfo = this.printRegionBiz.GetPrintInfo(printRegionInfo);
			this.txtBigpen.Text = printInfo[0].TitleName;
			// The province is set first because changing it can rebind the cities and blank the
			// city and district, so those two are filled after it.
			this.cmbProv.Text = printInfo[0].Prov;
			this.cmbCity.Text = printInfo[0].City;
			this.cmbDistrict.Text = printInfo[0].District;
		}

		private void btnSaveBigpen_Click(object sender, EventArgs e)
		{
			// Fields are checked in screen order and the first blank one stops the save; values
			// are trimmed only for this check and are stored as typed.
			if (string.IsNullOrEmpty(this.cmbProv.Text.Trim()))
			{
				MessageBox.Show("省不能为空");
				return;
			}
			if (string.IsNullOrEmpty(this.cmbCity.Text.Trim()))
			{
				MessageBox.Show("市不能为空");
				return;
			}
			if (string.IsNullOrEmpty(this.cmbDistrict.Text.Trim()))
			{
				MessageBox.Show("区不能为空");
				return;
			}
			if (string.IsNullOrEmpty(this.txtBigpen.Text.Trim()))
			{
				MessageBox.Show("大头笔不能为空");
				return;
			}
			PrintRegionInfo printRegionInfo = new PrintRegionInfo();
			printRegionInfo.TitleName = this.txtBigpen.Text;
			printRegionInfo.Prov = this.cmbProv.Text;
			printRegionInfo.City = this.cmbCity.Text;
			printRegionInfo.District = this.cmbDistrict.Text;
			if (this.bigpenType == valbetor.BigpenType.Add)
			{
				// A positive result means a record matching the entered values already exists, so
				// no insert is made.
				int num = this.printRegionBiz.ExistPrintRegion(printRegionInfo);
				if (num > 0)
				{
					MessageBox.Show("此条省市区大头笔数据已经存在，不可新增");
					return;
				}
				num = this.printRegionBiz.Insert(printRegionInfo);
				// Insert and Update return -1 on failure; any other result counts as success.
				if (num == -1)
				{
					MessageBox.Show("新增大头笔失败，详细信息请查看日志");
					return;
				}
				base.DialogResult = DialogResult.OK;
				return;
			}
			else
			{
				printRegionInfo.Id = this._id;
				// A hit on the same id means the values match this record and is allowed; a hit on
				// another id would duplicate that row. For example, editing id 7 proceeds when
				// GetId returns 7 and is refused when it returns 9.
				int id = this.printRegionBiz.GetId(printRegionInfo);
				if (id > 0 && id != this._id)
				{
					MessageBox.Show("此条省市区大头笔数据已经存在，不可修改");
					return;
				}
				int num = this.printRegionBiz.Update(printRegionInfo);
				if (num == -1)
				{
					MessageBox.Show("修改大头笔失败，详细信息请查看日志");
					return;
				}
				base.DialogResult = DialogResult.OK;
				return;
			}
		}

		/// <summary>
		/// Focus goes back to the province box because the city list is filtered by the province.
		/// </summary>
		private void cmbCity_Enter(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this.cmbProv.Text.Trim()))
			{
				MessageBox.Show("省不能为空，请选择省");
				this.cmbProv.Focus();
			}
		}

		private void cmbDistrict_Enter(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this.cmbProv.Text.Trim()))
			{
				MessageBox.Show("省不能为空，请选择省");
				this.cmbProv.Focus();
				return;
			}
			if (string.IsNullOrEmpty(this.cmbCity.Text.Trim()))
			{
				MessageBox.Show("市不能为空，请选择市");
				this.cmbCity.Focus();
			}
		}

		private void GetDistrictSource()
		{
			// Single quotes are doubled so names with ' stay inside the string literal. Both parts
			// are substring matches, so a district is kept when its full path contains the
			// province text and the city text.
			System.Data.DataTable districtRegion = this.regionBiz.GetDistrictRegion("full_path_name like '%" + this.cmbProv.Text.Trim().Replace("'", "''") + "%' and full_path_name like '%" + this.cmbCity.Text.Trim().Replace("'", "''") + "%'");
			this.BindControlSource(this.cmbDistrict, districtRegion);
		}

		/// <summary>
		/// A non-ComboBox control gives null from the cast. Display and value both use region_name,
		/// so a selection yields a name, not an id.
		/// </summary>
		private void BindControlSource(Control control, System.Data.DataTable dtSource)
		{
			ComboBox comboBox = control as ComboBox;
			comboBox.DataSource = dtSource;
			comboBox.DisplayMember = "region_name";
			comboBox.ValueMember = "region_name";
		}

		private void cmbProv_SelectedValueChanged(object sender, EventArgs e)
		{
			System.Data.DataTable cityRegion = this.regionBiz.GetCityRegion("full_path_name like '%" + this.cmbProv.Text.Trim().Replace("'", "''") + "%'");
			this.BindControlSource(this.cmbCity, cityRegion);
			// Clearing after rebinding drops a city and district left over from an earlier
			// province.
			this.cmbCity.Text = null;
			this.cmbDistrict.Text = null;
		}

		private void cmbCity_SelectedValueChanged(object sender, EventArgs e)
		{
			this.GetDistrictSource();
			this.cmbDistrict.Text = null;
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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmBigpen));
			this.lblBigpen = new Label();
			this.lblDistrict = new Label();
			this.lblCity = new Label();
			this.lblProv = new Label();
			this.btnSaveBigpen = new Button();
			this.cmbProv = new ComboBox();
			this.cmbCity = new ComboBox();
			this.cmbDistrict = new ComboBox();
			this.txtBigpen = new TextBox();
			base.SuspendLayout();
			this.lblBigpen.AutoSize = true;
			this.lblBigpen.Location = new System.Drawing.Point(230, 74);
			this.lblBigpen.Name = "lblBigpen";
			this.lblBigpen.Size = new System.Drawing.Size(53, 12);
			this.lblBigpen.TabIndex = 14;
			this.lblBigpen.Text = "大头笔：";
			this.lblDistrict.AutoSize = true;
			this.lblDistrict.Location = new System.Drawing.Point(31, 71);
			this.lblDistrict.Name = "lblDistrict";
			this.lblDistrict.Size = new System.Drawing.Size(29, 12);
			this.lblDistrict.TabIndex = 9;
			this.lblDistrict.Text = "区：";
			this.lblCity.AutoSize = true;
			this.lblCity.Location = new System.Drawing.Point(252, 34);
			this.lblCity.Name = "lblCity";
			this.lblCity.Size = new System.Drawing.Size(29, 12);
			this.lblCity.TabIndex = 8;
			this.lblCity.Text = "市：";
			this.lblProv.AutoSize = true;
			this.lblProv.Location = new System.Drawing.Point(31, 34);
			this.lblProv.Name = "lblProv";
			this.lblProv.Size = new System.Drawing.Size(29, 12);
			this.lblProv.TabIndex = 7;
			this.lblProv.Text = "省：";
			this.btnSaveBigpen.Image = (System.Drawing.Image)componentResourceManager.GetObject("btnSaveBigpen.Image");
			this.btnSaveBigpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSaveBigpen.Location = new System.Drawing.Point(190, 133);
			this.btnSaveBigpen.Name = "btnSaveBigpen";
			this.btnSaveBigpen.Size = new System.Drawing.Size(75, 23);
			this.btnSaveBigpen.TabIndex = 5;
			this.btnSaveBigpen.Text = "保存";
			this.btnSaveBigpen.UseVisualStyleBackColor = true;
			this.btnSaveBigpen.Click += new EventHandler(this.btnSaveBigpen_Click);
			this.cmbProv.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.cmbProv.AutoCompleteSource = AutoCompleteSource.ListItems;
			this.cmbProv.FormattingEnabled = true;
			this.cmbProv.Location = new System.Drawing.Point(67, 31);
			this.cmbProv.MaxLength = 32;
			this.cmbProv.Name = "cmbProv";
			this.cmbProv.Size = new System.Drawing.Size(149, 20);
			this.cmbProv.TabIndex = 1;
			this.cmbProv.SelectedValueChanged += new EventHandler(this.cmbProv_SelectedValueChanged);
			this.cmbCity.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.cmbCity.FormattingEnabled = true;
			this.cmbCity.Location = new System.Drawing.Point(287, 31);
			this.cmbCity.MaxLength = 64;
			this.cmbCity.Name = "cmbCity";
			this.cmbCity.Size = new System.Drawing.Size(150, 20);
			this.cmbCity.TabIndex = 2;
			this.cmbCity.SelectedValueChanged += new EventHandler(this.cmbCity_SelectedValueChanged);
			this.cmbCity.Enter += new EventHandler(this.cmbCity_Enter);
			this.cmbDistrict.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.cmbDistrict.FormattingEnabled = true;
			this.cmbDistrict.Location = new System.Drawing.Point(66, 68);
			this.cmbDistrict.MaxLength = 64;
			this.cmbDistrict.Name = "cmbDistrict";
			this.cmbDistrict.Size = new System.Drawing.Size(149, 20);
			this.cmbDistrict.TabIndex = 3;
			this.cmbDistrict.Enter += new EventHandler(this.cmbDistrict_Enter);
			this.txtBigpen.Location = new System.Drawing.Point(289, 68);
			this.txtBigpen.MaxLength = 64;
			this.txtBigpen.Name = "txtBigpen";
			this.txtBigpen.Size = new System.Drawing.Size(150, 21);
			this.txtBigpen.TabIndex = 4;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(473, 168);
			base.Controls.Add(this.txtBigpen);
			base.Controls.Add(this.cmbDistrict);
			base.Controls.Add(this.cmbCity);
			base.Controls.Add(this.cmbProv);
			base.Controls.Add(this.btnSaveBigpen);
			base.Controls.Add(this.lblBigpen);
			base.Controls.Add(this.lblDistrict);
			base.Controls.Add(this.lblCity);
			base.Controls.Add(this.lblProv);
			base.MaximizeBox = false;
			base.Name = "frmBigpen";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "frmBigpen";
			base.Load += new EventHandler(this.frmBigpen_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
