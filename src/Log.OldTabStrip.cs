using System;
using System.IO;

namespace EMPU {
    public static class Log {
        static String empuRoamLog = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EMPU\\error_log.txt";

        /// <summary>
        /// Singlton for logging errors
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool Write(String msg) {
            bool ret = false;
            if (File.Exists(empuRoamLog)) {
                File.AppendAllText(empuRoamLog, ((DateTime.Now) + " : " + msg + Environment.NewLine), System.Text.Encoding.ASCII);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Sending the error log is not available; always returns false
        /// </summary>
        /// <returns></returns>
        public static bool SendLog() {
            bool ret = false;
            if (File.Exists(empuRoamLog)) {
                    
            }
            return ret;
        }
    }
}
