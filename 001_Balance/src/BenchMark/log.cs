namespace BenchMark
{
    /// <summary>
    /// The benchmark's log, on the global module.
    /// </summary>
    public class log : LogModule<LogModuleConfigs.Global> { }
}
