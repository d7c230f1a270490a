using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using valbetor.Common;
using valbetor.DAL;
using valbetor.ExtModel;

namespace valbetor.BLL.Biz.Impl
{
    public class OrderInfoBizImpl : IOrderInfoBiz
    {
        private const string InsertSql = "insert into ec_core_orderinfo (id, tx_logistic_id, mailNo, traderNo, customer_id, client_id, order_type, order_status, order_source, "
            + "sale_name, sale_mobile, sale_telphone, sale_prov, sale_city, sale_district, sale_address, sale_postcode, "
            + "buy_name, buy_mobile, buy_telphone, buy_prov, buy_city, buy_district, buy_address, buy_postcode, "
            + "special, insurance_value, buy_service_fee, cost_weight, weight, send_start_time, is_print, agency_fund, big_pen, item_name, item_number, remark, "
            + "create_time, update_time, child_logistic_id) values (@id, @txLogisticId, @mailNo, @tradeNo, @customerId, @clientId, @orderType, 'N', @platform, "
            + "@saleName, @saleMobile, @saleTelphone, @saleProv, @saleCity, @saleDistrict, @saleAddress, @salePostcode, "
            + "@buyName, @buyMobile, @buyTelphone, @buyProv, @buyCity, @buyDistrict, @buyAddress, @buyPostcode, "
            + "@special, @insuranceValue, @buyServiceFee, @costWeight, ifnull(nullif(@costWeight, ''), 0), @senderTime, 'n', @agencyFund, @bigPen, @itemName, @itemNumber, @remark, "
            + "@createTime, @updateTime, @center)";

        public DataTable GetDataTable(string sql)
        {
            return SQLiteHelper.ExecuteDataSet(ConnStrHelper.getConnStr(), new SQLiteCommand(sql)).Tables[0];
        }

