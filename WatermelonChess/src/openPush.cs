using System;
using Microsoft.Phone.Notification;

namespace WatermelonChess
{
    /// <summary>
    /// Wraps the single push channel, looked up by name so a channel opened in an earlier run is
    /// reused.
    /// </summary>
    public class openPush
    {
        public HttpNotificationChannel pushChannel;
        public String url = "";
        public void open()
        {
            const string channelName = "RawChannel";
            pushChannel = HttpNotificationChannel.Find(channelName);

            // A new channel has no URI until ChannelUriUpdated fires, so url stays empty after
            // this branch.
            if (pushChannel == null)
            {
                pushChannel = new HttpNotificationChannel(channelName);
                pushChannel.Open();
                pushChannel.BindToShellToast();
                
            }
            else
            {
                // Only a found channel yields a URI at once; one that never finished opening has
                // none yet, and url is left empty.
                url = pushChannel.ChannelUri == null ? "" : pushChannel.ChannelUri.ToString();
            }
        }
    }
}
