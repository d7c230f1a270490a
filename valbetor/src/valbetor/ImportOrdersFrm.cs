/*
 * Runs the order-import window. Load restores the last template family, file type and
 * stop-on-error choice from the memo store, and the family radio buttons refill the template combo
 * from fixed lists or from the custom XML. The import button saves those choices back, builds a
 * parameter dictionary from the selected template ID and the shipment-type buttons, and passes the
 * file path to the import business object that ImportManager returns for that ID. Returned row
 * results are bound into a result form by reflection. For the marketplace template, a second path
 * validates rows and inserts them into the SQLite order table within one transaction. One instance
 * is shared through CreateFrom.
 */
using valbetor.BLL.Biz;
using valbetor.BLL.Biz.Impl;
using valbetor.Common;
using valbetor.DAL;
using valbetor.ExtModel;
using valbetor.Model;
using valbetor.Model.Dto;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.Text;
using System.Windows.Forms;

namespace valbetor
{
    public partial class ImportOrdersFrm : Form
    {
        /// <summary>
        /// Shared window handed out by CreateFrom; it is rebuilt only after the previous instance
        /// has been disposed, so repeated calls reach the same open form.
        /// </summary>
        private static ImportOrdersFrm instance;
        /// <summary>
        /// Records BusinessException messages from the import and database errors from the
        /// marketplace insert transaction.
        /// </summary>
        LogHelper log = new LogHelper();
        /// <summary>
        /// Sent to the importer under the userName key and written as both customer_id and
        /// client_id on every row the marketplace path inserts; it stays empty unless a caller sets
        /// it before importing.
        /// </summary>
        public string username = "";
        public string password = "";//上门密码
        public bool IsPayment = false;
        private IOrderInfoBiz orderInfoBiz = null;
        /// <summary>
        /// Supplies the big_pen value for each marketplace row from its province, city and
        /// district, and is handed the same command object that performs the inserts.
        /// </summary>
        private IPrintRegionBiz printRegionBiz = null;
        private IDestinationBiz destinationBiz = null;
        /// <summary>
        /// Loads sheets and reads cells for GetCellValue.
        /// </summary>
        private ExcelHelper excelHelper = new ExcelHelper();
        private IGbRegionBiz gbRegionBiz = new GbRegionBizImpl();
        /// <summary>
        /// Chosen on every import click from the file-type buttons, either an Excel reader or a CSV
        /// reader, and passed to the template's import business object.
        /// </summary>
        private valbetor.BLL.Data.Import.BaseImporter importer = null;
        /// <summary>
        /// Resolved on every import click from ImportManager using the selected template ID, so
        /// each template can parse and check its file in its own way.
        /// </summary>
        private valbetor.BLL.Data.Import.Biz.IImportFileDataBiz importFileDataBiz = null;
        /// <summary>
        /// Name/value store for the user's last choices; the import click writes templateType,
        /// importTemplate, importFileType and stopOnError, and Load reads them back to preset the
        /// controls.
        /// </summary>
        private IMemoryBiz memoryBiz = null;
        private IAPullBSecretBiz aPullBSecretBiz = null;
        private ICustomerConfigBiz customerConfigBiz = null;
        /// <summary>
        /// 拆分门牌号码字符
        /// </summary>
        private string strSplitAddress = "";

        /// <summary>
        /// Builds the controls and business objects, then runs the maximum-ID query once; the value
        /// returned here is not kept, and the insert path queries it again right before numbering
        /// new rows.
        /// </summary>
        public ImportOrdersFrm()
        {
            InitializeComponent();
            orderInfoBiz = new OrderInfoBizImpl();
            printRegionBiz = new PrintRegionBizImpl();
            destinationBiz = new DestinationBizImpl();
            memoryBiz = new MemoryBizImpl();
            aPullBSecretBiz = new APullBSecretBizImpl();
            customerConfigBiz = new CustomerConfigBizImpl();
            GetIDMax_ec_core_orderinfo();
        }

