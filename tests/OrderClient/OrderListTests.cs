using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using valbetor;
using valbetor.BLL.Biz.Impl;
using valbetor.ExtModel;
using Xunit;
using static OrderClientHarness;

[Collection("order client")]
public class OrderListTests
{
    private static void StoreOrders(params string[] buyers)
    {
        int id = 0;
        new OrderInfoBizImpl().BatchInsertOrderInfos(buyers.Select(buyer => new View_OrderInfo
        {
            ID = ++id, Tx_logistic_id = "T" + id, MailNo = "M" + id, Buy_name = buyer, Buy_mobile = "13900000002", Buy_telphone = "", Buy_prov = "北京市",
            Buy_city = "北京市", Buy_district = "海淀区", Buy_address = "中关村1号", Buy_postcode = "", Item_name = "书", Item_number = 1, Sale_name = "张三",
            Cost_weight = id == 2 ? "1.5" : null
        }).ToList());
    }

    [Fact]
    public void OrdersOfTheSameRecipientAreGroupedAndATickedGroupIsSubmitted()
    {
        FreshDatabase();
        StoreOrders("李四", "王五", "李四", "王五", "赵六");
        MergeOrdersFrm form = MergeOrdersFrm.CreateFrom();
        form.Show();
        DataGridView grid = Get<DataGridView>(form, "dgvMergeOrders");
        Assert.Equal(6, grid.RowCount);
        grid.Rows[0].Cells[0].Value = true;
        Assert.Equal(new[] { "1", "3" }, Run(() => Call(form, "btnSubmit_Click")).Messages);
        form.Dispose();
    }

    [Fact]
    public void PrintedOrdersOfThePeriodAreExportedInEachLayout()
    {
        FreshDatabase();
        StoreOrders("李四", "王五", "赵六");
        Scalar("update ec_core_orderinfo set is_print = 'y' where id in (2, 3)");
        Scalar("update ec_core_orderinfo set volume_weight = 0.8 where id = 2");
        OrderPrintedExportFrm form = new OrderPrintedExportFrm();
        form.Show();
        Get<DateTimePicker>(form, "dateStartTimePicker").Value = DateTime.Now.AddDays(-1);
        Get<DateTimePicker>(form, "dateEndTimePicker").Value = DateTime.Now.AddDays(1);
        Get<ComboBox>(form, "cmbExportType").Text = "已打印";
        foreach (string layout in new[] { "圆通标准模板", "当当模板", "管易模板" })
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            Get<ComboBox>(form, "cmbSelectTemplate").Text = layout;
            Modals modals = Run(() => Call(form, "btnExportFile_Click"), SaveAs(path));
            Assert.Equal(new[] { "数据导出成功" }, modals.Messages);
            using (FileStream stream = File.OpenRead(path))
            {
                var sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                List<string> cells = Enumerable.Range(0, sheet.LastRowNum + 1).SelectMany(r => sheet.GetRow(r).Cells.Select(c => c.ToString())).ToList();
                Assert.Contains("M2", cells);
                Assert.Contains("M3", cells);
                Assert.Contains("1.5", cells);
                Assert.DoesNotContain("M1", cells);
            }
        }
        form.Dispose();
    }
}
