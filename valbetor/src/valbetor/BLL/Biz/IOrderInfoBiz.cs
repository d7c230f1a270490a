using System.Collections.Generic;
using System.Data;
using valbetor.ExtModel;

namespace valbetor.BLL.Biz
{
    /// <summary>The order table ec_core_orderinfo.</summary>
    public interface IOrderInfoBiz
    {
        /// <summary>The rows a caller's select gives.</summary>
        DataTable GetDataTable(string sql);
        /// <summary>Stores a waybill number and its routing data on the order with txLogisticId.</summary>
        void UpdateOrderAfterPullingTrackingNo(string txLogisticId, string mailNo, string shortAddress, string packageCenterCode, string packageCenterName, int orderType);
        void Insert(View_OrderInfo info, string clientId);
        /// <summary>The largest order id, 0 for an empty table, -1 on failure.</summary>
        int GetMaxId();
        /// <summary>How many orders have the txLogisticId, -1 on failure.</summary>
        int GetCountByTxlogisticId(string txLogisticId);
        /// <summary>Inserts all orders in one transaction.</summary>
        void BatchInsertOrderInfos(List<View_OrderInfo> infos);
        /// <summary>Stores the sorting code (big_pen) on the order with info's ID; throws BusinessException on failure.</summary>
        void UpdateBigpen(View_OrderInfo info);
    }
}
