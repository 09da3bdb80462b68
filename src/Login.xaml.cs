using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Interaction logic for Login.xaml
    /// </summary>
    public partial class Login : Page
    {
        public Login()
        {
            this.InitializeComponent();
        }



        private void btnlogin_Click(object sender, RoutedEventArgs e)
        {
            MainWindow main = new MainWindow();

            
            main.Main.Content = null;
            main.menu1.IsEnabled = true;

            NavigationService Nav = NavigationService.GetNavigationService(this);
            Nav.Navigate(new Uri("Blank.xaml", UriKind.Relative));

           
        }

        private void btnclose_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.Close();
        }
    }
}
