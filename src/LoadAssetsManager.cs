/*
 * Caches asset bundles by file name: the first request loads the file from
 * Application.persistentDataPath, and later ones return that same bundle object.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace BundleHotFix
{
    /// <summary>
    /// Loads each asset bundle file from Application.persistentDataPath once and keeps it.
    /// </summary>
    public class LoadAssetsManager : SingletonBase<LoadAssetsManager>
    {
        private Dictionary<string, AssetBundle> bundleDic = new Dictionary<string, AssetBundle>();

        public AssetBundle GetAssetBundleByName(string bundleName)
        {
            // Loading only on a miss matters, as Unity refuses a second load of a bundle that is
            // still loaded.
            if (!bundleDic.ContainsKey(bundleName))
            {
                bundleDic.Add(bundleName, AssetBundle.LoadFromFile(Path.Combine(Application.persistentDataPath, bundleName)));
            }
            return bundleDic[bundleName];
        }
    }
}
