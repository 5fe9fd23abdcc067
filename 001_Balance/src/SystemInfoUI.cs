/*
 * Builds a text dump of a type's public static properties through reflection: a header with the
 * type's full name, then one line per property.
 */
using System;
using System.Text;
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class SystemInfoUI : MonoBehaviour
{
    [SerializeField]
    protected Text systemInfoText;

    private StringBuilder AppendStaticPropertiesValues<T>(StringBuilder sb) where T : class
    {
        sb.AppendFormat("- {0} -", typeof(T).FullName);
        sb.AppendLine();

        PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Static | BindingFlags.Public);
        foreach (PropertyInfo prop in properties)
        {
            try
            {
                // Obsolete properties are skipped and produce no line at all.
                if (prop.IsDefined(typeof(ObsoleteAttribute), false))
                    continue;

                object propValue = prop.GetValue(typeof(T), null);
                // A null value throws here, and like any other getter failure it is caught below,
                // so only that property is reported as "Failed to get".
                if (propValue.GetType().IsArray)
                {
                    IEnumerable array = propValue as IEnumerable;

                    int i = 0;
                    // All elements of an array go on one line, each tagged with its index, because
                    // the line break comes only after the loop.
                    foreach (object tmp in array)
                    {
                        sb.AppendFormat("{0} [{1}]: {2}", prop.Name, i++, tmp.ToString());
                    }
                }
                else
                {
                    sb.AppendFormat("{0}: {1}", prop.Name, prop.GetValue(typeof(T), null));
                }
            }
            catch (Exception)
            {
                sb.AppendFormat("Failed to get: {0}", prop.Name);
            }

            sb.AppendLine();
        }

        return sb;
    }
}
