/*
 * Lets a user build, edit and delete order-import templates, kept as excel-configuration nodes in
 * custom_ExcelImportConfig.xml. Ticking a field check box appends its label to the list box and
 * records the label's field key in CustomImportOrdersAllColumn; unticking removes both. The
 * reorder buttons set the list order, and saving writes one column per list entry in that order.
 * The "default" and "full address" boxes for sender and recipient disable and clear groups of
 * detail boxes. After a save or delete, RefreshData rebinds the template combo, which reloads the
 * check boxes, and updateExcelImportConfigsCache rebuilds the cached "excelImportConfigs"
 * dictionary.
 */
using valbetor.Common;
using valbetor.Model;
using valbetor.Model.Dto;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace valbetor
{
    public partial class CustomImportOrdersFrm : Form
    {
        LogHelper log = new LogHelper();
        /// <summary>
        /// Set by cmbTempTypes_SelectedIndexChanged when the "-1" entry is selected.
        /// btnSaveImportTemp_Click reads it to choose between a plain add and a delete-then-add
        /// replace.
        /// </summary>
        private bool _isNew = false;
        /// <summary>
        /// The check box whose Checked state AddOrRemoveListBox reads. It must be assigned just
        /// before each call, because nested CheckedChanged events from programmatic Checked changes
        /// overwrite it.
        /// </summary>
        private CheckBox selectcheckbox = null;
        /// <summary>
        /// Templates read from the custom XML file by cmbTempTypesBindData. SetAllCheckBoxValue
        /// looks up the selected ConfigId here.
        /// </summary>
        private List<ExcelConfiguration> listExcelConfiguration = null;
        /// <summary>
        /// Maps each label now in lbxCustomImportTemp to its field key. add_excelconfigurationsNode
        /// uses it to turn the ordered labels into column fields, so every list label must have an
        /// entry.
        /// </summary>
        private Dictionary<string, string> CustomImportOrdersAllColumn = new Dictionary<string, string>();

        public CustomImportOrdersFrm()
        {
            InitializeComponent();
        }

        private void CustomImportOrdersFrm_Load(object sender, EventArgs e)
        {
            RefreshData();
        }
        private void setdgvCustomImportOrdersAllColumn(object sender, EventArgs e)
        {
        }

        private void RefreshData()
        {
            cmbTempTypesBindData();
        }

        private void cmbTempTypesBindData()
        {

            List<DownLoadImportTempTypes> dataList = new List<DownLoadImportTempTypes>();
            // Sentinel entry for a new template. The ID "-1" is what
            // cmbTempTypes_SelectedIndexChanged tests, and the entry is always first, so index 0
            // selects it.
            DownLoadImportTempTypes downLoadImportTempTypes = new DownLoadImportTempTypes() { ID = "-1", TypeName = "==新增模板==" };
            dataList.Add(downLoadImportTempTypes);


            try
            {
                ExcelXmlConfig configuration = XmlHelper.DeserializeXml<ExcelXmlConfig>("custom_ExcelImportConfig.xml");
                // A null result leaves listExcelConfiguration holding whatever it held before.
                if (configuration != null)
                {
                    listExcelConfiguration = configuration.ExcelConfigurations;
                }

                if (listExcelConfiguration != null && listExcelConfiguration.Count > 0)
                {

                    foreach (ExcelConfiguration excelConfiguration in listExcelConfiguration)
                    {
                        // The combo value is the template's ConfigId and the shown text is its
                        // Description.
                        DownLoadImportTempTypes downLoadImportTempTypesSel = new DownLoadImportTempTypes() { ID = excelConfiguration.ConfigId, TypeName = excelConfiguration.Description };
                        dataList.Add(downLoadImportTempTypesSel);
                    }
                }
            }
            catch
            {
                // Any exception while reading the file leaves only the sentinel, so the combo
                // still offers a new template.
                dataList.Clear();
                dataList.Add(downLoadImportTempTypes);
            }




            // The handler is detached while DataSource, ValueMember and SelectedIndex are set, so
            // it is not run against a half-configured binding. It is then called once explicitly
            // at the end.
            cmbTempTypes.SelectedIndexChanged -= new System.EventHandler(this.cmbTempTypes_SelectedIndexChanged);
            if (dataList != null && dataList.Count > 0)
            {
                cmbTempTypes.DataSource = dataList;
                cmbTempTypes.ValueMember = "ID";
                cmbTempTypes.DisplayMember = "TypeName";
                // After every refresh, including after a save or delete, the form returns to the
                // blank new-template state.
                cmbTempTypes.SelectedIndex = 0;
            }
            cmbTempTypes.SelectedIndexChanged += new System.EventHandler(this.cmbTempTypes_SelectedIndexChanged);

            // The handler ignores sender and e, so passing nulls is enough to apply the selection
            // once.
            cmbTempTypes_SelectedIndexChanged(null, null);
        }

        #region 复选框选中状态发生变化
        private void chk_CheckedChanged(object sender, EventArgs e)
        {

            // Must be set before AddOrRemoveListBox, which decides between add and remove from
            // this box's Checked state.
            selectcheckbox = (CheckBox)sender;

            // Each check box matches exactly one branch by reference. The first argument is the
            // list label and the second is the field key written to the saved column.
            if (selectcheckbox == chkOrderId) AddOrRemoveListBox("物流订单号", "Tx_logistic_id");
            if (selectcheckbox == chkSendName) AddOrRemoveListBox("发件人姓名", "Sale_name");
            if (selectcheckbox == chkSendProv) AddOrRemoveListBox("发件人省", "SaleProv");
            if (selectcheckbox == chkSendCity) AddOrRemoveListBox("发件人市", "SaleCity");
            if (selectcheckbox == chkSendArea) AddOrRemoveListBox("发件人区", "SaleDistrict");
            if (selectcheckbox == chkSendAddress) AddOrRemoveListBox("发件人地址", "Sale_address");
            if (selectcheckbox == chkSendMoblie) AddOrRemoveListBox("发件人手机", "Sale_mobile");
            if (selectcheckbox == chkSendTelphone) AddOrRemoveListBox("发件人电话", "Sale_telphone");
            if (selectcheckbox == chkSendPostCode) AddOrRemoveListBox("发件人邮编", "SalePostcode");

              
            if (selectcheckbox == chkReceiveName) AddOrRemoveListBox("收件人姓名", "Buy_name");
            if (selectcheckbox == chkReceiveProv) AddOrRemoveListBox("收件人省", "Buy_prov");
            if (selectcheckbox == chkReceiveCity) AddOrRemoveListBox("收件人市", "Buy_city");
            if (selectcheckbox == chkReceiveArea) AddOrRemoveListBox("收件人区", "Buy_district");
            if (selectcheckbox == chkReceiveAddress) AddOrRemoveListBox("收件人地址", "Buy_address");
            if (selectcheckbox == chkReceiveMoblie) AddOrRemoveListBox("收件人手机", "Buy_mobile");
            if (selectcheckbox == chkReceiveTelphone) AddOrRemoveListBox("收件人电话", "Buy_telphone");
            if (selectcheckbox == chkReceivePostCode) AddOrRemoveListBox("收件人邮编", "Buy_postcode");
           
            if (selectcheckbox == chkGoodsName) AddOrRemoveListBox("商品名称", "Item_name");
            if (selectcheckbox == chkGoodsNum) AddOrRemoveListBox("数量", "Item_number");
            if (selectcheckbox == chkWeight) AddOrRemoveListBox("重量", "Cost_weight");
            

            if (selectcheckbox == chkRemark) AddOrRemoveListBox("备注", "Remark");
            if (selectcheckbox == chkInsuranceValue) AddOrRemoveListBox("保价金额", "InsuranceValue");
            if (selectcheckbox == chkCOD) AddOrRemoveListBox("代收货款", "Agency_fund");
            if (selectcheckbox == chkCollect) AddOrRemoveListBox("到付金额", "Buy_service_fee");
           

        }

        /// <summary>
        /// Default sender mode drops the sender detail columns. Ticking disables and clears the
        /// full-address box and all eight sender detail boxes, and unticking re-enables them but
        /// leaves them unchecked. This box adds no column of its own.
        /// </summary>
        private void chkSendDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSendDefault.Checked)
            {
                chkSendAnalyze.Enabled = false;
                chkSendAnalyze.Checked = false;
                // Unchecking each detail box raises chk_CheckedChanged, which removes its label
                // from the list and dictionary.
                SendDefault_UpdateSendInfo(false, false);
            }
            else
            {
                chkSendAnalyze.Enabled = true;
                chkSendAnalyze.Checked = false;
                SendDefault_UpdateSendInfo(true, false);
            }

            // Assigned last because the nested CheckedChanged events above reassign selectcheckbox
            // to each detail box.
            selectcheckbox = this.chkSendDefault;
        }

        /// <summary>
        /// Full-address mode replaces only province, city, district and address. Name, mobile,
        /// telephone and postcode stay selectable.
        /// </summary>
        private void chkSendAnalyze_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSendAnalyze.Checked)
            {
                chkSendDefault.Enabled = false;
                chkSendDefault.Checked = false;
                SendAnalyze_UpdateSendInfo(false, false);
            }
            else
            {
                chkSendDefault.Enabled = true;
                chkSendDefault.Checked = false;
                SendAnalyze_UpdateSendInfo(true, false);
            }

            // Order matters here. selectcheckbox must point back to this box after the nested
            // events, so that the Sale_addressAll label is added when checked and removed when
            // unchecked.
            selectcheckbox = this.chkSendAnalyze;
            AddOrRemoveListBox("发件人全地址", "Sale_addressAll");
        }

        /// <summary>
        /// Mirror of the sender-default logic for the recipient boxes.
        /// </summary>
        private void chkReceiveDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (chkReceiveDefault.Checked)
            {
                chkReceiveAnalyze.Enabled = false;
                chkReceiveAnalyze.Checked = false;
                ReceiveDefault_UpdateReceiveInfo(false, false);
            }
            else
            {
                chkReceiveAnalyze.Enabled = true;
                chkReceiveAnalyze.Checked = false;
                ReceiveDefault_UpdateReceiveInfo(true, false);
            }
            selectcheckbox = this.chkReceiveDefault;
        }

        /// <summary>
        /// Mirror of sender full-address mode. It toggles the Buy_addressAll label and disables
        /// only the four recipient address-part boxes.
        /// </summary>
        private void chkReceiveAnalyze_CheckedChanged(object sender, EventArgs e)
        {
            if (chkReceiveAnalyze.Checked)
            {
                chkReceiveDefault.Enabled = false;
                chkReceiveDefault.Checked = false;
                ReceiveAnalyze_UpdateReceiveInfo(false, false);
            }
            else
            {
                chkReceiveDefault.Enabled = true;
                chkReceiveDefault.Checked = false;
                ReceiveAnalyze_UpdateReceiveInfo(true, false);
            }

            selectcheckbox = this.chkReceiveAnalyze;
            AddOrRemoveListBox("收件人全地址", "Buy_addressAll");
        }

        #region 公共方法

        /// <summary>
        /// Keeps the list box and CustomImportOrdersAllColumn in step. An add appends the label at
        /// the end, so a newly ticked column goes last, and a label already present is never added
        /// twice. A removal drops the label wherever it stands. Exceptions are caught and ignored.
        /// </summary>
        private void AddOrRemoveListBox(string key, string value)
        {
            try
            {
                if (selectcheckbox.Checked)
                {
                    if (!this.lbxCustomImportTemp.Items.Contains(key))
                    {
                        // The dictionary is checked separately, so Add cannot throw on a key left
                        // over from earlier.
                        if (!CustomImportOrdersAllColumn.ContainsKey(key))
                        {
                            CustomImportOrdersAllColumn.Add(key, value);
                        }

                        this.lbxCustomImportTemp.Items.Add(key);
                    }
                }
                else
                {
                    if (this.lbxCustomImportTemp.Items.Contains(key))
                    {
                        if (CustomImportOrdersAllColumn.ContainsKey(key))
                        {
                            CustomImportOrdersAllColumn.Remove(key);
                        }
                        this.lbxCustomImportTemp.Items.Remove(key);
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Every caller passes CheckedStatus false. Each box whose Checked value actually changes
        /// raises chk_CheckedChanged, which updates the list.
        /// </summary>
        private void SendDefault_UpdateSendInfo(bool EnabledStatus, bool CheckedStatus)
        {
            chkSendName.Enabled = EnabledStatus;
            chkSendMoblie.Enabled = EnabledStatus;
            chkSendTelphone.Enabled = EnabledStatus;
            chkSendProv.Enabled = EnabledStatus;
            chkSendCity.Enabled = EnabledStatus;
            chkSendArea.Enabled = EnabledStatus;
            chkSendAddress.Enabled = EnabledStatus;
            chkSendPostCode.Enabled = EnabledStatus;

            chkSendName.Checked = CheckedStatus;
            chkSendMoblie.Checked = CheckedStatus;
            chkSendTelphone.Checked = CheckedStatus;
            chkSendProv.Checked = CheckedStatus;
            chkSendCity.Checked = CheckedStatus;
            chkSendArea.Checked = CheckedStatus;
            chkSendAddress.Checked = CheckedStatus;
            chkSendPostCode.Checked = CheckedStatus;
      
        }

        /// <summary>
        /// Recipient counterpart of SendDefault_UpdateSendInfo. It covers the same eight kinds of
        /// detail box.
        /// </summary>
        private void ReceiveDefault_UpdateReceiveInfo(bool EnabledStatus, bool CheckedStatus)
        {
            chkReceiveName.Enabled = EnabledStatus;
            chkReceiveMoblie.Enabled = EnabledStatus;
            chkReceiveTelphone.Enabled = EnabledStatus;
            chkReceiveProv.Enabled = EnabledStatus;
            chkReceiveCity.Enabled = EnabledStatus;
            chkReceiveArea.Enabled = EnabledStatus;
            chkReceiveAddress.Enabled = EnabledStatus;
            chkReceivePostCode.Enabled = EnabledStatus;

            chkReceiveName.Checked = CheckedStatus;
            chkReceiveMoblie.Checked = CheckedStatus;
            chkReceiveTelphone.Checked = CheckedStatus;
            chkReceiveProv.Checked = CheckedStatus;
            chkReceiveCity.Checked = CheckedStatus;
            chkReceiveArea.Checked = CheckedStatus;
            chkReceiveAddress.Checked = CheckedStatus;
            chkReceivePostCode.Checked = CheckedStatus;

        }

        /// <summary>
        /// Covers only the four address-part boxes that a single full-address column replaces.
        /// </summary>
        private void SendAnalyze_UpdateSendInfo(bool EnabledStatus, bool CheckedStatus)
        {
            chkSendProv.Enabled = EnabledStatus;
            chkSendCity.Enabled = EnabledStatus;
            chkSendArea.Enabled = EnabledStatus;
            chkSendAddress.Enabled = EnabledStatus;

            chkSendProv.Checked = CheckedStatus;
            chkSendCity.Checked = CheckedStatus;
            chkSendArea.Checked = CheckedStatus;
            chkSendAddress.Checked = CheckedStatus;
      
        }

        private void ReceiveAnalyze_UpdateReceiveInfo(bool EnabledStatus, bool CheckedStatus)
        {
            chkReceiveProv.Enabled = EnabledStatus;
            chkReceiveCity.Enabled = EnabledStatus;
            chkReceiveArea.Enabled = EnabledStatus;
            chkReceiveAddress.Enabled = EnabledStatus;

            chkReceiveProv.Checked = CheckedStatus;
            chkReceiveCity.Checked = CheckedStatus;
            chkReceiveArea.Checked = CheckedStatus;
            chkReceiveAddress.Checked = CheckedStatus;
           
        }

        /// <summary>
        /// Validates before save. It shows a message for the first rule that fails and returns
        /// false; it returns true only when all rules pass.
        /// </summary>
        private bool checkSaveData()
        {
            bool flag = false;

            if (string.IsNullOrWhiteSpace(txt_customImportName.Text))
            {
                MessageBox.Show("请填写自定义模板名称");
                return false;
            }

            // When either sender mode box is checked, no sender field is required, not even name
            // or mobile.
            if (!chkSendDefault.Checked && !chkSendAnalyze.Checked)
            {
                if (!chkSendName.Checked)
                {
                    MessageBox.Show("发件人姓名必选");
                    return false;
                }

               if (!chkSendProv.Checked)
                {
                    MessageBox.Show("发件人省必选");
                    return false;
                }

                if (!chkSendCity.Checked)
                {
                    MessageBox.Show("发件人市必选");
                    return false;
                }

                if (!chkSendArea.Checked)
                {
                    MessageBox.Show("发件人区必选");
                    return false;
                }

                if (!chkSendAddress.Checked)
                {
                    MessageBox.Show("发件人地址必选");
                    return false;
                }

                if (!chkSendMoblie.Checked)
                {
                    MessageBox.Show("发件人手机号必选");
                    return false;
                }

            }

            // Same rule for the recipient. Without default or full-address mode, name, province,
            // city, district, address and mobile are all required.
            if (!chkReceiveDefault.Checked && !chkReceiveAnalyze.Checked)
            {
                if (!chkReceiveName.Checked)
                {
                    MessageBox.Show("收件人姓名必选");
                    return false;
                }

                if (!chkReceiveProv.Checked)
                {
                    MessageBox.Show("收件人省必选");
                    return false;
                }

                if (!chkReceiveCity.Checked)
                {
                    MessageBox.Show("收件人市必选");
                    return false;
                }

                if (!chkReceiveArea.Checked)
                {
                    MessageBox.Show("收件人区必选");
                    return false;
                }

                if (!chkReceiveAddress.Checked)
                {
                    MessageBox.Show("收件人地址必选");
                    return false;
                }

                if (!chkReceiveMoblie.Checked)
                {
                    MessageBox.Show("收件人手机号必选");
                    return false;
                }

            }

            // Goods name and quantity are required in every mode. A template that passes therefore
            // has at least two list entries.
            if (!chkGoodsName.Checked)
            {
                MessageBox.Show("商品名称必选");
                return false;
            }

            if (!chkGoodsNum.Checked)
            {
                MessageBox.Show("数量必选");
                return false;
            }

            flag = true;
            return flag;
        }
        #endregion

        #endregion

        #region 按钮区
        private void btnDelImportTemp_Click(object sender, EventArgs e)
        {
            // SelectedValue is the ConfigId string. The delete button is enabled only while a
            // saved template is selected (see SetAllCheckBoxValue).
            string configId = cmbTempTypes.SelectedValue.ToString();
            // del_excelconfigurationsNode passes its exceptions on, so a failed delete stops here.
            try
            {
                del_excelconfigurationsNode(configId);
            }
            catch (Exception ex)
            {
                log.WriteError(typeof(CustomImportOrdersFrm).Name, ex.ToString());
                MessageBox.Show("删除失败");
                return;
            }
            MessageBox.Show("删除成功");
            RefreshData();
            // The cache is rebuilt from both XML files so the deleted template no longer appears
            // in it.
            updateExcelImportConfigsCache();
        }

        private void btnSaveImportTemp_Click(object sender, EventArgs e)
        {
            try
            {
                // Creates an empty <config><excel-configurations/> skeleton on first use, so the
                // later Load and SelectSingleNode calls find their nodes. The file is created even
                // if validation then fails.
                if (!File.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "custom_ExcelImportConfig.xml"))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlNode node = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "");
                    xmlDoc.AppendChild(node);

                    XmlNode root = xmlDoc.CreateElement("config");
                    xmlDoc.AppendChild(root);

                    XmlElement excelConfigurations = xmlDoc.CreateElement("excel-configurations");
                    root.AppendChild(excelConfigurations);

                    xmlDoc.Save(System.AppDomain.CurrentDomain.BaseDirectory + "custom_ExcelImportConfig.xml");
                }


                if (!checkSaveData())
                {
                    return;
                }

                // A new template only needs the duplicate-name check in
                // add_excelconfigurationsNode to pass.
                if (_isNew)
                {
                    if (!add_excelconfigurationsNode())
                    {
                        return;
                    }
                }
                else
                {
                    // Editing replaces the node: the old one is deleted by ConfigId first, so the
                    // duplicate-description check does not match the template's own name. The
                    // replacement gets a newly generated ConfigId.
                    string configId = cmbTempTypes.SelectedValue.ToString();
                    del_excelconfigurationsNode(configId);
                    if (!add_excelconfigurationsNode())
                    {
                        return;
                    }
                }

                // Runs only after add_excelconfigurationsNode returned true. That method shows its
                // own messages on failure.
                MessageBox.Show("保存自定义模板成功");
                RefreshData();
                updateExcelImportConfigsCache();
            }
            catch (Exception ex)
            {
                log.WriteError(typeof(CustomImportOrdersFrm).Name, ex.ToString());
                MessageBox.Show("保存自定义模板失败");
            }
        }


        /// <summary>
        /// Removes the first excel-configuration whose configId text equals configId, scanning from
        /// the last node, then saves the file. With no match the file is rewritten unchanged. Any
        /// exception, such as a node lacking configId, is passed to the caller and the file is not saved.
        /// </summary>
        private void del_excelconfigurationsNode(string configId)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops the document from fetching external DTDs or entities while
                // loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(System.AppDomain.CurrentDomain.BaseDirectory + "custom_ExcelImportConfig.xml");
                XmlNode root = xmlDoc.SelectSingleNode("config");
                XmlNode excelConfigurations = root.SelectSingleNode("excel-configurations");
                XmlNodeList excelConfigurationNodeList = excelConfigurations.SelectNodes("excel-configuration");
                for (int i = excelConfigurationNodeList.Count - 1; i >= 0; i--)
                {
                    XmlNode excelConfigurationNode = excelConfigurationNodeList[i];

                    string idNode = excelConfigurationNode.SelectSingleNode("configId").InnerText;

                    // string.CompareTo is a culture-sensitive comparison; a result of 0 counts as
                    // equal.
                    if (configId.CompareTo(idNode) == 0)
                    {
                        excelConfigurations.RemoveChild(excelConfigurationNode);
                        break;
                    }

                }
                xmlDoc.Save(System.AppDomain.CurrentDomain.BaseDirectory + "custom_ExcelImportConfig.xml");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Appends one excel-configuration built from the form to the custom XML file. It returns
        /// false on a duplicate name, on an empty list box, or on any exception; the exception path
        /// is logged and a message is shown.
        /// </summary>
        private bool add_excelconfigurationsNode()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(System.AppDomain.CurrentDomain.BaseDirectory + "custom_ExcelImportConfig.xml");
                XmlNode root = xmlDoc.SelectSingleNode("config");
                XmlNode excelConfigurations = root.SelectSingleNode("excel-configurations");
                XmlNodeList excelConfigurationNodeList = excelConfigurations.SelectNodes("excel-configuration");
                // Rejects the save if any stored description equals the entered name, compared
                // with culture-sensitive CompareTo.
                for (int i = excelConfigurationNodeList.Count - 1; i >= 0; i--)
                {
                    XmlNode excelConfigurationNode = excelConfigurationNodeList[i];

                    string desctiptionNode = excelConfigurationNode.SelectSingleNode("description").InnerText;

                    if (txt_customImportName.Text.CompareTo(desctiptionNode) == 0)
                    {
                        MessageBox.Show("自定义模板名称不能相同");
                        return false;
                    }

                }


                XmlElement excelConfiguration = xmlDoc.CreateElement("excel-configuration");


                XmlElement description = xmlDoc.CreateElement("description");
                description.InnerText = txt_customImportName.Text;
                excelConfiguration.AppendChild(description);

                XmlElement configId = xmlDoc.CreateElement("configId");
                // The ID is "Custom" plus the local time to the second. In .NET custom formats m
                // is minutes and s is seconds, so the trailing "ms" appends minute and second
                // again, unpadded.
                configId.InnerText = "Custom" + DateTime.Now.ToString("yyyyMMddHHmmssms");
                excelConfiguration.AppendChild(configId);


                XmlElement className = xmlDoc.CreateElement("className");
                className.InnerText = "valbetor.BLL.Biz.Impl.CustomImportBizImpl`1[valbetor.BLL.Dto.CustomTemplate]";
                excelConfiguration.AppendChild(className);

                // From here to stopOnError the values are the same for every custom template; only
                // the name, ID, mode flags and columns come from the form.
                XmlElement startRow = xmlDoc.CreateElement("startRow");
                startRow.InnerText = "1";
                excelConfiguration.AppendChild(startRow);

                XmlElement idField = xmlDoc.CreateElement("idField");
                idField.InnerText = "Tx_logistic_id";
                excelConfiguration.AppendChild(idField);

                XmlElement idFieldName = xmlDoc.CreateElement("idFieldName");
                idFieldName.InnerText = "物流订单号";
                excelConfiguration.AppendChild(idFieldName);

                XmlElement stopOnError = xmlDoc.CreateElement("stopOnError");
                stopOnError.InnerText = "false";
                excelConfiguration.AppendChild(stopOnError);

                // The four mode flags are stored as "true"/"false". SetAllCheckBoxValue restores
                // SendDefault and ReceiveDefault from them, and restores the full-address modes
                // from the presence of a full-address column.
                XmlElement sendDefault = xmlDoc.CreateElement("sendDefault");
                sendDefault.InnerText = chkSendDefault.Checked == true ? "true" : "false";
                excelConfiguration.AppendChild(sendDefault);

                XmlElement receiveDefault = xmlDoc.CreateElement("receiveDefault");
                receiveDefault.InnerText = chkReceiveDefault.Checked == true ? "true" : "false";
                excelConfiguration.AppendChild(receiveDefault);

                XmlElement sendAnalyze = xmlDoc.CreateElement("sendAnalyze");
                sendAnalyze.InnerText = chkSendAnalyze.Checked == true ? "true" : "false";
                excelConfiguration.AppendChild(sendAnalyze);

                XmlElement receiveAnalyze = xmlDoc.CreateElement("receiveAnalyze");
                receiveAnalyze.InnerText = chkReceiveAnalyze.Checked == true ? "true" : "false";
                excelConfiguration.AppendChild(receiveAnalyze);

                

                XmlElement columns = xmlDoc.CreateElement("columns");

                Model.CustomImportColumns ediColumn = null;

                // Returns false without a message. After checkSaveData passes, the list always
                // holds at least the goods name and quantity labels.
                if (this.lbxCustomImportTemp == null || this.lbxCustomImportTemp.Items.Count == 0)
                {
                    return false;
                }
                for (int i = 0; i < this.lbxCustomImportTemp.Items.Count; i++)
                {
                    // A label missing from CustomImportOrdersAllColumn throws
                    // KeyNotFoundException, which the catch below turns into the save-failed
                    // message.
                    ediColumn = new Model.CustomImportColumns(CustomImportOrdersAllColumn[this.lbxCustomImportTemp.Items[i].ToString()]);

                    XmlElement column = xmlDoc.CreateElement("column");
                     
                    // number is the zero-based list position, so the reorder buttons decide column
                    // order. For example, the third list entry is written as number="2".
                    column.SetAttribute("number", i.ToString());
                    column.SetAttribute("name", ediColumn.Name);
                    column.SetAttribute("field", ediColumn.Field);
                    column.SetAttribute("type", ediColumn.Type);
                    column.SetAttribute("required", ediColumn.Required);

                    // Optional attributes are written only when the column's value is non-blank;
                    // otherwise they are left out entirely.
                    if (!string.IsNullOrWhiteSpace(ediColumn.Maxlength))
                    {
                        column.SetAttribute("maxlength", ediColumn.Maxlength);
                    }

                    if (!string.IsNullOrWhiteSpace(ediColumn.Minlength))
                    {
                        column.SetAttribute("minlength", ediColumn.Minlength);
                    }

                    if (!string.IsNullOrWhiteSpace(ediColumn.Max))
                    {
                        column.SetAttribute("max", ediColumn.Max);
                    }

                    if (!string.IsNullOrWhiteSpace(ediColumn.Min))
                    {
                        column.SetAttribute("min", ediColumn.Min);
                    }

                    if (!string.IsNullOrWhiteSpace(ediColumn.Pattern))
                    {
                        column.SetAttribute("pattern", ediColumn.Pattern);
                    }
                    
                    columns.AppendChild(column);
                }

                excelConfiguration.AppendChild(columns);
                // The new template goes after all existing ones, so an edited template moves to
                // the end of the combo list.
                excelConfigurations.AppendChild(excelConfiguration);
                xmlDoc.Save(System.AppDomain.CurrentDomain.BaseDirectory + "custom_ExcelImportConfig.xml");
            }
            catch(Exception ex)
            {
                log.WriteError(typeof(CustomImportOrdersFrm).Name, ex.ToString());
                MessageBox.Show("保存自定义模板失败");
                return false;
            }

            return true;
        }
        #endregion
        #region 自定义模式改变
        /// <summary>
        /// The "-1" sentinel gives a blank new template. Any other ID clears the form first and
        /// then loads that template. Clearing first empties the list box, because each uncheck
        /// removes its label, so the reload rebuilds the list from scratch.
        /// </summary>
        private void cmbTempTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string configId = cmbTempTypes.SelectedValue.ToString();
            if ("-1".CompareTo(configId) == 0)
            {
                _isNew = true;
                SetAllCheckBoxValue(true, configId);
            }
            else
            {
                _isNew = false;
                SetAllCheckBoxValue(true, configId);
                SetAllCheckBoxValue(false, configId);
            }
        }
        /// <summary>
        /// With flg true it resets the form to the blank new-template state. With flg false it
        /// loads the template whose ConfigId equals selectValue and expects the reset to have run
        /// just before.
        /// </summary>
        private void SetAllCheckBoxValue(bool flg, string selectValue)
        {
            if (flg)
            {
                // Delete is disabled and the name box is editable, because a new template has no
                // stored node to remove.
                btnDelImportTemp.Enabled = false;
                txt_customImportName.Enabled = true;
                txt_customImportName.Text = "";

                this.chkOrderId.Checked = false;

                // Unchecking the mode boxes raises their handlers, which re-enable the detail
                // boxes they had disabled.
                this.chkSendDefault.Checked = false;
                this.chkSendAnalyze.Checked = false;

                this.chkSendName.Checked = false;
                this.chkSendProv.Checked = false;
                this.chkSendCity.Checked = false;
                this.chkSendArea.Checked = false;
                this.chkSendAddress.Checked = false;
                this.chkSendMoblie.Checked = false;
                this.chkSendTelphone.Checked = false;
                this.chkSendPostCode.Checked = false;

                this.chkReceiveDefault.Checked = false;
                this.chkReceiveAnalyze.Checked = false;

                this.chkReceiveName.Checked = false;
                this.chkReceiveProv.Checked = false;
                this.chkReceiveCity.Checked = false;
                this.chkReceiveArea.Checked = false;
                this.chkReceiveAddress.Checked = false;
                this.chkReceiveMoblie.Checked = false;
                this.chkReceiveTelphone.Checked = false;
                this.chkReceivePostCode.Checked = false;

                

                this.chkGoodsName.Checked = false;
                this.chkGoodsNum.Checked = false;
                this.chkWeight.Checked = false;

                this.chkRemark.Checked = false;
                this.chkCollect.Checked = false;
                this.chkInsuranceValue.Checked = false;
                this.chkCOD.Checked = false;
            }
            else 
            {
                // Looked up in the list read by the last RefreshData, using culture-sensitive
                // CompareTo.
                ExcelConfiguration conf = listExcelConfiguration.FirstOrDefault(t => selectValue.CompareTo(t.ConfigId) == 0);
                btnDelImportTemp.Enabled = true;
                // The name is locked for saved templates; save replaces the node selected by
                // ConfigId and reuses this description.
                txt_customImportName.Enabled = false;
                txt_customImportName.Text = conf.Description;

                // A template with no columns only shows its name; every box stays cleared.
                if (conf.Columns != null && conf.Columns.Count > 0)
                {
                    // Checking default disables and clears the detail boxes. The column loop below
                    // can still check them in code, because disabled boxes accept Checked changes
                    // made by code.
                    if (conf.SendDefault)
                    {
                        this.chkSendDefault.Checked = true;
                    }

                    if (conf.ReceiveDefault)
                    {
                        this.chkReceiveDefault.Checked = true;
                    }

                    // Each box checked here appends its label through its handler, so the list
                    // order follows the order of conf.Columns. A field matching none of the
                    // branches is skipped.
                    foreach (ExcelConfigurationColumn column in conf.Columns)
                    {
                        if ("Tx_logistic_id".CompareTo(column.Field) == 0) this.chkOrderId.Checked = true;
                        
                        else if ("Sale_addressAll".CompareTo(column.Field) == 0) this.chkSendAnalyze.Checked = true;
                        else if ("Sale_name".CompareTo(column.Field) == 0) this.chkSendName.Checked = true;
                        else if ("SaleProv".CompareTo(column.Field) == 0) this.chkSendProv.Checked = true;
                        else if ("SaleCity".CompareTo(column.Field) == 0) this.chkSendCity.Checked = true;
                        else if ("SaleDistrict".CompareTo(column.Field) == 0) this.chkSendArea.Checked = true;
                        else if ("Sale_address".CompareTo(column.Field) == 0) this.chkSendAddress.Checked = true;
                        else if ("Sale_telphone".CompareTo(column.Field) == 0) this.chkSendTelphone.Checked = true;
                        else if ("Sale_mobile".CompareTo(column.Field) == 0) this.chkSendMoblie.Checked = true;
                        else if ("SalePostcode".CompareTo(column.Field) == 0) this.chkSendPostCode.Checked = true;

                        else if ("Buy_addressAll".CompareTo(column.Field) == 0) this.chkReceiveAnalyze.Checked = true;
                        else if ("Buy_name".CompareTo(column.Field) == 0) this.chkReceiveName.Checked = true;
                        else if ("Buy_prov".CompareTo(column.Field) == 0) this.chkReceiveProv.Checked = true;
                        else if ("Buy_city".CompareTo(column.Field) == 0) this.chkReceiveCity.Checked = true;
                        else if ("Buy_district".CompareTo(column.Field) == 0) this.chkReceiveArea.Checked = true;
                        else if ("Buy_address".CompareTo(column.Field) == 0) this.chkReceiveAddress.Checked = true;
                        else if ("Buy_mobile".CompareTo(column.Field) == 0) this.chkReceiveMoblie.Checked = true;
                        else if ("Buy_telphone".CompareTo(column.Field) == 0) this.chkReceiveTelphone.Checked = true;
                        else if ("Buy_postcode".CompareTo(column.Field) == 0) this.chkReceivePostCode.Checked = true;
             

                        else if ("Item_name".CompareTo(column.Field) == 0) this.chkGoodsName.Checked = true;
                        else if ("Item_number".CompareTo(column.Field) == 0) this.chkGoodsNum.Checked = true;
                        else if ("Cost_weight".CompareTo(column.Field) == 0) this.chkWeight.Checked = true;

                        else if ("Remark".CompareTo(column.Field) == 0) this.chkRemark.Checked = true;
                        else if ("InsuranceValue".CompareTo(column.Field) == 0) this.chkInsuranceValue.Checked = true;
                        else if ("Agency_fund".CompareTo(column.Field) == 0) this.chkCOD.Checked = true;
                        else if ("Buy_service_fee".CompareTo(column.Field) == 0) this.chkCollect.Checked = true;
                    }
                }
            }
        }
        #endregion

        #region 模式列表排序
        //对模式列表的选中值进行置顶操作  
        private void button_top_Click(object sender, EventArgs e)
        {
            // Bubbles the selected item to index 0 by repeated adjacent swaps, re-selecting it
            // after each one. With [A,B,C,D] and C selected: i=2 gives [A,C,B,D], then i=1 gives
            // [C,A,B,D]. With no selection (index -1) or the first item selected, the loop does
            // not run.
            for (int i = this.lbxCustomImportTemp.SelectedIndex; i > 0; i--)
            {
                //将选中值放到前一位存储
                string selectstr = this.lbxCustomImportTemp.SelectedItem.ToString();
                //将选中值的前一位值放到下一位存储（下移了一位）
                string upstr = this.lbxCustomImportTemp.Items[i - 1].ToString();
                //将移位值放入集合框中
                this.lbxCustomImportTemp.Items[i - 1] = selectstr;
                // SelectedIndex is set after both writes, so the next pass reads the moved item
                // again through SelectedItem.
                this.lbxCustomImportTemp.Items[i] = upstr;
                //标记此时选中值的下标（此时的值为置顶值）
                this.lbxCustomImportTemp.SelectedIndex = i - 1;
            }

        }

        //对模式列表的选中值进行上移一位操作  
        private void button_up_Click(object sender, EventArgs e)
        {
            // Index -1 (no selection) and 0 both fail the check, so nothing moves.
            int num = this.lbxCustomImportTemp.SelectedIndex;
            if (num > 0)
            {
                string selectstr = this.lbxCustomImportTemp.SelectedItem.ToString();
                string upstr = this.lbxCustomImportTemp.Items[num - 1].ToString();
                this.lbxCustomImportTemp.Items[num - 1] = selectstr;
                this.lbxCustomImportTemp.Items[num] = upstr;
                this.lbxCustomImportTemp.SelectedIndex = num - 1;
            }
        }

        /*
         * 对模式列表的选中值进行下移一位操作  
         */
        private void button_down_Click(object sender, EventArgs e)
        {
            int num = this.lbxCustomImportTemp.SelectedIndex;
            // Needs a selection that is not already last. With [A,B,C] and B selected, the result
            // is [A,C,B] with B still selected.
            if (num >= 0 && num < this.lbxCustomImportTemp.Items.Count - 1)
            {
                string selectstr = this.lbxCustomImportTemp.SelectedItem.ToString();
                string upstr = this.lbxCustomImportTemp.Items[num + 1].ToString();
                this.lbxCustomImportTemp.Items[num + 1] = selectstr;
                this.lbxCustomImportTemp.Items[num] = upstr;
                this.lbxCustomImportTemp.SelectedIndex = num + 1;
            }
        }

        //对模式列表的选中值进行置底操作  
        private void buttonBottom_Click(object sender, EventArgs e)
        {
            int totalnum = this.lbxCustomImportTemp.Items.Count - 1;
            // Bubbles the selected item to the last index; j>=0 skips the case of no selection.
            // With [A,B,C,D] and B selected: j=1 gives [A,C,B,D], then j=2 gives [A,C,D,B], and
            // the loop stops at totalnum 3.
            for (int j = this.lbxCustomImportTemp.SelectedIndex; j >= 0 && j < totalnum; j++)
            {
                //将选中值放到后一位存储
                string selectstr = this.lbxCustomImportTemp.SelectedItem.ToString();
                //将选中值的后一位值放到前一位存储（下移了一位）
                string upstr = this.lbxCustomImportTemp.Items[j + 1].ToString();
                //将移位值放入集合框中
                this.lbxCustomImportTemp.Items[j + 1] = selectstr;
                this.lbxCustomImportTemp.Items[j] = upstr;
                //标记此时选中值的下标（此时的值为置底值）
                this.lbxCustomImportTemp.SelectedIndex = j + 1;
            }

        }

        /*
         * 
         * 绘制自定义下单模板的ListBox集合框的各项
           
         */
        private void lbxCustomImportTemp_DrawItem(object sender, DrawItemEventArgs e)
        {
            //进行ListBox的背景色
            using (SolidBrush backBrush = new SolidBrush(e.BackColor))
            {
                e.Graphics.FillRectangle(backBrush, e.Bounds);
            }
            // Index is -1 when there is no item to draw, for example in an empty list. Then only
            // the background and focus rectangle are painted.
            if (e.Index >= 0)
            {
                using (StringFormat strFormat = new StringFormat())
                using (SolidBrush foreBrush = new SolidBrush(e.ForeColor))
                {
                    strFormat.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), e.Font, foreBrush, e.Bounds, strFormat);
                }
            }
            e.DrawFocusRectangle();

        }

        /*
         * 设置ListBox的ItemSize
         */
        private void lbxCustomImportTemp_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // The list box uses OwnerDrawVariable, so this runs per item. With the designer
            // ItemHeight of 18, each row is 23 pixels high.
            e.ItemHeight = e.ItemHeight + 5;
        }

        #endregion

        /// <summary>
        /// 更新cache
        /// </summary>
        private void updateExcelImportConfigsCache()
        {
            // The cached entry is removed and rebuilt rather than edited in place.
            IDictionary<string, ExcelConfiguration> excelImportConfigs = CacheManager.cache["excelImportConfigs"] as IDictionary<string, ExcelConfiguration>;
            if (excelImportConfigs != null)
            {
                CacheManager.cache.Remove("excelImportConfigs");
            }
            // The dictionary is built from the base import config first; the custom templates are
            // added after it.
            ExcelXmlConfig configuration = XmlHelper.DeserializeXml<ExcelXmlConfig>("excelImportConfig.xml");
            if (configuration != null)
            {
                excelImportConfigs = new Dictionary<string, ExcelConfiguration>();
                foreach (ExcelConfiguration conf in configuration.ExcelConfigurations)
                {
                    // Dictionary.Add throws on a repeated ConfigId, so IDs must be unique across
                    // both files.
                    excelImportConfigs.Add(conf.ConfigId, conf);
                }
            }


            ExcelXmlConfig configurationSel = XmlHelper.DeserializeXml<ExcelXmlConfig>("custom_ExcelImportConfig.xml");
            if (configurationSel != null)
            {

                foreach (ExcelConfiguration conf in configurationSel.ExcelConfigurations)
                {
                    excelImportConfigs.Add(conf.ConfigId, conf);
                }

            }


            // The merged dictionary, keyed by ConfigId, replaces the previous cache entry.
            CacheManager.cache.Insert("excelImportConfigs", excelImportConfigs);
        }
    }
}
