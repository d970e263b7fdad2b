// Plain stand-in for the About module (Sydalin.DAM.About): a small window that names the program.
using System.Windows;
using System.Windows.Controls;

namespace Sydalin.DAM.About.Views
{
    public class AboutSydalinWindow : Window
    {
        public AboutSydalinWindow()
        {
            Title = "About";
            Width = 320;
            Height = 160;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Content = new TextBlock { Text = "Digital asset manager", Margin = new Thickness(16) };
        }
    }
}
