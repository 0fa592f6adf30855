/*
 * Log severity levels, numbered from Off (0) to Verbose (5).
 */
namespace LanroVio.VeldaTia.Enums
{
    public enum LogLevel
    {
        Off,
        Fatal,
        Error,
        Warning,
        Info,
        Verbose
    }
}
