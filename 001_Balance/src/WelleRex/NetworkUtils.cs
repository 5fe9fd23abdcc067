/*
 * Builds analytics logging URLs and answers simple connectivity questions. GetUrlForEvent joins
 * the app id, fixed keys and escaped event fields into a semicolon-separated key:value list. It
 * then appends an MD5 signature derived from the app secret and id. Event is the serializable
 * record it reads, with every field defaulting to an empty value.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;

namespace WelleRex {
    public class NetworkUtils {
        public enum NetworkStatus  { ONLINE, OFFLINE }

        static string BASE_URL = "http://logevent.services.example/";
        static string EVENT_NAME_KEY = "event";
        static string TIMESTAMP_KEY = "timestamp";
        static string SESSION_ID_KEY = "sessionId";
        static string USER_ID_KEY = "userId";
        static string MD5_KEY = "md5";
        static string PLATFORM_KEY = "plfm";
        static public string NETWORK_STATUS_KEY = "networkStatus";

        public static NetworkStatus getNetworkStatus() {
            if (IsNetworkAvailable()) {
               return NetworkStatus.ONLINE;
            }
            return NetworkStatus.OFFLINE;
        }

        public static bool IsNetworkAvailable() {
			if (Application.internetReachability != NetworkReachability.NotReachable) {
				return true;
			} else {
				return false;
			}
        }

        public static string GetIpAddress() {
            // Reports an empty string instead of resolving when no network interface is up.
            if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()) {
                return String.Empty;
            }
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            IPAddress[] ipAddress = host.AddressList;

            if (ipAddress.Length > 0) {
                // Takes the last entry of the host's address list, whichever address family it
                // belongs to.
                return ipAddress[ipAddress.Length-1].ToString();
            }

            return String.Empty;
        }

        public static String GetUrlForEvent(string AppID, string AppSecret, String userId, Event e) {
            string url = BASE_URL;
            url += AppID;
            url += ".log?";
            // Name, user id and session id go through EscapeDataString. The timestamp's digits
            // pass through EscapeUriString unchanged.
            url += EVENT_NAME_KEY+":"+Uri.EscapeDataString(e.name)+";";
            url += PLATFORM_KEY+":"+WelleRexSender.GetPlatformName()+";";
            url += TIMESTAMP_KEY+":"+Uri.EscapeUriString(e.timeStamp.ToString())+";";
            url += USER_ID_KEY+":"+Uri.EscapeDataString(userId)+";";
            url += SESSION_ID_KEY+":"+Uri.EscapeDataString(e.sessionID)+";";
            if (e.parameters != null) {
                foreach (KeyValuePair<string, string> pair in e.parameters) {
                    // Null keys or values are written as the text "null", so they read the same as
                    // a real "null" string.
                    url += Uri.EscapeDataString(pair.Key == null ? "null" : pair.Key) + ":" + Uri.EscapeDataString(pair.Value == null ? "null" : pair.Value) + ";";
                }
            }
            // The signature covers only the secret, app id and ".log", never the event fields.
            // With secret "s" and id "a", every event hashes "s/a.log".
            url += "&" + MD5_KEY + "=" + GetHash(AppSecret + "/" + AppID + ".log");

            return url;
        }

        private static string GetHash(string str) {
            byte[] stringBytes = Encoding.ASCII.GetBytes(str);

            System.Security.Cryptography.MD5 md5Hasher = System.Security.Cryptography.MD5.Create();
            byte[] md5Data = md5Hasher.ComputeHash(stringBytes);

            // A 16-byte digest gives 24 Base64 characters ending in "==", too short for
            // InsertLineBreaks to break. The replacements below make it URL-safe and 22 characters
            // long.
            String hash = Convert.ToBase64String(md5Data, Base64FormattingOptions.InsertLineBreaks);

            string res = hash;
            res = res.Replace("+", "-");
            res = res.Replace("/", "_");
            res = res.Replace("=", String.Empty);
            return res;
        }

        class Log : LogModule<LogModuleConfigs.Statistics> {
        }

    }

    [Serializable]
    public class Event {
        public string name = String.Empty;
        public long timeStamp = 0;
        public Dictionary<string, string> parameters = new Dictionary<string, string>();
        public string sessionID = String.Empty;

        public Event() { }

        public Event(string eventName, long timeStamp, string sessionID, Dictionary<string, string> parameters) {
            this.name = eventName;
            this.timeStamp = timeStamp;
            this.sessionID = sessionID;
            // A null argument keeps the empty dictionary, because ToString reads parameters.Count
            // without a null check.
            if (parameters != null) {
                this.parameters = parameters;
            }
        }

        public override string ToString() {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("name:{0}; ts:{1}; sessionId:{2}", name, timeStamp, sessionID);
            // The params label appears only when parameters exist. Name "start", ts 10, session
            // "x" and {lvl:2} give "name:start; ts:10; sessionId:x; params:lvl:2;".
            if (parameters.Count > 0) {
                sb.Append("; params:");
            }
            foreach (KeyValuePair<string, string> pair in parameters) {
                sb.AppendFormat("{0}:{1};", pair.Key, pair.Value);
            }


            return sb.ToString();
        }
    }
}
