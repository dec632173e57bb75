/*
 * Holds a flat table of string settings in a dictionary field that LitJson fills from JSON and
 * writes back to JSON. It can return one value by key, a filtered copy of the table, or
 * tab-indented debug text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MIVEFEN.LitJson;

namespace MIVEFEN.ProjectPluginParameters
{
    [Serializable]
    public class ParameterConfig
    {
        public Dictionary<string, string> parameters = new Dictionary<string, string>();

        public string Get(string key)
        {
            // Uses the dictionary indexer, so a key that is not present throws
            // KeyNotFoundException; there is no default value.
            return parameters[key];
        }

        /// <summary>
        /// Builds a new dictionary holding only the keys the predicate accepts; a null predicate
        /// gives an empty result, not every entry.
        /// </summary>
        public Dictionary<string, string> GetAll(Predicate<string> predicate)
        {
            var result = new Dictionary<string, string>();
            if (predicate != null)
            {
                foreach (var parameter in parameters)
                {
                    if (predicate(parameter.Key))
                    {
                        result[parameter.Key] = parameter.Value;
                    }
                }
            }
            return result;
        }

        public void SetParams(Dictionary<string, string> parameters)
        {
            // Keeps the caller's dictionary itself, so later changes the caller makes to it show
            // up here.
            this.parameters = parameters;
        }

        public string GetDebugString()
        {
            var sb = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in parameters)
            {
                // Each entry becomes one line, for example "\tapprater_enabled: true".
                sb.Append("\t").Append(pair.Key).Append(": ").Append(pair.Value).AppendLine();
            }
            return sb.ToString();
        }

        public static ParameterConfig FromJson(string text)
        {
            // LitJson fills the public parameters field from the JSON object of the same name.
            ParameterConfig config = JsonMapper.ToObject<ParameterConfig>(text);
            return config;
        }

        public string ToJson()
        {
            var sb = new StringBuilder();
            var writer = new JsonWriter(sb);
            // Pretty printing only adds line breaks and indentation; the keys and values are the
            // same as without it.
            writer.PrettyPrint = true;
            JsonMapper.ToJson(this, writer);
            return sb.ToString();
        }
    }
}
