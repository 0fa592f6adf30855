using System;
using System.IO;
using System.Reflection;

namespace ZENMETRA.Plugin.LogoPlugins.Models
{
    #region PluginAssemblyInfo

    /// <summary>
    /// Tiger pluginlerine ait assembly model classı. <see cref="ZENMETRA.Plugin.LogoPlugins.Helpers.PluginHelper"/> ile doldurulan plugin cache'inin içeriği burada tutulur.
    /// </summary>
    public class PluginAssemblyInfo
    {
        #region Properties

        public string PluginName { get; set; }
        public string AssemblyFilePath { get; set; }
        public string AssemblyFileName { get; set; }
        public Assembly AssemblyData { get; set; }

        #endregion

        #region Public Functions

        public Assembly Load()
        {
            bool _assemblyFromDisk = false;
            try
            {
                // Fiziksel konumdan varsa yükleme, yoksa zaten yüklenmiş
                if (AssemblyData == null && !string.IsNullOrEmpty(AssemblyFilePath) && File.Exists(AssemblyFilePath))
                {
                    _assemblyFromDisk = true;
                    byte[] _assemblyData = File.ReadAllBytes(AssemblyFilePath);
                    if (_assemblyData != null && _assemblyData.Length > 0)
                    {
                        // assembly referanslanamadığı için load metoduyla yüklemeyi dene
                        AssemblyData = Assembly.Load(_assemblyData);
                    }
                }
            }
            catch (Exception ex)
            {
                if (_assemblyFromDisk)
                {
                    string _exceptionMessageDetail = string.Empty;
                    if (ex != null && !string.IsNullOrEmpty(ex.Message))
                        _exceptionMessageDetail = ex.Message;

                    throw new Exception($"OkumaHatası: {AssemblyFilePath} pathinde dosya bulundu fakat erişim hakkı yok ya da bloklu olmasından dolayı okunamıyor: Hata detayı: {_exceptionMessageDetail}");

                }
            }

            return AssemblyData;
        }

        #endregion
    }
    #endregion PluginAssemblyInfo
}
