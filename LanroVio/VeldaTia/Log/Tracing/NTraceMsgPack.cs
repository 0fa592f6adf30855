/*
 * Holds one trace entry: a level, a lazily built message and an optional exception. ToString
 * renders it as "[Level] dd-MM-yyyy HH:mm:ss.fff PID<id> <message>", with the time taken when the
 * pack is formatted, not when it is built.
 */
using LanroVio.VeldaTia.Common;
using System;
using System.Diagnostics;

namespace LanroVio.VeldaTia.Log.Tracing
{
    public class NTraceMsgPack
    {
        public Lazy<string> Message;
        public Exception Ex;

        private static object procIDLocker = new object();
        private static int? _currentProcessID = null;
        /// <summary>
        /// Double-checked locking reads the process id once per process and reuses it afterwards.
        /// </summary>
        private static int GetCurrentProcessID()
        {
            if (_currentProcessID.NotAssigned())
            {
                lock (procIDLocker)
                {
                    if (_currentProcessID.NotAssigned())
                        _currentProcessID = Process.GetCurrentProcess().Id;
                }
            }

            return (_currentProcessID.Value);
        }

        public LanroVio.VeldaTia.Enums.LogLevel Level = LanroVio.VeldaTia.Enums.LogLevel.Info;

        /// <summary>
        /// Returns an empty category by default, which sends writers down the uncategorized path in
        /// NTraceUtils.
        /// </summary>
        public virtual string GetCategoryString()
        {
            return string.Empty;
        }
        public virtual string GetValue()
        {
            // A null Message yields empty text; otherwise the Lazy runs here on first use.
            return (Message.Assigned() ? Message.Value : string.Empty);
        }

        public override string ToString()
        {
            return string.Format("[{0}] {1} PID{2} {3}",
                Level.ToString(),
                DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss.fff"),
                GetCurrentProcessID(),
                GetValue()
                );
        }
    }
}
