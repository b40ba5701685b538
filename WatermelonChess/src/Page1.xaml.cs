using System;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Notification;

namespace WatermelonChess
{
    public partial class Page1 : PhoneApplicationPage
    {
        private Bingo bingo = new Bingo();
        private Button[] buttons = new Button[25];
        private openPush open = new openPush();
        private Get get = new Get();
        // Constructor
        public Page1()
        {
            InitializeComponent();
            get.get();
            // MainPage enables 開始遊戲 only once the channel exists, so open() finds it and takes its url.
            open.open();
            open.pushChannel.HttpNotificationReceived += new EventHandler<HttpNotificationEventArgs>(PushChannel_HttpNotificationReceived);
            for (int i = 0; i < 25; i++)
            {
                buttons[i] = new Button();
                buttons[i].Content = bingo.board[i].ToString();
                buttons[i].Click += Button_Click;
                Grid.SetRow(buttons[i], i / 5);
                Grid.SetColumn(buttons[i], i % 5);
                board.Children.Add(buttons[i]);
            }
        }

        /// <summary>
        /// Marks a called number on this board; at five lines the page shows 賓果 and takes no more calls.
        /// </summary>
        private bool call(int number)
        {
            if (!bingo.mark(number))
            {
                return false;
            }
            buttons[Array.IndexOf(bingo.board, number)].IsEnabled = false;
            if (bingo.isBingo())
            {
                PageTitle.Text = "賓果";
            }
            return true;
        }

        /// <summary>
        /// Calls the tapped number and sends it to every stored friend.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            int number = int.Parse(((Button)sender).Content.ToString());
            if (call(number))
            {
                for (int i = 0; i < get.list.Count; i++)
                {
                    send(get.list[i].url, number);
                }
            }
        }

        /// <summary>
        /// A raw push, the same POST that PivotPage1 sends when adding a friend, with the number added.
        /// A friend whose channel can't be reached just misses the call.
        /// </summary>
        private void send(string url, int number)
        {
            byte[] message = System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<Message><Item><url>" + open.url + "</url><number>" + number + "</number></Item></Message>");
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "text/xml";
                request.Headers["X-NotificationClass"] = "3";
                request.BeginGetRequestStream(result =>
                {
                    try
                    {
                        using (Stream postStream = request.EndGetRequestStream(result))
                        {
                            postStream.Write(message, 0, message.Length);
                        }
                        request.BeginGetResponse(response =>
                        {
                            try
                            {
                                request.EndGetResponse(response).Close();
                            }
                            catch (WebException)
                            {
                            }
                        }, null);
                    }
                    catch (WebException)
                    {
                    }
                }, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A friend's call: its number is marked here. A message with no number, such as the one an add
        /// sends, changes nothing.
        /// </summary>
        void PushChannel_HttpNotificationReceived(object sender, HttpNotificationEventArgs e)
        {
            XElement item = XElement.Load(e.Notification.Body).Element("Item");
            if (item == null || item.Element("number") == null)
            {
                return;
            }
            string url = item.Element("url").Value;
            int number = int.Parse(item.Element("number").Value);
            Dispatcher.BeginInvoke(() =>
            {
                if (call(number))
                {
                    text.Text = get.getName(url) + " 喊了 " + number;
                }
            });
        }
    }
}
