/*
 * Maintains the list of restaurant item units. bind loads the grid and resets ID to 0, and
 * selecting a row stores its ID and name. The buttons send the name and key through the shared
 * ClassCommand and reload the grid after each success.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Lists, adds, renames and deletes the restaurant item units (TBLUnit).
    /// </summary>
    public partial class Addunit : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Key of the selected unit; 0 means none is selected, and update and delete refuse to act
        /// on it.
        /// </summary>
        int ID;

        public Addunit()
        {
            InitializeComponent();
            bind();
        }

        private void bind()
        {
            ds = obj.selectUnit(out error);
            // A failed load leaves the grid as it was but still resets the form below.
            if (ds != null)
                GRDUnit.ItemsSource = ds.Tables[0].DefaultView;
            // Reset after every reload, so a renamed or deleted row's key is not carried into the
            // next action.
            ID = 0;
            txtunit.Text = "";
        }

        private void GRDUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = GRDUnit.SelectedItem as DataRowView;
            if (row == null) return;
            ID = Convert.ToInt32(row["ID"]);
            txtunit.Text = row["ItemUnit"].ToString();
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            // The unit name travels in obj.fname.
            obj.fname = txtunit.Text;
            if (obj.InsertUnit(out error))
            {
                MessageBox.Show("Unit saved");
                bind();
            }
            else
                MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            // Stops before obj is touched when no row is chosen.
            if (ID == 0)
            {
                MessageBox.Show("Select a unit");
                return;
            }
            // The key and the new name are both set before UpdateUnit.
            obj.id = ID;
            obj.fname = txtunit.Text;
            if (obj.UpdateUnit(out error))
            {
                MessageBox.Show("Unit updated");
                bind();
            }
            else
                MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            if (ID == 0)
            {
                MessageBox.Show("Select a unit");
                return;
            }
            obj.id = ID;
            if (obj.DeleteUnit(out error))
            {
                MessageBox.Show("Unit deleted");
                bind();
            }
            else
                MessageBox.Show(error);
        }
    }
}
