using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using valbetor;
using valbetor.Common;
using Xunit;
using static OrderClientHarness;

[Collection("order client")]
public class DialogTests
{
    [Fact]
    public void ReleaseNotesRememberTheVersionOnlyWhenTickedAndConfirmed()
    {
        File.Delete(TextOperate.AgencyFundFile);
        frmAgencyWarm notes = new frmAgencyWarm();
        notes.Show();
        Get<CheckBox>(notes, "checkWarm").Checked = true;
        Call(notes, "btnCancel_Click");
        Assert.False(File.Exists(TextOperate.AgencyFundFile));
        Call(notes, "btnOK_Click");
        Assert.Equal(Application.ProductVersion, File.ReadAllText(TextOperate.AgencyFundFile));
        notes.Dispose();
    }

    [Fact]
    public void ReprintChoiceGivesTheOldNumberOrANewOneWithItsCopies()
    {
        PrintOldOrNewTrackingNoTipFrm choice = new PrintOldOrNewTrackingNoTipFrm();
        choice.Show();
        Assert.False(Get<NumericUpDown>(choice, "nudPrintCount").Enabled);
        Get<RadioButton>(choice, "rbNewTrackingNo").Checked = true;
        Get<NumericUpDown>(choice, "nudPrintCount").Value = 3;
        Call(choice, "btnPrintOldOrNewTrackingNo_Click");
        Assert.True(choice.isNewMailNoClick && !choice.isOldMailNoClick);
        Assert.Equal(3, choice.printCount);
    }

    [Fact]
    public void ProgressDialogStoresTheDownloadedProductsAndRoutes()
    {
        FreshDatabase();
        using (HttpListener server = new HttpListener())
        {
            server.Prefixes.Add("http://127.0.0.1:18089/");
            server.Start();
            server.BeginGetContext(Answer, server);
            SetSetting("UpdateProductInfoURL", "http://127.0.0.1:18089/productInfo");
            SetSetting("UpdateEIPortRouteURL", "http://127.0.0.1:18089/eiPortRoute");
            frmProgress progress = new frmProgress();
            progress.Show();
            ProgressBar bar = Get<ProgressBar>(progress, "progressDownload");
            for (int wait = 0; wait < 200 && bar.Value < 100; wait++) { Application.DoEvents(); Thread.Sleep(50); }
            Assert.Equal(DialogResult.OK, progress.DialogResult);
            progress.Dispose();
        }
        Assert.Equal("标准快递", Scalar("select product_name from product_info where product_code = 'P1'"));
        Assert.Equal("上海市", Scalar("select og_province from ei_port_route where code = '440000,440100' and product_code = 'P1' and io_type = 'E'"));
    }

    /// <summary>Answers the two base-data downloads, one per request.</summary>
    private static void Answer(IAsyncResult result)
    {
        HttpListener server = (HttpListener)result.AsyncState;
        HttpListenerContext context;
        try { context = server.EndGetContext(result); } catch (ObjectDisposedException) { return; } catch (HttpListenerException) { return; }
        server.BeginGetContext(Answer, server);
        string reply = context.Request.Url.AbsolutePath == "/productInfo"
            ? "<products><product code=\"P1\" name=\"标准快递\"/></products>"
            : "<routes><route code=\"440000,440100\" productCode=\"P1\" ioType=\"E\" og_province=\"上海市\" og_city=\"上海市\" og_district=\"浦东新区\" og_street=\"港口路1号\"/></routes>";
        byte[] body = Encoding.UTF8.GetBytes(reply);
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }
}
