/*
 * Time endpoint that reports the device's current UTC time as a Unix timestamp; startSession also
 * calls the static form.
 */
using System;
using NetworkProtocol.Server;

namespace NetworkProtocol
{
	public class EmulatedTimeService : TimeService.Iface
	{
		public EmulatedTimeService ()
		{
		}

		#region TimeService.Iface implementation

		public ServerTime getTime ()
		{
			return GetTime ();
		}

		#endregion

		public static ServerTime GetTime()
		{
			return new ServerTime {
				Timestamp = System.DateTime.UtcNow.ToUnixTimestamp(),
			};
		}
	}
}