        public void UpdateOrderAfterPullingTrackingNo(string txLogisticId, string mailNo, string shortAddress, string packageCenterCode, string packageCenterName, int orderType)
        {
            SQLiteCommand cmd = new SQLiteCommand("update ec_core_orderinfo set mailNo = @mailNo, big_pen = @bigPen, child_logistic_id = @center, order_type = @orderType, update_time = @now where tx_logistic_id = @txLogisticId");
            cmd.Parameters.AddWithValue("@mailNo", mailNo);
            cmd.Parameters.AddWithValue("@bigPen", shortAddress);
            cmd.Parameters.AddWithValue("@center", Center(packageCenterCode, packageCenterName));
            cmd.Parameters.AddWithValue("@orderType", orderType);
            cmd.Parameters.AddWithValue("@now", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            cmd.Parameters.AddWithValue("@txLogisticId", txLogisticId);
            SQLiteHelper.ExecuteNonQuery(ConnStrHelper.getConnStr(), cmd);
        }

        /// <summary>The sorting centre as the program keeps it in child_logistic_id: "code,name", or null when there is none.</summary>
        private static string Center(string code, string name)
        {
            return string.IsNullOrEmpty(code) && string.IsNullOrEmpty(name) ? null : code + "," + name;
        }

        public void Insert(View_OrderInfo info, string clientId)
        {
            info.Client_id = clientId;
            BatchInsertOrderInfos(new List<View_OrderInfo> { info });
        }

        public int GetMaxId()
        {
            return CountOrFail(new SQLiteCommand("select ifnull(max(id), 0) from ec_core_orderinfo"));
        }

        public int GetCountByTxlogisticId(string txLogisticId)
        {
            SQLiteCommand cmd = new SQLiteCommand("select count(*) from ec_core_orderinfo where tx_logistic_id = @txLogisticId");
            cmd.Parameters.AddWithValue("@txLogisticId", txLogisticId);
            return CountOrFail(cmd);
        }

        public void BatchInsertOrderInfos(List<View_OrderInfo> infos)
        {
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            using (SQLiteConnection conn = new SQLiteConnection(ConnStrHelper.getConnStr()))
            {
                conn.Open();
                using (SQLiteTransaction trans = conn.BeginTransaction())
                using (SQLiteCommand cmd = new SQLiteCommand(InsertSql, conn, trans))
                {
                    foreach (View_OrderInfo info in infos)
                    {
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@id", info.ID);
                        cmd.Parameters.AddWithValue("@txLogisticId", info.Tx_logistic_id);
                        cmd.Parameters.AddWithValue("@mailNo", info.MailNo);
                        cmd.Parameters.AddWithValue("@tradeNo", info.TradeNo);
                        cmd.Parameters.AddWithValue("@customerId", info.Customer_id ?? info.Client_id);
                        cmd.Parameters.AddWithValue("@clientId", info.Client_id);
                        cmd.Parameters.AddWithValue("@orderType", info.OrderType);
                        cmd.Parameters.AddWithValue("@platform", info.Platform);
                        cmd.Parameters.AddWithValue("@saleName", info.Sale_name);
                        cmd.Parameters.AddWithValue("@saleMobile", info.Sale_mobile);
                        cmd.Parameters.AddWithValue("@saleTelphone", info.Sale_telphone);
                        cmd.Parameters.AddWithValue("@saleProv", info.SaleProv);
                        cmd.Parameters.AddWithValue("@saleCity", info.SaleCity);
                        cmd.Parameters.AddWithValue("@saleDistrict", info.SaleDistrict);
                        cmd.Parameters.AddWithValue("@saleAddress", info.Sale_address);
                        cmd.Parameters.AddWithValue("@salePostcode", info.SalePostcode);
                        cmd.Parameters.AddWithValue("@buyName", info.Buy_name);
                        cmd.Parameters.AddWithValue("@buyMobile", info.Buy_mobile);
                        cmd.Parameters.AddWithValue("@buyTelphone", info.Buy_telphone);
                        cmd.Parameters.AddWithValue("@buyProv", info.Buy_prov);
                        cmd.Parameters.AddWithValue("@buyCity", info.Buy_city);
                        cmd.Parameters.AddWithValue("@buyDistrict", info.Buy_district);
                        cmd.Parameters.AddWithValue("@buyAddress", info.Buy_address);
                        cmd.Parameters.AddWithValue("@buyPostcode", info.Buy_postcode);
                        cmd.Parameters.AddWithValue("@special", info.Special);
                        cmd.Parameters.AddWithValue("@insuranceValue", info.InsuranceValue);
                        cmd.Parameters.AddWithValue("@buyServiceFee", info.Buy_service_fee);
                        cmd.Parameters.AddWithValue("@costWeight", info.Cost_weight);
                        cmd.Parameters.AddWithValue("@senderTime", info.SenderTime);
                        cmd.Parameters.AddWithValue("@agencyFund", info.Agency_fund);
                        cmd.Parameters.AddWithValue("@bigPen", info.Big_pen);
                        cmd.Parameters.AddWithValue("@itemName", info.Item_name);
                        cmd.Parameters.AddWithValue("@itemNumber", info.Item_number);
                        cmd.Parameters.AddWithValue("@remark", info.Remark);
                        cmd.Parameters.AddWithValue("@createTime", info.CreateTime ?? now);
                        cmd.Parameters.AddWithValue("@updateTime", now);
                        cmd.Parameters.AddWithValue("@center", Center(info.CenterCode, info.CenterName));
                        cmd.ExecuteNonQuery();
                    }
                    trans.Commit();
                }
            }
        }

        public void UpdateBigpen(View_OrderInfo info)
        {
            try
            {
                SQLiteCommand cmd = new SQLiteCommand("update ec_core_orderinfo set big_pen = @bigPen where id = @id");
                cmd.Parameters.AddWithValue("@bigPen", info.Big_pen);
                cmd.Parameters.AddWithValue("@id", info.ID);
                SQLiteHelper.ExecuteNonQuery(ConnStrHelper.getConnStr(), cmd);
            }
            catch (Exception ex)
            {
                throw new BusinessException("更新大头笔失败", ex);
            }
        }

        private static int CountOrFail(SQLiteCommand cmd)
        {
            try
            {
                return Convert.ToInt32(SQLiteHelper.ExecuteScalar(ConnStrHelper.getConnStr(), cmd));
            }
            catch (Exception ex)
            {
                new LogHelper().WriteError(typeof(OrderInfoBizImpl).Name, ex.ToString());
                return -1;
            }
        }
    }
}
