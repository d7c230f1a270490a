using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using valbetor;
using Xunit;
using static OrderClientHarness;

[Collection("order client")]
public class FtpTemplateTests
{
    [Fact]
    public void TheChosenTemplateIsDownloadedFromTheFtpServer()
    {
        FreshDatabase();
        string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(Path.Combine(root, "valbetor", "models"));
        File.WriteAllText(Path.Combine(root, "valbetor", "models", "圆通标准模板.xls"), "template bytes");
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        new Thread(() => Serve(server, root)) { IsBackground = true }.Start();
        SetSetting("ftp_url", "127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
        SetSetting("ftp_username", "valbetor");
        valbetor.ExtModel.config.ftp_password = "valbetor";

        ImportOrdersFrm form = new ImportOrdersFrm();
        form.Show();
        Get<RadioButton>(form, "rbStandardTemplate").Checked = true;
        Get<RadioButton>(form, "rbExcelType").Checked = true;
        string path = Path.Combine(root, "download.xls");
        Modals modals = Run(() => Call(form, "btnDownLoadImportTemp_Click"), SaveAs(path));
        server.Stop();
        form.Dispose();
        Assert.Equal(new[] { "模板下载成功" }, modals.Messages);
        Assert.Equal("template bytes", File.ReadAllText(path));
    }

    /// <summary>A passive-mode FTP server for one download at a time: logs anyone in and serves files under root.</summary>
    private static void Serve(TcpListener server, string root)
    {
        try
        {
            while (true)
            {
                using (TcpClient client = server.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                using (StreamReader reader = new StreamReader(stream, new UTF8Encoding(false)))
                {
                    StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\r\n" };
                    TcpListener data = null;
                    writer.WriteLine("220 ready");
                    for (string line; (line = reader.ReadLine()) != null;)
                    {
                        string command = line.Split(' ')[0].ToUpperInvariant();
                        string argument = line.Length > command.Length ? line.Substring(command.Length + 1) : "";
                        if (command == "USER") writer.WriteLine("331 password");
                        else if (command == "PASS") writer.WriteLine("230 in");
                        else if (command == "PWD") writer.WriteLine("257 \"/\"");
                        else if (command == "PASV")
                        {
                            data = new TcpListener(IPAddress.Loopback, 0);
                            data.Start();
                            int port = ((IPEndPoint)data.LocalEndpoint).Port;
                            writer.WriteLine("227 Entering Passive Mode (127,0,0,1," + port / 256 + "," + port % 256 + ")");
                        }
                        else if (command == "RETR")
                        {
                            string file = Path.Combine(root, argument.TrimStart('/'));
                            if (!File.Exists(file)) { writer.WriteLine("550 not found"); continue; }
                            writer.WriteLine("150 sending");
                            using (TcpClient channel = data.AcceptTcpClient())
                            {
                                byte[] bytes = File.ReadAllBytes(file);
                                channel.GetStream().Write(bytes, 0, bytes.Length);
                            }
                            data.Stop();
                            writer.WriteLine("226 done");
                        }
                        else if (command == "QUIT") { writer.WriteLine("221 bye"); break; }
                        else writer.WriteLine("200 ok");
                    }
                }
            }
        }
        catch (SocketException) { }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
    }
}
