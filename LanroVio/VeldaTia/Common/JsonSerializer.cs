/*
 * Thin wrappers over Json.NET that omit null-valued members. Serialize returns an empty string and
 * DeSerialize returns default(T) when Json.NET throws, so callers cannot tell a failure from an
 * empty or null result.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace LanroVio.VeldaTia.Common
{
    public static class JsonSerializer<T>
    {
        public static string Serialize(T obj)
        {
            try
            {
                return JsonConvert.SerializeObject(obj, new JsonSerializerSettings()
                {
                    NullValueHandling = NullValueHandling.Ignore
                });
            }
            catch (Exception err)
            {
            }

            return string.Empty;
        }

        public static T DeSerialize(string json)
        {
            try
            {
                // With NullValueHandling.Ignore, JSON nulls are skipped, so those members keep
                // their constructor values.
                return JsonConvert.DeserializeObject<T>(json, new JsonSerializerSettings
                {
                    NullValueHandling= NullValueHandling.Ignore
                });
            }
            catch (Exception err)
            {
            }

            return default(T);
        }
    }
}
