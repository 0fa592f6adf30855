/*
 * Log-file listener that opens its file with FileMode.OpenOrCreate and tells NTraceBase when that
 * file has reached its size limit, given in megabytes.
 */
using LanroVio.VeldaTia.Common;
using System;
using System.IO;

namespace LanroVio.VeldaTia.Log.Tracing
{
    public class NTraceFileWriter<TMsgPack> : NTraceCustomWriter<TMsgPack>
                where TMsgPack : NTraceMsgPack, new()
    {
        private int fMaxFileSize = 0;
        private string fFileName = string.Empty;

        public NTraceFileWriter(string filename, int maxFileSize)
            : base(new FileStream(filename, FileMode.OpenOrCreate))
        {
            this.fFileName = filename;
            this.fMaxFileSize = maxFileSize;
        }
        /// <summary>
        /// A limit of 0 disables rotation, because RequiresRecreate then always reports false.
        /// </summary>
        public NTraceFileWriter(string filename):this(filename,0) { }
        
        protected virtual int GetChunkSize()
        {
            // Converts megabytes to bytes, so 10 gives 10485760; the int product fits only for
            // limits up to 2047.
            return (fMaxFileSize * /*MB (1024x1024)*/1048576);
        }
        /// <summary>
        /// Will be invoked when listeners are refreshed.
        /// </summary>
        /// <returns>Return flag that indicates using file size parameter to recreate trace file</returns>
        public override bool RequiresRecreate()
        {
            try
            {
                // FileInfo reads the size on disk, which excludes text not yet flushed. Any I/O
                // error reports false.
                if (File.Exists(this.fFileName) && fMaxFileSize > 0)
                {
                    var fi = new FileInfo(fFileName);
                    var lng = fi.Length;
                    var chunk = GetChunkSize();

                    return lng >= chunk;
                }
            }
            catch (Exception) { }
                return false;
        }
    }
}
