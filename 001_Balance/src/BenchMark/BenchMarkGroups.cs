/*
 * Holds a list of benchmark groups as an editable asset.
 */
using FullInspector;
using UnityEngine;
using System.Collections.Generic;

namespace BenchMark
{
    public class BenchMarkGroups : BaseScriptableObject
    {
        public List<BenchmarkGroup> groups;
    }
}
