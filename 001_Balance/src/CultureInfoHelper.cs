/*
 * Provides localized string lookup through LC and turns a culture name such as "en-GB" into a
 * CultureInfo. A static constructor maps each neutral culture to the specific cultures whose
 * Parent equals it. The lookup then matches the input against that map without regard to case,
 * falling back to a child culture or to the current culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class LC // language iteration key
{
    public static string T(string key)
    {
        return Language.Get(key);
    }

    public static string T(string key, params object[] args)
    {
        // The localized text is used as a composite format string, so any braces in it must match
        // the supplied args or string.Format throws.
        return string.Format(Language.Get(key), args);
    }
}

public static class CultureInfoHelper
{
    private static Dictionary<CultureInfo, List<CultureInfo>> specificCulturesWithNeutral;

    static CultureInfoHelper()
    {
        specificCulturesWithNeutral = new Dictionary<CultureInfo, List<CultureInfo>>();
        var neutralCultures = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
        var specificCultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);

        foreach (var nc in neutralCultures)
        {
            List<CultureInfo> temp = new List<CultureInfo>();
            foreach (var sc in specificCultures)
            {
                if (sc.Parent.Equals(nc))
                    temp.Add(sc);
            }
            specificCulturesWithNeutral.Add(nc, temp);
        }
    }
    
    public static CultureInfo GetFirstSpecificCultureForCulture(string name)
    {
        // For "en-GB", firstName is "en" and the en children are searched for one named "en-gb".
        // For plain "en", the first child in list order is returned.
        var lowName = name.ToLowerInvariant();
        var tmpName = lowName.Split('-');
        
        var firstName = tmpName[0];
        var secondName = tmpName.Length > 1 ? tmpName[1] : null;
        
        foreach (var nc in specificCulturesWithNeutral)
        {
            if (nc.Key.Name.ToLowerInvariant() == firstName)
            {
                if (nc.Value.Count == 0)
                {
                    Debug.LogErrorFormat("Neutral culture does not contains any specific cultures: {0}", firstName);
                    // The break skips the remaining neutral cultures, so this case also ends in
                    // the warning and CurrentCulture below.
                    break;
                }

                if (secondName != null)
                {
                    foreach(var sc in nc.Value)
                        if(sc.Name.ToLowerInvariant() == lowName)
                            return sc;
                    Debug.LogWarningFormat("Neutral culture '{0}' does not contains specific culture : {1}, returning first found", firstName, secondName);
                }

                return nc.Value[0];
            }
        }
        Debug.LogWarningFormat("Can't find neutral culture with name: {0}, returning current culture", firstName);
        return CultureInfo.CurrentCulture;
    }
}
