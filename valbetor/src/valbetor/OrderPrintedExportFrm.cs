/*
 * Exports shipping orders from the local SQLite table ec_core_orderinfo to an Excel file, filtered
 * by update time and print status. The Load handler fills the start time, the template list and
 * the export type. The export button then asks for a target file, builds and runs one
 * parameterized query, and passes the single result table to one of three row mappers. The
 * mapper's list goes to the matching ExportOrderHelper writer. The form is shared through
 * CreateFrom, so callers reuse one open window instead of creating new ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using valbetor.DAL;
using valbetor.Model;
using valbetor.Common; 
using System.Data.SqlClient;
using System.Data.SQLite; 
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;

namespace valbetor
{
    public partial class OrderPrintedExportFrm : Form
    {
        /// <summary>
        /// Single shared window handed out by CreateFrom; it is replaced once the previous form has
        /// been disposed.
        /// </summary>
        private static OrderPrintedExportFrm instance;
        /// <summary>
        /// Logger used only by the export handler to record the exception message when a template
        /// export fails.
        /// </summary>
        LogHelper log = new LogHelper();
        public OrderPrintedExportFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 创建类的实例
        /// </summary>
        /// <returns></returns>
        public static OrderPrintedExportFrm CreateFrom()
        {
            // A form that was closed after being shown modelessly is disposed and cannot be shown
            // again, so a new one is built in that case as well as on first use.
            if (instance == null || instance.IsDisposed)
            {
                instance = new OrderPrintedExportFrm();
            }
            return instance;
        }

        #region OrderPrintedExport_Load窗体加载时间
        private void OrderPrintedExport_Load(object sender, EventArgs e)
        {
            // Sets the start of the range to midnight today; the end picker keeps its default
            // value, the current moment, so the default range covers today up to now.
            dateStartTimePicker.Text = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
            // Fills the template list before choosing the export type, so both combo boxes hold a
            // selection before the user can press export.
            cmbSelectTemplateBindData();
            // Index 0 is the first designer item, 已打印, so the printed-orders filter is the
            // default.
            cmbExportType.SelectedIndex = 0;
        }
        #endregion

        #region 绑定导出模板下拉框
        /// <summary>
        /// Builds the three fixed template entries. The export handler later compares
        /// cmbSelectTemplate.Text against these exact names, so renaming one here means changing
        /// the matching branch there too.
        /// </summary>
        private void cmbSelectTemplateBindData()
        {
            List<PrintTemplateType> list = new List<PrintTemplateType>();
            PrintTemplateType templateNorrarel = new PrintTemplateType();
            templateNorrarel.ID = 1;
            templateNorrarel.TemplateName = "圆通标准模板";
            PrintTemplateType templateDang = new PrintTemplateType();
            templateDang.ID = 2;
            templateDang.TemplateName = "当当模板";
            PrintTemplateType templateGuanYi = new PrintTemplateType();
            templateGuanYi.ID = 3;
            templateGuanYi.TemplateName = "管易模板";
            list.Add(templateNorrarel);
            list.Add(templateDang);
            list.Add(templateGuanYi);
            cmbSelectTemplate.DataSource = list;
            cmbSelectTemplate.DisplayMember = "TemplateName";
            // Value and display both use the name, so the selected text alone identifies the
            // template; the numeric IDs are not read anywhere in this file.
            cmbSelectTemplate.ValueMember = "TemplateName";
        }
        #endregion

        #region 导出订单按钮点击事件

        /// <summary>
        /// Flow: check that both date texts exist, ask for a target .xls path, query the rows, then
        /// map and write them with the chosen template. Cancelling the save dialog ends the handler
        /// without querying.
        /// </summary>
        private void btnExportFile_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(dateStartTimePicker.Text) && !string.IsNullOrEmpty(dateEndTimePicker.Text))
            {
                saveFileDialogExcel.Title = "保存文件";
                saveFileDialogExcel.AddExtension = true;
                saveFileDialogExcel.DefaultExt = "xls";
                saveFileDialogExcel.Filter = "Excel文件(*.xls)|*.xls";
                if (saveFileDialogExcel.ShowDialog() == DialogResult.OK)
                {
                    string connString = ConnStrHelper.getConnStr();
                    // Almost every column is wrapped in ifnull so that the mappers' ToString and
                    // Convert calls receive empty strings or zero instead of DBNull. weight is the
                    // one column selected without a default, so a null weight arrives as DBNull.
                    string strSql = @"SELECT ifnull(id, 0) AS id, ifnull(tx_logistic_id, '') AS tx_logistic_id, ifnull(mailNo, '') AS mailNo, ifnull(customer_id, '') AS customer_id, ifnull(client_id, '') AS client_id, ifnull(traderNo, '') AS traderNo, ifnull(order_type, 0) AS order_type, ifnull(order_service, 0) AS order_service, ifnull(deliverNo, '') AS deliverNo, ifnull(order_status, '') AS order_status, ifnull(sale_name, '') AS sale_name, ifnull(sale_mobile, '') AS sale_mobile, ifnull(sale_telphone, '') AS sale_telphone, ifnull(sale_prov, '') AS sale_prov, ifnull(sale_city, '') AS sale_city, ifnull(sale_district, '') AS sale_district, ifnull(sale_address, '') AS sale_address, ifnull(sale_postcode, '') AS sale_postcode, ifnull(buy_name, '') AS buy_name, ifnull(buy_mobile, '') AS buy_mobile, ifnull(buy_telphone, '') AS buy_telphone, ifnull(buy_prov, '') AS buy_prov, ifnull(buy_city, '') AS buy_city, ifnull(buy_district, '') AS buy_district, ifnull(buy_address, '') AS buy_address, ifnull(buy_postcode, '') AS buy_postcode, ifnull(commodity_info, '') AS commodity_info, ifnull(send_start_time, '') AS send_start_time, ifnull(send_end_time, '') AS send_end_time, ifnull(insurance_value, 0) AS insurance_value, ifnull(package_or_not, '') AS package_or_not, ifnull(special, '') AS special, weight, ifnull(vip_id, '') AS vip_id, ifnull(line_type, '') AS line_type, ifnull(weight_update_flag, '') AS weight_update_flag, ifnull(items_value, 0) AS items_value, ifnull(total_service_fee, 0) AS total_service_fee, ifnull(buy_service_fee, 0) AS buy_service_fee, ifnull(accept_time, '') AS accept_time, ifnull(cod_split_fee, 0) AS cod_split_fee, ifnull(freight_type, '') AS freight_type, ifnull(freight, 0) AS freight, ifnull(trim_freight, 0) AS trim_freight, ifnull(is_print, '') AS is_print, ifnull(agency_fund, 0) AS agency_fund, ifnull(big_pen, '') AS big_pen, ifnull([date], '') AS [date], ifnull(item_name, '') AS item_name, ifnull(item_number, 0) AS item_number, ifnull(remark, '') AS remark, ifnull(create_time, '') AS create_time, ifnull(update_time, '') AS update_time, ifnull(child_logistic_id, '') AS child_logistic_id, ifnull(batch_no, '') AS batch_no, ifnull(send_store_name, '') AS send_store_name, ifnull(receive_time, '') AS receive_time, ifnull(send_time, '') AS send_time, ifnull(send_company, '') AS send_company, ifnull(send_person, '') AS send_person, ifnull(volume_weight, '') AS volume_weight, ifnull(cost_weight, '') AS cost_weight, ifnull(send_order_status, '') AS send_order_status, ifnull(save_in_time, '') AS save_in_time, ifnull(send_order_type, '') AS send_order_type, ifnull(send_type, '') AS send_type, ifnull(order_source, '') AS order_source, ifnull(cus_order_time, '') AS cus_order_time, ifnull(diff_status, '') AS diff_status, ifnull(autual_rece_time, '') AS autual_rece_time, ifnull(receive_person, '') AS receive_person, ifnull(response_back_time, '') AS response_back_time, ifnull(src_store, '') AS src_store, ifnull(is_change, '') AS is_change, ifnull(change_store, '') AS change_store, ifnull(send_fail_reason, '') AS send_fail_reason, ifnull(package_spec, '') AS package_spec, ifnull(best_send_time, '') AS best_send_time, ifnull(pay_type, '') AS pay_type, ifnull(fenqian_no, '') AS fenqian_no, ifnull(interrupt_status, '') AS interrupt_status FROM ec_core_orderinfo";
                    // Both bounds use the same fixed-width yyyy-MM-dd HH:mm:ss text, so BETWEEN on
                    // text values orders them the same way as the times they stand for. Both ends
                    // are inclusive.
                    string dateStartTime = this.dateStartTimePicker.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    string dateEndTime = this.dateEndTimePicker.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    // The filter follows the visible text of the export-type box. 已打印 keeps rows
                    // with is_print = 'y'.
                    if (cmbExportType.Text.Equals("已打印"))
                    {
                        strSql = strSql + " where is_print='y' and update_time between @startTime and @endTime";
                    }
                    else if (cmbExportType.Text.Equals("未打印"))
                    {
                        // 未打印 keeps rows whose is_print is anything but 'y' and that also carry a
                        // non-empty mailNo.
                        strSql = strSql + " where is_print<>'y' and mailNo is not null and mailNo <> '' and update_time between @startTime and @endTime";
                    }
                    else
                    {
                        // Any other export-type text falls back to the printed filter.
                        strSql = strSql + " where is_print='y' and update_time between @startTime and @endTime";
                    }
                    // Sorting by id gives the exported rows a stable order across runs.
                    strSql = strSql + " order by id";
                    // The command has no connection of its own; SQLiteHelper.ExecuteDataSet
                    // receives the connection string separately.
                    SQLiteCommand cmd = new SQLiteCommand(strSql);
                    cmd.Parameters.AddWithValue("@startTime", dateStartTime);
                    cmd.Parameters.AddWithValue("@endTime", dateEndTime);
                    // The query runs before any of the try blocks below, so an exception raised
                    // here is not caught by the template branches' handlers.
                    DataSet ds = SQLiteHelper.ExecuteDataSet(connString, cmd);
                    // The branch is picked by exact match on the template name bound in
                    // cmbSelectTemplateBindData. Each branch converts the rows and writes the file
                    // inside its own try, so a mapping or writing error is logged and shown
                    // instead of escaping the click handler.
                    if (cmbSelectTemplate.Text == "圆通标准模板")
                    {
                        try
                        {
                            List<orderDetailNORRARELTemp> list = DataSetToNORRARELList(ds);
                            // The file path comes from the dialog accepted above; the writer
                            // chosen decides the sheet layout.
                            ExportOrderHelper.OrderDetailNORRAREL(list,saveFileDialogExcel.FileName);
                            MessageBox.Show("数据导出成功", "导出订单", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception ex)
                        {
                            log.WriteError(typeof(OrderPrintedExportFrm).Name,"数据导出失败：" + ex.Message);
                            MessageBox.Show("数据导出失败(" + cmbSelectTemplate.Text + ")：" + ex.Message, "导出订单", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else if (cmbSelectTemplate.Text == "当当模板")
                    {
                        try
                        {
                            List<orderDetailDangTemp> list = DataSetToDangList(ds); 
                            ExportOrderHelper.orderDetailDang(list,saveFileDialogExcel.FileName);
                            MessageBox.Show("数据导出成功", "导出订单", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception ex)
                        {
                            log.WriteError(typeof(OrderPrintedExportFrm).Name,"数据导出失败(" + cmbSelectTemplate.Text + ")：" + ex.Message);
                            MessageBox.Show("数据导出失败：" + ex.Message, "导出订单", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else if (cmbSelectTemplate.Text == "管易模板")
                    {
                        try
                        {
                            List<orderDetailGuanYiTemp> list = DataSetToGuanYiList(ds);  
                            ExportOrderHelper.orderDetailGuanYi(list,saveFileDialogExcel.FileName);
                            MessageBox.Show("数据导出成功", "导出订单", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception ex)
                        {
                            log.WriteError(typeof(OrderPrintedExportFrm).Name,"数据导出失败(" + cmbSelectTemplate.Text + ")：" + ex.Message);
                            MessageBox.Show("数据导出失败：" + ex.Message, "导出订单", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // Reached only when the selected text matches none of the three names
                        // bound at load.
                        MessageBox.Show("选择的模板有误", "导出订单", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show("请填写完整的开始和结束日期", "导出订单", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 将DataSet转换成List(orderDetailNORRARELTemp)
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private List<orderDetailNORRARELTemp> DataSetToNORRARELList(DataSet ds)
        {
            // Only the first table of the DataSet is read, which is the single SELECT result. An
            // empty result yields an empty list, which is still passed to the writer.
            var rows = ds.Tables[0].Rows;
            List<orderDetailNORRARELTemp> list = new List<orderDetailNORRARELTemp>();
            for (int i = 0; i < rows.Count; i++)
            {
                orderDetailNORRARELTemp norrarel = new orderDetailNORRARELTemp();
                // DataTable column lookup falls back to a case-insensitive match, so names such as
                // Agency_fund find the lower-case aliases from the query.
                norrarel.Agency_fund = Convert.ToDouble(rows[i]["Agency_fund"]);
                norrarel.Big_pen = rows[i]["Big_pen"].ToString();
                norrarel.Buy_address = rows[i]["Buy_address"].ToString();
                norrarel.Buy_city = rows[i]["Buy_city"].ToString();
                norrarel.Buy_district = rows[i]["Buy_district"].ToString();
                norrarel.Buy_mobile = rows[i]["Buy_mobile"].ToString();
                norrarel.Buy_name = rows[i]["Buy_name"].ToString();
                norrarel.Buy_postcode = rows[i]["Buy_postcode"].ToString();
                norrarel.Buy_prov = rows[i]["Buy_prov"].ToString();
                norrarel.Buy_telphone = rows[i]["Buy_telphone"].ToString();
                norrarel.Item_name = rows[i]["Item_name"].ToString();
                norrarel.Item_number = Convert.ToInt32(rows[i]["Item_number"]);
                norrarel.MailNo = rows[i]["MailNo"].ToString();
                norrarel.Remark = rows[i]["Remark"].ToString();
                norrarel.Sale_address = rows[i]["Sale_address"].ToString();
                norrarel.Sale_city = rows[i]["Sale_city"].ToString();
                norrarel.Sale_district = rows[i]["Sale_district"].ToString();
                norrarel.Sale_name = rows[i]["Sale_name"].ToString();
                norrarel.Sale_mobile = rows[i]["sale_mobile"].ToString();
                norrarel.Sale_postcode = rows[i]["Sale_postcode"].ToString();
                norrarel.Sale_prov = rows[i]["Sale_prov"].ToString();
                norrarel.Tx_logistic_id = rows[i]["Tx_logistic_id"].ToString();
                // weight has no ifnull default; ToString on a DBNull value gives an empty string,
                // so a null weight becomes "" in this layout.
                norrarel.Weight = rows[i]["weight"].ToString();
                // Convert.ToInt32 rounds a fractional number to the nearest integer with ties to
                // even, e.g. 2.5 becomes 2 and 3.5 becomes 4.
                norrarel.InsuranceValue = Convert.ToInt32(rows[i]["insurance_value"]);
                list.Add(norrarel);
            }
            return list;
        }

        /// <summary>
        /// 将DataSet转换成List(orderDetailDangTemp)
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private List<orderDetailDangTemp> DataSetToDangList(DataSet ds)
        {
            var rows = ds.Tables[0].Rows;
            List<orderDetailDangTemp> list = new List<orderDetailDangTemp>();
            for (int i = 0; i < rows.Count; i++)
            {
                orderDetailDangTemp model = new orderDetailDangTemp();
                // Maps the columns used by the 当当 layout, one model per row in query order.
                model.Autual_rece_time = rows[i]["Autual_rece_time"].ToString();
                model.Best_send_time = rows[i]["Best_send_time"].ToString();
                model.Buy_address = rows[i]["Buy_address"].ToString();
                model.Buy_city = rows[i]["Buy_city"].ToString();
                model.Buy_district = rows[i]["Buy_district"].ToString();
                model.Buy_mobile = rows[i]["Buy_mobile"].ToString();
                model.Buy_name = rows[i]["Buy_name"].ToString();
                model.Buy_prov = rows[i]["Buy_prov"].ToString();
                model.Buy_telphone = rows[i]["Buy_telphone"].ToString();
                model.Change_store = rows[i]["Change_store"].ToString();
                // ClientLeaveMsg and Goods_value are not read from the query and are always
                // exported as empty strings.
                model.ClientLeaveMsg = string.Empty;
                model.Cost_weight = rows[i]["Cost_weight"].ToString();
                model.Cus_order_time = rows[i]["Cus_order_time"].ToString();
                model.Diff_status = rows[i]["Diff_status"].ToString();
                model.Fenqian_no = rows[i]["Fenqian_no"].ToString();
                model.Goods_value = string.Empty;
                model.Interrupt_status = rows[i]["Interrupt_status"].ToString();
                model.Is_change = rows[i]["Is_change"].ToString();
                model.Item_number = Convert.ToInt32(rows[i]["Item_number"]);
                model.Items_value = Convert.ToDouble(rows[i]["Items_value"]);
                model.MailNo = rows[i]["MailNo"].ToString();
                model.Order_source = rows[i]["Order_source"].ToString();
                model.Package_spec = rows[i]["Package_spec"].ToString();
                model.Pay_type = rows[i]["Pay_type"].ToString();
                model.Receive_person = rows[i]["Receive_person"].ToString();
                model.Receive_time = rows[i]["Receive_time"].ToString();
                model.Response_back_time = rows[i]["Response_back_time"].ToString();
                model.Save_in_time = rows[i]["Save_in_time"].ToString();
                model.Send_company = rows[i]["Send_company"].ToString();
                model.Send_fail_reason = rows[i]["Send_fail_reason"].ToString();
                model.Send_order_status = rows[i]["Send_order_status"].ToString();
                model.Send_order_type = rows[i]["Send_order_type"].ToString();
                model.Send_person = rows[i]["Send_person"].ToString();
                model.Send_store_name = rows[i]["Send_store_name"].ToString();
                model.Send_time = rows[i]["Send_time"].ToString();
                model.Send_type = rows[i]["Send_type"].ToString();
                model.Src_store = rows[i]["Src_store"].ToString();
                model.Tx_logistic_id = rows[i]["Tx_logistic_id"].ToString();
                model.Volume_weight = rows[i]["Volume_weight"].ToString();
                model.Weight = rows[i]["Weight"] == DBNull.Value ? 0 : Convert.ToDouble(rows[i]["Weight"]);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 将DataSet转换成List(orderDetailGuanYiTemp)
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private List<orderDetailGuanYiTemp> DataSetToGuanYiList(DataSet ds)
        {
            // Keeps only the few columns the 管易 layout needs; LogisticsCost is always left empty.
            var rows = ds.Tables[0].Rows;
            List<orderDetailGuanYiTemp> list = new List<orderDetailGuanYiTemp>();
            for (int i = 0; i < rows.Count; i++)
            {
                orderDetailGuanYiTemp model = new orderDetailGuanYiTemp();
                model.LogisticsCost = string.Empty;
                model.MailNo = rows[i]["MailNo"].ToString();
                model.Order_source = rows[i]["Order_source"].ToString();
                model.Send_company = rows[i]["Send_company"].ToString();
                model.Tx_logistic_id = rows[i]["Tx_logistic_id"].ToString();
                model.Weight = rows[i]["Weight"] == DBNull.Value ? 0 : Convert.ToDouble(rows[i]["Weight"]);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 格式化时间
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string FormatDateTime(DateTime dt)
        {
            // Each part is zero-padded to two digits when below 10. The returned text keeps only
            // the date and writes the time as 00:00:00. For example, month 3 and day 7 give
            // "-03-07 00:00:00" after the year.
            string month = dt.Month.ToString();
            string day = dt.Day.ToString();
            string hour = dt.Hour.ToString();
            string minute = dt.Minute.ToString();
            string second = dt.Second.ToString();
            if (dt.Month < 10)
            {
                month = "0" + dt.Month.ToString();
            }
            if (dt.Day < 10)
            {
                day = "0" + dt.Day.ToString();
            }
            if (dt.Hour < 10)
            {
                hour = "0" + dt.Hour.ToString();
            }
            if (dt.Minute < 10)
            {
                minute = "0" + dt.Minute.ToString();
            }
            if (dt.Second < 10)
            {
                second = "0" + dt.Second.ToString();
            }
            return dt.Year.ToString() + "-" + month + "-" + day + " 00:00:00";
        }

        /// <summary>
        /// 格式化时间
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string ExtendFormatDateTime(DateTime dt)
        {
            // Pads month, day, hour, minute and second to two digits when below 10 and joins them
            // all. For example, month 3, day 7, hour 9, minute 5 and second 0 give "-03-07
            // 09:05:00" after the year, the same layout as the yyyy-MM-dd HH:mm:ss strings used in
            // the query.
            string month = dt.Month.ToString();
            string day = dt.Day.ToString();
            string hour = dt.Hour.ToString();
            string minute = dt.Minute.ToString();
            string second = dt.Second.ToString();
            if (dt.Month < 10)
            {
                month = "0" + dt.Month.ToString();
            }
            if (dt.Day < 10)
            {
                day = "0" + dt.Day.ToString();
            }
            if (dt.Hour < 10)
            {
                hour = "0" + dt.Hour.ToString();
            }
            if (dt.Minute < 10)
            {
                minute = "0" + dt.Minute.ToString();
            }
            if (dt.Second < 10)
            {
                second = "0" + dt.Second.ToString();
            }
            return dt.Year.ToString() + "-" + month + "-" + day + " " + hour + ":" + minute + ":" + second;
        }
        #endregion
    }
}
