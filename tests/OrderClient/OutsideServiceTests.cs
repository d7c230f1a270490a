using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CourierStandIn;
using valbetor.BLL.Biz.Impl;
using valbetor.Common;
using valbetor.ExtModel;
using valbetor.Model;
using valbetor.Model.Dto;
using valbetor.OutterService;
using Xunit;
using static OrderClientHarness;

/// <summary>The outside-service helpers against the courier stand-in, started on the address the client's settings name.</summary>
[Collection("order client")]
public class OutsideServiceTests : IDisposable
{
    private readonly CourierService service;

    public OutsideServiceTests()
    {
        FreshDatabase();
        string root = new Uri(ResourceHelper.GetString("API_URL")).GetLeftPart(UriPartial.Authority);
        foreach (string[] setting in new[] { new[] { "BNetServletURL", "bnet" }, new[] { "CommonOrderModeBPlusServletURL", "bplus" }, new[] { "OverSeasServletURL", "overseas" },
            new[] { "BrarovoOrderServletURL", "relabel" }, new[] { "DownloadOrder", "download" }, new[] { "FindWabillNumURL", "waybillCount" }, new[] { "GetWaybillURL", "mailNo" },
            new[] { "UpdateEIPortRouteURL", "eiPortRoute" } })
            SetSetting(setting[0], root + "/" + setting[1]);
        CacheManager.cache.Insert("userName", "C001");
        service = new CourierService(root + "/", new Dictionary<string, string>
        {
            { "C001", "P001" },
            { ResourceHelper.GetString("MSG_TYPE_CIMS_CUSTOMER_INFO_QUERY"), ResourceHelper.GetString("SECRET_KEY_CIMS_CUSTOMER_INFO_QUERY") },
            { ResourceHelper.GetString("MSG_TYPE_NORRAREL_ROUTING_CODE"), ResourceHelper.GetString("SECRET_KEY_NORRAREL_ROUTING_CODEO_QUERY1") },
        }, 10, new[] { XElement.Parse("<route code='440000,440300' productCode='P9' ioType='E' og_province='香港' og_city='香港' og_district='' og_street='葵涌码头'/>") });
        service.Start();
    }

    public void Dispose()
    {
        service.Dispose();
    }

    private static void StoreOrders(params string[] ids)
    {
        int id = 0;
        new OrderInfoBizImpl().BatchInsertOrderInfos(ids.Select(tx => new View_OrderInfo
        {
            ID = ++id, Tx_logistic_id = tx, Buy_name = "李四", Buy_mobile = "13900000002", Buy_prov = "北京市", Buy_city = "北京市", Buy_district = "海淀区",
            Buy_address = "中关村1号", Item_name = "书", Item_number = 2, Sale_name = "张三", Sale_mobile = "13800000001", Sale_telphone = "0755-1234567", SaleProv = "广东省", SaleCity = "深圳市",
            SaleDistrict = "南山区", Sale_address = "科技园1号", InsuranceValue = "0", Cost_weight = "2.5"
        }).ToList());
    }

    private static string Column(string column, string tx)
    {
        return Convert.ToString(Scalar("select " + column + " from ec_core_orderinfo where tx_logistic_id = '" + tx + "'"));
    }

    private static T Helper<T>(string partnerKey)
    {
        return (T)Helper(typeof(T), partnerKey);
    }

    /// <summary>A helper of the type (internal ones too) with the client's id and the given partner key.</summary>
    private static object Helper(Type type, string partnerKey)
    {
        object helper = Activator.CreateInstance(type, true);
        foreach (string field in new[] { "clientId", "customerId" }) type.GetField(field).SetValue(helper, "C001");
        type.GetField("parternId").SetValue(helper, partnerKey);
        return helper;
    }

    private static Type InternalHelper(string name)
    {
        return typeof(BNetOrderHelper).Assembly.GetType("valbetor.OutterService." + name);
    }

