using System.Collections.Generic;
using NetworkProtocol.Server;

namespace NetworkProtocol
{
    public partial class ServerSessionController
    {
        /// <summary>
        /// Puts the client messages the server sent with a sync into the message box, whose
        /// listeners take them from there. A failed sync brings none; it is logged unless quiet.
        /// </summary>
        private void HandleServerMessages(List<MessageToClient> messages, bool syncFailed = false, bool quiet = false)
        {
            if (syncFailed)
            {
                if (!quiet)
                {
                    Log.w("No client messages: the sync failed");
                }
                return;
            }

            if (messages == null || messages.Count == 0)
            {
                return;
            }

            R.messageBox.AddAny(messages);
        }
    }
}
