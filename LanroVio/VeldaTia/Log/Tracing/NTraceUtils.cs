/*
 * Formatting helpers for the trace listeners. They write a message pack as one line and, when the
 * pack carries an exception, a second line with the exception text. They also flatten exception
 * chains into text.
 */
using LanroVio.VeldaTia.Common;
using System;
using System.Text;

namespace LanroVio.VeldaTia.Log.Tracing
{
    public static class NTraceUtils
    {
        public delegate void BaseWriteLine(string message);
        public delegate void BaseWriteLineCtg(string message, string category);
        public delegate void BaseWriteLineMsgPack(string message, object msgPack);

        /// <summary>
        /// Recurses to the innermost exception first. Without a builder it returns the deepest
        /// non-empty message: for A wrapping B, B's message, or A's if B's is empty. With a builder
        /// it appends Message, Source, TargetSite and StackTrace for each exception, innermost
        /// first, and returns only the builder snapshot taken at the deepest level.
        /// </summary>
        private static string FetchDetailsAndReturnRealMsg(Exception ex, StringBuilder sb = null)
        {
            string realMsg = string.Empty;
            if (ex.InnerException.Assigned()) realMsg = FetchDetailsAndReturnRealMsg(ex.InnerException, sb);
            if (sb.Assigned())
            {
                if (sb.Length > 0) sb.Append(Environment.NewLine);
                sb.AppendLine(Environment.NewLine + "Message: " + ex.Message);
                sb.AppendLine(Environment.NewLine + "Source: " + ex.Source);
                sb.AppendLine(Environment.NewLine + "TargetSite: " + ex.TargetSite);
                sb.AppendLine(Environment.NewLine + "StackTrace: " + ex.StackTrace);
            }

            return (realMsg.Assigned()) ? realMsg : (sb.Assigned() ? sb.ToString() : ex.Message);
        }


        /// <summary>
        /// Uses the category delegate only when the pack supplies a category, and the exception
        /// line goes through the same channel.
        /// </summary>
        public static void NTraceWriteLine<TMsgPack>(BaseWriteLineCtg writelineCtgDlg, BaseWriteLine writelineDlg, TMsgPack content)
            where TMsgPack : NTraceMsgPack
        {
            string category = content.GetCategoryString();

            #region Releasev codes
            {
                if (category.Assigned())
                    writelineCtgDlg(content.ToString(), category);
                else
                    writelineDlg(content.ToString());

                /* if message pack have exception include its message */
                if (content.Ex.Assigned())
                    if (category.Assigned())
                        writelineCtgDlg(NTraceUtils.GetBaseExceptionMessage(content.Ex), category);
                    else
                        writelineDlg(NTraceUtils.GetBaseExceptionMessage(content.Ex));
              }
            #endregion
        }

        /// <summary>
        /// Variant that hands the pack itself to the delegate together with each formatted line.
        /// </summary>
        public static void NTraceWriteLine<TMsgPack>(BaseWriteLineMsgPack writelineDlg,TMsgPack content)
            where TMsgPack : NTraceMsgPack
        {
            string category = content.GetCategoryString();

            {
                writelineDlg(content.ToString(), content);

                /* if message pack have exception include its message */
                if (content.Ex.Assigned())
                    writelineDlg(NTraceUtils.GetBaseExceptionMessage(content.Ex), content);
            }
        }

        /// <summary>
        /// Returns only the innermost message, without stack traces.
        /// </summary>
        public static string GetBaseExceptionMessage(Exception e)
        {
            return FetchDetailsAndReturnRealMsg(e);
        }
        /// <summary>
        /// Ignores the helper's return value and returns the full builder, which holds details of
        /// every exception in the chain.
        /// </summary>
        public static string GetExceptionMessageWithStackTrace(Exception e)
        {
            StringBuilder sb = new StringBuilder();
            FetchDetailsAndReturnRealMsg(e, sb);
            return sb.ToString();
        }
    }
}
