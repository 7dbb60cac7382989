/*
 * Appends timestamped, pipe-separated log lines to a separate file for each log type under the
 * application's App_Data/Logs folder.
 */
using System;
using System.IO;
using System.Web.Hosting;

namespace FT
{
    public static class LogWriter
    {
        public static void WriteLog(string pageName, string methodName, string message, string logType)
        {
            string folder = HostingEnvironment.MapPath("~/App_Data/Logs");
            // Creates the folder when it is missing, and does nothing if it already exists.
            Directory.CreateDirectory(folder);
            // logType becomes the file name, so an "Error" type writes to Error.log, stamped with
            // local server time.
            File.AppendAllText(Path.Combine(folder, logType + ".log"),
                System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " | " + pageName + " | " + methodName + " | " + message + Environment.NewLine);
        }
    }
}
