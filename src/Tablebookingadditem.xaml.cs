using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Interaction logic for TablebookingAdditem.xaml
    /// </summary>
    public partial class TablebookingAdditem : Page
    {
        
        public TablebookingAdditem()
        {
            InitializeComponent();
        }

        private void btnclose_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {

            

        }

       
        /// <summary>
        /// Wired to GRDRestaurant's SelectionChanged in the page layout. This page has no grid
        /// named GRDTable.
        /// </summary>
        private void GRDTable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

           
        }



    }
}
