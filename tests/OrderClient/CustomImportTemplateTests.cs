using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using valbetor;
using Xunit;
using static OrderClientHarness;

[Collection("order client")]
public class CustomImportTemplateTests
{
    private static readonly string[] Boxes = { "chkOrderId", "chkSendName", "chkSendProv", "chkSendCity", "chkSendArea", "chkSendAddress", "chkSendMoblie",
        "chkReceiveName", "chkReceiveProv", "chkReceiveCity", "chkReceiveArea", "chkReceiveAddress", "chkReceiveMoblie", "chkGoodsName", "chkGoodsNum" };

    private static XElement[] Templates()
    {
        return XDocument.Load(Path.Combine(Output, "custom_ExcelImportConfig.xml")).Descendants("excel-configuration").ToArray();
    }

    private static string Click(CustomImportOrdersFrm form, string button)
    {
        return Assert.Single(Run(() => Call(form, button)).Messages);
    }

    [Fact]
    public void ATemplateIsCreatedUsedForImportEditedAndDeleted()
    {
        FreshDatabase();
        CustomImportOrdersFrm form = new CustomImportOrdersFrm();
        form.Show();
        foreach (string box in Boxes) Get<CheckBox>(form, box).Checked = true;
        Assert.Equal("请填写自定义模板名称", Click(form, "btnSaveImportTemp_Click"));
        Get<TextBox>(form, "txt_customImportName").Text = "我的模板";
        Assert.Equal("保存自定义模板成功", Click(form, "btnSaveImportTemp_Click"));
        string configId = (string)Assert.Single(Templates()).Element("configId");

        string file = ImportOrdersTests.Workbook(new[] { "D1", "张三", "广东省", "广州市", "天河区", "天河路1号", "13800000001", "李四", "北京市", "北京市", "海淀区", "中关村1号", "13900000002", "书", "3" });
        Modals modals = ImportOrdersTests.Import("rbCustomTemplate", configId, file, false);
        Assert.Equal(new[] { "所有的合法订单已经全部导入！" }, modals.Messages);
        Assert.Equal(3L, Scalar("select item_number from ec_core_orderinfo where tx_logistic_id = 'D1' and buy_district = '海淀区'"));

        Get<ComboBox>(form, "cmbTempTypes").SelectedValue = configId;
        Assert.Equal(Boxes.Length, Get<ListBox>(form, "lbxCustomImportTemp").Items.Count);
        Get<CheckBox>(form, "chkRemark").Checked = true;
        Assert.Equal("保存自定义模板成功", Click(form, "btnSaveImportTemp_Click"));
        Assert.Equal("备注", (string)Assert.Single(Templates()).Descendants("column").Last().Attribute("name"));

        Get<ComboBox>(form, "cmbTempTypes").SelectedIndex = 1;
        Assert.Equal("删除成功", Click(form, "btnDelImportTemp_Click"));
        Assert.Empty(Templates());
        form.Dispose();
    }

    [Fact]
    public void ASenderMustBeChosenUnlessItIsTheDefaultOrAFullAddress()
    {
        FreshDatabase();
        CustomImportOrdersFrm form = new CustomImportOrdersFrm();
        form.Show();
        Get<TextBox>(form, "txt_customImportName").Text = "缺发件人";
        Assert.Equal("发件人姓名必选", Click(form, "btnSaveImportTemp_Click"));
        Get<CheckBox>(form, "chkSendDefault").Checked = true;
        Assert.Equal("收件人姓名必选", Click(form, "btnSaveImportTemp_Click"));
        form.Dispose();
    }
}
