using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.XSSF.UserModel;
using valbetor;
using Xunit;
using static OrderClientHarness;

[Collection("order client")]
public class ImportOrdersTests
{
    private static readonly string[] Sender = { "张三", "广东省", "广州市", "天河区", "天河路1号", "13800000001", "" };

    /// <summary>An .xlsx with a header row and the given rows.</summary>
    internal static string Workbook(params string[][] rows)
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
        XSSFWorkbook book = new XSSFWorkbook();
        var sheet = book.CreateSheet("orders");
        sheet.CreateRow(0).CreateCell(0).SetCellValue("header");
        for (int r = 0; r < rows.Length; r++)
        {
            var row = sheet.CreateRow(r + 1);
            for (int c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
        }
        using (FileStream stream = File.Create(path)) book.Write(stream);
        return path;
    }

    /// <summary>A row of the standard template: order number, sender, recipient, goods.</summary>
    private static string[] StandardRow(string id, string quantity)
    {
        return new[] { id }.Concat(Sender).Concat(new[] { "李四", "北京市", "北京市", "海淀区", "中关村1号", "13900000002", "", "书", quantity, "0", "0", "" }).ToArray();
    }

    internal static Modals Import(string templateFamily, string template, string file, bool stopOnError, string fileType = "rbExcelType")
    {
        ImportOrdersFrm form = new ImportOrdersFrm();
        form.Show();
        Get<RadioButton>(form, templateFamily).Checked = true;
        Get<ComboBox>(form, "cmbTempTypes").SelectedValue = template;
        Get<TextBox>(form, "txtBasicInfoPath").Text = file;
        Get<RadioButton>(form, fileType).Checked = true;
        Get<RadioButton>(form, stopOnError ? "rbStopOnError" : "rbImportOnError").Checked = true;
        Modals modals = Run(() => Call(form, "btnImportFile_Click"));
        form.Dispose();
        return modals;
    }

    [Fact]
    public void BuiltInTemplateStoresTheValidRowsAndShowsTheBadOne()
    {
        FreshDatabase();
        string file = Workbook(StandardRow("A1", "1"), StandardRow("A2", "x"), StandardRow("A3", "2"));
        Modals modals = Import("rbStandardTemplate", "Standard", file, false);

        Assert.Equal(2L, Scalar("select count(*) from ec_core_orderinfo where tx_logistic_id in ('A1', 'A3') and sale_name = '张三' and buy_prov = '北京市'"));
        Assert.IsType<StandardImportResultFrm>(Assert.Single(modals.Forms));
        var bad = Assert.Single(modals.Rows);
        Assert.Equal(3, bad.RowNo);
        Assert.Equal("数量必须是整数", bad.ErrorMessage);
        Assert.Equal("Standard", Scalar("select value from memory where name = 'importTemplate'"));
    }

    [Fact]
    public void TheProgramShowsTheResultsAfterTheImportWindowClosesItselfAndThenEnds()
    {
        FreshDatabase();
        string file = Workbook(StandardRow("P1", "1"), StandardRow("P2", "x"));
        Modals notFound = null, imported = null;
        bool enabledAgain = false;
        using (Timer start = new Timer { Interval = 50 })
        {
            start.Tick += (s, e) =>
            {
                ImportOrdersFrm form = Application.OpenForms.OfType<ImportOrdersFrm>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                start.Stop();
                Get<TextBox>(form, "txtBasicInfoPath").Text = file;
                Get<RadioButton>(form, "rbOtherTemplate").Checked = true;
                notFound = Run(() => Call(form, "btnImportFile_Click"));
                enabledAgain = Get<Button>(form, "btnImportFile").Enabled && form.Visible;
                Get<RadioButton>(form, "rbStandardTemplate").Checked = true;
                Get<ComboBox>(form, "cmbTempTypes").SelectedValue = "Standard";
                imported = Run(() => Call(form, "btnImportFile_Click"));
            };
            start.Start();
            typeof(ImportOrdersFrm).Assembly.GetType("valbetor.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
        }

        Assert.Equal(new[] { "未找到导入模板：5" }, notFound.Messages);
        Assert.True(enabledAgain);
        Assert.IsType<StandardImportResultFrm>(Assert.Single(imported.Forms));
        Assert.Equal(3, Assert.Single(imported.Rows).RowNo);
        Assert.DoesNotContain(Application.OpenForms.OfType<ImportOrdersFrm>(), f => f.Visible);
    }

    [Fact]
    public void StopOnErrorEndsAtTheFirstBadRowAndIsRememberedForTheNextRun()
    {
        FreshDatabase();
        string file = Workbook(StandardRow("B1", "1"), StandardRow("B1", "1"), StandardRow("B3", "1"));
        Modals modals = Import("rbWecharBusinessTemplate", "WechatBusiness", file, true);

        Assert.Equal(1L, Scalar("select count(*) from ec_core_orderinfo"));
        Assert.Equal("物流订单号重复：B1", Assert.Single(modals.Rows).ErrorMessage);
        ImportOrdersFrm next = new ImportOrdersFrm();
        next.Show();
        Assert.True(Get<RadioButton>(next, "rbStopOnError").Checked);
        Assert.True(Get<RadioButton>(next, "rbWecharBusinessTemplate").Checked);
        next.Dispose();
    }

    [Fact]
    public void ACleanCsvFileOnlyReportsThatAllOrdersWereImported()
    {
        FreshDatabase();
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
        string[] row = StandardRow("C1", "1");
        row[row.Length - 1] = "\"轻放, 勿压\"";
        File.WriteAllLines(file, new[] { "header", string.Join(",", row) });
        Modals modals = Import("rbStandardTemplate", "Standard", file, false, "rbCsvType");
        Assert.Equal(new[] { "所有的合法订单已经全部导入！" }, modals.Messages);
        Assert.Equal("轻放, 勿压", Scalar("select remark from ec_core_orderinfo where tx_logistic_id = 'C1'"));
    }

    [Fact]
    public void AnalyzeTemplateSplitsTheFullAddressAndTakesTheDefaultSender()
    {
        FreshDatabase();
        string[] goods = { "书", "1", "0", "0", "" };
        string file = Workbook(new[] { "E1", "李四", "北京市海淀区中关村1号", "13900000002", "" }.Concat(goods).ToArray(),
            new[] { "E2", "王五", "火星某地", "13900000003", "" }.Concat(goods).ToArray());
        Assert.Equal(new[] { "请先在地址簿中设置默认发件人" }, Import("rbWecharBusinessTemplate", "WechatBusinessAnalyzeSenderDefault", file, false).Messages);

        new valbetor.BLL.Biz.Impl.AddressBookBizImpl().Insert(new valbetor.Model.SenderAddress { UserName = "张三", Prov = "广东省", City = "广州市", District = "天河区", DetailAddress = "天河路1号", Mobile = "13800000001", IsDefaultAddress = "是" });
        Modals modals = Import("rbWecharBusinessTemplate", "WechatBusinessAnalyzeSenderDefault", file, false);
        Assert.IsType<WechatBusinessAnalyzeImportResultFrm>(Assert.Single(modals.Forms));
        Assert.Equal("收件人全地址无法解析出省市区：火星某地", Assert.Single(modals.Rows).ErrorMessage);
        Assert.Equal(1L, Scalar("select count(*) from ec_core_orderinfo where tx_logistic_id = 'E1' and sale_name = '张三' and sale_district = '天河区' and buy_prov = '北京市' and buy_city = '北京市' and buy_district = '海淀区' and buy_address = '中关村1号'"));
    }
}
