/*
 * Concrete singleton tracer that uses the default message pack type.
 */
using LanroVio.VeldaTia.Log.Tracing;

namespace LanroVio.VeldaTia.Log
{
    public class NTrace : NTraceBase<NTraceMsgPack, NTrace>
    {

        public NTrace()
        {
        }
    }
}
