/*
 * Provides one lazily created ParameterManager whose constructor loads a ParameterConfig from
 * Unity Resources in two steps. First it reads a text asset that names the current platform. Then
 * it loads the config asset named by the prefix plus that text. The typed getters read raw strings
 * from the loaded config and convert them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MIVEFEN.ProjectPluginParameters
{
    public class ParameterManager
    {
        public const string ResourceConfigPath = "project-plugin-params-config-";
        public const string ResourceCurrentPlatformPath = "project-plugin-params-current";

        private static ParameterManager instance;
        public ParameterConfig currentConfig;

        /// <summary>
        /// LoadConfig returns null when the config asset is missing; the getters then throw
        /// NullReferenceException when they reach currentConfig.
        /// </summary>
        public ParameterManager()
        {
            currentConfig = LoadConfig();
        }

        public static ParameterManager Instance
        {
            get
            {
                EnsureInstance();
                return instance;
            }
        }

        /// <summary>
        /// Creates the manager only when none exists yet, so the Resources load runs once and later
        /// calls reuse the same config.
        /// </summary>
        public static void EnsureInstance()
        {
            if (instance == null)
            {
                instance = new ParameterManager();
            }
        }

        public string Get(string key)
        {
            return currentConfig.Get(key);
        }

        public bool GetBool(string key)
        {
            var strVal = Get(key);
            // Only the exact strings "YES" and "true" count as true; "True" or "1" give false. A
            // missing key throws from Get.
            return strVal == "YES" || strVal == "true";
        }

        public int GetInt(string key)
        {
            string strVal = Get(key);
            int val = 0;
            // The TryParse result is ignored; a failed parse leaves val at 0, so "abc" and "0"
            // both return 0.
            int.TryParse(strVal, out val);

            return val;
        }

        public Dictionary<string, string> GetAll(Predicate<string> predicate)
        {
            return currentConfig.GetAll(predicate);
        }

        private static string GetCurrentPlatformString()
        {
            var file = Resources.Load<TextAsset>(ResourceCurrentPlatformPath);
            string results = string.Empty;
            // The Unity object converts to false when the load failed. The method then returns an
            // empty string, and the config is looked up under the bare prefix.
            if (file)
            {
                results = file.text;
                Resources.UnloadAsset(file);
            }

            return results;
        }

        public static ParameterConfig LoadConfig()
        {
            string platformName = GetCurrentPlatformString();

            // The asset text is used as it is, with no trimming; a platform text of "android"
            // gives "project-plugin-params-config-android".
            TextAsset file = Resources.Load<TextAsset>(ResourceConfigPath + platformName);
            if (!file)
            {
                return null;
            }

            ParameterConfig config = ParameterConfig.FromJson(file.text);
            // The asset is unloaded only after its text has been parsed.
            Resources.UnloadAsset(file);

            return config;
        }

    }
}