    [Fact]
    public void BNetOrdersGetWaybillNumbersAndARejectedSignatureIsReported()
    {
        StoreOrders("T1", "T2");
        Scalar("update ec_core_orderinfo set buy_name = '李&四'");
        Modals rejected = Run(() => Helper<BNetOrderHelper>("wrong").UploadOrder("T1"));
        Assert.Contains("B网拉取单号失败，订单号：T1", rejected.Messages.Single());
        Assert.Equal("", Column("mailNo", "T1"));

        Assert.Empty(Run(() => Helper<BNetOrderHelper>("P001").UploadOrder("'T1'")).Messages);
        Assert.Empty(Run(() => Helper<BNetOrderHelper>("P001").UploadOrder_valueAddedService("T2")).Messages);
        Assert.Equal(new[] { "8000000001", "00-01-02", "C00,北京市分拨中心", "6", "1" }, new[] { "mailNo", "big_pen", "child_logistic_id", "order_type", "send_type" }.Select(c => Column(c, "T1")));
        Assert.Equal(new[] { "8000000002", "62" }, new[] { "mailNo", "order_type" }.Select(c => Column(c, "T2")));
    }

    [Fact]
    public void BModeOrdersGetWaybillNumbersAndFailuresAreCollectedPerOrder()
    {
        StoreOrders("T1", "T2", "T3");
        Scalar("update ec_core_orderinfo set buy_service_fee = 5, agency_fund = 20 where tx_logistic_id = 'T2'");
        Modals rejected = Run(() => Helper<BUploadOrderHelper>("wrong").UploadOrder("T3"));
        Assert.Equal("B模式拉取单号失败，订单号：T3\r\ndata_digest does not match the request of C001", rejected.Messages.Single());

        Modals modals = Run(() => Helper<BUploadOrderHelper>("P001").UploadOrder("T1,T2"));
        Assert.Equal("B模式拉取单号失败，订单号：T2\r\nA网不能同时支持到付和代收", modals.Messages.Single());
        Assert.Equal(new[] { "8000000001", "00-01-02", "C00,北京市分拨中心" }, new[] { "mailNo", "big_pen", "child_logistic_id" }.Select(c => Column(c, "T1")));
        Assert.Equal("", Column("mailNo", "T2") + Column("mailNo", "T3"));
    }

    [Fact]
    public void OverseasExportOrdersAreSentToThePortOfTheirRoute()
    {
        StoreOrders("T1", "T2", "T3");
        Scalar("update ec_core_orderinfo set buy_address = '', sale_city = '广州市' where tx_logistic_id = 'T3'");
        new UpdateEIPortRouteHelper().updateEIPortRoute();
        Modals rejected = Run(() => Helper<OverSeasHelper>("wrong").UploadOrder("T2", "P9", "E"));
        Assert.StartsWith("海外订单拉取单号失败，订单号：T2\r\n<Response><success>false</success>", rejected.Messages.Single());

        Assert.Empty(Run(() => Helper<OverSeasHelper>("P001").UploadOrder("T1", "P9", "E")).Messages);
        Assert.Equal(new[] { "8000000001", "5", "00-01-02", "C00,香港分拨中心" }, new[] { "mailNo", "order_type", "big_pen", "child_logistic_id" }.Select(c => Column(c, "T1")));

        Scalar("update ec_core_orderinfo set mailNo = null where tx_logistic_id = 'T1'");
        Modals first = Run(() => Helper<OverSeasHelper>("P001").UploadOrder("T1,T3", "P9", "E"));
        Assert.Contains("订单号：T3", first.Messages.Single());
        Assert.Contains("订单号：T1", first.Messages.Single());
        Assert.Equal(first.Messages, Run(() => Helper<OverSeasHelper>("P001").UploadOrder("T1,T3", "P9", "E")).Messages);
    }

    [Fact]
    public void AKeptOrderIsRelabelledAsANewOrderAndAnUnknownOneIsRefused()
    {
        StoreOrders("T1");
        Run(() => Helper<BUploadOrderHelper>("P001").UploadOrder("T1"));
        object helper = Helper(InternalHelper("BrarovoOrderHelper"), "P001");
        Func<string, int, string> relabel = (remark, id) => (string)helper.GetType().GetMethod("UploadOrder").Invoke(helper, new object[] { remark, id });

        Assert.Equal("", relabel("X9", 10));
        Assert.Equal("T1-R8000000002", relabel("8000000001", 10));
        Assert.Equal(new[] { "10", "8000000002", "张三", "13800000001", "深圳市", "南山区", "李四", "1", "C00,北京市分拨中心" },
            new[] { "id", "mailNo", "sale_name", "sale_mobile", "sale_city", "sale_district", "buy_name", "order_type", "child_logistic_id" }.Select(c => Column(c, "T1-R8000000002")));
    }

