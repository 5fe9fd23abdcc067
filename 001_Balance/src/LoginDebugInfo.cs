/*
 * Collects the value of each public static property of GameApplication and of Unity's Application,
 * SystemInfo, Input and Screen into a string map keyed "Type.Property". The map is built on the
 * first DebugInfo read and cached in a static field. Later reads return that same snapshot without
 * rebuilding it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;
using UnityEngine;

public static class LoginDebugInfo 
{
    /// <summary>
    /// Null until the first DebugInfo read. It is never reset afterwards.
    /// </summary>
    private static Dictionary<String, String> debugInfo = null;

    public static Dictionary<string, string> DebugInfo
    {
        get
        {
            if (debugInfo == null)
            {
                GenerateDebugInfo();
            }

            return debugInfo;
        }
    }

    private static void GenerateDebugInfo()
    {
        debugInfo = new Dictionary<string, string>();

        AppendStaticPropertiesValues<GameApplication>(ref debugInfo);
        AppendStaticPropertiesValues<Application>(ref debugInfo);
        AppendStaticPropertiesValues<SystemInfo>(ref debugInfo);
        AppendStaticPropertiesValues<Input>(ref debugInfo);
        AppendStaticPropertiesValues<Screen>(ref debugInfo);
    }

    /// <summary>
    /// Properties marked Obsolete are skipped. An array value becomes one entry per element, so a
    /// two-element array in Screen.P gives the keys "Screen.P [0]" and "Screen.P [1]". Any
    /// exception while reading stores "&lt;unknown&gt;" under the plain tag. This includes a null
    /// value failing at GetType.
    /// </summary>
    private static void AppendStaticPropertiesValues<T>(ref Dictionary<String, String> dict) where T : class
    {
        PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Static);
        foreach (var p in properties)
        {
            String tag = string.Format("{0}.{1}", typeof(T).Name, p.Name);
            try
            {
                if (p.IsDefined(typeof(ObsoleteAttribute), false))
                {
                    continue;
                }

                // For a static property the target argument is ignored, so typeof(T) only fills
                // the slot.
                var v = p.GetValue(typeof(T), null);
                if (v.GetType().IsArray)
                {
                    var enumerable = v as IEnumerable;
                    int idx = 0;
                    foreach (var item in enumerable)
                    {
                        dict[string.Format("{0} [{1}]", tag, idx++)] = item.ToString();
                    }
                }
                else
                {
                    dict[tag] = string.Format("{0}", p.GetValue(typeof(T), null));
                }
            }
            catch (Exception)
            {
                dict[tag] = "<unknown>";
            }
        }
    }
}
