/*
 * Start window handle whose active state is set directly by its owner.
 */
namespace StartWindows {
    public class ManualStartWindowHandle : IStartWindowHandle {
        public bool Active;

        public bool IsActive() {
            return Active;
        }
    }
}
