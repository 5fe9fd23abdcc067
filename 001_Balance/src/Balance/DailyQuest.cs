/*
 * A quest subtype that adds no fields or behaviour of its own.
 */
using FullInspector;
using UnityEngine;
using System.Linq;

namespace Balance
{
    public class DailyQuest : Quest
    {
    }
}
