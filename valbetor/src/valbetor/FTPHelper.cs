using valbetor.Common;
using System;
using System.IO;
using System.Net;

namespace valbetor
{
	public static class FTPHelper
	{
		private static LogHelper log = new LogHelper();

		public static bool DownloadFileFromFtp(string filePath, string fileName, string ftpServerIP, string ftpUserID, string ftpPassword)
		{
			bool result = false;
			FtpWebRequest ftpWebRequest = null;
			Stream stream = null;
			FileStream fileStream = null;
			FtpWebResponse ftpWebResponse = null;
			try
			{
				// FileMode.Create truncates an existing file before connecting, so a failed
				// download leaves an empty or partial file at filePath.
				fileStream = new FileStream(filePath, FileMode.Create);
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + ftpServerIP + "/" + fileName));
				ftpWebRequest.Method = "RETR";
				ftpWebRequest.UseBinary = true;
				// With KeepAlive false the connection is closed after this single transfer.
				ftpWebRequest.KeepAlive = false;
				ftpWebRequest.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
				ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
				stream = ftpWebResponse.GetResponseStream();
				long contentLength = ftpWebResponse.ContentLength;
				int num = 2048;
				byte[] array = new byte[num];
				int num2 = stream.Read(array, 0, num);
				// Read returns 0 only at the end of the stream, and each pass writes just the
				// bytes that were actually read.
				while (num2 > 0)
				{
					fileStream.Write(array, 0, num2);
					num2 = stream.Read(array, 0, num);
				}
				result = true;
			}
			catch (Exception ex)
			{
				FTPHelper.log.WriteError(typeof(FTPHelper).Name, "下载模板失败(" + fileName + ")：" + ex.Message);
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
				if (fileStream != null)
				{
					fileStream.Close();
				}
				if (ftpWebResponse != null)
				{
					ftpWebResponse.Close();
				}
			}
			return result;
		}
	}
}
