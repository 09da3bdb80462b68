/*
 * Maintains the list of bottle sizes. bind reloads the grid and resets BUID to 0, and selecting a
 * grid row stores its BUID and name. Save, update and delete pass the name in obj.fname and the
 * key in obj.id to the shared ClassCommand, and reload the grid after each success.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Lists, adds, renames and deletes the bottle sizes (TBLBarItemUnit).
    /// </summary>
    public partial class BarItemUnit : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Key of the selected size; 0 means none is selected and blocks update and delete.
        /// </summary>
        int BUID;

        public BarItemUnit()
        {
            InitializeComponent();
            bind();
        }

        private void bind()
        {
            ds = obj.selectBarItemUnit(out error);
            // On a failed load the grid keeps its old rows.
            if (ds != null)
                GRDUnit.ItemsSource = ds.Tables[0].DefaultView;
            // Reset after every reload, including after a delete, so the removed key is not used
            // again.
            BUID = 0;
            txtunit.Text = "";
        }

        private void GRDUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = GRDUnit.SelectedItem as DataRowView;
            if (row == null) return;
            BUID = Convert.ToInt32(row["BUID"]);
            txtunit.Text = row["BarItemUnit"].ToString();
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            obj.fname = txtunit.Text;
            if (obj.InsertBarItemUnit(out error))
            {
                MessageBox.Show("Unit saved");
                bind();
            }
            else
                MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            // The guard runs before obj is changed.
            if (BUID == 0)
            {
                MessageBox.Show("Select a unit");
                return;
            }
            obj.id = BUID;
            obj.fname = txtunit.Text;
            // The rename goes through UpdateBarItem, with the key in obj.id and the new name in
            // obj.fname.
            if (obj.UpdateBarItem(out error))
            {
                MessageBox.Show("Unit updated");
                bind();
            }
            else
                MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            if (BUID == 0)
            {
                MessageBox.Show("Select a unit");
                return;
            }
            obj.id = BUID;
            if (obj.DeleteBarItemUnit(out error))
            {
                MessageBox.Show("Unit deleted");
                bind();
            }
            else
                MessageBox.Show(error);
        }
    }
}
