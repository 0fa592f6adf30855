/*
 * Plain data classes describing a plugin, its widgets, and each widget's name/type/value settings;
 * only PluginInfo has behaviour, turning its base64 icon text into bytes.
 */
using System;
using System.Collections.Generic;

namespace ZENMETRA.Plugin.LogoPlugins.Models
{
    public class PluginInfo
    {
        public string PluginName { get; set; }
        public string PluginApiKey { get; set; }
        public string PluginDescription { get; set; }
        public int PluginVersion { get; set; }
        public string PluginIconBase64String { get; set; }
        public string OnEvent { get; set; }
        public string ExecuteAction { get; set; }
        public string GetConfig { get; set; }
        public string GetExtension { get; set; }
        /// <summary>
        /// No initializer, so this stays null until set.
        /// </summary>
        public List<PluginWidgetInfo> Widgets { get; set; }

        /// <summary>
        /// Returns null for a null or empty string, and also for text that is not valid base64,
        /// because the format exception is swallowed; callers must handle null.
        /// </summary>
        public byte[] GetIconBinaryData()
        {
            byte[] _iconBinaryData = null;
            try
            {
                if (!string.IsNullOrEmpty(PluginIconBase64String))
                    _iconBinaryData = Convert.FromBase64String(PluginIconBase64String);
            }

            catch (Exception)
            {
            }
            return _iconBinaryData;
        }
    }

    public class PluginWidgetInfo
    {
        public int tag { get; set; }
        public string name { get; set; }
        public string header { get; set; }
        public string description { get; set; }
        public string image { get; set; }
        /// <summary>
        /// Unlike the properties, this is a public field that starts as an empty list, so it is not
        /// null unless reassigned.
        /// </summary>
        public List<PluginWidgetSettings> settings = new List<PluginWidgetSettings>();
    }

    public class PluginWidgetSettings
    {
        public string name { get; set; }
        public string type { get; set; }
        public string value { get; set; }
    }

}
