/*
 * Defines a Windows Phone page whose code-behind only loads its XAML-declared layout when
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Controls.Primitives;
using Microsoft.Phone.Tasks;
using LusterCarLibrary;
using Microsoft.Phone.Net.NetworkInformation;
using Microsoft.Phone.BackgroundAudio;



namespace WatermelonChess
{
    public partial class Page3 : PhoneApplicationPage
    {
        // Constructor
        public Page3()
        {
            // Builds the controls declared in the page's XAML; named elements stay null until this
            // call runs.
            InitializeComponent();

        }
    }
}
