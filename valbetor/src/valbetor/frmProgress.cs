using valbetor.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace valbetor
{
	public class frmProgress : Form
	{
		private IContainer components = null;

		private ProgressBar progressDownload;

		private LogHelper log = new LogHelper();

		private BackgroundWorker pullPortRouteInfos;

		public frmProgress()
		{
			this.InitializeComponent();
		}

		private void frmProgress_Load(object sender, EventArgs e)
		{
			try
			{
				this.log.WriteError(typeof(frmProgress).Name, "==========>progressing frmProgress");
				this.pullPortRouteInfos.RunWorkerAsync();
			}
			catch (Exception ex)
			{
				this.log.WriteError(typeof(frmProgress).Name, ex.Message);
			}
		}

		private void SetProgressValue()
		{
			this.log.WriteError(typeof(frmProgress).Name, "==========>entering frmProgress SetProgressValue");
			try
			{
				this.SetBarValue(0);
				// HttpRuntime.Cache is assigned as CacheManager's cache when none is set yet,
				// before the sync helpers run.
				if (null == CacheManager.cache)
				{
					CacheManager.cache = System.Web.HttpRuntime.Cache;
				}
				// The loop leaves the bar at 19; each value is set on the UI thread.
				for (int i = 0; i < 20; i++)
				{
					this.SetBarValue(i);
				}
				try
				{
					UpdateProductInfoHelper updateProductInfoHelper = new UpdateProductInfoHelper();
					updateProductInfoHelper.updateProductInfo();
				}
				catch (Exception ex)
				{
					this.log.WriteError(base.GetType().Name, "产品信息同步失败");
					this.log.WriteError(base.GetType().Name, ex.Message);
				}
				this.SetBarValue(50);
				try
				{
					UpdateEIPortRouteHelper updateEIPortRouteHelper = new UpdateEIPortRouteHelper();
					updateEIPortRouteHelper.updateEIPortRoute();
				}
				catch (Exception ex)
				{
					this.log.WriteError(base.GetType().Name, "产品路由信息同步失败");
					this.log.WriteError(base.GetType().Name, ex.Message);
				}
				// Resources are chosen by the current UI culture name, for example zh-CN, and then
				// loaded.
				base.Invoke((MethodInvoker)delegate
				{
					ResourceHelper.SelectLang(Thread.CurrentThread.CurrentUICulture.Name);
					ResourceHelper.LoadResourceInfos();
					this.progressDownload.Value = 100;
					// This is reached only if resource loading does not throw; otherwise the outer
					// catch logs the error and the dialog stays open with no result set.
					this.DialogResult = DialogResult.OK;
				});
			}
			catch (Exception ex)
			{
				this.log.WriteError(typeof(frmProgress).Name, ex.Message);
			}
		}

		private void pullPortRouteInfos_DoWork(object sender, DoWorkEventArgs e)
		{
			this.log.WriteError(typeof(frmProgress).Name, "==========>entering frmProgress pullPortRouteInfos_DoWork");
			// SetProgressValue runs on the worker thread and marshals UI updates to the UI
			// thread.
			this.SetProgressValue();
		}

		private void SetBarValue(int value)
		{
			base.Invoke((MethodInvoker)delegate { this.progressDownload.Value = value; });
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmProgress));
			this.progressDownload = new ProgressBar();
			this.pullPortRouteInfos = new BackgroundWorker();
			base.SuspendLayout();
			this.progressDownload.Location = new Point(30, 104);
			this.progressDownload.Name = "progressDownload";
			this.progressDownload.Size = new Size(288, 23);
			this.progressDownload.TabIndex = 0;
			this.pullPortRouteInfos.DoWork += new DoWorkEventHandler(this.pullPortRouteInfos_DoWork);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(354, 254);
			base.Controls.Add(this.progressDownload);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.Name = "frmProgress";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "正在下载基础数据";
			base.Load += new EventHandler(this.frmProgress_Load);
			base.ResumeLayout(false);
		}
	}
}
