/*
 * Options that NTraceBase.Configure reads to set the level, flushing and file logging.
 */
using LanroVio.VeldaTia.Common;
using LanroVio.VeldaTia.Enums;
using System.Diagnostics;
using System.IO;

namespace LanroVio.VeldaTia.Log.Tracing
{
    public class NTraceSettings
    {
        public LogLevel TraceLevel { get; set; }
        public bool AutoFlush { get; set; }

        /* File logging */
        public bool EnableFileLog { get; set; }
        public string FileLogPath { get; set; }
        public int FileMaxSize { get; set; }
        public int FileMaxCount { get; set; }

        /// <summary>
        /// Defaults are level Error, auto-flush on, file logging off, path Logs/log.txt under
        /// RootPath, 10 MB per file and 10 files kept.
        /// </summary>
        public NTraceSettings()
        {
            this.TraceLevel = LogLevel.Error;
            this.FileLogPath= Path.Combine("Logs", "log.txt");
            this.AutoFlush = true;
            this.FileMaxSize = 10;
            this.FileMaxCount = 10;
        }
    }
}
