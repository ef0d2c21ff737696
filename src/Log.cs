/*
 * Appends timestamped lines to error_log.txt in the EMPU roaming folder; FindCompiler and
 * LanguageInfo report caught exception messages here.
 */
using System;
using System.Text;
using System.IO;

namespace EMPU
{
    static class Log
    {
        private static string empuRoamLog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EMPU", "error_log.txt");
        
        /// <summary>
        /// Writes only if the file already exists, never creating it, and returns whether it wrote;
        /// ASCII encoding turns non-ASCII characters into question marks.
        /// </summary>
        public static bool Write(string msg)
        {
            bool logOK = false;

            if (File.Exists(empuRoamLog))
            {
                File.AppendAllText(empuRoamLog, DateTime.Now + " : " + msg + Environment.NewLine, Encoding.ASCII);

                logOK = true;
            }

            return logOK;
        }

        public static bool SendLog()
        {
            bool logSendOK = false;

            if (File.Exists(empuRoamLog))
            {

            }

            return logSendOK;
        }
    }
}
