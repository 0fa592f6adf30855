/*
 * Shared defaults for an empty firm number and reference id, plus version strings for two REST
 * services.
 */
using System;

namespace LanroVio.VeldaTia.Enums
{
    public static class Constants
    {
        public const string DefaultEmptyFirmNo = "0";
        public const string DefaultEmptyRefId = "0";


        public static String TigerRestServiceFinalVersion = "v1";
        public static String NetOpenXRestServiceFinalVersion = "v2";
    }
}
