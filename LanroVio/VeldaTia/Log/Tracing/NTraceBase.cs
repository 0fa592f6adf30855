/*
 * Process-wide tracer built on System.Diagnostics.Trace. Each level method wraps text and an
 * optional exception in a message pack and drops it unless the configured level admits it. Add
 * then lets RefreshListeners swap any file writer that has hit its size limit, and writes the pack
 * through Trace to every registered listener. Configure must run before any file output exists,
 * and it reads the static RootPath and TraceSettings, so set those first. Singleton gives one
 * instance per TInstanceType, but Trace.Listeners is global, so the file writers added here sit
 * beside every other listener in the process.
 */
using LanroVio.VeldaTia.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace LanroVio.VeldaTia.Log.Tracing
{
    public abstract class NTraceBase<TMsgPack, TInstanceType> : Singleton<TInstanceType>,
        IDisposable

        where TMsgPack : NTraceMsgPack, new()
        where TInstanceType : NTraceBase<TMsgPack, TInstanceType>, new()

    {
        /// <summary>
        /// Static fields of a generic type are separate for each closed type, so each tracer type
        /// has its own RootPath and TraceSettings. An unset RootPath becomes the application base
        /// directory in Configure.
        /// </summary>
        public static string RootPath = string.Empty;
        /// <summary>
        /// When this is null, Configure adds no file listener and leaves the level unchanged.
        /// </summary>
        public static NTraceSettings TraceSettings = null;
        /// <summary>
        /// Size limit in megabytes passed to each new file writer; it is read from the settings
        /// only when file logging is enabled.
        /// </summary>
        private int _maxFileSize;
        /// <summary>
        /// Number of newest log files that DeleteOldFiles keeps.
        /// </summary>
        private int _maxFileCount;
        /// <summary>
        /// Until configuration, only levels that compare at or below Fatal pass the IsXxxEnabled
        /// checks.
        /// </summary>
        private LanroVio.VeldaTia.Enums.LogLevel _tLevel = LanroVio.VeldaTia.Enums.LogLevel.Fatal;
        /// <summary>
        /// Template path whose directory, name and extension shape every timestamped log file.
        /// </summary>
        private string _fileLogPath = "";


        /*-------- Private methods that deals with configuration has been started --------*/
        private void RefreshListeners()
        {
            // Callers of this method enter one at a time under this lock. ToList copies the
            // matches first, so removing and adding listeners inside ForEach does not disturb the
            // query.
            lock (Trace.Listeners)
                Trace.Listeners.OfType<NTraceFileWriter<TMsgPack>>()
                    .Where(l => l.RequiresRecreate())
                    .ToList()
                    .ForEach(lst =>
                    {
                        // The full writer is closed and dropped, and a writer on a freshly named
                        // file takes its place. Old files are then pruned, so the new file counts
                        // toward the limit.
                        lst.Close();
                        Trace.Listeners.Remove(lst);
                        Trace.Listeners.Add(GetNewTraceFileWriter());
                        DeleteOldFiles();
                    });
        }

        private void DeleteOldFiles()
        {
            string fileDir = Path.GetDirectoryName(_fileLogPath);
            string fileName = Path.GetFileNameWithoutExtension(_fileLogPath);
            string fileExtension = Path.GetExtension(_fileLogPath);

            if (Directory.Exists(fileDir))
            {
                // The wildcard matches every rotated file, for example log*.txt for Logs\log.txt.
                // The EndsWith filter below drops names that the wildcard also matches with a
                // longer extension.
                var fileEntries = Directory.GetFiles(fileDir, string.Concat(fileName, "*",fileExtension), SearchOption.TopDirectoryOnly);

                /* Take only file */
                var files = fileEntries.Where(f => f.EndsWith(fileExtension))

                    .OrderByDescending(f => f,StringComparer.InvariantCultureIgnoreCase)
                    .ToArray();

                // File names carry a yyyyMMdd_HHmmss stamp after the shared prefix, so the
                // descending sort puts the newest first and the indices from _maxFileCount on are
                // the oldest. With a limit of 10 and 13 files, indices 10 to 12 are deleted. A
                // file that cannot be deleted is skipped.
                for (int i = _maxFileCount; i < files.Length; i++)
                    try
                    {
                        File.Delete(files[i]);
                    }catch(Exception ex) { }

            }

        }

        private NTraceFileWriter<TMsgPack> GetNewTraceFileWriter()
        {
            string fileExtension = Path.GetExtension(_fileLogPath);
            string fileDir = Path.GetDirectoryName(_fileLogPath);
            string fileName = Path.GetFileNameWithoutExtension(_fileLogPath);
            try
            {
                // Creation failures are ignored here, and the check below turns a still-missing
                // directory into one descriptive exception. An empty directory, which comes from a
                // path with no folder part, skips that check, and the file is created in the
                // current directory.
                if (!Directory.Exists(fileDir)) Directory.CreateDirectory(fileDir);
            }catch { }
            if ((fileDir.Assigned()) && (!Directory.Exists(fileDir)))
                throw new Exception(string.Format("Directory '{0}' not found for file based log", fileDir));

            // Each writer gets a new name such as log_<yyyyMMdd_HHmmss>_<process id>.txt, so a
            // rotation and several processes sharing one folder each start their own file.
            var msgWriter = new NTraceFileWriter<TMsgPack>(
                    Path.Combine(fileDir, fileName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss")+"_"+ Process.GetCurrentProcess().Id.ToString()) +
                    fileExtension, this._maxFileSize);

            return msgWriter;
        }

        private void ConfigureFromTraceSettings()
        {
            // The level and auto-flush apply even when file logging is off.
            this._tLevel = NTraceBase<TMsgPack, TInstanceType>.TraceSettings.TraceLevel;
            Trace.AutoFlush = NTraceBase<TMsgPack, TInstanceType>.TraceSettings.AutoFlush;

            if (NTraceBase<TMsgPack, TInstanceType>.TraceSettings.EnableFileLog)
            {
                // Path.Combine returns FileLogPath unchanged when it is rooted, so an absolute
                // setting overrides RootPath.
                _fileLogPath = Path.Combine(NTraceBase<TMsgPack, TInstanceType>.RootPath,NTraceBase<TMsgPack, TInstanceType>.TraceSettings.FileLogPath);
                _maxFileSize = NTraceBase<TMsgPack, TInstanceType>.TraceSettings.FileMaxSize;
                _maxFileCount = NTraceBase<TMsgPack, TInstanceType>.TraceSettings.FileMaxCount;

                // Pruning runs after the add, so the new, still empty file is among the files
                // counted.
                Trace.Listeners.Add(GetNewTraceFileWriter());
                DeleteOldFiles();
            }
        }
        /*-------- Private methods that deals with configuration has been ended --------*/

        private bool _isConfigured = false;
        /// <summary>
        /// The public parameterless constructor satisfies the new() constraint that Singleton uses
        /// to create the instance.
        /// </summary>
        public NTraceBase() { }

        /// <summary>
        /// With the default forceReconfigure of true, every call rebuilds the setup; passing false
        /// makes repeat calls no-ops once configured.
        /// </summary>
        public void Configure(bool forceReconfigure = true)
        {
            /* Configure coming tracer */
            if (!_isConfigured || forceReconfigure)
            {
                if (NTraceBase<TMsgPack, TInstanceType>.RootPath.NotAssigned())
                {
                    NTraceBase<TMsgPack, TInstanceType>.RootPath = AppDomain.CurrentDomain.BaseDirectory;
                }

                /* Try to remove previous trace-streams */
                if (Trace.Listeners.Assigned())
                {
                    // Only the first file writer of this message-pack type is flushed, closed and
                    // removed before ConfigureFromTraceSettings may add a new one.
                    var fw = Trace.Listeners.OfType<NTraceFileWriter<TMsgPack>>().FirstOrDefault();
                    if (fw.Assigned())
                    {
                        fw.Flush();
                        fw.Close();
                        Trace.Listeners.Remove(fw);
                    }
                }

                /* Configure from trace settings */
                if (NTraceBase<TMsgPack, TInstanceType>.TraceSettings.Assigned())
                    ConfigureFromTraceSettings();

                _isConfigured = true;
            }
        }

        /// <summary>
        /// Every write re-checks file sizes through RefreshListeners, so rotation happens on the
        /// first message after a file reaches its limit. Unindent in finally restores the global
        /// Trace indent level if the write throws.
        /// </summary>
        protected void Add(TMsgPack msgPack,bool doIndent=true)
        {
            try
            {
                RefreshListeners();
                if (doIndent) Trace.Indent();

                // Trace passes the pack object itself to each listener; NTraceCustomWriter formats
                // it, and other listeners receive it as an object.
                Trace.WriteLine(msgPack);
            }
            finally
            {
                if (doIndent) Trace.Unindent();
            }
        }


        /// <summary>
        /// Fills the level, message and exception on a new pack of type TMsgPack, so subclasses get
        /// the same three fields set.
        /// </summary>
        TMsgPack BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel level, Lazy<string> message, Exception error,params object[] otherProps)
        {
            TMsgPack mp = new TMsgPack();
            mp.Level = level;
            mp.Message = message;
            mp.Ex = error;

            return mp;
        }
        
        /* TLogLevel implementation -> Fast-check for error and etc. */
        public void Fatal(string message, bool doIndent = false) { Fatal(this.BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel.Fatal, new Lazy<string>(() => message), null), doIndent); }
        /// <summary>
        /// Exception-only overloads use an empty message, so the first written line holds only the
        /// level, time and PID header, and the exception text follows on its own line.
        /// </summary>
        public void Fatal(Exception e, bool doIndent = false) { Fatal(this.BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel.Fatal, new Lazy<string>(() => string.Empty), e), doIndent); }
        public void Fatal(string message, Exception e, bool doIndent = false) { Fatal(this.BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel.Fatal, new Lazy<string>(() => message), e), doIndent); }
        public void Fatal(Lazy<string> message, Exception e, bool doIndent = false) { Fatal(this.BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel.Fatal, message, e), doIndent); }
        /// <summary>
        /// Every Fatal overload ends here. The level check runs before Add, so the Lazy text of a
        /// disabled message is never evaluated.
        /// </summary>
        public void Fatal(TMsgPack mp, bool doIndent = false) { if (IsFatalEnabled) Add(mp, doIndent); }


        public void Error(string message, bool doIndent = false) { Error(this.BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel.Error, new Lazy<string>(() => message), null), doIndent); }
        public void Error(Exception e, bool doIndent = false) { Error(this.BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel.Error, new Lazy<string>(() => string.Empty), e), doIndent); }
        public void Error(string message, Exception e, bool doIndent = false) { Error(this.BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel.Error, new Lazy<string>(() => message), e), doIndent); }
        /// <summary>
        /// Lazy overloads let callers defer costly formatting until a listener actually writes the
        /// pack.
        /// </summary>
        public void Error(Lazy<string> message, Exception e = null, bool doIndent = false) { Error(this.BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel.Error, message, e), doIndent); }
        public void Error(TMsgPack mp, bool doIndent = false) { if (IsErrorEnabled) Add(mp, doIndent); }

        public void Info(Lazy<string> message, Exception ex, bool doIndent = false) { Info(this.BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel.Info, message, ex), doIndent); }
        public void Info(string message, Exception ex, bool doIndent = false) { Info(new Lazy<string>(() => message), ex, doIndent); }
        public void Info(Lazy<string> message, bool doIndent = false) { Info(this.BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel.Info, message, null), doIndent); }
        public void Info(string message, bool doIndent = false) { Info(new Lazy<string>(() => message), doIndent); }
        public void Info(TMsgPack mp, bool doIndent = false) { if (IsInfoEnabled) Add(mp, doIndent); }

        public void Warn(Lazy<string> message, Exception ex, bool doIndent = false) { Warn(this.BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel.Warning, message, ex), doIndent); }
        public void Warn(string message, Exception ex, bool doIndent = false) { Warn(new Lazy<string>(() => message), ex, doIndent); }
        public void Warn(Lazy<string> message, bool doIndent = false) { Warn(this.BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel.Warning, message, null), doIndent); }
        public void Warn(string message, bool doIndent = false) { Warn(new Lazy<string>(() => message), doIndent); }
        public void Warn(TMsgPack mp, bool doIndent = false) { if (IsWarningEnabled) Add(mp, doIndent); }

        public void Verbose(Lazy<string> message, Exception ex, bool doIndent = false) { Verbose(this.BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel.Verbose, message, ex), doIndent); }
        public void Verbose(string message, Exception ex, bool doIndent = false) { Verbose(new Lazy<string>(() => message), ex, doIndent); }
        public void Verbose(Lazy<string> message, bool doIndent = false) { Verbose(this.BuildMessagePack(LanroVio.VeldaTia.Enums.LogLevel.Verbose, message, null), doIndent); }
        public void Verbose(string message, bool doIndent = false) { Verbose(new Lazy<string>(() => message), doIndent); }
        public void Verbose(TMsgPack mp, bool doIndent = false) { if (IsVerboseEnabled) Add(mp, doIndent); }

        /// <summary>
        /// Each check passes when the configured level compares at or above the named level in
        /// LogLevel order, so one setting enables every level that compares at or below it.
        /// </summary>
        public bool IsFatalEnabled { get { return (this._tLevel >= LanroVio.VeldaTia.Enums.LogLevel.Fatal); } }
        public bool IsErrorEnabled { get { return (this._tLevel >= LanroVio.VeldaTia.Enums.LogLevel.Error); } }
        public bool IsWarningEnabled { get { return (this._tLevel >= LanroVio.VeldaTia.Enums.LogLevel.Warning); } }
        public bool IsInfoEnabled { get { return (this._tLevel >= LanroVio.VeldaTia.Enums.LogLevel.Info); } }
        public bool IsVerboseEnabled { get { return (this._tLevel >= LanroVio.VeldaTia.Enums.LogLevel.Verbose); } }


        /// <summary>
        /// Mirrors the removal step of Configure by flushing, closing and removing the first file
        /// writer. Any error is ignored, and the singleton stays usable for a later Configure.
        /// </summary>
        public void Dispose()
        {
            /* Remove listeners; Unless close existing file stream(s), file streams will be grow up nicely */
            try
            {
                if (Trace.Listeners.Assigned())
                {
                    var fw = Trace.Listeners.OfType<NTraceFileWriter<TMsgPack>>().FirstOrDefault();
                    if (fw.Assigned())
                    {
                        fw.Flush();
                        fw.Close();
                        Trace.Listeners.Remove(fw);
                    }
                }
            }catch (Exception ex) { /* There is nothing to do for now -.- */ }
        }
    }
}
