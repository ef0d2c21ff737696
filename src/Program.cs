using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
namespace EMPU
{
    static class Program
    {
        #region "Variables"

        private static Mutex mutex = new Mutex(true, "{08aeefe1-b74b-4acc-af01-a243bc69fd81}");
        private static string roamLoc = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EMPU", "config", "paths.session");
        #endregion

        #region "Methods"

        [STAThread]
        static void Main(string[] args)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(roamLoc));
            if (args.Length > 0)
                File.AppendAllLines(roamLoc, args);
            if (mutex.WaitOne(TimeSpan.Zero, true))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmMain());
            }
            else
            {
                // The paths are already recorded above; the running instance opens them.
                NativeMethods.PostMessage(
                    (IntPtr)NativeMethods.HWND_BROADCAST,
                    NativeMethods.WM_SHOWME,
                    IntPtr.Zero,
                    IntPtr.Zero);
            }
        }
        #endregion
    }
}
