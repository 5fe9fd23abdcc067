/*
 * Long-polls a push stream for announcements and hands them to callbacks registered per channel
 * and announcement type. Subscribers add entries to a dictionary keyed by channel name.
 * PollRoutine, started by SetupAndStart, builds one poll URL from all subscribed channels and
 * sends conditional requests using the previous response's Last-Modified and ETag values. It
 * passes each 200 response body to ParseAndCallSubscribedDelegates, which parses one Thrift JSON
 * Announcement per line and invokes each matching callback, logging parse and callback errors
 * without stopping the batch. The dictionary is created in AwakeSingleton, which must run before
 * any Subscribe call.
 */
using System.Text;
using Thrift.Protocol;
using Thrift.Transport;

namespace NetworkProtocol
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class AnnouncementController : SingletonComponent<AnnouncementController>
    {
        /// <summary>
        /// Declared as flags so options can be combined bitwise; dispatch tests DropAllButLast with
        /// a mask.
        /// </summary>
        [Flags]
        public enum SubscribeOptions
        {
            None = 0,
            DropAllButLast = 1 << 0,
        }

        private class Log : LogModule<LogModuleConfigs.Announcement> { }

        /// <summary>
        /// Callback storage.
        /// </summary>
        private class SubscribedDelegate
        {
            /// <summary>
            /// Type the callback was registered for; dispatch compares it with each announcement's
            /// AnnouncementType.
            /// </summary>
            public Type announcementType;
            /// <summary>
            /// True for Action&lt;T&gt; callbacks, which get only the payload; false for callbacks
            /// that also receive the Announcement wrapper.
            /// </summary>
            public bool simpleDelegate;
            public Delegate @delegate;
            public SubscribeOptions options;

            /// <summary>
            /// DynamicInvoke resolves the call at run time, so the arguments passed must match the
            /// stored delegate's form as recorded in simpleDelegate.
            /// </summary>
            public void Invoke(NetworkProtocol.Server.Announcement announcement)
            {
                if (simpleDelegate)
                    @delegate.DynamicInvoke(announcement.announcement);
                else
                    @delegate.DynamicInvoke(announcement, announcement.announcement);
            }
        }

        private string url;
        private string channelsPrefix;
        /// <summary>
        /// Maps each channel name to its callbacks. Lists emptied by Unsubscribe stay in the
        /// dictionary, so their channels stay in the poll URL.
        /// </summary>
        private Dictionary<string, List<SubscribedDelegate>> subscribedChannelsDelegates;


        protected override void AwakeSingleton()
        {
            subscribedChannelsDelegates = new Dictionary<string, List<SubscribedDelegate>>();
        }

        public void SetupAndStart(NetworkProtocol.Server.PushStreamInfo pushStreamInfo)
        {
            url = pushStreamInfo.Url;
            // A null prefix becomes empty, so channel names are appended unchanged when the URL is
            // built.
            channelsPrefix = pushStreamInfo.ChannelsPrefix ?? string.Empty;
            // The coroutine runs on this component and waits frame by frame until the dictionary
            // holds at least one channel.
            StartCoroutine(PollRoutine());
        }

        /// <summary>
        /// Subscribes to announcements of the type T.
        /// Subscribing the same delegate to the same channel again replaces its earlier subscription.
        /// </summary>
        /// <param name="options">Optional. Parameters to perform additional actions with incoming announcements.
        /// DropAllButLast - drop all announcements except latest from each batch of announcements polled. </param>
        public void Subscribe<T>(string channelName, Action<T> onAnnouncement, SubscribeOptions options = SubscribeOptions.None)
            where T : TBase, NetworkProtocol.Server.IAnnouncement
        {
            // Removing first keeps one entry per delegate and channel, so registering again
            // replaces the type and options rather than adding a second call.
            Unsubscribe(onAnnouncement, channelName);
            SubscribeImpl<T>(channelName, true, onAnnouncement, options);
        }

        /// <summary>
        /// Subscribes to announcements of the type T while providing Announcement instance to caller.
        /// Subscribing the same delegate to the same channel again replaces its earlier subscription.
        /// </summary>
        /// <param name="options">Optional. Parameters to perform additional actions with incoming announcements.
        /// DropAllButLast - drop all announcements except latest from each batch of announcements polled. </param>
        public void Subscribe<T>(string channelName, Action<NetworkProtocol.Server.Announcement, T> onAnnouncement, SubscribeOptions options = SubscribeOptions.None)
            where T : TBase, NetworkProtocol.Server.IAnnouncement
        {
            Unsubscribe(onAnnouncement, channelName);
            SubscribeImpl<T>(channelName, false, onAnnouncement, options);
        }

        private void SubscribeImpl<T>(string channelName, bool simpleDelegate, Delegate onAnnouncement, SubscribeOptions options)
        where T : TBase, NetworkProtocol.Server.IAnnouncement
        {
            List<SubscribedDelegate> delegates;
            // The first subscriber on a channel creates its list, which adds a key and so a new
            // channel to the next poll URL.
            if (!subscribedChannelsDelegates.TryGetValue(channelName, out delegates))
            {
                delegates = new List<SubscribedDelegate>();
                subscribedChannelsDelegates.Add(channelName, delegates);
            }

            delegates.Add(new SubscribedDelegate
            {
                announcementType = typeof(T),
                simpleDelegate = simpleDelegate,
                @delegate = onAnnouncement,
                options = options,
            });
        }

        /// <summary>
        /// A null channelName removes the delegate from every channel.
        /// </summary>
        public void Unsubscribe<T>(Action<T> onAnnouncement, string channelName = null)
            where T : TBase, NetworkProtocol.Server.IAnnouncement
        {
            UnsubscribeImpl<T>(true, onAnnouncement, channelName);
        }

        public void Unsubscribe<T>(Action<NetworkProtocol.Server.Announcement, T> onAnnouncement, string channelName = null)
            where T : TBase, NetworkProtocol.Server.IAnnouncement
        {
            UnsubscribeImpl<T>(false, onAnnouncement, channelName);
        }

        private void UnsubscribeImpl<T>(bool simpleDelegate, Delegate onAnnouncement, string channelName)
            where T : TBase, NetworkProtocol.Server.IAnnouncement
        {
            foreach (var subscribedChannelItem in subscribedChannelsDelegates)
            {
                if (channelName != null && subscribedChannelItem.Key != channelName)
                    continue;

                // Delegate equality compares target and method; also matching simpleDelegate keeps
                // the one-argument and two-argument forms apart.
                subscribedChannelItem.Value.RemoveAll(sd => sd.simpleDelegate == simpleDelegate && sd.@delegate == onAnnouncement);
            }
        }

        private void ParseAndCallSubscribedDelegates(string response)
        {
            var responseAnnouncements = new List<NetworkProtocol.Server.Announcement>();

            // individual message parse
            {
                // ReSharper disable once ConvertToConstant.Local
                var stringSplitOptions = StringSplitOptions.RemoveEmptyEntries;
                // Each line of the response is one JSON-encoded announcement; all three
                // line-ending styles are accepted and blank lines are dropped.
                var separators = new[] { "\r\n", "\r", "\n" };
                var announcements = response.Split(separators, stringSplitOptions);

                foreach (var logutput in announcements)
                {
                    try
                    {
                        using (var ms = new System.IO.MemoryStream(logutput.ToUtf8Bytes()))
                        {
                            // Reads the line through a stream transport with the Thrift JSON
                            // protocol; the second argument is the output stream, which reading
                            // does not use.
                            TTransport tr = new TStreamTransport(ms, null);
                            TProtocol pr = new TJSONProtocol(tr);
                            var announcement = new NetworkProtocol.Server.Announcement();
                            announcement.Read(pr);

                            // NOTE: Trying to deserialize message which is not announcement
                            if (announcement.AnnouncementType == null)
                            {
                                Log.e("Failed to get valid announcement type for announcement: {0}", logutput);
                                continue;
                            }

                            responseAnnouncements.Add(announcement);
                        }
                    }
                    catch (Exception e)
                    {
                        // A malformed line is logged and skipped, so the rest of the batch is
                        // still delivered.
                        Log.e("Failed to parse announcement response part: {0}. Exception: {1}", logutput, e);
                    }
                }
            }

            // Delegates are called over copies of the dictionary and lists, so subscribing
            // or unsubscribing from inside a callback takes effect from the next batch.
            foreach (var channelDelegatesItem in new List<KeyValuePair<string, List<SubscribedDelegate>>>(subscribedChannelsDelegates))
            {
                var channel = channelDelegatesItem.Key;
                var subscribedDelegates = new List<SubscribedDelegate>(channelDelegatesItem.Value);
                foreach (var subscribedDelegate in subscribedDelegates)
                {
                    // An announcement matches when both its channel and its announcement type
                    // equal this subscription's.
                    Predicate<NetworkProtocol.Server.Announcement> match =
                        a => a.Channel == channel && a.AnnouncementType.Equals(subscribedDelegate.announcementType);

                    // With DropAllButLast, a batch holding three matching announcements calls the
                    // callback once, with the third; otherwise it is called three times in arrival
                    // order.
                    if ((subscribedDelegate.options & SubscribeOptions.DropAllButLast) != 0)
                    {
                        // take last one from all batch and invoke callback
                        var announcement = responseAnnouncements.FindLast(match);
                        if (announcement != null)
                        {
                            // Each callback's exception is caught and logged, so other
                            // announcements and subscribers still run.
                            try
                            {
                                subscribedDelegate.Invoke(announcement);
                            }
                            catch (Exception e)
                            {
                                Log.e("Announcement callback failed on channel {0}. Exception: {1}", channel, e);
                            }
                        }
                    }
                    else
                    {
                        var announcements = responseAnnouncements.FindAll(match);
                        foreach (var announcement in announcements)
                        {
                            try
                            {
                                subscribedDelegate.Invoke(announcement);
                            }
                            catch (Exception e)
                            {
                                Log.e("Announcement callback failed on channel {0}. Exception: {1}", channel, e);
                            }
                        }
                    }
                }
            }
        }

        private IEnumerator PollRoutine()
        {
            // Channel list the current pollUrl was built from; it is compared with the dictionary
            // to notice new channels.
            var subscribedChannels = new List<string>();
            string pollUrl = null;

            // The header dictionary is reused across requests, so a value set once keeps being
            // sent until it is overwritten.
            Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
            string pollLastModified = null;
            string pollLastItemTag = null;

            while (true)
            {
                if (subscribedChannelsDelegates.Keys.Count == 0)
                {
                    // no channels to subscribe to, wait until channels are subscribed
                    yield return null;
                    continue;
                }

                // Only the number of keys is compared, so a change is noticed when a channel is
                // added.
                if (subscribedChannels.Count != subscribedChannelsDelegates.Keys.Count)
                {
                    // changed announcement channels, construct new url
                    subscribedChannels.Clear();
                    subscribedChannels.AddRange(subscribedChannelsDelegates.Keys);
                    // Example: base url U, prefix "p_" and channels "a" and "b" give U +
                    // "p_a/p_b"; the first channel follows the base with no separator.
                    var builder = new StringBuilder();
                    builder.Append(url);
                    bool firstChannel = true;
                    foreach (var ch in subscribedChannels)
                    {
                        if (firstChannel)
                            firstChannel = false;
                        else
                            builder.Append("/");
                        builder.Append(channelsPrefix + ch);
                    }
                    pollUrl = builder.ToString();
                }

                // These headers echo the previous response's Last-Modified and ETag, so the server
                // can answer 304 when nothing has changed.
                if (!string.IsNullOrEmpty(pollLastModified))
                {
                    requestHeaders["If-Modified-Since"] = pollLastModified;
                }
                if (!string.IsNullOrEmpty(pollLastItemTag))
                {
                    requestHeaders["If-None-Match"] = pollLastItemTag;
                }
                var request = new UnityEngine.WWW(pollUrl, null, requestHeaders);

                // Waits for the response one frame at a time and abandons it when a new channel
                // appears, so the next request includes that channel.
                while (!request.IsDone())
                {
                    yield return WaitExt.ForEndOfFrame;
                    if (subscribedChannels.Count != subscribedChannelsDelegates.Keys.Count)
                    {
                        // channels changed while polling, start again with a new url
                        request = null;
                        break;
                    }
                }

                if (request == null)
                    continue;

                // On a transport error, waits one second before retrying with the same URL and
                // headers.
                if (!string.IsNullOrEmpty(request.error))
                {
                    yield return new WaitForSeconds(1f);
                    continue;
                }

                int statusCode = request.GetResponseStatusCode();
                // Any status other than 200 or 304 is logged, and the next request is sent without
                // a delay.
                if (statusCode != 200 && statusCode != 304)
                {
                    Log.w("Incorrect HTTP status code while polling announcements: {0}", statusCode);
                    continue;
                }

                // Validators are kept from every accepted response, including 304, so the next
                // request carries the latest ones.
                if (request.responseHeaders.ContainsKey("LAST-MODIFIED"))
                    pollLastModified = request.responseHeaders["LAST-MODIFIED"];
                if (request.responseHeaders.ContainsKey("ETAG"))
                    pollLastItemTag = request.responseHeaders["ETAG"];

                // Only a 200 with a body is parsed; a 304 means nothing new.
                if (statusCode == 200 && !string.IsNullOrEmpty(request.text))
                {
                    ParseAndCallSubscribedDelegates(request.text);
                }
                yield return null;
            }
        }
    }
}
