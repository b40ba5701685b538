/*
 * Lists the names of the friends stored in MyFriend.xml, read once when the page is built.
 */
using Microsoft.Phone.Controls;

namespace WatermelonChess
{
    public partial class Page2 : PhoneApplicationPage
    {
        private Get get = new Get();
        // Constructor
        public Page2()
        {
            InitializeComponent();
            // Shows the stored friends' names.
            get.get();
            list.ItemsSource = get.list;
        }
    }
}
