/*
 * Base trace listener that turns every Write and WriteLine overload into WriteLine(object). Plain
 * strings are wrapped in a new message pack, packs are formatted by NTraceUtils and written
 * through the underlying text writer, and anything else is dropped. Because Write is routed to
 * WriteLine, each call ends its own line.
 */
using LanroVio.VeldaTia.Common;
using LanroVio.VeldaTia.Log.Tracing;
using System;
using System.Diagnostics;
using System.IO;

namespace LanroVio.VeldaTia.Log.Tracing
{
    public abstract class NTraceCustomWriter<TMsgPack> : TextWriterTraceListener
        where TMsgPack : NTraceMsgPack, new()
    {
        public NTraceCustomWriter(){}
        public NTraceCustomWriter(Stream stream):base(stream) { }
        public NTraceCustomWriter(TextWriter writer) : base(writer) { }

        public override void Fail(string message)
        {
            base.Fail(message);
        }

        public override void Fail(string message, string detailMessage)
        {
            base.Fail(message, detailMessage);
        }

        /// <summary>
        /// Returns false by default; file writers override it so that NTraceBase can replace them.
        /// </summary>
        public virtual bool RequiresRecreate() { return false; }

        public override void Write(object o)
        {
            this.WriteLine(o);
        }

        public override void Write(string message)
        {
            this.WriteLine(message);
        }

        public override void Write(object o, string category)
        {
            this.WriteLine(o);
        }

        public override void Write(string message, string category)
        {
            // A wrapped string keeps the pack's default level, and the category is discarded.
            this.WriteLine(new TMsgPack() { Message = new Lazy<string>(() => message) });
        }
        public override void WriteLine(string message)
        {
            this.WriteLine(message, string.Empty);
        }
        public override void WriteLine(string message, string category)
        {
            this.WriteLine(new TMsgPack() { Message = new Lazy<string>(() => message) });
        }

        public override void WriteLine(object o, string category)
        {
            this.WriteLine(o);
        }
        public override void WriteLine(object o)
        {
            // Requires an exact type match, so null, other objects and subclasses of TMsgPack are
            // ignored.
            if (o?.GetType() != typeof(TMsgPack)) return;
            var mp = (TMsgPack)o;
            // The plain delegate is the text-writer base method, so formatted lines go to the
            // stream instead of re-entering these overrides.
            NTraceUtils.NTraceWriteLine<TMsgPack>(

                writelineCtgDlg: base.WriteLine,
                writelineDlg: base.WriteLine,

                content: mp);
        }
    }
}
