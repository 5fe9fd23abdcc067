/*
 * A single argument-less Process hook for settings processing.
 */
namespace FullInspector {
    public interface fiSettingsProcessor {
        void Process();
    }
}
