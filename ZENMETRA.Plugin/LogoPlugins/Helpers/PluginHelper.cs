/*
 * Finds assemblies that the runtime cannot locate for a plugin hosted in Tiger, and builds small
 * strings used when talking to Tiger. InitializeLogoPluginAssemblyResolver hooks the resolver onto
 * the current AppDomain and fills a static list of PluginAssemblyInfo entries from the plugin's
 * folder next to the executing assembly and under a Plugins.sxs subfolder. On each resolve
 * request, the resolver first tries a same-named DLL beside the executing assembly, if the
 * executing assembly's manifest references that name. It then falls back to the cached list.
 * Loaded assemblies are kept in static caches, so later requests get the same Assembly instance
 * instead of loading the bytes again.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ZENMETRA.Plugin.LogoPlugins.Models;
using System.Collections.Generic;

namespace ZENMETRA.Plugin.LogoPlugins.Helpers
{
    /// <summary>
    /// Tiger ile etkileşimde kullanılan helper classı
    /// </summary>
    public static class PluginHelper
    {

        /// <summary>
        /// The handler is attached before the cache is filled. Calling this again does not
        /// duplicate cache entries, because paths already cached are skipped when scanning.
        /// </summary>
        public static void InitializeLogoPluginAssemblyResolver(string callingPluginFolderName)
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(LogoPluginAssemblyResolver);
            FillPluginAssemblyCache(callingPluginFolderName);
        }

        #region AssemblyResolver ve Cache

        /// <summary>
        /// Null until the first fill, either here or lazily from the resolver. It holds one entry
        /// per DLL path found, tagged with the folder name that was being scanned.
        /// </summary>
        private static List<PluginAssemblyInfo> _tigerPluginsAssemblyCache;
        /// <summary>
        /// Keyed by full DLL path, so a referenced assembly is read and loaded from bytes at most
        /// once per path.
        /// </summary>
        private static Dictionary<string, Assembly> _referencedAssemblyCache = new Dictionary<string, Assembly>();
        #endregion

        #region Public Functions
        /// <summary>
        /// The runtime passes the requested display name, and returning null leaves the request
        /// unresolved. Only the simple name is compared with file names, so version and culture are
        /// ignored.
        /// </summary>
        public static Assembly LogoPluginAssemblyResolver(object sender, ResolveEventArgs args)
        {
            Assembly _targetAssembly = null;
            int _commaIndex = args.Name.IndexOf(",");
            string _targetAssemblyNameToFind = _commaIndex >= 0 ? args.Name.Substring(0, _commaIndex) : args.Name;
            // The executing assembly's own name serves as the plugin name in the cache lookup.
            // Entries scanned under a different folder name therefore match only in the second,
            // all-plugins pass.
            string _pluginName = Assembly.GetExecutingAssembly().GetName().Name;
            // Öncelikle assembly manifestinde ara. Assembly nuget package üzerinden eklenmiş ise veya aynı dizinde mevcutsa oradan yüklenecektir.
            _targetAssembly = GetAssemblyFromExecutingAssemblyReferencedAssemblies(_targetAssemblyNameToFind);

            if (_targetAssembly == null)
            {
                // Alınamadıysa plugin cachinden okumayı dene
                // Öncelikle assemblyde pluginin adına göre arayacak ve bulunamıyorsa pluginleri tarayacak
                _targetAssembly = GetAssemblyFromAssemblyCache(_targetAssemblyNameToFind, _pluginName);
            }
            return _targetAssembly;
        }

        public static string GetPluginHandle(string handleId)
        {
            // For example, "42" gives "{handle:42}"; a null id gives "{handle:}" because
            // concatenation treats null as empty.
            return "{handle:" + handleId + "}";
        }

        public static string GetRequestParentTag()
        {
            return "parent";
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// The DLL path is built from the executing assembly's directory plus the name plus ".dll",
        /// not from wherever the reference actually lives. Any exception, such as a missing file,
        /// yields null so the resolver moves on to the cache.
        /// </summary>
        private static Assembly GetAssemblyFromExecutingAssemblyReferencedAssemblies(string targetAssemblyName)
        {
            Assembly _assemblyToLoad = null;
            try
            {
                string _targetAssemblyFullPath = string.Empty;
                Assembly _sourceAssembly = Assembly.GetExecutingAssembly();
                AssemblyName[] _assemblyReferences = _sourceAssembly.GetReferencedAssemblies();
                if (_assemblyReferences.Any())
                {
                    string assemblyLocation = _sourceAssembly.Location;
                    foreach (var assemblyReference in _assemblyReferences)
                    {
                        if (assemblyReference.Name == targetAssemblyName)
                        {
                            _targetAssemblyFullPath = Path.GetDirectoryName(assemblyLocation) + "\\" + targetAssemblyName + ".dll";
                            break;
                        }
                    }
                }

                // Daha önce yüklendiyse aynı assembly'i döndür, yeniden yükleme
                if (!string.IsNullOrEmpty(_targetAssemblyFullPath) && !_referencedAssemblyCache.TryGetValue(_targetAssemblyFullPath, out _assemblyToLoad))
                {
                    // Reached only for a path not yet cached; if the file is absent this throws
                    // and the catch turns the result into null.
                    byte[] _assemblyData = File.ReadAllBytes(_targetAssemblyFullPath);
                    if (_assemblyData != null && _assemblyData.Length > 0)
                    {
                        // assembly referanslanamadığı için load metoduyla yüklemeyi dene
                        _assemblyToLoad = Assembly.Load(_assemblyData);
                        // An assembly loaded from a byte array has no file location, so caching it
                        // by path is what makes later resolves return this same instance.
                        _referencedAssemblyCache[_targetAssemblyFullPath] = _assemblyToLoad;
                    }
                }


            }
            catch (Exception)
            {
                _assemblyToLoad = null;
            }
            return _assemblyToLoad;
        }
        /// <summary>
        /// Loading goes through PluginAssemblyInfo.Load, which reads the bytes on first use and
        /// keeps the Assembly on the entry for reuse.
        /// </summary>
        private static Assembly GetAssemblyFromAssemblyCache(string targetAssemblyName, string pluginName)
        {
            Assembly _targetAssembly = null;
            try
            {
                // Cache doldurulmamışsa sadece ilgili plugini doldur
                if (_tigerPluginsAssemblyCache == null)
                    FillPluginAssemblyCache(pluginName);

                if (_tigerPluginsAssemblyCache != null && _tigerPluginsAssemblyCache.Any())
                {
                    // Öncelikle ismine göre ara
                    var _match = _tigerPluginsAssemblyCache.FirstOrDefault(f =>
                       f.AssemblyFileName == targetAssemblyName &&
                       f.PluginName == pluginName
                       );

                    if (_match != null)
                    {
                        _targetAssembly = _match.Load();
                    }

                    // Plugin ismi ile alınamadıysa cache'deki tüm pluginleri dolaşarak bul
                    if (_targetAssembly == null)
                    {
                        // Entries are tried in the order they were cached, and the first one that
                        // loads wins.
                        var _assemblyFiles = _tigerPluginsAssemblyCache.Where(f => f.AssemblyFileName == targetAssemblyName).ToList();
                        if (_assemblyFiles.Any())
                        {
                            foreach (var assemblyFile in _assemblyFiles)
                            {
                                _targetAssembly = assemblyFile.Load();
                                if (_targetAssembly != null)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Load throws a message starting with "OkumaHatası" when a file exists but cannot
                // be read; only that error escapes the resolver, and any other error gives null.
                if (ex != null && !string.IsNullOrEmpty(ex.Message) && ex.Message.StartsWith("OkumaHatası"))
                {
                    throw ex;
                }
                _targetAssembly = null;
            }
            return _targetAssembly;
        }
        /// <summary>
        /// With startup directory D and name X, this scans D\X and also D\Plugins.sxs\X, unless D
        /// already contains "Plugins.sxs". A null or empty name leaves an empty but non-null list,
        /// so the lazy fill is not retried.
        /// </summary>
        private static void FillPluginAssemblyCache(string pluginName)
        {
            string _tigerStartupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (_tigerPluginsAssemblyCache == null)
                _tigerPluginsAssemblyCache = new List<PluginAssemblyInfo>();

            // İlk olarak pluginin kendi içindeki assemblyleri tara
            if (!string.IsNullOrEmpty(pluginName))
            {
                CacheDirectoryAssemblies(Path.Combine(_tigerStartupPath, pluginName), pluginName);
                if (!_tigerStartupPath.Contains("Plugins.sxs"))
                {
                    _tigerStartupPath = Path.Combine(_tigerStartupPath, "Plugins.sxs");
                    CacheDirectoryAssemblies(Path.Combine(_tigerStartupPath, pluginName), pluginName);
                }

            }
        }
        /// <summary>
        /// Subfolders are searched recursively and a missing folder is skipped. Only paths and
        /// names are stored here; no bytes are read until Load is called.
        /// </summary>
        private static void CacheDirectoryAssemblies(string searchPath, string pluginName)
        {
            // Plugins dizini/Plugins.sxs altındaki tüm dll'leri tara
            if (Directory.Exists(searchPath))
            {
                var _dllFiles = Directory.GetFiles(searchPath, "*.dll", SearchOption.AllDirectories);
                foreach (var dllFile in _dllFiles)
                {
                    // A path already cached keeps its first plugin name, so scan order decides
                    // which plugin an entry belongs to.
                    if (!_tigerPluginsAssemblyCache.Any(f => f.AssemblyFilePath == dllFile))
                    {
                        // Dll data
                        PluginAssemblyInfo _pluginAssembly = new PluginAssemblyInfo()
                        {
                            AssemblyFilePath = dllFile,
                            PluginName = pluginName,
                            AssemblyFileName = Path.GetFileNameWithoutExtension(dllFile)
                        };

                        _tigerPluginsAssemblyCache.Add(_pluginAssembly);
                    }
                }
            }
        }
        #endregion Private Functions

    }
}
