/*
 * Settings pivot that manages the push subscription, the friend list and the screen-idle switch.
 * Section s1 offers subscribing, while s2 shows the subscribed view along with the application
 * bar; the show query value and the channel events decide which one is visible. Adding a friend
 * posts an XML message carrying this device's channel URL to the friend's URL. Only when a
 * response comes back does write() store the friend in MyFriend.xml and refresh the list on the UI
 * thread. Ticked checkboxes gather names in deleteName, and delete() removes those names from the
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Xml.Linq;
using System.IO;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Notification;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.Marketplace;

namespace WatermelonChess
{
    public partial class PivotPage1 : PhoneApplicationPage
    {
        /// <summary>
        /// Kept in a field so that GetRequestStreamCallback can write the exact body Button_Click_1
        /// built and measured.
        /// </summary>
        byte[] notificationMessage;
        /// <summary>
        /// Captured by TextChanged whenever both boxes are filled; write() saves these captured
        /// values, not the boxes' current text.
        /// </summary>
        string sname, surl;
        /// <summary>
        /// This device's own channel URL, which copy, email and sms share; it stays empty until a
        /// channel URI is known.
        /// </summary>
        string myurl;
       
        /// <summary>
        /// Names ticked for deletion; CheckBox_Click adds or removes each name, so the list holds
        /// no duplicates.
        /// </summary>
        private List<string> deleteName = new List<string>();
        /// <summary>
        /// One openPush for each page instance; its pushChannel and url are set only after open()
        /// has run.
        /// </summary>
        private openPush open = new openPush();
        private Get get=new Get();
        private LicenseInformation _license = new LicenseInformation();
        /// <summary>
        /// When true, Button_Click_1 refuses to add a friend; PhoneApplicationPage_Loaded sets it.
        /// </summary>
        private bool test;
        /// <summary>
        /// Held for the page's lifetime and used only by the two toggle handlers to rewrite
        /// status.txt.
        /// </summary>
        IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication();
        // Constructor
        public PivotPage1()
        {
         
            InitializeComponent();
           
        }
       
        private bool IsTrial()
        {
            return _license.IsTrial();
        }
        /// <summary>
        /// A missing show key leaves show null, which takes the subscribed branch, just as "True"
        /// does.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            
            string show = string.Empty;
            IDictionary<string, string> parameters = base.NavigationContext.QueryString;
            parameters.TryGetValue("show", out show);
            // MainPage sends "False" when no channel exists, so only the subscribe section is
            // shown and the bar is hidden.
            if (show == "False")
            {
                s1.Visibility = Visibility.Visible;
                s2.Visibility = Visibility.Collapsed;
                ApplicationBar.IsVisible = false;
            }
            else
            {
                s1.Visibility = Visibility.Collapsed;
                s2.Visibility = Visibility.Visible;
             
                // A found channel's URI is copied into open.url here; if none exists, open()
                // creates one with no handlers attached, and myurl stays empty.
                open.open();
                myurl = open.url;
                ApplicationBar.IsVisible = true;
            }
            base.OnNavigatedTo(e);
           
        }
        /// <summary>
        /// Subscribe button; it is disabled for the rest of this page's life, and nothing here
        /// re-enables it.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            btn.IsEnabled = false;
          
            open.open();
            
            // The handlers are attached after open(), so a newly opened channel reports its URI
            // through ChannelUriUpdated, while a found channel already has its URI in open.url.
            open.pushChannel.ChannelUriUpdated += new EventHandler<NotificationChannelUriEventArgs>(PushChannel_ChannelUriUpdated);
            open.pushChannel.ErrorOccurred += new EventHandler<NotificationChannelErrorEventArgs>(PushChannel_ErrorOccurred);
           
        }
        void PushChannel_ChannelUriUpdated(object sender, NotificationChannelUriEventArgs e)
        {
            // The channel event can arrive off the UI thread, and these lines touch controls, so
            // the work is marshalled through the Dispatcher.
            Dispatcher.BeginInvoke(() =>
            {
                open.url = e.ChannelUri.ToString();
                myurl = open.url;
                s1.Visibility = Visibility.Collapsed;
                s2.Visibility = Visibility.Visible;
                ApplicationBar.IsVisible = true;
            });
        }

       
        void PushChannel_ErrorOccurred(object sender, NotificationChannelErrorEventArgs e)
        {
            Dispatcher.BeginInvoke(() =>
                MessageBox.Show(String.Format("A push notification {0} error occurred.  {1} ({2}) {3}",
                    e.ErrorType, e.Message, e.ErrorCode, e.ErrorAdditionalData)));
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // test is true only for a trial license with three or more stored friends; in that
            // case the message is shown and nothing is sent.
            if (test)
            {
                MessageBox.Show("您下載的賓果遊戲為試用版，所以只能新增兩位朋友，欲新增更多朋友請下載正式版!");
                return;
            }
            // add is turned back on by write()'s UI update or by the catch below; text is cleared
            // so that an earlier result does not linger.
            add.IsEnabled = false;
            text.Text = "";
          
            try{
            // Create throws for an empty or malformed address, which the catch below reports
            // before re-enabling add.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.Text);
            request.Method = "POST";
            // The body carries only this device's channel URL inside Message/Item/url; the
            // friend's name is never sent.
            string notificationMessageString
                  = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                  + "<Message>"
                      +"<Item>"
                  + "<url>" + open.url + "</url>"+"</Item>"
                  + "</Message>";
            // Encoded once here so that ContentLength matches the bytes written later in
            // GetRequestStreamCallback.
            notificationMessage
                = System.Text.Encoding.UTF8.GetBytes(notificationMessageString);
            request.ContentLength = notificationMessage.Length;
            request.ContentType = "text/xml";
            request.Headers["X-NotificationClass"] = "3";

            // Begin to perform the HttpWebRequest
            request.BeginGetRequestStream(
                      new AsyncCallback(GetRequestStreamCallback), request);
        } 
        catch
        {
            // The catch runs on the UI thread already, but it still goes through the Dispatcher,
            // as the other handlers do.
            Dispatcher.BeginInvoke(() =>
            {
                MessageBox.Show("請確認您輸入的路徑是否有誤！");
                add.IsEnabled = true;
            });
               
           
            }
        }
       
        /// <summary>
        /// Second step of the asynchronous chain: it writes the stored bytes, then closes the
        /// stream to finish the body before asking for the response.
        /// </summary>
        private void GetRequestStreamCallback(IAsyncResult asynchronousResult)
        {
            HttpWebRequest request
                  = (HttpWebRequest)asynchronousResult.AsyncState;

            // End the operation.
            Stream postStream
                = request.EndGetRequestStream(asynchronousResult);

            postStream.Write(notificationMessage, 0,
                  notificationMessage.Length);
            postStream.Close();

            // Start the asynchronous operation to get the response.
            request.BeginGetResponse(
                  new AsyncCallback(ResponseCallback), request);
        }

        /// <summary>
        /// Final step of the chain: a response that ends without an exception counts as delivered
        /// and leads to write(). An error status or an unreachable host makes EndGetResponse throw
        /// a WebException, which lands in the catch and only shows the message.
        /// </summary>
        private void ResponseCallback(IAsyncResult asynchronousResult)
        {
            try
            {
                // This code gets the request object and 
                // gets the response from the service. 
                if (asynchronousResult.IsCompleted == true)
                {
                    HttpWebRequest req = (HttpWebRequest)asynchronousResult.AsyncState;
                    HttpWebResponse resp = (HttpWebResponse)
                        req.EndGetResponse(asynchronousResult);

                    string notificationStatus
                          = resp.Headers["X-NotificationStatus"];
                    string subscriptionStatus
                          = resp.Headers["X-SubscriptionStatus"];
                    string deviceConnectionStatus
                          = resp.Headers["X-DeviceConnectionStatus"];
                    resp.Close();
                    // Runs on this callback's thread; write() hands all of its control updates to
                    // the Dispatcher itself.
                    write();
                }         
            }
            catch {
                Dispatcher.BeginInvoke(() =>
                {
                    MessageBox.Show("請確認您輸入的路徑是否有誤！");

                }); 
            }
           
           
        }
        /// <summary>
        /// Enables add only while both boxes are non-empty, and whitespace counts as text. After
        /// either box is emptied, sname and surl keep their last values.
        /// </summary>
        private void TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!name.Text.Equals("") && !url.Text.Equals(""))
            {
                sname = name.Text;
                surl = url.Text;
                add.IsEnabled = true;
            }
            else
            {
                add.IsEnabled = false;
            }
            
           
        }

       
        
      

        /// <summary>
        /// Saves sname and surl unless a stored friend already has the same name or the same URL,
        /// rewriting the whole file, and then refreshes the list on the UI thread. check ends up
        /// true on a duplicate and chooses the status message shown.
        /// </summary>
        private void write()
        {
            bool check = false;
            using (IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (isf.FileExists("MyFriend.xml"))
                {


                    // A copy of the list loaded by get.get(), so this thread leaves the ListBox's list
                    // alone; a friend saved after the last load is missing from the duplicate check.
                    List<FriendEntry> list = new List<FriendEntry>(get.list);
                    for (int i = 0; i < list.Count; i++)
                    {
                        // A match on either field counts as a duplicate. With Tom at URL A stored,
                        // adding Tom at URL B or Ann at URL A sets check and stops the scan.
                        if (!(list[i].name.Equals(sname)) && !(list[i].url.Equals(surl)))
                        {

                            check = false;
                        }
                        else
                        {
                            check = true;
                            break;
                        }
                    }
                    // Only a new friend causes a rewrite; on a duplicate the file is left
                    // untouched.
                    if (check == false)
                    {
                       
                        list.Add(new FriendEntry
                        { 
                            name = sname,
                            url = surl
                        });

                        //creat a file

                        isf.DeleteFile("MyFriend.xml");
                        // The file was deleted just above and is created fresh, then every entry,
                        // the old ones plus the new one, is written in list order under a MyFriend
                        // root.
                        IsolatedStorageFileStream isfs = isf.OpenFile("MyFriend.xml", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        using (isfs)
                        {
                            XDocument mydoc = new XDocument(
                               new XDeclaration("1.0", "utf-8", "no"),
                               new XElement("MyFriend"));

                            for (int i = 0; i < list.Count; i++)
                            {

                                mydoc.Element("MyFriend").Add(
                                    new XElement("Item",
                                        new XElement("name", list[i].name),
                                        new XElement("url", list[i].url)));

                            }
                            mydoc.Save(isfs);
                        }
                    }
                
                }
                else
                {

                    // With no file yet, the first friend is written without any duplicate check.
                    IsolatedStorageFileStream isfs = isf.OpenFile("MyFriend.xml", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    using (isfs)
                    {
                        XElement xelem;

                        xelem = new XElement("MyFriend",

                         new XElement("Item",
                              new XElement("name", sname),
                              new XElement("url", surl)));

                        var doc = new XDocument(
                            new XDeclaration("1.0", "utf-8", "no"), xelem);

                        doc.Save(isfs);

                    }
            


                }
                
                 
                   
            
            }
            // write() is reached from the response callback, so every control update here has to
            // be queued onto the UI thread.
            Dispatcher.BeginInvoke(() =>
            {
                // Clearing ItemsSource first matters: get.get() refills the same List instance, so
                // assigning it again on its own would not make the ListBox reload.
                list.ItemsSource = "";
                get.get();
                list.ItemsSource = get.list;
                add.IsEnabled = true;
                name.Text = "";
                url.Text = "";
               
              
                if (!check)
                {
                    text.Text = "新增成功";
                }
                else
                {
                    text.Text = "已有此朋友的名字或已有此路徑";
                }
              
               
            });
          
          
           
        }
      /// <summary>
      /// Rebuilds MyFriend.xml without the entries whose name is in deleteName; URLs play no part.
      /// With Tom and Ann stored and deleteName holding Tom, only Ann is written back. If nothing
      /// remains, the file is deleted rather than left with an empty root.
      /// </summary>
      private void deleteText()
        {
            List<FriendEntry> list = new List<FriendEntry>();
            using (IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (isf.FileExists("MyFriend.xml"))
                {
                    using (IsolatedStorageFileStream filestream = isf.OpenFile("MyFriend.xml", System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        XElement xelm = XElement.Load(filestream);
                        var data = from query in xelm.Elements("Item")
                                   select query;
                        foreach (XElement item in data)
                        {
                            bool check = false;
                            // With deleteName empty, this loop never runs and every entry is kept.
                            for (int i = 0; i < deleteName.Count; i++)
                            {
                                if (item.Element("name").Value.Equals(deleteName[i]))
                                {
                                    check = true;
                                    break;
                                }
                                else
                                {
                                    check = false;
                                }
                            }
                            if (!(check))
                            {
                                list.Add(new FriendEntry
                                {
                                    name = item.Element("name").Value,
                                    url = item.Element("url").Value
                                });
                            }
                            
                        }
                    }
                }
                isf.Dispose();
            }
            using (IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForApplication())
            {

                if (list.Count != 0)
                {
                   
                    using (IsolatedStorageFile isfile = IsolatedStorageFile.GetUserStoreForApplication())
                    {

                        // The kept entries are written only while the file still exists; it is
                        // deleted and recreated with them, in file order.
                        if (isfile.FileExists("MyFriend.xml"))
                        {
                            isfile.DeleteFile("MyFriend.xml");
                            IsolatedStorageFileStream isfs = isfile.OpenFile("MyFriend.xml", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                            using (isfs)
                            {
                                XDocument mydoc = new XDocument(
                                   new XDeclaration("1.0", "utf-8", "no"),
                                   new XElement("MyFriend"));

                                for (int i = 0; i < list.Count; i++)
                                {

                                    mydoc.Element("MyFriend").Add(
                                        new XElement("Item",
                                            new XElement("name", list[i].name),
                                            new XElement("url", list[i].url)));

                                }
                                mydoc.Save(isfs);
                            }

                        }
                    }
                }
                else
                {
                    using (IsolatedStorageFile isfile = IsolatedStorageFile.GetUserStoreForApplication())
                    {
                        if (isfile.FileExists("MyFriend.xml"))
                        {
                            isfile.DeleteFile("MyFriend.xml");
                        }
                       
                    }
                }
            }
           
        }
        /// <summary>
        /// Toggles the box's content text in deleteName: a name that is absent is added, and one
        /// that is present is removed, so ticking the same box twice cancels out. deleteText
        /// compares these strings against the stored names, and IsChecked is never read.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
          
            CheckBox box=(CheckBox)sender;
          
            int length = deleteName.Count;
            bool c=false;
            for (int i = 0; i < length; i++)
            {
                if (!deleteName[i].Equals(box.Content.ToString()))
                {
                    c = false;
                }
                else
                {
                    
                    c = true;
                    break;
                }
            }
            if (!c)
            {
                deleteName.Add(box.Content.ToString());
            }
            else
            {
                deleteName.Remove(box.Content.ToString());
            }
        }
        /// <summary>
        /// Removes the ticked friends and shows the list again.
        /// </summary>
        private void delete(object sender, EventArgs e)
        {
            // deleteText reads deleteName, so it must run before the clear; the list then reloads
            // through the same ItemsSource reset used in write().
            deleteText();
            deleteName.Clear();
            list.ItemsSource = "";
            get.get();
            list.ItemsSource = get.list;
        }

        private void copy(object sender, EventArgs e)
        {
            // myurl is set in OnNavigatedTo or on ChannelUriUpdated; before either of those it
            // holds no URL.
            Clipboard.SetText(myurl);
        }

        private void email(object sender, EventArgs e)
        {
            // Opens the system mail composer with this device's URL as the body; the user chooses
            // the recipient and sends it.
            EmailComposeTask ect = new EmailComposeTask();
            ect.Subject = "分享我的賓果遊戲的路徑給你";
            ect.Body = myurl;
            ect.Show();
        }

        private void sms(object sender, EventArgs e)
        {
            // Same as email, but through the SMS composer and with no subject.
            SmsComposeTask ect = new SmsComposeTask();
            ect.Body = myurl;
            ect.Show();
        }
      
        /// <summary>
        /// Reloads the friends for the ListBox every time the page loads, then decides whether
        /// adding is blocked.
        /// </summary>
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            get.get();
            list.ItemsSource = get.list;
            // Only a trial license can block adding: with 0, 1 or 2 friends test stays false, and
            // with 3 or more it becomes true. A full license never blocks.
            if (IsTrial())
            {

                // Counts the friends loaded just above.
                if (get.list.Count < 3)
                {
                    test = false;
                }
                else
                {
                    test = true;
                }
            }
            else
            {
                test = false;
            }
         

            
        }

        /// <summary>
        /// Unsubscribes after confirmation by closing the channel and returning to the subscribe
        /// section. open.pushChannel is set by open.open(), which runs in OnNavigatedTo's
        /// subscribed branch or in Button_Click.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            MessageBoxResult dialogResult = MessageBox.Show("提醒您，取消訂閱後，須重新訂閱才能開始遊戲，並且須把自己新的路徑重新分享給朋友，確定要取消訂閱？", "", MessageBoxButton.OKCancel);
            if (dialogResult.Equals(MessageBoxResult.OK))
            {
                open.pushChannel.Close();
                s1.Visibility = Visibility.Visible;
                s2.Visibility = Visibility.Collapsed;
                ApplicationBar.IsVisible = false;
            }
        }

        /// <summary>
        /// Writes "true", which MainPage's constructor reads at startup to enable idle detection;
        /// deleting and then creating the file leaves exactly that text.
        /// </summary>
        private void toggleSwitch1_Checked(object sender, RoutedEventArgs e)
        {
            iso.DeleteFile("status.txt");
            IsolatedStorageFileStream stream = iso.OpenFile("status.txt", System.IO.FileMode.Create);
            StreamWriter streamwriter = new StreamWriter(stream);
            streamwriter.Write("true");
            streamwriter.Close();
            stream.Close();
            toggleSwitch1.Content = "開";
            PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Enabled;
           
        }

        /// <summary>
        /// Writes "false", which disables idle detection now and again whenever MainPage next
        /// starts.
        /// </summary>
        private void toggleSwitch1_Unchecked(object sender, RoutedEventArgs e)
        {
            iso.DeleteFile("status.txt");
            IsolatedStorageFileStream stream = iso.OpenFile("status.txt", System.IO.FileMode.Create);
            StreamWriter streamwriter = new StreamWriter(stream);
            streamwriter.Write("false");
            streamwriter.Close();
            stream.Close();
            toggleSwitch1.Content = "關";
            PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
          
        }
    }
}
