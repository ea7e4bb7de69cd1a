/*
 * Shuts the whole process down once, however many times and from however many threads it is
 * requested. RequestExit sets the bulk-close flag, calls LibManager.libTermination, stops screen
 * sharing, hides open forms and leaves the message loop. It finally calls Environment.Exit, so the
 * process ends even if an earlier step fails or a thread keeps running.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Ultrasound;
using Ultrasound.Utils;
using Ultrasound.Tools;               // SharedPreferences.prefs
using AForge.Video;
using AForge.Video.DirectShow;
using DALVOVIK.Utility;                    // for AudioCtrl and TCPSocketControl and FTPTransfer
using DALVOVIK.ScreenShare;
using System.Media;
using Ultrasound.Constant;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;

namespace Ultrasound.Utils
{
	internal static class AppExit
    {
		/// <summary>
		/// Stays 0 until the first RequestExit. Interlocked.Exchange makes that first caller the
		/// only one to go on, and Volatile.Read lets IsExiting see the change from any thread.
		/// </summary>
		private static int _isExiting = 0;
		public static bool IsExiting
			=> System.Threading.Volatile.Read(ref _isExiting) != 0;

		public static void RequestExit()
		{
			// 只允許第一次觸發
			if (System.Threading.Interlocked.Exchange(ref _isExiting, 1) != 0)
				return;

			// 先讓所有 activity 有機會走「正常結束路徑」
			ActivityMonitorControl.isRemoveAllActivity = true;

			// 先停掉會 block / 佔用資源的東西
			try
			{
				// Both calls share one try, so if libTermination throws, StopSharing is skipped.
				LibManager.libTermination();
				DALVOVIK.ScreenShare.ScreenShareManager.StopSharing();
			}
			catch (Exception ex) { Log.i("[AppExit] StopSharing failed: " + ex.Message); }

			// 關掉主 UI
			try
			{
				// ToArray takes a snapshot, so hiding a form cannot disturb the loop if OpenForms
				// changes meanwhile.
				foreach (var f in Application.OpenForms.Cast<Form>().ToArray())
				{
					try
					{
						if (!f.IsDisposed)
							f.Hide();
					}
					catch (Exception ex) { Log.i("[AppExit] Hide form failed: " + ex.Message); }
				}

				// 跳出 message loop（關鍵）
				Application.Exit();
			}
			catch (Exception ex) { Log.i("[AppExit] Application.Exit failed: " + ex.Message); }

			// 最後硬結束「整個 app」（保底）
			// 用戶已同意：沒有資料一致性風險
			Environment.Exit(Environment.ExitCode);
		}
    }
}
