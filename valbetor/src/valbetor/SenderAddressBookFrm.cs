/*
 * Collects a sender's name, mobile and landline numbers, province, city, district and street
 * address, validates them and stores them through the address-book business layer as a new or
 * updated record. The caller sets AddressBookType, the three region lists and, for edits,
 * SenderAddress before the form loads. The Load handler passes those lists to the three linked
 * region combos and then clears or fills the inputs. The save handler checks fields in a fixed
 * order and stops at the first failure with a message box. It then resolves the region text
 * against the region table, copies the inputs into the shared SenderAddress object and inserts or
 * updates it, setting DialogResult to OK on success.
 */
using System;
using System.Windows.Forms;
using valbetor.Common;
using valbetor.BLL.Biz;
using valbetor.BLL.Biz.Impl;
using valbetor.CustomControl;
using System.Collections.Generic;
using valbetor.Model;

namespace valbetor
{
    public partial class SenderAddressBookFrm : Form
    {
        /// <summary>
        /// Picks the Add or Modify path in both the Load and save handlers. Any other value leaves
        /// the inputs as designed, and save then validates and copies fields but stores nothing.
        /// </summary>
        private AddressBookType addressBookType;
        public AddressBookType AddressBookType
        {
            get { return addressBookType; }
            set { addressBookType = value; }
        }

        #region BLL实例化
        /// <summary>
        /// Region lookups used to check the province, city and district text typed or picked in the
        /// combos.
        /// </summary>
        IGbRegionBiz gbRegionBiz = new GbRegionBizImpl();
        #endregion

        /// <summary>
        /// Load reads this once and hands it to all three region combos, so it must be set before
        /// the form is shown.
        /// </summary>
        private List<GbRegion> listProvOnit = null;

        public List<GbRegion> ListProvOnit
        {
            get { return listProvOnit; }
            set { listProvOnit = value; }
        }

        private List<string> listCityOnit = null;

        public List<string> ListCityOnit
        {
            get { return listCityOnit; }
            set { listCityOnit = value; }
        }

        private List<string> listDistrictOnit = null;

        public List<string> ListDistrictOnit
        {
            get { return listDistrictOnit; }
            set { listDistrictOnit = value; }
        }

        #region 全局变量


        /// <summary>
        /// In Modify mode Load reads this record, so it must be set first. Save fills this same
        /// instance and creates a new one only when it is null.
        /// </summary>
        SenderAddress senderAddress;

        public SenderAddress SenderAddress
        {
            get { return senderAddress; }
            set { senderAddress = value; }
        }

        #endregion

        #region 构造函数
        public SenderAddressBookFrm()
        {
            InitializeComponent();
            // These flags are static, so they are shared with every other user of
            // AddAddressFormConstant and are reset each time this dialog is constructed.
            AddAddressFormConstant.blUpdateProv = true;
            AddAddressFormConstant.blUpdateCity = true;
            AddAddressFormConstant.blTextUpdate = false;
            //省份紧相邻市区
            cmbProv.CmbCity = cmbCity;
            // Each combo gets references to its two neighbours, so the three controls can act on
            // one another.
            cmbProv.CmbDistrict = cmbDistrict;

            //市区紧相邻省份
            cmbCity.CmbProv = cmbProv;
            cmbCity.CmbDistrict = cmbDistrict;

            //区县紧相邻省份、市区
            cmbDistrict.CmbProv = cmbProv;
            cmbDistrict.CmbCity = cmbCity;
        }
        #endregion

        #region 页面加载事件
        private void frmAddressBook_Load(object sender, EventArgs e)
        {
            // Binds items by AreaName and Code, overriding the Name/Id members set in the
            // designer.
            cmbProv.DisplayMember = "AreaName";
            cmbProv.ValueMember = "Code";

            cmbCity.DisplayMember = "AreaName";
            cmbCity.ValueMember = "Code";

            cmbDistrict.DisplayMember = "AreaName";
            cmbDistrict.ValueMember = "Code";

            cmbProv.ListProvOnit = listProvOnit;
            cmbProv.ListCityOnit = listCityOnit;
            cmbProv.ListDistrictOnit = listDistrictOnit;

            cmbCity.ListProvOnit = listProvOnit;
            cmbCity.ListCityOnit = listCityOnit;
            cmbCity.ListDistrictOnit = listDistrictOnit;

            cmbDistrict.ListProvOnit = listProvOnit;
            cmbDistrict.ListCityOnit = listCityOnit;
            cmbDistrict.ListDistrictOnit = listDistrictOnit;


            if (addressBookType == AddressBookType.Add)
            {

                txtSender.Text = "";
                cmbProv.Text = "";
                cmbCity.Text = "";
                cmbDistrict.Text = "";
                txtAddress.Text = "";
                txtMobile.Text = "";
                txtTelphone.Text = "";
            }
            else if (addressBookType == AddressBookType.Modify)
            {
                txtSender.Text = SenderAddress.UserName;
                cmbProv.Text = SenderAddress.Prov;
                cmbCity.Text = SenderAddress.City;
                cmbDistrict.Text = SenderAddress.District;
                txtAddress.Text = SenderAddress.DetailAddress;
                txtMobile.Text = SenderAddress.Mobile;
                txtTelphone.Text = SenderAddress.Telephone;
                // IsDefaultAddress is kept as text; only an exact "是" checks the box, and any
                // other value, including null, leaves it unchecked.
                ckbIsDefaultAddress.Checked = SenderAddress.IsDefaultAddress == "是" ? true : false;
            }
        }
        #endregion

