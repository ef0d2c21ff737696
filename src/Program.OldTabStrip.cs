/*
 * Keeps one running frmMain: the first process owns a named mutex and opens the form with its
 * first argument or an empty string. Later processes save their argument to a temp file and
 * broadcast WM_SHOWME instead.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace EMPU
{
	static class Program
	{
		static Mutex mutex = new Mutex(true, "{08aeefe1-b74b-4acc-af01-a243bc69fd81}");

		[STAThread]
		static void Main(string[] args)
		{
			// A zero timeout returns false at once when another process holds the mutex.
			if (mutex.WaitOne(TimeSpan.Zero, true))
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				if (args.Length == 0)
				{
					Application.Run(new frmMain(""));
				}
				else
				{
					Application.Run(new frmMain(args[0]));
				}
			}
			else
			{
				if (args.Length > 0)
				{
					if (!Directory.Exists(Path.GetTempPath() + "\\empu"))
					{
						Directory.CreateDirectory(Path.GetTempPath() + "\\empu");
					}
					File.WriteAllText(Path.GetTempPath() + "\\empu\\sipath",args[0]);
				}
				NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
			}
		}
	}
}