        /// <summary>
        /// Gives callers the single shared window, creating a fresh one when none exists yet or the
        /// last one has been disposed, because a disposed form cannot be shown again.
        /// </summary>
        public static ImportOrdersFrm CreateFrom()
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new ImportOrdersFrm();
            }
            return instance;
        }

        /// <summary>
        /// 初始加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportOrdersFrm_Load(object sender, EventArgs e)
        {
            string username = CacheManager.cache["userName"] as string;

            #region templateType
            //标准模板
            string templateType = memoryBiz.GetMemoryByName("templateType");
            // Memo values are radio-button captions, so each family button's Text is compared with
            // the saved value. An empty memo selects the standard family. A value matching no
            // caption leaves every family unchecked, which makes cmbTempTypesBindData fall through
            // to the Other list.
            if (!string.IsNullOrWhiteSpace(templateType))
            {
                // Checking a button raises its CheckedChanged handler, which already binds that
                // family's list to the combo and selects its first entry before the call below
                // runs.
                if (templateType == rbStandardTemplate.Text) rbStandardTemplate.Checked = true;
                if (templateType == rbWecharBusinessTemplate.Text) rbWecharBusinessTemplate.Checked = true;
                if (templateType == rbOtherTemplate.Text) rbOtherTemplate.Checked = true;
                if (templateType == rbCustomTemplate.Text) rbCustomTemplate.Checked = true;
            }
            else
                rbStandardTemplate.Checked = true;
            // Binding again here is what brings back the remembered template inside the family,
            // since the CheckedChanged handlers always land on index 0.
            cmbTempTypesBindData();
            #endregion

            #region importFileType
            //备忘录回显文件类型
            string importFileType = memoryBiz.GetMemoryByName("importFileType");
            // Same caption matching for the file type: an empty memo defaults to Excel, and a
            // value equal to neither caption leaves both buttons unchecked.
            if (!string.IsNullOrWhiteSpace(importFileType))
            {
                //excel
                if (importFileType == rbExcelType.Text) rbExcelType.Checked = true;
                //csv
                if (importFileType == rbCsvType.Text) rbCsvType.Checked = true;
            }
            else
                rbExcelType.Checked = true;//默认Excel类型
            #endregion

            #region SplitAddress
            //获取是否拆分门牌号码字符配置
            strSplitAddress = ConfigurationManager.AppSettings["SplitAddress"];
            //初始化为默认国内
            isNative.Checked = true;           
            #endregion

            #region stopOnError
            //备忘录回显是否遇错停止
            string stopOnError = memoryBiz.GetMemoryByName(StringCache.GetOrCreateCache("stopOnError"));
            // The import click stores this flag as the string 1 or 0; a blank memo or 0 selects
            // continue-on-error, and any other stored text selects stop-on-error.
            if (string.IsNullOrWhiteSpace(stopOnError) || StringCache.GetOrCreateCache("0") == stopOnError)
                rbImportOnError.Checked = true;//设置为默认遇错继续导入
            else
                rbStopOnError.Checked = true;//遇错停止
            #endregion
        }

        /// <summary>
        /// 下拉框绑定数据
        /// </summary>
        private void cmbTempTypesBindData()
        {
            // Every exception is swallowed without a message. For example, an empty custom list
            // makes SelectedIndex = 0 throw, and a null list throws at Contains; both leave the
            // combo with no selection.
            try
            {
                List<DownLoadImportTempTypes> templates = null;
                // The family order here (rbStandardTemplate, then rbWecharBusinessTemplate, then
                // rbCustomTemplate, with Other as the fallback) matches the order the import click
                // uses when it saves templateType.
                if (rbStandardTemplate.Checked)
                    templates = FillStandardImportTemplate();
                else if (rbWecharBusinessTemplate.Checked)
                    templates = FillWecharBusinessImportTemplate();
                else if (rbCustomTemplate.Checked)
                    templates = FillCustomImportTemplate();
                else
                    templates = FillOtherImportTemplate();
                // With ValueMember set to ID, SelectedValue yields the template ID string such as
                // StandardCollect, which the import click, IsImportCollect, the config lookups and
                // ImportManager all key on; DisplayMember shows TypeName.
                cmbTempTypes.DataSource = templates;
                cmbTempTypes.ValueMember = "ID";
                cmbTempTypes.DisplayMember = "TypeName";
                string importTemplate = memoryBiz.GetMemoryByName("importTemplate");
                // List.Contains compares with the element type's Equals, so whether the remembered
                // ID is found depends on how DownLoadImportTempTypes compares an instance built
                // from the ID alone; when it is not found, or nothing was remembered, the first
                // template is selected.
                if (!string.IsNullOrWhiteSpace(importTemplate) && templates.Contains(new DownLoadImportTempTypes(importTemplate)))
                    cmbTempTypes.SelectedValue = importTemplate;
                else
                    cmbTempTypes.SelectedIndex = 0;
            }
            catch
            {
                // 捕获任何异常，不给用户报异常信息
            }
        }

        /// <summary>
        /// 原文件预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreviewFile_basic_Click(object sender, EventArgs e)
        {
            // No filter is set, so any file can be picked; the chosen path goes into
            // txtBasicInfoPath, which the import click and GetCellValue read back trimmed.
            using (OpenFileDialog fl = new OpenFileDialog())
            {
                if (fl.ShowDialog() == DialogResult.OK)
                {
                    txtBasicInfoPath.Text = fl.FileName;
                }
            }
        }

        /// <summary>
        /// 下载模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreviewFile_Details_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Excel文件(*.xls)|*.xls";
            }
        }
        /// <summary>
        /// 模板选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTempTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbTempTypes.SelectedValue != null || Convert.ToString(cmbTempTypes.SelectedValue) == "Standard")
            {
                gbInternationalType.Visible = true;

            }
            else
            {
                gbInternationalType.Visible = false;
            }
            if (cmbTempTypes.Text == "淘宝模板")
            {
            }
        }

        /// <summary>
        /// 开始导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImportFile_Click(object sender, EventArgs e)
        {
            // Disabled for the duration of the run so a second click cannot start an overlapping
            // import; the finally block turns it back on whether the import returns normally or
            // throws.
            this.btnImportFile.Enabled = false;
            System.Data.DataSet ds = null;
            // Connection string shared by the per-order duplicate queries and the insert
            // transaction of the marketplace path.
            string strConn = ConnStrHelper.getConnStr();
            SQLiteCommand sqlSugar;
            string strSql;
            // Both stay 0 when the shipment-type group is hidden; orderType 0 is then still passed
            // to the importer, while no expressType key is added at all.
            int orderType = 0;
            int expressType = 0;
            IDictionary<string, Object> dicParam = new Dictionary<string, Object>();

            bool stopOnError = false;
            bool canbl = false;
            String expressTypeName = null;
            #region importFileType
            //导入Excel类型
            if (rbExcelType.Checked)
            {
                // The two checks are independent, but the buttons share one radio group, so its
                // single selection decides which reader is used and which caption goes to the
                // memo.
                importer = new valbetor.BLL.Data.Import.Excel.ExcelImporter();
                expressTypeName = rbExcelType.Text;//记录文件类型
            }
            //导入Csv类型
            if (rbCsvType.Checked)
            {
                importer = new valbetor.BLL.Data.Import.Csv.CsvImporter();
                expressTypeName = rbCsvType.Text;//记录文件类型
            }

            //当前选择生成的模板类型
            string expressType4Generation = Convert.ToString(cmbTempTypes.SelectedValue);
            //备忘录记录化已选择的导入文件类型
            memoryBiz.InsertOrUpdateMemory("importFileType", expressTypeName);
            #endregion

            #region orderType 是否可见，是否国内理货件
            // Maps the shipment-type buttons to codes: domestic gives expressType 0, export gives
            // 1 and import gives 2. For domestic and import, orderType comes from IsImportCollect,
            // so StandardCollect yields 4 and Standard yields 1. Export always uses orderType 5,
            // whatever the template.
            if (gbInternationalType.Visible)
            {
                if (isNative.Checked)
                {
                    expressType = 0;//国内标准件
                    //生成拉货单
                    orderType = IsImportCollect(expressType4Generation);
                }
                else if (isExport.Checked)
                {
                    expressType = 1;//国际出口件
                    orderType = 5;
                }
                else
                {
                    expressType = 2;//国际进口件
                    orderType = IsImportCollect(expressType4Generation);//生成拉货单
                }
                // Present only when the group is visible, so importers must allow for the key
                // being absent.
                dicParam.Add("expressType", expressType);
            }

            #endregion

            #region stopOnError
            //备忘录记录遇错停止
            if (rbStopOnError.Checked) stopOnError = true;
            #endregion

            #region importTemplate
            //备忘录记录已选择的导入模板
            memoryBiz.InsertOrUpdateMemory("importTemplate", expressType4Generation);
            //模板类型
            bool isStandard = false;
            // Resolved with the same precedence as cmbTempTypesBindData, so the stored caption
            // reselects the same family on the next Load.
            string templateType = null;
            if (rbStandardTemplate.Checked)
                templateType = rbStandardTemplate.Text;
            else if (rbWecharBusinessTemplate.Checked)
                templateType = rbWecharBusinessTemplate.Text;
            else if (rbCustomTemplate.Checked)
            {
                templateType = rbCustomTemplate.Text;
            }
            else
                templateType = rbOtherTemplate.Text;
            //备忘录记录已选择的模板类型
            memoryBiz.InsertOrUpdateMemory("templateType", templateType);
            #endregion

            string expressType4GeneratingStr = Convert.ToString(cmbTempTypes.SelectedValue);//保持临时变量

            // ImportManager hands out one shared manager, which picks the import business object
            // registered for this template ID.
            valbetor.BLL.Data.Import.ImportManager mgr = valbetor.BLL.Data.Import.ImportManager.GetInstance();

            // The configId computed from the template ID also names the result form and its grid
            // field below.
            dicParam.Add("configId", ImportTempHelper.getConfigId(expressType4GeneratingStr));
            dicParam.Add("userName", this.username);
            dicParam.Add("orderType", orderType);
            dicParam.Add("stopOnError", stopOnError);
            // These four flags are read from the custom template XML; each helper rereads the
            // file, and for IDs that have no custom entry all four come back false.
            dicParam.Add("receiveDefault", getIsCustomImportTempReceiveDefault(expressType4GeneratingStr));
            dicParam.Add("sendDefault", getIsCustomImportTempSendDefault(expressType4GeneratingStr));
            dicParam.Add("receiveAnalyze", getIsCustomImportTempReceiveAnalyze(expressType4GeneratingStr));
            dicParam.Add("sendAnalyze", getIsCustomImportTempSendAnalyze(expressType4GeneratingStr));

            try
            {
                importFileDataBiz = mgr.GetImportFileDataBiz(expressType4GeneratingStr);
                // The business object reads the trimmed path with the chosen reader and returns a
                // list of result objects for the grid; a null or empty list is treated as every
                // valid order having been imported.
                IList<Object> rslist = importFileDataBiz.importDatas(importer, expressType4GeneratingStr, this.txtBasicInfoPath.Text.Trim(), dicParam);
                if (rslist != null && 0 < rslist.Count)
                {
                    // The result form is created from the configId and form name. Its grid is then
                    // found through a non-public instance field named dgvImportResult followed by
                    // the configId text. The form must declare a field with exactly that name, or
                    // fi is null and the next line throws.
                    Form frm = FormHelper.CreateForm(ImportTempHelper.getConfigId(expressType4GeneratingStr), "ImportResultFrm");
                    System.Reflection.FieldInfo fi = frm.GetType().GetField("dgvImportResult" + ImportTempHelper.getConfigId(expressType4GeneratingStr), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    DataGridView dataGridView = (DataGridView)fi.GetValue(frm);
                    // Setting DataSource through InvokeMember has the same effect as assigning
                    // dataGridView.DataSource directly, binding the returned list to the grid.
                    dataGridView.GetType().InvokeMember("DataSource", System.Reflection.BindingFlags.SetProperty, null, dataGridView, new object[] { rslist });
                    fi.SetValue(frm, dataGridView);
                    // Closing does not end this handler: after the result dialog is dismissed, the
                    // finally block and the template check below still run.
                    this.Close();
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog();
                }
                else
                {
                    this.Close();
                    MessageBox.Show("所有的合法订单已经全部导入！");
                }

            }
            catch (BusinessException bizEx)
            {
                // AppMsg is the text meant for the user, and Message goes to the log; the return
                // still passes through finally. Exceptions of other types are not caught here and
                // leave the handler after finally has run.
                MessageBox.Show(bizEx.AppMsg, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                log.WriteError(this.GetType().Name, bizEx.Message);
                return;
            }
            finally
            {
                this.btnImportFile.Enabled = true;
                // Stored as 1 or 0, the same strings Load compares against when it presets the
                // stop-on-error buttons.
                memoryBiz.InsertOrUpdateMemory(StringCache.GetOrCreateCache("stopOnError"), stopOnError ? StringCache.GetOrCreateCache("1") : StringCache.GetOrCreateCache("0"));
                // The designer starts this group disabled and hidden, so this memo is written only
                // while something has enabled the group.
                if (gbANetPullBNetTrackingNo.Enabled)
                {
                    memoryBiz.InsertOrUpdateMemory(StringCache.GetOrCreateCache("aPullBNetTrackingNo"), canbl ? StringCache.GetOrCreateCache("1") : StringCache.GetOrCreateCache("0"));//备忘录是否A网拉取B网单号
                }
            }
            #region 淘宝
            // A second, self-contained path for the marketplace template from the Other list. It
            // parses every row by fixed column positions, validates all of them, and rejects
            // duplicates inside the file and in the database, and only then inserts.
            if (cmbTempTypes.Text == "淘宝模板")
            {
                //导入--------------------------------------------------------------------------------
                string[] strArr=null;
                List<OrderDetailTaoBaoTemp> list = new List<OrderDetailTaoBaoTemp>();
                if (ds.Tables.Count == 0)
                {
                    MessageBox.Show("导入的数据文件没有数据", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Parsing stops at the first bad field: each catch shows a message with the
                    // 1-based position i + 1, moves focus to the path box and returns, so nothing
                    // from the file is inserted.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        OrderDetailTaoBaoTemp info = new OrderDetailTaoBaoTemp();
                        try
                        {
                            // The characters +, &, % and apostrophe are removed from the order
                            // number, as from most text fields below; a row with too few columns
                            // throws on the index and lands in the catch.
                            info.OrderNo = ds.Tables[0].Rows[i][0].ToString().Trim().Replace("+", "").Replace("&", "").Replace("%", "").Replace("'", "");
                        }
                        catch
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录订单号异常", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        try
                        {
                            // The product name is only trimmed, without the character stripping
                            // used for the other fields.
                            info.PruductName = ds.Tables[0].Rows[i][19].ToString().Trim();
                        }
                        catch
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录商品名称异常", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        try
                        {
                            // A blank or non-numeric cell makes int.Parse throw and aborts the
                            // import. A parsed 0 becomes 1, so 3 stays 3 and 0 is stored as 1,
                            // while negative numbers pass through unchanged.
                            info.Item_number = int.Parse(ds.Tables[0].Rows[i][24].ToString().Trim());//数量
                            if (info.Item_number == 0)
                                info.Item_number = 1;
                        }
                        catch
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录数量异常", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        try
                        {
                            info.BuyerName = ds.Tables[0].Rows[i][12].ToString().Trim().Replace("+", "").Replace("&", "").Replace("%", "").Replace("'", "");
                        }
                        catch
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录买家姓名异常", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        try
                        {
                            // When the modified-address column is empty, the buyer address is
                            // split on spaces; otherwise the modified address replaces it and is
                            // split instead. Either way at least three parts are required, and
                            // RemoveEmptyEntries means doubled spaces do not create empty parts.
                            info.BuyerAddress = ds.Tables[0].Rows[i][13].ToString().Trim().Replace("+", "").Replace("&", "").Replace("%", "").Replace("'", "");
                            info.ModifiedAddress = ds.Tables[0].Rows[i][35].ToString().Trim().Replace("+", "").Replace("&", "").Replace("%", "").Replace("'", "");
                            if (string.IsNullOrEmpty(info.ModifiedAddress))
                            {
                                strArr = info.BuyerAddress.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);//买家收货地址
                                if (strArr.Length < 3)
                                {
                                    MessageBox.Show("第" + (i + 1) + "行记录买家收货地址异常", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    this.txtBasicInfoPath.Focus();
                                    return;
                                }
                            }
                            else//修改后的收货地址不为空，则动替代原来的收货地址
                            {
                                // Replacing BuyerAddress here makes the modified address the one
                                // stored as buy_address.
                                info.BuyerAddress = info.ModifiedAddress;
                                strArr = info.ModifiedAddress.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);//修改后的买家收货地址
                                if (strArr.Length < 3)
                                {
                                    MessageBox.Show("第" + (i + 1) + "行记录买家收货地址异常", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    this.txtBasicInfoPath.Focus();
                                    return;
                                }
                            }


                        }
                        catch
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录买家收货地址异常", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        try
                        {
                            // strArr has at least three parts by now, so the first three become
                            // province, city and district. For an address such as A B C Street 5,
                            // A is the province, B the city and C the district, and the remaining
                            // parts stay only in the full address.
                            info.Buy_prov = strArr[0];
                        }
                        catch
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录买家收件省异常", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        try
                        {
                            info.Buy_city = strArr[1];
                        }
                        catch
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录买家收货市异常", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        try
                        {
                            info.Buy_district = strArr[2];
                        }
                        catch
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录买家收货区异常", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        try
                        {
                            // The mobile and landline cells are both optional at this point; the
                            // second pass below requires at least one of them.
                            info.Buyer_Mobilephone = ds.Tables[0].Rows[i][16].ToString().Trim().Replace("+", "").Replace("&", "").Replace("%", "").Replace("'", "");
                        }
                        catch
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录买家手机号异常", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        try
                        {
                            info.ModifiedAddress = ds.Tables[0].Rows[i][35].ToString().Trim().Replace("+", "").Replace("&", "").Replace("%", "").Replace("'", "");
                        }
                        catch
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录修改后的收货地址异常", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        try
                        {
                            info.Remark = ds.Tables[0].Rows[i][23].ToString().Trim().Replace("+", "").Replace("&", "").Replace("%", "").Replace("'", "");
                        }
                        catch
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录备注异常", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        try
                        {
                            info.Buyer_Telephone = ds.Tables[0].Rows[i][15].ToString().Trim().Replace("+", "").Replace("&", "").Replace("%", "").Replace("'", "");
                        }
                        catch
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录买家电话异常", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }



                        // A row is added only after all of its fields have parsed.
                        list.Add(info);
                    }
                    // Second pass over the parsed rows: the first failed rule shows a message and
                    // returns, so a single bad row rejects the whole file before anything is
                    // written.
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Values come from ToString().Trim(), so an empty cell arrives as an empty
                        // string rather than null, which is what these comparisons test.
                        if (list[i].OrderNo == "")
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录订单号必填", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }

                        if (list[i].BuyerName == "")
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录买家姓名必填", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        if (list[i].Buy_prov == "")
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录买家收货省必填", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        if (list[i].Buy_city == "")
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录买家收货市必填", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        if (list[i].Buy_district == "")
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录买家收货区必填", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        if (list[i].BuyerAddress == "" && list[i].ModifiedAddress == "")
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录买家收货地址和修改后的收货地址任意一项必填", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }
                        // At least one of the two phone numbers must be present.
                        if (list[i].Buyer_Mobilephone == "" && list[i].Buyer_Telephone == "")
                        {
                            MessageBox.Show("第" + (i + 1) + "行记录买家手机号码和买家座机任意一项必填", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtBasicInfoPath.Focus();
                            return;
                        }


                        // Copies the parsed fields into a View_OrderInfo so ValidateOrder can
                        // apply its length and character rules; sender, postcode and
                        // collection-amount fields are not set here and reach ValidateOrder with
                        // their default values.
                        View_OrderInfo orderInfo = new View_OrderInfo();
                        orderInfo.Tx_logistic_id = list[i].OrderNo;
                        orderInfo.Buy_name = list[i].BuyerName;
                        orderInfo.Buy_prov = list[i].Buy_prov;
                        orderInfo.Buy_city = list[i].Buy_city;
                        orderInfo.Buy_district = list[i].Buy_district;
                        orderInfo.Buy_address = list[i].BuyerAddress;
                        orderInfo.Buy_mobile = list[i].Buyer_Mobilephone;
                        orderInfo.Item_name = list[i].PruductName;
                        orderInfo.Item_number = list[i].Item_number;
                        orderInfo.Remark = list[i].Remark;
                        orderInfo.Buy_telphone = list[i].Buyer_Telephone;

                        // ValidateOrder shows its own message, so the loop just stops on false.
                        if (!ValidateOrder(orderInfo, i))
                            return;
                    }
                    //导入列表中不能有重复订单号--------------------------
                    List<int> l = check(list);
                    if (l != null)
                    {
                        string msg = l[0].ToString();
                        for (int i = 1; i < l.Count; i++)
                        {
                            msg += "," + l[i].ToString();
                        }
                        MessageBox.Show("第" + msg + "行记录订单号重复", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.txtBasicInfoPath.Focus();
                        return;
                    }

                    //导入列表中的订单号不能与数据库中的重复--------------
                    strSql = "select tx_logistic_id from ec_core_orderinfo where tx_logistic_id = @txLogisticId";
                    string existMsg = null;
                    for (int i = 0; i < list.Count; i++)
                    {
                        // A new command is built for each order and executed through SQLiteHelper
                        // with the shared connection string, and ds is replaced by each result.
                        sqlSugar = new SQLiteCommand(strSql);
                        sqlSugar.Parameters.AddWithValue("@txLogisticId", list[i].OrderNo);
                        ds = SQLiteHelper.ExecuteDataSet(strConn, sqlSugar);
                        for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {
                            string existOrderNo = ds.Tables[0].Rows[j][0].ToString();
                            existMsg = existMsg == null ? existOrderNo : existMsg + "," + existOrderNo;
                        }
                    }
                    if (existMsg != null)
                    {
                        MessageBox.Show("订单号" + existMsg + "重复", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.txtBasicInfoPath.Focus();
                        return;
                    }


                    // Collects the numbers of rows whose insert failed, each followed by two
                    // spaces, for the summary message.
                    StringBuilder errorSb = new StringBuilder(); ;
                    int errorNum = 0;
                    // Highest existing ID, read just before inserting. Id is incremented before
                    // each insert, so with a maximum of 120 the rows get 121, 122 and so on, and a
                    // row whose insert fails still uses up its number.
                    int Id = GetIDMax_ec_core_orderinfo();
                    // All inserts share one connection and one transaction, so the successful rows
                    // become visible together at Commit.
                    using (SQLiteConnection conn = new SQLiteConnection(strConn))
                    {
                        conn.Open();
                        var trans = conn.BeginTransaction();
                        try
                        {
                            // One command object is reused for every row; its parameters are
                            // cleared each time before the new values are added.
                            using (var cmd = new SQLiteCommand(conn))
                            {
                                for (int i = 0; i < list.Count; i++)
                                {
                                    Id++;
                                    // A failing row is counted and its order number recorded, and
                                    // the loop continues with the next row, so one bad row does
                                    // not stop the others from being committed.
                                    try
                                    {
                                        // The lookup runs on the shared command before
                                        // Parameters.Clear, so whatever parameters it may leave on
                                        // the command are removed before the insert values are
                                        // added.
                                        string bigpen = printRegionBiz.GetBigpen(cmd, list[i].Buy_prov, list[i].Buy_city, list[i].Buy_district);
                                        cmd.Parameters.Clear();
                                        // The values list lines up with the column list position
                                        // by position, 82 of each, so adding or removing a column
                                        // needs a matching change at the same position. Fixed
                                        // values are order_type 1, order_service 0, order_status
                                        // N, package_or_not NO, is_print n and agency_fund 0; most
                                        // other columns are null.
                                        cmd.CommandText = "insert into ec_core_orderinfo(id,tx_logistic_id, mailNo, customer_id, client_id, traderNo, order_type, order_service,"
                                            + "deliverNo, order_status, sale_name, sale_mobile, sale_telphone, sale_prov, sale_city, sale_district, sale_address, sale_postcode,"
                                             + "buy_name, buy_mobile, buy_telphone, buy_prov, buy_city, buy_district, buy_address, buy_postcode, commodity_info, send_start_time, send_end_time,"
                                             + "insurance_value, package_or_not, special, weight, vip_id, line_type, weight_update_flag, goods_value, items_value, total_service_fee, buy_service_fee, accept_time, cod_split_fee,"
                                             + "freight_type, freight, trim_freight, is_print, agency_fund, big_pen, [date], item_name, item_number, remark,"
                                             + "create_time, update_time, child_logistic_id, batch_no, send_store_name, receive_time, send_time, send_company, send_person,"
                                             + "volume_weight, cost_weight, send_order_status, save_in_time, send_order_type, send_type, order_source, cus_order_time, diff_status,"
                                             + "autual_rece_time, receive_person, response_back_time, src_store, is_change, change_store, send_fail_reason, package_spec, best_send_time,"
                                             + "pay_type, fenqian_no, interrupt_status) values("
                                            + "@id,@txLogisticId,null,@customerId,@clientId,null,1,0,null,'N',null,null,null,null,null,null,null,null,"
                                            + "@buyName,@buyMobile,@buyTelphone,@buyProv,@buyCity,@buyDistrict,@buyAddress,null,null,null,null,null,'NO',"
                                            + "null,null,null,null,null,null,null,null,null,null,null,null,null,null,'n',0,@bigPen,null,@itemName,@itemNumber,@remark,@createTime,@updateTime,"
                                            + "null,null,null,null,null,null,null,null,null,null,null,null,null,null,"
                                            + "null,null,null,null,null,null,null,null,null,null,null,null,null,null)";
                                        cmd.Parameters.AddWithValue("@id", Id);
                                        cmd.Parameters.AddWithValue("@txLogisticId", list[i].OrderNo ?? "");
                                        // Both customer and client columns take the form's
                                        // username field.
                                        cmd.Parameters.AddWithValue("@customerId", username ?? "");
                                        cmd.Parameters.AddWithValue("@clientId", username ?? "");
                                        // FormatValueNull turns an empty string into null and the
                                        // ?? turns it back into an empty string, so blank buyer
                                        // fields are stored as empty text rather than NULL.
                                        cmd.Parameters.AddWithValue("@buyName", FormatValueNull(list[i].BuyerName) ?? "");
                                        cmd.Parameters.AddWithValue("@buyMobile", FormatValueNull(list[i].Buyer_Mobilephone) ?? "");
                                        cmd.Parameters.AddWithValue("@buyTelphone", FormatValueNull(list[i].Buyer_Telephone) ?? "");
                                        cmd.Parameters.AddWithValue("@buyProv", FormatValueNull(list[i].Buy_prov) ?? "");
                                        cmd.Parameters.AddWithValue("@buyCity", FormatValueNull(list[i].Buy_city) ?? "");
                                        cmd.Parameters.AddWithValue("@buyDistrict", FormatValueNull(list[i].Buy_district) ?? "");
                                        cmd.Parameters.AddWithValue("@buyAddress", FormatValueNull(list[i].BuyerAddress) ?? "");
                                        cmd.Parameters.AddWithValue("@bigPen", bigpen ?? "");
                                        cmd.Parameters.AddWithValue("@itemName", list[i].PruductName ?? "");
                                        // Already at least 1 for values that parsed as 0.
                                        cmd.Parameters.AddWithValue("@itemNumber", list[i].Item_number);
                                        cmd.Parameters.AddWithValue("@remark", list[i].Remark ?? "");
                                        // Stored as text in the yyyy-MM-dd HH:mm:ss layout that
                                        // FormatDateTime builds; the two timestamps come from
                                        // separate DateTime.Now calls.
                                        cmd.Parameters.AddWithValue("@createTime", FormatDateTime(DateTime.Now));
                                        cmd.Parameters.AddWithValue("@updateTime", FormatDateTime(DateTime.Now));
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (Exception)
                                    {
                                        errorNum++;
                                        errorSb.Append(list[i].OrderNo + "  ");
                                    }
                                }
                            }
                            // Commits the rows that succeeded; rows that failed individually are
                            // simply absent.
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            // An exception outside the per-row catch undoes every insert of this
                            // run; it is written to the log and every row is reported as not stored.
                            trans.Rollback();
                            errorNum = list.Count;
                            errorSb.Clear();
                            list.ForEach(t => errorSb.Append(t.OrderNo + "  "));
                            log.WriteError(typeof(ImportOrdersFrm).Name, "导入淘宝模板失败：" + ex.Message);
                        }
                    }
                    // A partial failure lists the failed order numbers and leaves the window open;
                    // only a run with no failed rows shows the success message and closes it.
                    if (errorNum > 0)
                    {
                        MessageBox.Show(errorSb.ToString() + "，以上订单号，未入库成功！", "订单入库", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("所有订单导入成功！", "订单入库", MessageBoxButtons.OK, MessageBoxIcon.None);
                        this.Close();

                    }

                }
            }
            #endregion
        }

        #region isReceiveDefault
        /// <summary>
        /// 是否自定义导入订单模板其收件人模板是否默认
        /// </summary>
        /// <returns></returns>
        private bool getIsCustomImportTempReceiveDefault(string configId)
        {
            // Deserialises custom_ExcelImportConfig.xml on each call and returns ReceiveDefault of
            // the first configuration whose ConfigId matches. A null config, no matching entry or
            // any exception, such as an absent file or a null configId, gives false.
            try
            {
                ExcelXmlConfig config = XmlHelper.DeserializeXml<ExcelXmlConfig>("custom_ExcelImportConfig.xml");
                if (null != config)
                {
                    IDictionary<string, ExcelConfiguration> dicExcelConfigurations = new Dictionary<string, ExcelConfiguration>();
                    foreach (ExcelConfiguration ec in config.ExcelConfigurations)
                    {
                        // CompareTo is a culture-sensitive string comparison, and 0 means equal;
                        // an entry with a null ConfigId compares as greater and is skipped.
                        if (0 == configId.CompareTo(ec.ConfigId))
                        {
                            return ec.ReceiveDefault;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }
        #endregion
        #region isSendDefault
        /// <summary>
        /// 是否自定义导入订单指定收件人模板是否默认
        /// </summary>
        /// <param name="configId"></param>
        /// <returns></returns>
        private bool getIsCustomImportTempSendDefault(string configId)
        {
            // Same lookup as the receive-default helper, returning the matching entry's
            // SendDefault flag.
            try
            {
                ExcelXmlConfig config = XmlHelper.DeserializeXml<ExcelXmlConfig>("custom_ExcelImportConfig.xml");
                if (null != config)
                {
                    IDictionary<string, ExcelConfiguration> dicExcelConfigurations = new Dictionary<string, ExcelConfiguration>();
                    foreach (ExcelConfiguration ec in config.ExcelConfigurations)
                    {
                        if (0 == configId.CompareTo(ec.ConfigId))
                        {
                            return ec.SendDefault;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }
        #endregion

        #region isReceiveAnalyze
        /// <summary>
        /// 是否自定义导入订单收件人模板一键解析
        /// </summary>
        /// <returns></returns>
        private bool getIsCustomImportTempReceiveAnalyze(string configId)
        {
            // Same lookup, returning ReceiveAnalyze for the matching custom configuration.
            try
            {
                ExcelXmlConfig config = XmlHelper.DeserializeXml<ExcelXmlConfig>("custom_ExcelImportConfig.xml");
                if (null != config)
                {
                    IDictionary<string, ExcelConfiguration> dicExcelConfigurations = new Dictionary<string, ExcelConfiguration>();
                    foreach (ExcelConfiguration ec in config.ExcelConfigurations)
                    {
                        if (0 == configId.CompareTo(ec.ConfigId))
                        {
                            return ec.ReceiveAnalyze;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }
        #endregion
        #region isSendAnalyze
        /// <summary>
        /// 是否自定义导入订单指定收件人模板一键解析
        /// </summary>
        /// <returns></returns>
        private bool getIsCustomImportTempSendAnalyze(string configId)
        {
            // Same lookup, returning SendAnalyze; IDs without an entry in the custom file fall
            // through to false.
            try
            {
                ExcelXmlConfig config = XmlHelper.DeserializeXml<ExcelXmlConfig>("custom_ExcelImportConfig.xml");
                if (null != config)
                {
                    IDictionary<string, ExcelConfiguration> dicExcelConfigurations = new Dictionary<string, ExcelConfiguration>();
                    foreach (ExcelConfiguration ec in config.ExcelConfigurations)
                    {
                        if (0 == configId.CompareTo(ec.ConfigId))
                        {
                            return ec.SendAnalyze;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// 是否导入拉货单
        /// </summary>
        /// <param name="configId"></param>
        /// <returns></returns>
        private int IsImportCollect(string configId) 
        {
            // Maps a template ID to an order type: the nine Collect IDs from the standard and
            // business lists give 4, and every other ID gives 1. For example, StandardCollect
            // gives 4, while Standard and WechatBusinessAnalyze give 1. A null ID reaches the
            // default branch and also gives 1.
            int otype = 1;
            switch (configId)
            { 
                case "StandardCollect"://圆通标准_到付模板
                    otype = 4;
                    break;
                case "StandardCollectSenderDefault"://圆通标准_到付_发件人信息默认模板
                    otype = 4;
                    break;
                case "StandardCollectReceiverDefault"://圆通标准_到付_收件人信息默认模板
                    otype = 4;
                    break;
                case "WechatBusinessCollect"://圆通微商_到付模板
                    otype = 4;
                    break;
                case "WechatBusinessCollectSenderDefault"://圆通微商_到付_发件人信息默认模板
                    otype = 4;
                    break;
                case "WechatBusinessCollectReceiverDefault"://圆通微商_到付_收件人信息默认模板
                    otype = 4;
                    break;
                case "WechatCollectAnalyze"://微商一键解析_到付模板
                    otype = 4;
                    break;
                case "WechatCollectAnalyzeSenderDefault"://微商一键解析_到付_发件人信息默认模板
                    otype = 4;
                    break;
                case "WechatCollectAnalyzeReceiverDefault"://微商一键解析_到付_收件人信息默认模板
                    otype = 4;
                    break;
                default:
                    otype = 1;
                    //其他模板
                    break;
            }
            return otype;
        }

        /// <summary>
        /// Reads one cell of the path box's spreadsheet, caching through the ref parameters. For a
        /// required cell, the sheet is loaded on first use and the row fetched by rowIndex, and
        /// later calls with the same variables reuse both. For an optional cell, a null row (an
        /// empty row) gives an empty string without loading anything; any exception is logged and
        /// also gives an empty string.
        /// </summary>
        private string GetCellValue(bool blReqiured, ref ISheet sheet, ref IRow row, int rowIndex, int columnIndex)
        {
            try
            {
                if (blReqiured)
                {
                    if (null == sheet)
                        sheet = excelHelper.GetSheet(this.txtBasicInfoPath.Text.Trim());
                    if (null == row)
                        row = sheet.GetRow(rowIndex);
                    return excelHelper.GetCellValue(sheet, row, columnIndex);
                }
                else // 整行为空。
                {
                    if (null != row)
                        return excelHelper.GetCellValue(sheet, row, columnIndex);
                    else
                        return "";
                }
            }
            catch (Exception e)
            {
                log.WriteError(typeof(ImportOrdersFrm).Name, "读取单元格数据失败：" + e.Message);
                return "";
            }
        }

        /// <summary>
        /// 订单导入时验证单个单证信息
        /// </summary>
        /// <param name="info">验证结构体</param>
        /// <param name="i">数据行下标</param>
        /// <returns>验证成功返回true，否则报错 返回false</returns>
        private bool ValidateOrder(View_OrderInfo info, int i)
        {
            // Checks run in a fixed order and stop at the first failure, showing one message that
            // names the 1-based row and returning false. Lengths count UTF-16 characters, so a
            // Chinese name of 21 characters fails the 20 limit. For the buyer postcode, the digit
            // check comes before the length check, so 12a reports non-digits and 12345678 reports
            // length; for the sender postcode, the length check comes first.
            if (info.Tx_logistic_id != null && info.Tx_logistic_id.Length > 64)
            {
                MessageBox.Show("订单号：" + info.Tx_logistic_id + "\r\n\r\n第" + (i + 1) + "行记录订单号长度不能超过64个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (!TextValidate.IsNatural_Number(info.Tx_logistic_id))
            {
                MessageBox.Show("订单号：" + info.Tx_logistic_id + "\r\n\r\n第" + (i + 1) + "行记录订单号非法，订单号只能是数字、字母或-的组合（-必须在中间、不能超过3个）", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }

            else if (info.Item_name != null && info.Item_name.Length > 150)
            {
                MessageBox.Show("商品名称：" + info.Item_name + "\r\n\r\n第" + (i + 1) + "行记录商品名称长度不能超过150个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Item_number > int.MaxValue)
            {
                MessageBox.Show("数量：" + info.Item_number + "\r\n\r\n第" + (i + 1) + "行记录数量不能大于2147483647", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }


            else if (info.Buy_name != null && info.Buy_name.Length > 20)
            {
                MessageBox.Show("买家姓名：" + info.Buy_name + "\r\n\r\n第" + (i + 1) + "行记录买家姓名长度不能大于20个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Buy_prov != null && info.Buy_prov.Length > 32)
            {
                MessageBox.Show("买家收货省：" + info.Buy_prov + "\r\n\r\n第" + (i + 1) + "行记录买家收货省长度不能大于32个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Buy_city != null && info.Buy_city.Length > 32)
            {
                MessageBox.Show("买家收货市：" + info.Buy_city + "\r\n\r\n第" + (i + 1) + "行记录买家收货市长度不能大于32个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Buy_district != null && info.Buy_district.Length > 32)
            {
                MessageBox.Show("买家收货区：" + info.Buy_district + "\r\n\r\n第" + (i + 1) + "行记录买家收货区长度不能大于32个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Buy_address != null && info.Buy_address.Length > 256)
            {
                MessageBox.Show("买家收货地址：" + info.Buy_address + "\r\n\r\n第" + (i + 1) + "行记录买家收货地址长度不能大于256个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Buy_mobile != null && info.Buy_mobile.Length > 32)
            {
                MessageBox.Show("买家手机号码：" + info.Buy_mobile + "\r\n\r\n第" + (i + 1) + "行记录买家手机号码长度不能大于32个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Buy_mobile != null && TextValidate.IsChinese(info.Buy_mobile))
            {
                MessageBox.Show("买家手机号码：" + info.Buy_mobile + "\r\n\r\n第" + (i + 1) + "行记录买家手机号码不能包含中文", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Buy_telphone != null && info.Buy_telphone.Length > 32)
            {
                MessageBox.Show("买家电话：" + info.Buy_telphone + "\r\n\r\n第" + (i + 1) + "行记录买家电话长度不能大于32个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Buy_telphone != null && TextValidate.IsChinese(info.Buy_telphone))
            {
                MessageBox.Show("买家电话：" + info.Buy_telphone + "\r\n\r\n第" + (i + 1) + "行记录买家电话不能包含中文", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Buy_postcode != null && !string.IsNullOrEmpty(info.Buy_postcode) && !TextValidate.IsNumber(info.Buy_postcode.Trim()))
            {
                MessageBox.Show("买家邮编：" + info.Buy_postcode + "\r\n\r\n第" + (i + 1) + "行记录买家邮编只能为数字，不能为其他字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Buy_postcode != null && info.Buy_postcode.Length > 7)
            {
                MessageBox.Show("买家邮编：" + info.Buy_postcode + "\r\n\r\n第" + (i + 1) + "行记录买家邮编长度不能大于7", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }


            else if (info.Sale_name != null && info.Sale_name.Length > 20)
            {
                MessageBox.Show("发件人：" + info.Sale_name + "\r\n\r\n第" + (i + 1) + "行记录发件人长度不能大于20个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Sale_mobile != null && info.Sale_mobile.Length > 32)
            {
                MessageBox.Show("发件人电话：" + info.Sale_mobile + "\r\n\r\n第" + (i + 1) + "行记录发件人电话长度不能大于32个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Sale_mobile != null && TextValidate.IsSpecialChar(info.Sale_mobile.Trim()))
            {
                MessageBox.Show("发件人电话：" + info.Sale_mobile + "\r\n\r\n第" + (i + 1) + "行记录发件人电话不能有特殊字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Sale_mobile != null && TextValidate.IsChinese(info.Sale_mobile.Trim()))
            {
                MessageBox.Show("发件人电话：" + info.Sale_mobile + "\r\n\r\n第" + (i + 1) + "行记录发件人电话不能包含中文", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.SaleProv != null && info.SaleProv.Length > 32)
            {
                MessageBox.Show("发件人省：" + info.SaleProv + "\r\n\r\n第" + (i + 1) + "行记录发件人省长度不能大于32个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.SaleCity != null && info.SaleCity.Length > 64)
            {
                MessageBox.Show("发件人市：" + info.SaleCity + "\r\n\r\n第" + (i + 1) + "行记录发件人市长度不能大于64个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.SaleDistrict != null && info.SaleDistrict.Length > 64)
            {
                MessageBox.Show("发件人区：" + info.SaleDistrict + "\r\n\r\n第" + (i + 1) + "行记录发件人区长度不能大于64个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Sale_address != null && info.Sale_address.Length > 256)
            {
                MessageBox.Show("发件地址：" + info.Sale_address + "\r\n\r\n第" + (i + 1) + "行记录发件地址长度不能大于256个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.SalePostcode != null && info.SalePostcode.Length > 7)
            {
                MessageBox.Show("卖家邮编：" + info.SalePostcode + "\r\n\r\n第" + (i + 1) + "行记录卖家邮编长度不能大于7", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.SalePostcode != null && !string.IsNullOrEmpty(info.SalePostcode) && !TextValidate.IsNumber(info.SalePostcode.Trim()))
            {
                MessageBox.Show("发件人邮编：" + info.SalePostcode + "\r\n\r\n第" + (i + 1) + "行记录发件人邮编只能为数字，不能为其他字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Remark != null && info.Remark.Length > 512)
            {
                MessageBox.Show("备注：" + info.Remark + "\r\n\r\n第" + (i + 1) + "行记录备注长度不能大于512个字符", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }
            else if (info.Agency_fund > 9999999999999.0)
            {
                MessageBox.Show("代收货款：" + info.Agency_fund + "\r\n\r\n第" + (i + 1) + "行记录代收货款不能大于9999999999999", "订单导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBasicInfoPath.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        ///格式化时间为数据库格式
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private String FormatDateTime(DateTime dt)
        {
            // Builds yyyy-MM-dd HH:mm:ss by hand with 24-hour hours: each part below 10 gets a
            // leading zero, so 9:05:07 becomes 09:05:07, while the year is used as is.
            String year = dt.Year.ToString();
            String month = dt.Month.ToString();
            String day = dt.Day.ToString();
            String hour = dt.Hour.ToString();
            String minute = dt.Minute.ToString();
            String sencond = dt.Second.ToString();
            if (Convert.ToInt32(month) < 10)
            {
                month = "0" + month;
            }
            if (Convert.ToInt32(day) < 10)
            {
                day = "0" + day;
            }
            if (Convert.ToInt32(hour) < 10)
            {
                hour = "0" + hour;
            }
            if (Convert.ToInt32(minute) < 10)
            {
                minute = "0" + minute;
            }
            if (Convert.ToInt32(sencond) < 10)
            {
                sencond = "0" + sencond;
            }
            return year + "-" + month + "-" + day + " " + hour + ":" + minute + ":" + sencond;
        }

        private String FormatValueNull(Object o)
        {
            // Null or empty text becomes null, and anything else becomes its ToString; whitespace
            // is kept, so a single space stays a space.
            if (o == null || o.ToString() == "")
            {
                return null;
            }
            else
            {
                return o.ToString();
            }
        }

        /// <summary>
        /// 获取order最大ID
        /// </summary>
        /// <returns> </returns>
        private int GetIDMax_ec_core_orderinfo()
        {
            // CAST makes the maximum numeric even if id is stored as text, so ids 9 and 10 give 10
            // rather than 9; ifnull returns 0 for an empty table, so the first inserted row gets
            // 1.
            string strSql = "SELECT ifnull(MAX(CAST(id AS INT)),0) id FROM ec_core_orderinfo ";
            string strConn = ConnStrHelper.getConnStr();
            using (SQLiteCommand sqlSugar = new SQLiteCommand(strSql))
            {
                var maxId = SQLiteHelper.ExecuteScalar(strConn, sqlSugar);
                // The scalar is converted to int; a maximum beyond int range makes Convert.ToInt32
                // throw OverflowException.
                return Convert.ToInt32(maxId);
            }
        }

        //有重复项返回非空
        private List<int> check(List<View_OrderInfo> list)
        {
            // For each position, it gathers that row and every later row with the same
            // Tx_logistic_id, and returns the first group with two or more members as 1-based
            // positions. For IDs A, B, A, C, B it returns 1 and 3 and never reaches the B pair;
            // null means no duplicates. String == is ordinal and case-sensitive, so a and A
            // differ.
            List<int> l = new List<int>();

            for (int i = 0; i < list.Count; i++)
            {
                // The list is reused for each candidate, so it is cleared before the candidate's
                // own position is added.
                l.Clear();
                l.Add(i + 1);
                for (int j = i + 1; j < list.Count; j++)
                {
                    if (list[i].Tx_logistic_id == list[j].Tx_logistic_id)
                    {
                        l.Add(j + 1);
                    }

                }
                if (l.Count > 1)
                {
                    return l;
                }
            }

            return null;
        }

        //有重复项返回非空
        private List<int> check(List<orderDetailNORRARELTemp> list)
        {
            // Same search as the overload above, keyed on Tx_logistic_id of this row type.
            List<int> l = new List<int>();

            for (int i = 0; i < list.Count; i++)
            {
                l.Clear();
                l.Add(i + 1);
                for (int j = i + 1; j < list.Count; j++)
                {
                    if (list[i].Tx_logistic_id == list[j].Tx_logistic_id)
                    {
                        l.Add(j + 1);
                    }

                }
                if (l.Count > 1)
                {
                    return l;
                }
            }

            return null;
        }

        //有重复项返回非空
        private List<int> check(List<orderDetailDangTemp> list)
        {
            List<int> l = new List<int>();

            for (int i = 0; i < list.Count; i++)
            {
                l.Clear();
                l.Add(i + 1);
                for (int j = i + 1; j < list.Count; j++)
                {
                    if (list[i].Tx_logistic_id == list[j].Tx_logistic_id)
                    {
                        l.Add(j + 1);
                    }

                }
                if (l.Count > 1)
                {
                    return l;
                }
            }

            return null;
        }

        //有重复项返回非空
        private List<int> check(List<OrderDetailTaoBaoTemp> list)
        {
            // Same search for parsed marketplace rows, keyed on OrderNo; the marketplace import
            // path uses this overload.
            List<int> l = new List<int>();

            for (int i = 0; i < list.Count; i++)
            {
                l.Clear();
                l.Add(i + 1);
                for (int j = i + 1; j < list.Count; j++)
                {
                    if (list[i].OrderNo == list[j].OrderNo)
                    {
                        l.Add(j + 1);
                    }

                }
                if (l.Count > 1)
                {
                    return l;
                }
            }

            return null;
        }

        private void btnDownLoadImportTemp_Click(object sender, EventArgs e)
        {
            // Templates recognised here by display text have no downloadable file; each gets a
            // notice and returns, except the last one, which returns without any message.
            if (cmbTempTypes.Text == "管易模板")
            {
                MessageBox.Show("该版本目前不支持管易模板下载", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (cmbTempTypes.Text == "淘宝模板")
            {
                MessageBox.Show("该版本目前不支持淘宝模板下载", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (cmbTempTypes.Text == "京东店模板")
            {
                MessageBox.Show("该版本目前不支持京东店模板下载", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (cmbTempTypes.Text == "一号店模板")
            {
                MessageBox.Show("该版本目前不支持一号店模板下载", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (cmbTempTypes.Text == "当当店模板")
            {
                MessageBox.Show("该版本目前不支持当当店模板下载", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (cmbTempTypes.Text == "宝洁模板")
            {
                MessageBox.Show("该版本目前不支持宝洁模板下载", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (cmbTempTypes.Text == "山东当当模板")
            {
                return;
            }
            //由于模板会不定期更新，暂时设计为直接从ftp获取
            string Extension = null;
            string Filter = null;
            string name = null;//模板的名称：从cmb获取
            // The combo's display text is the remote file name: the path is valbetor/models/ plus
            // that text plus .csv or .xls, so a template shown as X with CSV selected is fetched
            // from valbetor/models/X.csv.
            string urlname = cmbTempTypes.Text.Trim();//ftp地址名称cmb获取

            // The extension, dialog filter and remote path all follow the file-type buttons, so
            // CSV and Excel downloads pick separate files on the server.
            if (rbCsvType.Checked)
            {
                Extension = "csv";//下载类型
                Filter = "Csv文件(*.csv)|*.csv";//过滤
                name = "valbetor/models/" + urlname + ".csv";
            }
            if (rbExcelType.Checked)
            {
                Extension = "xls";//下载类型
                Filter = "Excel文件(*.xls)|*.xls";//过滤
                name = "valbetor/models/" + urlname + ".xls";
            }
            //获取弹出对话框  

            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Title = "保存文件";
                sfd.AddExtension = true;
                // Defaults the local file name to the template's display text, with the extension
                // added from DefaultExt.
                sfd.FileName = cmbTempTypes.Text;
                sfd.DefaultExt = Extension;
                sfd.Filter = Filter;
                if (sfd.ShowDialog() == DialogResult.OK)
                {

                    string localFilePath = sfd.FileName.ToString(); //获取下载文件的路径  
                    // Server address and user name come from app settings and the password from
                    // ExtModel.config; the helper's true or false result chooses the message.
                    if (FTPHelper.DownloadFileFromFtp(localFilePath, name, ConfigurationManager.AppSettings["ftp_url"], ConfigurationManager.AppSettings["ftp_username"], ExtModel.config.ftp_password))
                    {
                        MessageBox.Show("模板下载成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("模板下载失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }
                }
            }
        }

        /// <summary>
        /// 标准的导入模板列表
        /// </summary>
        /// <returns></returns>
        private List<DownLoadImportTempTypes> FillStandardImportTemplate()
        {
            // The ID strings are keys used elsewhere: IsImportCollect, the importTemplate memo
            // entry and ImportManager all match on them, so renaming one changes behaviour in
            // those places. The three Collect entries map to order type 4.
            List<DownLoadImportTempTypes> datas = new List<DownLoadImportTempTypes>();
            DownLoadImportTempTypes temp1 = new DownLoadImportTempTypes() { ID = "Standard", TypeName = "圆通标准模板" };
            DownLoadImportTempTypes temp2 = new DownLoadImportTempTypes() { ID = "StandardSenderDefault", TypeName = "圆通标准_发件人信息默认模板" };
            DownLoadImportTempTypes temp3 = new DownLoadImportTempTypes() { ID = "StandardReceiverDefault", TypeName = "圆通标准_收件人信息默认模板" };
            DownLoadImportTempTypes temp4 = new DownLoadImportTempTypes() { ID = "StandardCollect", TypeName = "圆通标准_到付模板" };
            DownLoadImportTempTypes temp5 = new DownLoadImportTempTypes() { ID = "StandardCollectSenderDefault", TypeName = "圆通标准_到付_发件人信息默认模板" };
            DownLoadImportTempTypes temp6 = new DownLoadImportTempTypes() { ID = "StandardCollectReceiverDefault", TypeName = "圆通标准_到付_收件人信息默认模板" };
            datas.Add(temp1);
            datas.Add(temp2);
            datas.Add(temp3);
            datas.Add(temp4);
            datas.Add(temp5);
            datas.Add(temp6);
            return datas;
        }

        /// <summary>
        /// 微商专用的导入模板列表
        /// </summary>
        /// <returns></returns>
        private List<DownLoadImportTempTypes> FillWecharBusinessImportTemplate()
        {
            // Twelve business-family templates; the six whose IDs contain Collect map to order
            // type 4 in IsImportCollect, and the analyze variants without Collect map to 1.
            List<DownLoadImportTempTypes> datas = new List<DownLoadImportTempTypes>();
            DownLoadImportTempTypes temp1 = new DownLoadImportTempTypes() { ID = "WechatBusiness", TypeName = "圆通微商模板" };
            DownLoadImportTempTypes temp2 = new DownLoadImportTempTypes() { ID = "WechatBusinessSenderDefault", TypeName = "圆通微商_发件人信息默认模板" };
            DownLoadImportTempTypes temp3 = new DownLoadImportTempTypes() { ID = "WechatBusinessReceiverDefault", TypeName = "圆通微商_收件人信息默认模板" };
            DownLoadImportTempTypes temp4 = new DownLoadImportTempTypes() { ID = "WechatBusinessCollect", TypeName = "圆通微商_到付模板" };
            DownLoadImportTempTypes temp5 = new DownLoadImportTempTypes() { ID = "WechatBusinessCollectSenderDefault", TypeName = "圆通微商_到付_发件人信息默认模板" };
            DownLoadImportTempTypes temp6 = new DownLoadImportTempTypes() { ID = "WechatBusinessCollectReceiverDefault", TypeName = "圆通微商_到付_收件人信息默认模板" };
            DownLoadImportTempTypes temp7 = new DownLoadImportTempTypes() { ID = "WechatBusinessAnalyze", TypeName = "微商一键解析模板" };
            DownLoadImportTempTypes temp8 = new DownLoadImportTempTypes() { ID = "WechatBusinessAnalyzeSenderDefault", TypeName = "微商一键解析_发件人信息默认模板" };
            DownLoadImportTempTypes temp9 = new DownLoadImportTempTypes() { ID = "WechatBusinessAnalyzeReceiverDefault", TypeName = "微商一键解析_收件人信息默认模板" };
            DownLoadImportTempTypes temp10 = new DownLoadImportTempTypes() { ID = "WechatCollectAnalyze", TypeName = "微商一键解析_到付模板" };
            DownLoadImportTempTypes temp11 = new DownLoadImportTempTypes() { ID = "WechatCollectAnalyzeSenderDefault", TypeName = "微商一键解析_到付_发件人信息默认模板" };
            DownLoadImportTempTypes temp12 = new DownLoadImportTempTypes() { ID = "WechatCollectAnalyzeReceiverDefault", TypeName = "微商一键解析_到付_收件人信息默认模板" };
            datas.Add(temp1);
            datas.Add(temp2);
            datas.Add(temp3);
            datas.Add(temp4);
            datas.Add(temp5);
            datas.Add(temp6);
            datas.Add(temp7);
            datas.Add(temp8);
            datas.Add(temp9);
            datas.Add(temp10);
            datas.Add(temp11);
            datas.Add(temp12);

            return datas;
        }

        /// <summary>
        /// 其它的导入模板列表
        /// </summary>
        /// <returns></returns>
        private List<DownLoadImportTempTypes> FillOtherImportTemplate()
        {
            // The single Other entry has ID 5; the import path hands that ID to ImportManager,
            // while the marketplace parsing and the download refusal match it by display text.
            List<DownLoadImportTempTypes> datas = new List<DownLoadImportTempTypes>();
            DownLoadImportTempTypes temp1 = new DownLoadImportTempTypes() { ID = "5", TypeName = "淘宝模板" };
            datas.Add(temp1);
            return datas;
        }

        /// <summary>
        /// 自定义的导入模板列表
        /// </summary>
        /// <returns></returns>
        private List<DownLoadImportTempTypes> FillCustomImportTemplate()
        {
            // One entry per configuration in the custom XML, using ConfigId as ID and Description
            // as text. It returns an empty list when the custom button is unchecked and null when
            // reading fails, which rbCustomTemplate_CheckedChanged treats the same as empty.
            var datas = new List<DownLoadImportTempTypes>();
            try
            {
                if (rbCustomTemplate.Checked)
                {
                    var config = XmlHelper.DeserializeXml<ExcelXmlConfig>("custom_ExcelImportConfig.xml");
                    if (null != config)
                    {
                        foreach (var excelConfig in config.ExcelConfigurations)
                        {
                            var data = new DownLoadImportTempTypes() { ID = excelConfig.ConfigId, TypeName = excelConfig.Description };
                            datas.Add(data);
                        }
                    }
                }
            }
            catch
            {
                datas = null;
            }
            return datas;
        }

        #region 标准模板
        /// <summary>
        /// 选择的时候发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbStandardTemplate_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when a button is checked and when it is unchecked, so the
            // guard rebinds only for the newly checked family; switching families always starts at
            // the first template rather than the remembered one.
            if (rbStandardTemplate.Checked)
            {
                var templates = FillStandardImportTemplate();
                cmbTempTypes.DataSource = templates;
                cmbTempTypes.ValueMember = "ID";
                cmbTempTypes.DisplayMember = "TypeName";
                // Setting SelectedIndex raises SelectedIndexChanged, which updates the
                // shipment-type group's visibility for the new selection.
                cmbTempTypes.SelectedIndex = 0;
            }
        }
        #endregion

        #region 微商专用模板
        /// <summary>
        /// 微商专用模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbWecharBusinessTemplate_CheckedChanged(object sender, EventArgs e)
        {
            if (rbWecharBusinessTemplate.Checked)
            {
                var templates = FillWecharBusinessImportTemplate();
                cmbTempTypes.DataSource = templates;
                cmbTempTypes.ValueMember = "ID";
                cmbTempTypes.DisplayMember = "TypeName";
                cmbTempTypes.SelectedIndex = 0;
            }
        }
        #endregion

        #region 其它模板
        /// <summary>
        /// 选择的时候发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbOtherTemplate_CheckedChanged(object sender, EventArgs e)
        {
            if (rbOtherTemplate.Checked)
            {
                var templates = FillOtherImportTemplate();
                cmbTempTypes.DataSource = templates;
                cmbTempTypes.ValueMember = "ID";
                cmbTempTypes.DisplayMember = "TypeName";
                cmbTempTypes.SelectedIndex = 0;
            }
        }
        #endregion

        #region 客户自定义模板
        /// <summary>
        /// 选择的时候发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbCustomTemplate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbCustomTemplate.Checked)
                {
                    var templates = FillCustomImportTemplate();
                    // With no custom configurations the combo is cleared, leaving SelectedValue
                    // null, which the import click turns into an empty template ID.
                    if (null == templates || 0 >= templates.Count)
                    {
                        cmbTempTypes.DataSource = null;
                        return;
                    }
                    cmbTempTypes.DataSource = templates;
                    cmbTempTypes.ValueMember = "ID";
                    cmbTempTypes.DisplayMember = "TypeName";
                    cmbTempTypes.SelectedIndex = 0;
                }
            }
            catch { }
        }
        #endregion
        #region 自定义导入模板

        /// <summary>
        /// 自定义导入模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCustomizeImportTemp_Click(object sender, EventArgs e)
        {
            // This window closes before the custom-template editor opens as a modal dialog.
            this.Close();
            var customImport = new CustomImportOrdersFrm();
            customImport.ShowDialog();
        }

        #endregion
    }
}
