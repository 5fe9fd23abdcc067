/*
 * Marker attribute that can be used at most once per field and carries no data.
 */
using NetworkProtocol.Quests;
using System;

namespace Balance
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class StaticQuestConditionsOnlyAttribute : Attribute
    {
    }
}
