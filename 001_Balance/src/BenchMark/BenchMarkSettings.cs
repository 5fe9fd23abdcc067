/*
 * Settings asset naming the benchmark groups, profile URL, server-load skip switch and report
 * address.
 */
using UnityEngine;
using BenchMark;

namespace BenchMark
{
    public class BenchMarkSettings : SingletonScriptableObject<BenchMarkSettings>
    {
        public BenchMarkGroups groups;
        public string urlBenchMarkProfile;
        public bool skipServerLoad;
        public string mail;
    }
}
