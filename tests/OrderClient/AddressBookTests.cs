using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using valbetor;
using valbetor.BLL.Biz.Impl;
using valbetor.Model;
using Xunit;
using static OrderClientHarness;

[Collection("order client")]
public class AddressBookTests
{
    private static List<GbRegion> Provinces()
    {
        return new GbRegionBizImpl().GetProvByLikeName("").ToList();
    }

    /// <summary>Sets the named text boxes and combos, clicks save, and answers the one message shown, or "" when none was.</summary>
    private static string Save(Form form, string handler, params string[] fieldValues)
    {
        for (int i = 0; i < fieldValues.Length; i += 2) Get<Control>(form, fieldValues[i]).Text = fieldValues[i + 1];
        return Run(() => Call(form, handler)).Messages.SingleOrDefault() ?? "";
    }

    [Fact]
    public void ASenderIsCheckedFieldByFieldThenAddedAndEdited()
    {
        FreshDatabase();
        SenderAddressBookFrm form = new SenderAddressBookFrm { AddressBookType = AddressBookType.Add, ListProvOnit = Provinces() };
        form.Show();
        const string save = "btnSaveAddressBook_Click";
        Assert.Equal("发件人姓名不能为空", Save(form, save));
        Assert.Equal("发件人手机电话必须填一个", Save(form, save, "txtSender", "张三"));
        Assert.Equal("发件人手机电话必须填一个", Save(form, save, "txtMobile", " ", "txtTelphone", " "));
        Assert.Equal("手机号填写不正确，请重新输入", Save(form, save, "txtMobile", "12345"));
        Assert.Equal("手机号不等于11位，请重新输入", Save(form, save, "txtMobile", "010-12345678"));
        Assert.Equal("电话号码必须由区号-数字组成，请重新输入", Save(form, save, "txtMobile", "13800000001", "txtTelphone", "12345678"));
        Assert.Equal("发件人省不能为空", Save(form, save, "txtTelphone", "020-12345678"));
        Assert.Equal("发件人省份不合法，请修改", Save(form, save, "cmbProv", "火星省"));
        Assert.Equal("发件人地址不能为空", Save(form, save, "cmbProv", "广东省", "cmbCity", "广州市", "cmbDistrict", "天河区"));
        Assert.Equal("", Save(form, save, "txtAddress", "天河路1号"));
        Assert.Equal(DialogResult.OK, form.DialogResult);
        long id = (long)Scalar("select id from address_book where user_name = '张三' and city = '广州市' and district = '天河区' and telephone = '020-12345678'");
        form.Dispose();

        SenderAddressBookFrm edit = new SenderAddressBookFrm { AddressBookType = AddressBookType.Modify, ListProvOnit = Provinces() };
        edit.SenderAddress = new SenderAddress { Id = id, UserName = "张三", Prov = "广东省", City = "广州市", District = "天河区", DetailAddress = "天河路1号", Mobile = "13800000001", Telephone = "020-12345678", IsDefaultAddress = "否" };
        edit.Show();
        Assert.Equal("", Save(edit, save, "txtAddress", "天河路2号"));
        Assert.Equal("天河路2号", Scalar("select detail_address from address_book where id = " + id));
        edit.Dispose();
    }

    [Fact]
    public void ASecondProvinceChoiceStillListsDistrictsByName()
    {
        FreshDatabase();
        SenderAddressBookFrm form = new SenderAddressBookFrm { AddressBookType = AddressBookType.Add, ListProvOnit = Provinces() };
        form.Show();
        ComboBox district = Get<ComboBox>(form, "cmbDistrict");
        foreach (string[] choice in new[] { new[] { "cmbProv", "广东省" }, new[] { "cmbCity", "广州市" }, new[] { "cmbProv", "北京市" }, new[] { "cmbCity", "北京市" }, new[] { "cmbDistrict", "海淀区" } })
        {
            ComboBox box = Get<ComboBox>(form, choice[0]);
            Call(box, "OnDropDown", System.EventArgs.Empty);
            box.SelectedIndex = box.Items.Cast<object>().Select(box.GetItemText).ToList().IndexOf(choice[1]);
            Call(box, "OnSelectionChangeCommitted", System.EventArgs.Empty);
        }
        Assert.Equal("海淀区", district.Text);
        Assert.Equal("", Save(form, "btnSaveAddressBook_Click", "txtSender", "张三", "txtMobile", "13800000001", "txtAddress", "中关村1号"));
        Assert.Equal(1L, Scalar("select count(*) from address_book where prov = '北京市' and district = '海淀区'"));
        form.Dispose();
    }

    [Fact]
    public void ARecipientIsAddedOnceByName()
    {
        FreshDatabase();
        const string save = "btnBuyAddressBook_Click";
        string[] fields = { "txtBuyName", "李四", "txtBuyMobile", "13900000002", "cmbBuyProv", "北京市", "cmbBuyCity", "北京市", "cmbBuyDistrict", "海淀区", "txtBuyAddress", "中关村1号" };
        ReceiverAddressBookFrm blank = new ReceiverAddressBookFrm { AddressBookType = AddressBookType.Add, ListProvOnit = Provinces() };
        blank.Show();
        Assert.Equal("收件人手机电话必须填一个", Save(blank, save, fields.Take(2).Concat(new[] { "txtBuyMobile", " ", "txtBuyTelphone", " " }).ToArray()));
        blank.Dispose();
        for (int attempt = 0; attempt < 2; attempt++)
        {
            ReceiverAddressBookFrm form = new ReceiverAddressBookFrm { AddressBookType = AddressBookType.Add, ListProvOnit = Provinces() };
            form.Show();
            Assert.Equal(attempt == 0 ? "" : "该收件人已存在收件人地址薄中，请修改地址或手动添加订单录入。", Save(form, save, fields));
            form.Dispose();
        }
        Assert.Equal(1L, Scalar("select count(*) from buy_address_book where user_name = '李四' and district = '海淀区' and detail_address = '中关村1号'"));
    }

    [Fact]
    public void APrintRegionIsAddedOnceAndEdited()
    {
        FreshDatabase();
        const string save = "btnSaveBigpen_Click";
        string[] fields = { "cmbProv", "广东省", "cmbCity", "广州市", "cmbDistrict", "天河区", "txtBigpen", "广州天河" };
        frmBigpen add = new frmBigpen { BigpenType = BigpenType.Add };
        add.Show();
        Assert.Equal("大头笔不能为空", Save(add, save, fields.Take(6).ToArray()));
        Assert.Equal("", Save(add, save, fields));
        Assert.Equal("此条省市区大头笔数据已经存在，不可新增", Save(add, save));
        add.Dispose();
        long id = (long)Scalar("select id from print_region where title_name = '广州天河' and district = '天河区'");

        frmBigpen edit = new frmBigpen { BigpenType = BigpenType.Modify, Id = (int)id };
        edit.Show();
        Assert.Equal("广州天河", Get<TextBox>(edit, "txtBigpen").Text);
        Assert.Equal("", Save(edit, save, "txtBigpen", "天河一区"));
        Assert.Equal("天河一区", Scalar("select title_name from print_region where id = " + id));
        edit.Dispose();
    }
}