        #region 保存地址簿
        private void btnSaveAddressBook_Click(object sender, EventArgs e)
        {
            IAddressBookBiz addressBookBiz = new AddressBookBizImpl();
            // A fresh record is created only when none was passed in; otherwise the caller's
            // instance is overwritten field by field.
            if (senderAddress == null)
                senderAddress = new SenderAddress();

            #region 是否发件人为空
            senderAddress.UserName = txtSender.Text;
            if (string.IsNullOrEmpty(senderAddress.UserName))
            {
                MessageBox.Show("发件人姓名不能为空");
                return;
            }

            // This test trims first, as the format checks below do, so a field holding only spaces
            // counts as empty here.
            if (string.IsNullOrEmpty(txtMobile.Text.Trim()) && string.IsNullOrEmpty(txtTelphone.Text.Trim()))
            {
                MessageBox.Show("发件人手机电话必须填一个");
                return;
            }

            if (txtMobile.Text.Trim() != "" && !TextValidate.IsMobileOrPhone(txtMobile.Text.Trim()))
            {
                MessageBox.Show("手机号填写不正确，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtMobile.Focus();
                return;
            }

            if (!string.IsNullOrEmpty(txtMobile.Text.Trim()))
            {

                // Runs after IsMobileOrPhone, so a value that check accepts still fails unless it
                // is exactly 11 characters once trimmed; for example, a 12-character value stops
                // here.
                if (txtMobile.Text.Trim().Length != 11)
                {
                    MessageBox.Show("手机号不等于11位，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMobile.Focus();
                    return;
                }
            }
            if (!string.IsNullOrEmpty(txtTelphone.Text.Trim()))
            {

                if (!TextValidate.IsTelephone(txtTelphone.Text.Trim()))
                {
                    MessageBox.Show("电话号码必须由区号-数字组成，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtTelphone.Focus();
                    return;

                }
            }


            if (string.IsNullOrEmpty(cmbProv.Text))
            {
                MessageBox.Show("发件人省不能为空");
                return;
            }
            #endregion

            #region 检验省市区其中任一项是否包含其他
            // A null list means the province text matched no region. The first match's Code is the
            // parent used in the district and city lookups below.
            IList<GbRegion> senderProv = gbRegionBiz.GetProvByLikeName(cmbProv.Text.Trim());
            if (senderProv == null)
            {
                MessageBox.Show("发件人省份不合法，请修改", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            IList<GbRegion> temp;

            // Three cases: the city names a province-administered county-level division, the city
            // is empty or the placeholder, or the city is a name to look up.
            if (cmbCity.Text.Trim().Contains("省直辖县级行政区划") || cmbCity.Text.Trim() == "请选择" || string.IsNullOrEmpty(cmbCity.Text.Trim()))
            {
                if (cmbCity.Text.Trim().Contains("省直辖县级行政区划"))
                {
                    if (cmbDistrict.Text.Trim() == "请选择" || string.IsNullOrEmpty(cmbDistrict.Text.Trim()))
                    {
                        MessageBox.Show("发件人区不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbDistrict.Focus();
                        return;
                    }

                    // The district is searched directly under the province, and the city box is
                    // overwritten with the first match's AreaName, so the saved City equals that
                    // district's name.
                    temp = gbRegionBiz.GetGbRegionByLikeName(cmbDistrict.Text.Trim(), senderProv[0].Code);
                    if (temp == null)
                    {
                        MessageBox.Show("发件人区县不合法，请修改", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    cmbCity.Text = temp[0].AreaName;
                }
                else
                {
                    if (cmbDistrict.Text.Trim() == "请选择" || string.IsNullOrEmpty(cmbDistrict.Text.Trim()))
                    {
                        MessageBox.Show("发件人市不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbDistrict.Focus();
                        return;
                    }

                    // With no city chosen, the district text is looked up under the province and
                    // copied into the city box, while the district box keeps the text as typed.
                    temp = gbRegionBiz.GetGbRegionByLikeName(cmbDistrict.Text.Trim(), senderProv[0].Code);
                    if (temp == null)
                    {
                        MessageBox.Show("发件人市不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    cmbCity.Text = temp[0].AreaName;
                }
            }
            else
            {
                IList<GbRegion> senderCity = gbRegionBiz.GetGbRegionByLikeName(cmbCity.Text.Trim(), senderProv[0].Code);
                if (senderCity == null)
                {
                    MessageBox.Show("发件人城市不合法，请修改", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Layers of 2 marks a city-level match, whose Code becomes the parent for the
                // district lookup. Any other layer takes the else branch, where the district is
                // searched under the province instead.
                if (senderCity[0].Layers.ToString().Equals("2"))
                {
                    if (!(NoExistDistrict(cmbProv, cmbCity)))//三级为空情况
                    {
                        if (string.IsNullOrEmpty(cmbDistrict.Text.Trim()))
                        {
                            MessageBox.Show("发件人区不能为空");
                            return;
                        }
                        temp = gbRegionBiz.GetGbRegionByLikeName(cmbDistrict.Text.Trim(), senderCity[0].Code);
                        if (temp == null)
                        {
                            MessageBox.Show("发件人区县不合法，请修改", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    else
                    {
                        // For a city without districts, the district box is cleared so that no
                        // leftover text is saved.
                        cmbDistrict.Text = "";
                    }

                }
                else
                {
                    // When the match is not city-level and the district box is empty, it is filled
                    // with the match's own AreaName, so City and District save the same name.
                    if (!string.IsNullOrEmpty(cmbDistrict.Text.Trim()))
                    {
                        temp = gbRegionBiz.GetGbRegionByLikeName(cmbDistrict.Text.Trim(), senderProv[0].Code);
                        if (temp == null)
                        {
                            MessageBox.Show("发件人区县不合法，请修改", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    else
                        cmbDistrict.Text = senderCity[0].AreaName;
                }
            }
            #endregion

            // This check runs after region resolution, so the city or district boxes may already
            // have been rewritten when it fails.
            if (string.IsNullOrEmpty(txtAddress.Text))
            {
                MessageBox.Show("发件人地址不能为空");
                return;
            }

            // These values are read back from the boxes after the lookups above may have rewritten
            // them.
            senderAddress.Prov = cmbProv.Text;
            senderAddress.City = cmbCity.Text;
            senderAddress.District = cmbDistrict.Text;
            senderAddress.DetailAddress = txtAddress.Text;
            senderAddress.Mobile = txtMobile.Text;
            senderAddress.Telephone = txtTelphone.Text;
            senderAddress.IsDefaultAddress = ckbIsDefaultAddress.Checked ? "是" : "否";

            bool result = false;
            // On failure the dialog stays open with its inputs intact, so the user can retry; only
            // a true result sets DialogResult.
            if (addressBookType == AddressBookType.Add)
            {
                result = addressBookBiz.Insert(senderAddress);
                if (result)
                    DialogResult = DialogResult.OK;
                else
                {
                    MessageBox.Show("新增地址簿失败，详细信息请查看日志");
                }
            }
            else if (addressBookType == AddressBookType.Modify)
            {
                result = addressBookBiz.Update(senderAddress);
                if (result)
                    DialogResult = DialogResult.OK;
                else
                {
                    MessageBox.Show("修改地址簿失败，详细信息请查看日志");
                }
            }

        }
        #endregion

        /// <summary>
        /// 广东-东莞、广东-中山、甘肃-嘉峪关等市级别没有区级别
        /// </summary>
        /// <param name="cmbProv">省</param>
        /// <param name="cmbCity">市</param>
        private bool NoExistDistrict(ComboBox cmbProv, ComboBox cmbCity)
        {
            // Returns false whenever either box is blank. Three province and city pairs are
            // matched by substring without a lookup; for example, a province containing 广东 and a
            // city containing 东莞 gives true. Any other pair asks cityHasNoDistrict.
            bool flag = false;
            if (!string.IsNullOrEmpty(cmbProv.Text.Trim()) && !string.IsNullOrEmpty(cmbCity.Text.Trim()))
            {
                if (cmbProv.Text.Trim().Contains("广东") && cmbCity.Text.Trim().Contains("东莞"))
                {
                    flag = true;
                }
                else if (cmbProv.Text.Trim().Contains("广东") && cmbCity.Text.Trim().Contains("中山"))
                {
                    flag = true;
                }
                else if (cmbProv.Text.Trim().Contains("甘肃") && cmbCity.Text.Trim().Contains("嘉峪关"))
                {
                    flag = true;
                }
                else
                {
                    flag = gbRegionBiz.cityHasNoDistrict(cmbProv.Text.Trim(), cmbCity.Text.Trim());
                }
            }
            return flag;
        }
    }
}
