using System;

namespace valbetor.Model
{
    /// <summary>An order row as exported in the courier layouts (ExportOrderHelper.OrderDetailNORRAREL and OrderDetailWeiShang).</summary>
    public class orderDetailNORRARELTemp
    {
        public double Agency_fund { get; set; }
        public string Big_pen { get; set; }
        public string Buy_address { get; set; }
        public string Buy_city { get; set; }
        public string Buy_district { get; set; }
        public string Buy_mobile { get; set; }
        public string Buy_name { get; set; }
        public string Buy_postcode { get; set; }
        public string Buy_prov { get; set; }
        public string Buy_telphone { get; set; }
        public string Item_name { get; set; }
        public int Item_number { get; set; }
        public string MailNo { get; set; }
        public string Remark { get; set; }
        public string Sale_address { get; set; }
        public string Sale_city { get; set; }
        public string Sale_district { get; set; }
        public string Sale_name { get; set; }
        public string Sale_mobile { get; set; }
        public string Sale_postcode { get; set; }
        public string Sale_prov { get; set; }
        public string Tx_logistic_id { get; set; }
        public string Weight { get; set; }
        public int InsuranceValue { get; set; }
    }

    /// <summary>An order row of the waybill-detail layout (ExportOrderHelper.orderDetailDang).</summary>
    public class orderDetailDangTemp
    {
        public string Autual_rece_time { get; set; }
        public string Best_send_time { get; set; }
        public string Buy_address { get; set; }
        public string Buy_city { get; set; }
        public string Buy_district { get; set; }
        public string Buy_mobile { get; set; }
        public string Buy_name { get; set; }
        public string Buy_prov { get; set; }
        public string Buy_telphone { get; set; }
        public string Change_store { get; set; }
        public string ClientLeaveMsg { get; set; }
        public string Cost_weight { get; set; }
        public string Cus_order_time { get; set; }
        public string Diff_status { get; set; }
        public string Fenqian_no { get; set; }
        public string Goods_value { get; set; }
        public string Interrupt_status { get; set; }
        public string Is_change { get; set; }
        public int Item_number { get; set; }
        public double Items_value { get; set; }
        public string MailNo { get; set; }
        public string Order_source { get; set; }
        public string Package_spec { get; set; }
        public string Pay_type { get; set; }
        public string Receive_person { get; set; }
        public string Receive_time { get; set; }
        public string Response_back_time { get; set; }
        public string Save_in_time { get; set; }
        public string Send_company { get; set; }
        public string Send_fail_reason { get; set; }
        public string Send_order_status { get; set; }
        public string Send_order_type { get; set; }
        public string Send_person { get; set; }
        public string Send_store_name { get; set; }
        public string Send_time { get; set; }
        public string Send_type { get; set; }
        public string Src_store { get; set; }
        public string Tx_logistic_id { get; set; }
        public string Volume_weight { get; set; }
        public double Weight { get; set; }
        public string LogisticsCost { get; set; }
    }

    /// <summary>An order row of the six-column layout (ExportOrderHelper.orderDetailGuanYi).</summary>
    public class orderDetailGuanYiTemp
    {
        public string Autual_rece_time { get; set; }
        public string Best_send_time { get; set; }
        public string Buy_address { get; set; }
        public string Buy_city { get; set; }
        public string Buy_district { get; set; }
        public string Buy_mobile { get; set; }
        public string Buy_name { get; set; }
        public string Buy_prov { get; set; }
        public string Buy_telphone { get; set; }
        public string Change_store { get; set; }
        public string ClientLeaveMsg { get; set; }
        public string Cost_weight { get; set; }
        public string Cus_order_time { get; set; }
        public string Diff_status { get; set; }
        public string Fenqian_no { get; set; }
        public string Goods_value { get; set; }
        public string Interrupt_status { get; set; }
        public string Is_change { get; set; }
        public int Item_number { get; set; }
        public double Items_value { get; set; }
        public string MailNo { get; set; }
        public string Order_source { get; set; }
        public string Package_spec { get; set; }
        public string Pay_type { get; set; }
        public string Receive_person { get; set; }
        public string Receive_time { get; set; }
        public string Response_back_time { get; set; }
        public string Save_in_time { get; set; }
        public string Send_company { get; set; }
        public string Send_fail_reason { get; set; }
        public string Send_order_status { get; set; }
        public string Send_order_type { get; set; }
        public string Send_person { get; set; }
        public string Send_store_name { get; set; }
        public string Send_time { get; set; }
        public string Send_type { get; set; }
        public string Src_store { get; set; }
        public string Tx_logistic_id { get; set; }
        public string Volume_weight { get; set; }
        public double Weight { get; set; }
        public string LogisticsCost { get; set; }
    }

    /// <summary>An order row read from a marketplace (TaoBao) export file.</summary>
    public class OrderDetailTaoBaoTemp
    {
        public string OrderNo { get; set; }
        public string PruductName { get; set; }
        public int Item_number { get; set; }
        public string BuyerName { get; set; }
        public string BuyerAddress { get; set; }
        public string ModifiedAddress { get; set; }
        public string Buy_prov { get; set; }
        public string Buy_city { get; set; }
        public string Buy_district { get; set; }
        public string Buyer_Mobilephone { get; set; }
        public string Remark { get; set; }
        public string Buyer_Telephone { get; set; }
    }
}
