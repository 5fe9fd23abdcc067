using FullInspector;
using UnityEngine;
using UniLinq;

namespace Balance
{
    /// <summary>
    /// Adds no fields to Quest; it only separates daily quests by type.
    /// </summary>
    public class DailyQuest : Quest
    {
    }
}
