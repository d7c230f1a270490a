/*
 * Adds a shipping recipient to the address book or edits one, depending on AddressBookType, with
 * the province, city and district combo boxes linked to each other and fed the lookup lists the
 * caller supplies. The caller sets AddressBookType, the three lookup lists and, for editing,
 * ReceiverAddress, before the form loads. Load then either clears the fields or fills them from
 * that record. The save button runs a chain of checks in which the first failure shows a message
 * and stops. Region names are resolved through the region business layer, and the result is
 * inserted or updated through the address book business layer. On success DialogResult is set to
 * OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using valbetor.Model;
using valbetor.CustomControl;
using valbetor.BLL.Biz.Impl;
using valbetor.BLL.Biz;
using valbetor.Common;
using valbetor.BLL;
using System.Drawing;

namespace valbetor
{
    public class ReceiverAddressBookFrm : Form
    {
        /// <summary>
        /// Region lookups are shared by the save handler and NoExistDistrict; each match is a list
        /// whose first element is used.
        /// </summary>
        IGbRegionBiz gbRegionBiz = new GbRegionBizImpl();
        /// <summary>
        /// Chosen by the caller: Add clears the fields on load and inserts on save, while Modify
        /// fills them from ReceiverAddress and updates on save. With any other value the fields are
        /// neither cleared nor filled, and nothing is saved.
        /// </summary>
        private AddressBookType addressBookType;
        private Label lblStarReceiverAddress;
        private Label lblStarReceiverDistrict;
        private Label lblStarReceiverCity;
        private Label lblStarReceiverProv;
        private CustomDistrict cmbBuyDistrict;
        private CustomCity cmbBuyCity;
        private CustomProv cmbBuyProv;
        private Button btnBuyAddressBook;
        private TextBox txtBuyTelphone;
        private Label label42;
        private Label lblStarReceiverName;
        private TextBox txtBuyMobile;
        private Label label52;
        private TextBox txtBuyName;
        private Label label54;
        private Label label55;
        private TextBox txtBuyAddress;
        private Label label56;
        private Label label57;
        private Label label58;
        private Label lblIsDefault;
        private CheckBox ckbIsDefault;
        /// <summary>
        /// In Modify mode this must be set before Load runs, because Load reads its members
        /// directly. In Add mode it may stay null, and the save handler then creates one.
        /// </summary>
        private ReceiverAddress receiverAddress;
        private IContainer components = null;

        /// <summary>
        /// 地址簿类型
        /// </summary>
        public AddressBookType AddressBookType
        {
            get { return addressBookType; }
            set { addressBookType = value; }
        }

        /// <summary>
        /// 省份的微电商字典
        /// </summary>
        List<GbRegion> listProvOnit = null;
        /// <summary>
        /// 获取或设置省份的字典
        /// </summary>
        public List<GbRegion> ListProvOnit
        {
            // These three lists are handed unchanged to all three combo boxes in Load, so they
            // must be assigned before the form is shown; Load does not copy later assignments.
            get { return listProvOnit; }
            set { listProvOnit = value; }
        }

        /// <summary>
        /// 城市的微电商字典
        /// </summary>
        List<string> listCityOnit = null;
        /// <summary>
        /// 获取或设置城市的字典
        /// </summary>
        public List<string> ListCityOnit
        {
            get { return listCityOnit; }
            set { listCityOnit = value; }
        }

        /// <summary>
        /// 区县的微电商字典
        /// </summary>
        List<string> listDistrictOnit = null;
        /// <summary>
        /// 获取或设置区县的字典
        /// </summary>
        public List<string> ListDistrictOnit
        {
            get { return listDistrictOnit; }
            set { listDistrictOnit = value; }
        }


        public ReceiverAddress ReceiverAddress
        {
            get { return receiverAddress; }
            set { receiverAddress = value; }
        }

        public ReceiverAddressBookFrm()
        {
            InitializeComponent();
            // Resets three static flags on AddAddressFormConstant; they are static, so the values
            // are shared with any other code that reads them.
            AddAddressFormConstant.blUpdateProv = true;
            AddAddressFormConstant.blUpdateCity = true;
            AddAddressFormConstant.blTextUpdate = false;

            // Gives each custom combo references to the other two so they can act on each other;
            // this wiring has to be in place before Load assigns their lists.
            cmbBuyProv.CmbCity = cmbBuyCity;
            cmbBuyProv.CmbDistrict = cmbBuyDistrict;

            cmbBuyCity.CmbProv = cmbBuyProv;
            cmbBuyCity.CmbDistrict = cmbBuyDistrict;

            cmbBuyDistrict.CmbProv = cmbBuyProv;
            cmbBuyDistrict.CmbCity = cmbBuyCity;
        }

        private void BuyAddressBookFrm_Load(object sender, EventArgs e)
        {
            // Overrides the designer's DisplayMember "Name" and ValueMember "Id", so items are
            // shown by AreaName and keyed by Code.
            cmbBuyProv.DisplayMember = "AreaName";
            cmbBuyProv.ValueMember = "Code";
            cmbBuyCity.DisplayMember = "AreaName";
            cmbBuyCity.ValueMember = "Code";
            cmbBuyDistrict.DisplayMember = "AreaName";
            cmbBuyDistrict.ValueMember = "Code";

            cmbBuyProv.ListProvOnit = listProvOnit;
            cmbBuyProv.ListCityOnit = listCityOnit;
            cmbBuyProv.ListDistrictOnit = listDistrictOnit;

            cmbBuyCity.ListProvOnit = listProvOnit;
            cmbBuyCity.ListCityOnit = listCityOnit;
            cmbBuyCity.ListDistrictOnit = listDistrictOnit;

            cmbBuyDistrict.ListProvOnit = listProvOnit;
            cmbBuyDistrict.ListCityOnit = listCityOnit;
            cmbBuyDistrict.ListDistrictOnit = listDistrictOnit;

            if (addressBookType == AddressBookType.Add)
            {
                txtBuyName.Enabled = true;
                txtBuyName.Text = "";
                cmbBuyProv.Text = "";
                cmbBuyCity.Text = "";
                cmbBuyDistrict.Text = "";
                txtBuyAddress.Text = "";
                txtBuyMobile.Text = "";
                txtBuyTelphone.Text = "";
            }
            else if (addressBookType == AddressBookType.Modify)
            {
                txtBuyName.Text = ReceiverAddress.UserName;
                // The name cannot be changed when editing, and the duplicate-name check in the
                // save handler only runs for Add.
                txtBuyName.Enabled = false;
                cmbBuyProv.Text = ReceiverAddress.Prov;
                cmbBuyCity.Text = ReceiverAddress.City;
                cmbBuyDistrict.Text = ReceiverAddress.District;
                txtBuyAddress.Text = ReceiverAddress.DetailAddress;
                txtBuyMobile.Text = ReceiverAddress.Mobile;
                txtBuyTelphone.Text = ReceiverAddress.Telephone;
                // "是" is the stored marker for a default address, and any other value leaves the
                // box unchecked; the save handler writes back "是" or "否".
                ckbIsDefault.Checked = ReceiverAddress.IsDefaultAddress == "是" ? true : false;
            }
        }

        private void btnBuyAddressBook_Click(object sender, EventArgs e)
        {
            IBuyAddressBookBiz buyAddressBookBiz = new BuyAddressBookBizImpl();
            // In Modify mode this object is the caller's ReceiverAddress, so its fields are
            // written before the save succeeds, and UserName is written before any check.
            if (this.receiverAddress == null)
            {
                this.receiverAddress = new ReceiverAddress();
            }
            this.receiverAddress.UserName = txtBuyName.Text;
            if (string.IsNullOrEmpty(this.receiverAddress.UserName))
            {
                MessageBox.Show("收件人姓名不能为空");
                return;
            }

            if (this.AddressBookType == AddressBookType.Add)
            {
                // When more than 999 entries exist (for example 1000), DeleteInfo is called with
                // that count. This happens before the duplicate and field checks, so it runs even
                // if the save is later refused.
                int count = buyAddressBookBiz.GetCount();
                if (count > 999)
                {
                    buyAddressBookBiz.DeleteInfo(count);
                }
                // Any nonzero count of entries with the same name blocks the add.
                int c = buyAddressBookBiz.FindCountByName(this.receiverAddress.UserName);
                if (c != 0)
                {
                    MessageBox.Show("该收件人已存在收件人地址薄中，请修改地址或手动添加订单录入。");
                    return;
                }
            }

            // Order matters: at least one of mobile or telephone is required. A non-blank mobile
            // must pass IsMobileOrPhone and then be exactly 11 characters after trimming, and a
            // non-blank telephone must pass IsTelephone. The province must not be empty.
            if (string.IsNullOrEmpty(txtBuyMobile.Text.Trim()) && string.IsNullOrEmpty(txtBuyTelphone.Text.Trim()))
            {
                MessageBox.Show("收件人手机电话必须填一个");
            }
            else if (txtBuyMobile.Text.Trim() != "" && !TextValidate.IsMobileOrPhone(txtBuyMobile.Text.Trim()))
            {
                MessageBox.Show("手机号填写不正确，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtBuyMobile.Focus();
            }
            else if (!string.IsNullOrEmpty(txtBuyMobile.Text.Trim()) && txtBuyMobile.Text.Trim().Length != 11)
            {
                MessageBox.Show("手机号不等于11位，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtBuyMobile.Focus();
            }
            else if (!string.IsNullOrEmpty(txtBuyTelphone.Text.Trim()) && !TextValidate.IsTelephone(txtBuyTelphone.Text.Trim()))
            {
                MessageBox.Show("电话号码必须由区号-数字组成，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtBuyTelphone.Focus();
            }
            else if (string.IsNullOrEmpty(cmbBuyProv.Text))
            {
                MessageBox.Show("收件人省不能为空");
                cmbBuyProv.Focus();
            }
            else
            {
                // A null result means the province is rejected. Otherwise the first match's Code
                // is used as the parent code for the city and district lookups below.
                IList<GbRegion> listProv = gbRegionBiz.GetProvByLikeName(cmbBuyProv.Text.Trim());
                if (listProv == null)
                {
                    MessageBox.Show("收件人省份不合法，请修改", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    IList<GbRegion> cityList;
                    // Splits into two paths. The first covers a city text that contains
                    // "省直辖县级行政区划" or is blank or "请选择"; the second covers any other city text.
                    if (cmbBuyCity.Text.Trim().Contains("省直辖县级行政区划") || (cmbBuyCity.Text.Trim() == "请选择" || string.IsNullOrEmpty(cmbBuyCity.Text.Trim())))
                    {
                        if (cmbBuyCity.Text.Trim().Contains("省直辖县级行政区划"))
                        {
                            //区县需要继续判断
                            if (cmbBuyDistrict.Text.Trim() == "请选择" || string.IsNullOrEmpty(cmbBuyDistrict.Text.Trim()))
                            {
                                MessageBox.Show("收件人区县不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                cmbBuyDistrict.Focus();
                                return;
                            }
                            // The district is looked up under the province and the city text is
                            // replaced with the first match's AreaName, while the district text
                            // stays as typed.
                            cityList = gbRegionBiz.GetGbRegionByLikeName(cmbBuyDistrict.Text.Trim(), listProv[0].Code);
                            if (cityList == null) //当市区县不对时，不让通过
                            {
                                MessageBox.Show("收件人区县不合法，请修改", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            cmbBuyCity.Text = cityList[0].AreaName;
                        }
                        else
                        {
                            if (cmbBuyDistrict.Text.Trim() == "请选择" || string.IsNullOrEmpty(cmbBuyDistrict.Text.Trim()))
                            {
                                MessageBox.Show("收件人市不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                cmbBuyDistrict.Focus();
                                return;
                            }
                            // Same as the branch above but with city wording in the messages: a
                            // blank city is filled from a district found under the province. For
                            // example, an empty city plus a valid district gives a city showing
                            // that district's AreaName.
                            cityList = gbRegionBiz.GetGbRegionByLikeName(cmbBuyDistrict.Text.Trim(), listProv[0].Code);
                            if (cityList == null)
                            {
                                MessageBox.Show("收件人市不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            cmbBuyCity.Text = cityList[0].AreaName;
                        }
                    }
                    else
                    {
                        // The typed city is resolved under the province; later steps use
                        // cityList[0] from this lookup.
                        cityList = gbRegionBiz.GetGbRegionByLikeName(cmbBuyCity.Text.Trim(), listProv[0].Code);
                        if (cityList == null)
                        {
                            MessageBox.Show("收件人城市不合法，请修改", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else if (cityList[0].Layers.ToString().Equals("2"))
                        {
                            if (!NoExistDistrict(cmbBuyProv, cmbBuyCity))
                            {
                                if (string.IsNullOrEmpty(cmbBuyDistrict.Text.Trim()))
                                {
                                    MessageBox.Show("收件人区县不能为空");
                                    return;
                                }
                                cityList = gbRegionBiz.GetGbRegionByLikeName(cmbBuyDistrict.Text.Trim(), cityList[0].Code);
                                if (cityList == null) //判断区县是否合法
                                {
                                    MessageBox.Show("收件人区县不合法，请修改", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            else
                            {
                                cmbBuyDistrict.Text = "";
                            }

                        }
                        else
                        {
                            // For any other Layers value the district is optional. If given, it is
                            // checked under the province; if empty, it is filled with the matched
                            // city's AreaName.
                            if (!string.IsNullOrEmpty(cmbBuyDistrict.Text.Trim()))
                            {
                                cityList = gbRegionBiz.GetGbRegionByLikeName(cmbBuyDistrict.Text.Trim(), listProv[0].Code);
                                if (cityList == null) //判断区县是否合法
                                {
                                    MessageBox.Show("收件人区县不合法，请修改", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            else //区县为空时使用城市名称
                            {
                                cmbBuyDistrict.Text = cityList[0].AreaName;
                            }
                        }
                    }
                    // The address is checked only after the region checks, so city and district
                    // texts rewritten above stay changed even when this check fails.
                    if (string.IsNullOrEmpty(txtBuyAddress.Text))
                    {
                        MessageBox.Show("收件人地址不能为空");
                    }
                    else
                    {
                        // Values are copied from the controls without trimming, including any
                        // rewritten city or district text.
                        this.receiverAddress.Prov = cmbBuyProv.Text;
                        this.receiverAddress.City = cmbBuyCity.Text;
                        this.receiverAddress.District = cmbBuyDistrict.Text;
                        this.receiverAddress.DetailAddress = txtBuyAddress.Text;
                        this.receiverAddress.Mobile = txtBuyMobile.Text;
                        this.receiverAddress.Telephone = txtBuyTelphone.Text;
                        this.receiverAddress.IsDefaultAddress = ckbIsDefault.Checked ? "是" : "否";

                        bool result = false;
                        // Insert and Update report success as a bool. On failure only a message is
                        // shown and the dialog stays open for another try.
                        if (addressBookType == AddressBookType.Add)
                        {
                            result = buyAddressBookBiz.Insert(this.receiverAddress);
                            if (result)
                                this.DialogResult = DialogResult.OK;
                            else
                            {
                                MessageBox.Show("新增地址簿失败，详细信息请查看日志");
                            }
                        }
                        else if (addressBookType == AddressBookType.Modify)
                        {
                            result = buyAddressBookBiz.Update(this.receiverAddress);
                            if (result)
                                this.DialogResult = DialogResult.OK;
                            else
                            {
                                MessageBox.Show("修改地址簿失败，详细信息请查看日志");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 特殊情况下市没有区县
        /// </summary>
        /// <param name="cmbProv"></param>
        /// <param name="cmbCity"></param>
        /// <returns></returns>
        private bool NoExistDistrict(ComboBox cmbProv, ComboBox cmbCity)
        {
            // Returns true for three fixed province and city substring pairs. Otherwise it defers
            // to cityHasNoDistrict with the trimmed texts, and it returns false without any lookup
            // when either text is blank.
            if (!string.IsNullOrEmpty(cmbProv.Text.Trim()) && !string.IsNullOrEmpty(cmbCity.Text.Trim()))
            {
                if (cmbProv.Text.Trim().Contains("广东") && cmbCity.Text.Trim().Contains("东莞"))
                    return true;
                else if (cmbProv.Text.Trim().Contains("广东") && cmbCity.Text.Trim().Contains("中山"))
                    return true;
                else if (cmbProv.Text.Trim().Contains("甘肃") && cmbCity.Text.Trim().Contains("嘉峪关"))
                    return true;
                else
                    return gbRegionBiz.cityHasNoDistrict(cmbProv.Text.Trim(), cmbCity.Text.Trim());
            }
            else
                return false;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container's components before the base form releases its
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It also attaches the save button's Click handler and the form's Load
        /// handler, so the lookup-list and mode setup in BuyAddressBookFrm_Load depends on this
        /// wiring.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReceiverAddressBookFrm));
            this.lblStarReceiverAddress = new Label();
            this.lblStarReceiverDistrict = new Label();
            this.lblStarReceiverCity = new Label();
            this.lblStarReceiverProv = new Label();
            this.cmbBuyDistrict = new CustomDistrict();
            this.cmbBuyCity = new CustomCity();
            this.cmbBuyProv = new CustomProv();
            this.txtBuyTelphone = new TextBox();
            this.label42 = new Label();
            this.lblStarReceiverName = new Label();
            this.txtBuyMobile = new TextBox();
            this.label52 = new Label();
            this.txtBuyName = new TextBox();
            this.label54 = new Label();
            this.label55 = new Label();
            this.txtBuyAddress = new TextBox();
            this.label56 = new Label();
            this.label57 = new Label();
            this.label58 = new Label();
            this.btnBuyAddressBook = new Button();
            this.lblIsDefault = new Label();
            this.ckbIsDefault = new CheckBox();
            this.SuspendLayout();
            // 
            // lblStarReceiverAddress
            // 
            this.lblStarReceiverAddress.AutoSize = true;
            this.lblStarReceiverAddress.ForeColor = Color.Red;
            this.lblStarReceiverAddress.Location = new Point(37, 213);
            this.lblStarReceiverAddress.Name = "lblStarReceiverAddress";
            this.lblStarReceiverAddress.Size = new Size(11, 12);
            this.lblStarReceiverAddress.TabIndex = 455;
            this.lblStarReceiverAddress.Text = "*";
            // 
            // lblStarReceiverDistrict
            // 
            this.lblStarReceiverDistrict.AutoSize = true;
            this.lblStarReceiverDistrict.ForeColor = Color.Red;
            this.lblStarReceiverDistrict.Location = new Point(277, 155);
            this.lblStarReceiverDistrict.Name = "lblStarReceiverDistrict";
            this.lblStarReceiverDistrict.Size = new Size(11, 12);
            this.lblStarReceiverDistrict.TabIndex = 454;
            this.lblStarReceiverDistrict.Text = "*";
            // 
            // lblStarReceiverCity
            // 
            this.lblStarReceiverCity.AutoSize = true;
            this.lblStarReceiverCity.ForeColor = Color.Red;
            this.lblStarReceiverCity.Location = new Point(277, 98);
            this.lblStarReceiverCity.Name = "lblStarReceiverCity";
            this.lblStarReceiverCity.Size = new Size(11, 12);
            this.lblStarReceiverCity.TabIndex = 453;
            this.lblStarReceiverCity.Text = "*";
            // 
            // lblStarReceiverProv
            // 
            this.lblStarReceiverProv.AutoSize = true;
            this.lblStarReceiverProv.ForeColor = Color.Red;
            this.lblStarReceiverProv.Location = new Point(277, 42);
            this.lblStarReceiverProv.Name = "lblStarReceiverProv";
            this.lblStarReceiverProv.Size = new Size(11, 12);
            this.lblStarReceiverProv.TabIndex = 452;
            this.lblStarReceiverProv.Text = "*";
            // 
            // cmbBuyDistrict
            // 
            this.cmbBuyDistrict.DisplayMember = "Name";
            this.cmbBuyDistrict.FormattingEnabled = true;
            this.cmbBuyDistrict.ListCityOnit = null;
            this.cmbBuyDistrict.ListDistrictOnit = null;
            this.cmbBuyDistrict.ListProvOnit = null;
            this.cmbBuyDistrict.Location = new Point(357, 152);
            this.cmbBuyDistrict.MaxLength = 32;
            this.cmbBuyDistrict.Name = "cmbBuyDistrict";
            this.cmbBuyDistrict.Size = new Size(121, 20);
            this.cmbBuyDistrict.TabIndex = 451;
            this.cmbBuyDistrict.ValueMember = "Id";
            // 
            // cmbBuyCity
            // 
            this.cmbBuyCity.DisplayMember = "Name";
            this.cmbBuyCity.FormattingEnabled = true;
            this.cmbBuyCity.ListCityOnit = null;
            this.cmbBuyCity.ListDistrictOnit = null;
            this.cmbBuyCity.ListProvOnit = null;
            this.cmbBuyCity.Location = new Point(357, 95);
            this.cmbBuyCity.MaxLength = 32;
            this.cmbBuyCity.Name = "cmbBuyCity";
            this.cmbBuyCity.Size = new Size(121, 20);
            this.cmbBuyCity.TabIndex = 450;
            this.cmbBuyCity.ValueMember = "Id";
            // 
            // cmbBuyProv
            // 
            this.cmbBuyProv.DisplayMember = "Name";
            this.cmbBuyProv.FormattingEnabled = true;
            this.cmbBuyProv.ListCityOnit = null;
            this.cmbBuyProv.ListDistrictOnit = null;
            this.cmbBuyProv.ListProvOnit = null;
            this.cmbBuyProv.Location = new Point(357, 37);
            this.cmbBuyProv.MaxLength = 32;
            this.cmbBuyProv.Name = "cmbBuyProv";
            this.cmbBuyProv.Size = new Size(121, 20);
            this.cmbBuyProv.TabIndex = 449;
            this.cmbBuyProv.ValueMember = "Id";
            // 
            // txtBuyTelphone
            // 
            this.txtBuyTelphone.Location = new Point(116, 152);
            this.txtBuyTelphone.MaxLength = 32;
            this.txtBuyTelphone.Name = "txtBuyTelphone";
            this.txtBuyTelphone.Size = new Size(121, 21);
            this.txtBuyTelphone.TabIndex = 438;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new Point(37, 155);
            this.label42.Name = "label42";
            this.label42.Size = new Size(77, 12);
            this.label42.TabIndex = 448;
            this.label42.Text = "收件人电话：";
            // 
            // lblStarReceiverName
            // 
            this.lblStarReceiverName.AutoSize = true;
            this.lblStarReceiverName.ForeColor = Color.Red;
            this.lblStarReceiverName.Location = new Point(48, 43);
            this.lblStarReceiverName.Name = "lblStarReceiverName";
            this.lblStarReceiverName.Size = new Size(11, 12);
            this.lblStarReceiverName.TabIndex = 447;
            this.lblStarReceiverName.Text = "*";
            // 
            // txtBuyMobile
            // 
            this.txtBuyMobile.Location = new Point(116, 92);
            this.txtBuyMobile.MaxLength = 32;
            this.txtBuyMobile.Name = "txtBuyMobile";
            this.txtBuyMobile.Size = new Size(121, 21);
            this.txtBuyMobile.TabIndex = 437;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new Point(24, 98);
            this.label52.Name = "label52";
            this.label52.Size = new Size(89, 12);
            this.label52.TabIndex = 446;
            this.label52.Text = "收件人手机号：";
            // 
            // txtBuyName
            // 
            this.txtBuyName.Location = new Point(116, 37);
            this.txtBuyName.MaxLength = 32;
            this.txtBuyName.Name = "txtBuyName";
            this.txtBuyName.Size = new Size(121, 21);
            this.txtBuyName.TabIndex = 436;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new Point(290, 42);
            this.label54.Name = "label54";
            this.label54.Size = new Size(65, 12);
            this.label54.TabIndex = 443;
            this.label54.Text = "收件人省：";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new Point(60, 43);
            this.label55.Name = "label55";
            this.label55.Size = new Size(53, 12);
            this.label55.TabIndex = 442;
            this.label55.Text = "收件人：";
            // 
            // txtBuyAddress
            // 
            this.txtBuyAddress.Location = new Point(116, 211);
            this.txtBuyAddress.MaxLength = 256;
            this.txtBuyAddress.Name = "txtBuyAddress";
            this.txtBuyAddress.Size = new Size(362, 21);
            this.txtBuyAddress.TabIndex = 439;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new Point(290, 98);
            this.label56.Name = "label56";
            this.label56.Size = new Size(65, 12);
            this.label56.TabIndex = 441;
            this.label56.Text = "收件人市：";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new Point(49, 214);
            this.label57.Name = "label57";
            this.label57.Size = new Size(65, 12);
            this.label57.TabIndex = 444;
            this.label57.Text = "收件地址：";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new Point(290, 157);
            this.label58.Name = "label58";
            this.label58.Size = new Size(65, 12);
            this.label58.TabIndex = 445;
            this.label58.Text = "收件人区：";
            // 
            // btnBuyAddressBook
            // 
            this.btnBuyAddressBook.Image = ((Image)(resources.GetObject("btnBuyAddressBook.Image")));
            this.btnBuyAddressBook.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnBuyAddressBook.Location = new Point(268, 278);
            this.btnBuyAddressBook.Name = "btnBuyAddressBook";
            this.btnBuyAddressBook.Size = new Size(75, 23);
            this.btnBuyAddressBook.TabIndex = 440;
            this.btnBuyAddressBook.Text = "保存";
            this.btnBuyAddressBook.UseVisualStyleBackColor = true;
            this.btnBuyAddressBook.Click += new EventHandler(this.btnBuyAddressBook_Click);
            // 
            // lblIsDefault
            // 
            this.lblIsDefault.AutoSize = true;
            this.lblIsDefault.Location = new Point(24, 253);
            this.lblIsDefault.Name = "lblIsDefault";
            this.lblIsDefault.Size = new Size(89, 12);
            this.lblIsDefault.TabIndex = 456;
            this.lblIsDefault.Text = "是否默认地址：";
            // 
            // ckbIsDefault
            // 
            this.ckbIsDefault.AutoSize = true;
            this.ckbIsDefault.Location = new Point(116, 253);
            this.ckbIsDefault.Name = "ckbIsDefault";
            this.ckbIsDefault.Size = new Size(15, 14);
            this.ckbIsDefault.TabIndex = 457;
            this.ckbIsDefault.UseVisualStyleBackColor = true;
            // 
            // ReceiverAddressBookFrm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(696, 356);
            this.Controls.Add(this.ckbIsDefault);
            this.Controls.Add(this.lblIsDefault);
            this.Controls.Add(this.lblStarReceiverAddress);
            this.Controls.Add(this.lblStarReceiverDistrict);
            this.Controls.Add(this.lblStarReceiverCity);
            this.Controls.Add(this.lblStarReceiverProv);
            this.Controls.Add(this.cmbBuyDistrict);
            this.Controls.Add(this.cmbBuyCity);
            this.Controls.Add(this.cmbBuyProv);
            this.Controls.Add(this.btnBuyAddressBook);
            this.Controls.Add(this.txtBuyTelphone);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.lblStarReceiverName);
            this.Controls.Add(this.txtBuyMobile);
            this.Controls.Add(this.label52);
            this.Controls.Add(this.txtBuyName);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.label55);
            this.Controls.Add(this.txtBuyAddress);
            this.Controls.Add(this.label56);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.label58);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BuyAddressBookFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "收件人地址薄";
            this.Load += new EventHandler(this.BuyAddressBookFrm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
