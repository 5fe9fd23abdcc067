/*
 * Creates the auto test service client once, when the singleton wakes. With an emulated server,
 * the client calls a local emulated implementation. Otherwise it speaks binary Thrift over an
 * "auto_test" transport layered on an HTTP transport to the configured server URL. Each request is
 * logged, and an error is logged before the base transport is reopened.
 */
using NetworkProtocol.Server;
using System.Collections;
using System.Collections.Generic;

using Thrift.Protocol;
using Thrift.Unity.Transport;
using UnityEngine;

namespace NetworkProtocol
{
    public class ServerAutoTestService : SingletonComponent<ServerAutoTestService>
    {
        #region Private fields
        // emulated services, for testing in editor
        private EmulatedAutoTestService emulatedAutoTestService = null;
        /// <summary>
        /// Stays null in emulated mode, which makes ReopenServerTransport do nothing there.
        /// </summary>
        private TWWWClient serverTransport = null;
        #endregion

        #region Public fields
        /**
          * Client interface for auto test service.
          */
        public AutoTestService.ClientIface autoTestService { get; private set; }
        #endregion

        #region MonoBehavious
        protected override void AwakeSingleton()
        {
            CreateServerServices();
        }
        #endregion

        #region Private methods
        /**
         * Create clients depending on runtime settings (connection type, emulator etc.).
         * This method should be called only once.
         */
        private void CreateServerServices()
        {
            if (RuntimeSettings.Instance.IsEmulatedServer)
            {
                emulatedAutoTestService = new EmulatedAutoTestService();

                autoTestService = new AutoTestService.LocalClient(this, emulatedAutoTestService);
            }
            else
            {
                string serverUrl = Singleton<ServerUrlAccessor>.Instance.ServerUrl;

                LogModule<LogModuleConfigs.Global>.i("Use real server: {0}", serverUrl);

                serverTransport = new TWWWClient(this, serverUrl);
                serverTransport.Open();

                // Built on the base transport with "auto_test" as its second argument. The
                // protocol and the client both use this layered transport, not the base one.
                TWWWClient autoTestServerTransport = new TWWWClient(serverTransport, "auto_test");
                TBinaryProtocol autoTestServerProtocol = new TBinaryProtocol(autoTestServerTransport);
                autoTestService = new AutoTestService.Client(autoTestServerProtocol);
                autoTestServerTransport.Open();

                // Only logs that a request is running; the elapsed time and completion flag are
                // ignored.
                serverTransport.WWWExecutingHandler = (elapsedTime, isDone) =>
                {
                    LogModule<LogModuleConfigs.Global>.i("[ServerAutoTestService] request");
                };
                serverTransport.WWWErrorHandler = HandleError;

                // need to avoid first operation work never end.
                ReopenServerTransport();
            }
        }

        /// <summary>
        /// Logs and reopens the base transport, then ends at once without touching shouldRetry.
        /// </summary>
        private IEnumerator HandleError(string errorText, WWW wwwWithError, Ref<bool> shouldRetry)
        {
            LogModule<LogModuleConfigs.Global>.e(errorText);

            ReopenServerTransport();

            yield break;
        }

        private void ReopenServerTransport()
        {
            // need to avoid first operation work never end.
            if (serverTransport != null)
            {
                // Close then Open on the same instance, so the objects layered on it keep their
                // reference.
                serverTransport.Close();
                serverTransport.Open();
            }
        }
        #endregion
    }
}
