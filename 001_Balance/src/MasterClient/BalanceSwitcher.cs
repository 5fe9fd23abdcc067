/*
 * Keeps every loaded balance, keyed by its version, and chooses which one the sibling
 * BalanceAccessor serves. On awake it loads the built-in balance and makes it current. It then
 * scans the directory from the "balanceDir" argument for *.json files in all subdirectories and
 * adds versions it does not yet hold. SwitchBalance points the accessor at a stored instance and
 * then resets GameBalanceSingletones.Instance.
 */
#region


using System.IO;
using System.Collections.Generic;

#endregion

namespace MasterClient
{
    public class BalanceSwitcher : SingletonComponent<BalanceSwitcher>
    {
        private string balanceDir;
        private Dictionary<string, BalanceInstance> balanceInstances;

        private BalanceAccessor balanceAccessor;

        protected override void AwakeSingleton()
        {
            balanceDir = CommandLine.Get("balanceDir");

            balanceInstances = new Dictionary<string, BalanceInstance>();
            // MasterClientApplication adds BalanceAccessor before this component, so GetComponent
            // can find it here.
            balanceAccessor = GetComponent<BalanceAccessor>();

            // load builtin balance, and initialize singletons
            var builtInBalanceInstance = BalanceLoader.LoadBuiltInBalanceImmediate();
            // The built-in version is stored first, so a file on disk with the same version is
            // skipped by the refresh.
            balanceInstances.Add(builtInBalanceInstance.Version, builtInBalanceInstance);
            balanceAccessor.SetBalanceInstance(builtInBalanceInstance);

            RefreshBalanceFiles();
        }

        public void RefreshBalanceFiles()
        {
            if (string.IsNullOrEmpty(balanceDir))
            {
                Log.w("Balance directory is not set. Can't refresh balance files");
                return;
            }

            Log.i("Refreshing balance files (*.json) at directory: {0}", balanceDir);
            var fileNames = Directory.GetFiles(balanceDir, "*.json", System.IO.SearchOption.AllDirectories);
            foreach (var fileName in fileNames)
            {
                BalanceInstance balanceInstance;
                // A file that fails to load is logged and skipped, so one bad file does not stop
                // the scan.
                if (!BalanceLoader.LoadBalance(new FileInfo(fileName), out balanceInstance))
                {
                    Log.w("Failed to load balance from file, ignoring: {0}", fileName);
                    continue;
                }
                // The first balance seen for a version wins: a later file with a known version is
                // ignored rather than replacing it, also on repeated refreshes.
                if (balanceInstances.ContainsKey(balanceInstance.Version))
                {
                    // version already loaded
                    continue;
                }
                Log.i("Found new balance with version: {0}, adding it.", balanceInstance.Version);
                balanceInstances.Add(balanceInstance.Version, balanceInstance);
            }
        }

        public bool SwitchBalance(string balanceVersion)
        {
            // An unknown version leaves the current balance untouched and returns false.
            if (!balanceInstances.ContainsKey(balanceVersion))
            {
                Log.e("Can't find balance with version: {0}", balanceVersion);
                return false;
            }
            balanceAccessor.SetBalanceInstance(balanceInstances[balanceVersion]);
            // Reset runs only after the accessor already points at the new instance.
            GameBalanceSingletones.Instance.Reset();
            return true;
        }
        #region Logging
        class Log : LogModule<LogModuleConfigs.MasterClient> { }
        #endregion
    }
}
