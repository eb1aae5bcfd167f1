/*
 * Runs a download through an IDownloadService and keeps a ProgressReport in session state, so that
 * a later request can poll it through ReportProgress. A static flag, swapped with Interlocked,
 * lets only one download run at a time across all page instances in the process. A second caller
 * gets an exception. Failures inside the download are added to the report's Error text and set
 * Success to false, and they are not rethrown.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using PELVOTO.Business.Services;
using System.Threading;

namespace PELVOTO.WebUI.Base
{
	public abstract class DownloadToController : JsonPage
	{
		protected virtual void DownloadCore(IDownloadService service)
		{
			// The report is stored before the lock check, so ReportProgress finds a report even
			// when this call is then rejected.
			Session[_DOWNLOAD] = downloadProgress;
			// Only the caller that swaps flag from 0 to 1 goes on. A rejected caller throws here,
			// outside the try, so the finally never clears a flag that another caller holds.
			if (Interlocked.CompareExchange(ref flag, 1, 0) != 0)
			{
				throw new Exception("已有控制机正在下载");
			}
			try
			{
				service.ProgressChanged += (sender, e) =>
				{
					downloadProgress.Progress = e.ProgressPercentage;
					Session[_DOWNLOAD] = downloadProgress;
				};
				service.Download();
				progress = 100;
				downloadProgress.Progress = progress;
				Session[_DOWNLOAD] = downloadProgress;
			}
			catch (Exception ex)
			{
				// Messages build up with a leading comma, so an empty Error becomes ",message".
				downloadProgress.Error += "," + ex.Message;
				downloadProgress.Success = false;
				Session[_DOWNLOAD] = downloadProgress;
			}
			finally
			{
				// Runs on success and on failure, so a failed Download does not block later
				// downloads.
				Interlocked.Exchange(ref flag, 0);
			}
		}

		protected void SetMessage(string error)
		{
			downloadProgress.Error += "," + error;
		}
		private const string _SPLIT = ",";
        public string _DOWNLOAD = "DownloadToController";
        private int progress = 0;
        private ProgressReport downloadProgress = new ProgressReport { Success = true, Progress = 0, Error = string.Empty };

        static int flag = 0;
        /// <summary>
        /// 取得进度报告
        /// </summary>
        /// <returns></returns>
        public virtual object ReportProgress()
        {
            if (Session[_DOWNLOAD] == null)
                throw new Exception("会话超时或未启动下传");
            return Session[_DOWNLOAD] as ProgressReport;
        }
	}
}
