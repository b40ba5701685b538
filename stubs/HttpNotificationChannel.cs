// Stand-in for the phone's push notification channel, Microsoft.Phone.Notification.HttpNotificationChannel:
// the push notification service can't be had here. Channels live in this process; Open registers the
// channel under its name and gives it a URI on this machine; only a test's own call may take the URI away.
using System;
using System.Collections.Generic;

namespace Microsoft.Phone.Notification
{
    public class HttpNotificationChannel
    {
        private static readonly Dictionary<string, HttpNotificationChannel> opened = new Dictionary<string, HttpNotificationChannel>();
        private readonly string channelName;

        public HttpNotificationChannel(string channelName)
        {
            this.channelName = channelName;
        }

        public Uri ChannelUri { get; internal set; }

        public static HttpNotificationChannel Find(string channelName)
        {
            HttpNotificationChannel channel;
            opened.TryGetValue(channelName, out channel);
            return channel;
        }

        public void Open()
        {
            ChannelUri = new Uri("http://localhost/" + channelName + "/" + Guid.NewGuid());
            opened[channelName] = this;
        }

        public void BindToShellToast()
        {
        }
    }
}