    [Fact]
    public void OrdersOfTheWindowAreDownloadedOnceAndARejectedRequestIsShown()
    {
        StoreOrders("T1", "T2");
        Run(() => Helper<BUploadOrderHelper>("P001").UploadOrder("T1"));
        Run(() => Helper<BNetOrderHelper>("P001").UploadOrder_valueAddedService("T2"));
        Scalar("delete from ec_core_orderinfo where tx_logistic_id = 'T2'");
        bool refresh = false;
        int count = 0, known = 0;
        DownloadOrderHelper helper = Helper<DownloadOrderHelper>("P001");
        Assert.Empty(Run(() => helper.DownloadOrder(ref refresh, ref count, ref known, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1))).Messages);
        Assert.Equal(new object[] { true, 2, 1 }, new object[] { refresh, count, known });
        Assert.Equal(new[] { "8000000002", "李四", "北京市", "海淀区", "书", "2", "00-01-02", "6", "2.5" },
            new[] { "mailNo", "buy_name", "buy_city", "buy_district", "item_name", "item_number", "big_pen", "order_type", "weight" }.Select(c => Column(c, "T2")));

        Modals rejected = Run(() => Helper<DownloadOrderHelper>("wrong").DownloadOrder(ref refresh, ref count, ref known, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1)));
        Assert.False(refresh);
        Assert.Contains("<success>false</success>", rejected.Messages.Single());
    }

    [Fact]
    public void ABatchOfBlankWaybillsIsStoredAndConfirmed()
    {
        Func<string, int, int> pull = (key, quantity) =>
        {
            object helper = Helper(InternalHelper("SyncSurfaceBillHelper"), key);
            return (int)helper.GetType().GetMethod("SyncSurfaceBill").Invoke(helper, new object[] { false, quantity });
        };
        Assert.Equal(0, pull("wrong", 4));
        Assert.Equal(4, pull("P001", 4));
        Assert.Equal(-1, pull("P001", 7));
        Assert.Equal("4|000001|8000000004", Convert.ToString(Scalar("select count(*) || '|' || min(sequence) || '|' || max(waybill_no) from zebra_surfacebill where customer_code = 'C001' and is_use = 0")));
    }

    [Fact]
    public void WaybillStockIsAnsweredThreeTimesADay()
    {
        FindWabillNumHelper helper = new FindWabillNumHelper();
        Assert.Equal("10", helper.WabillNum("C001", "P001").CommonWaybillCount);
        helper.WabillNum("C001", "P001");
        Assert.Equal(3, helper.WabillNum("C001", "P001").FindNum);
        Allowance fourth = helper.WabillNum("C001", "P001");
        Assert.Equal(new object[] { 4, "您今天查询次数已经超过最大次数3次" }, new object[] { fourth.FindNum, fourth.Reason });
        Assert.Equal("data_digest does not match the request of C002", new FindWabillNumHelper().WabillNum("C002", "wrong").Reason);
        Assert.Equal(4L, Scalar("select find_num from find_waybill_num where client_id = 'C001'"));
        SetSetting("FindWabillNumURL", "http://127.0.0.1:1/waybillCount");
        Assert.NotNull(new FindWabillNumHelper().WabillNum("C002", "P001").Reason);
    }

    [Fact]
    public void TheCustomersConfigurationIsStoredAndAnUnknownCustomerLeavesNone()
    {
        CacheManager.cache.Insert("userName", "C404");
        new CustomerConfigHelper().ApiExecute();
        Assert.Equal(0L, Scalar("select count(*) from customer_config"));
        CacheManager.cache.Insert("userName", "C001");
        new CustomerConfigHelper().ApiExecute();
        Assert.Equal("{\"account\":{\"waybillStock\":\"10\",\"orderCount\":\"0\"}}", Scalar("select config_data from customer_config where customer_code = 'C001'"));
    }

    [Fact]
    public void TheSortingCodeOfAnAddressIsStoredOnTheOrder()
    {
        StoreOrders("T1");
        new NorrarelRoutingCodeHelper().ApiExecute(1, new RoutingAddress { Prov = "北京市", District = "海淀区" });
        Assert.Equal("", Column("big_pen", "T1"));
        new NorrarelRoutingCodeHelper().ApiExecute(1, new RoutingAddress { Prov = "北京市", City = "北京市", District = "海淀区", Address = "中关村1号" });
        Assert.Equal("00-01-02", Column("big_pen", "T1"));
    }
}
