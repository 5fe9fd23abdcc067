/*
 * Declares a log module config type named Language, with no members.
 */
using UnityEngine;

namespace LogModuleConfigs
{
    public class Language : LogModuleConfig<Language>{}
}
