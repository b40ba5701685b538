/*
 * Start page that restores the screen-idle setting and gates the game on the license and on the
 * push channel. The constructor loads the friends and reads status.txt, which PivotPage1's toggle
 * writes. On load, a full license enables the settings button and runs check(). check() turns play
 * on only when a channel named RawChannel already exists; otherwise it offers, at most once, to
 * open the settings pivot. The state of play is passed to PivotPage1 as the show query value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Notification;
using Microsoft.Phone.Marketplace;
using System.Windows.Threading;
using System.IO.IsolatedStorage;
using System.IO;

namespace WatermelonChess
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        private HttpNotificationChannel pushChannel;
        private Get get = new Get();
        private LicenseInformation _license = new LicenseInformation();
        /// <summary>
        /// Set after the first-run prompt, so the prompt appears at most once for each instance of
        /// this page.
        /// </summary>
        private bool into;
        private IsolatedStorageFile iso=IsolatedStorageFile.GetUserStoreForApplication();
        public MainPage()
        {
            InitializeComponent();
       
            get.get();
            // OpenOrCreate gives an empty file on first run, and that empty text falls through to
            // the else branch below.
            IsolatedStorageFileStream stream = iso.OpenFile("status.txt", System.IO.FileMode.OpenOrCreate);
         
            StreamReader streamreader = new StreamReader(stream);
            string status = streamreader.ReadToEnd();
            if (status == "false")
            {
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
            else if (status == "true")
            {
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Enabled;

            }
            else
            {
                // The reader has already consumed the whole stream, so this writes at its end; for
                // a new empty file, the file then holds just "true".
                StreamWriter streamwriter = new StreamWriter(stream);
                streamwriter.Write("true");
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Enabled;
                streamwriter.Close();
            }
            streamreader.Close();
            stream.Close();
        }
        private bool IsTrial()
        {
            return _license.IsTrial();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Page1.xaml", UriKind.Relative));
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Page2.xaml", UriKind.Relative));
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // bool.ToString yields "True" or "False"; PivotPage1 shows only the subscribe section
            // when it receives "False".
            NavigationService.Navigate(new Uri("/PivotPage1.xaml?show=" + play.IsEnabled, UriKind.Relative));
        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Page3.xaml", UriKind.Relative));
        }
        private void check()
        {
            bool isnetwork = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
            // This only warns; the channel lookup below still runs without a network.
            if (!isnetwork)
            {
                MessageBox.Show("無連線狀態，請檢查您的網路！","",MessageBoxButton.OK);
            }
            const string channelName = "RawChannel";
            pushChannel = HttpNotificationChannel.Find(channelName);
            // With no channel found, play is switched off, whether or not the prompt is shown this
            // time.
            if (pushChannel == null)
            {
                if (!into)
                {
                    MessageBoxResult dialogResult = MessageBox.Show("您是第一次使用本程式或尚未設定相關設定，建議您前往設定處進行相關設定，並前往遊戲說明處了解遊戲方式。\n確定-前往設定\n取消-不動作", "", MessageBoxButton.OKCancel);
                    if (dialogResult.Equals(MessageBoxResult.OK))
                    {
                        NavigationService.Navigate(new Uri("/PivotPage1.xaml?show=False", UriKind.Relative));
                    }
                    play.IsEnabled = false;
                    into = true; 
                }
                
            }
            else
            {
                play.IsEnabled = true;
            }
            
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // A trial license disables the settings button, and check() is then skipped, so play
            // keeps whatever state it already had.
            if (IsTrial())
            {
                set.IsEnabled = false;
            }
            else
            {
                set.IsEnabled = true;
            }
            if (set.IsEnabled)
            {
                check();
            }
         
        }
    }
}
