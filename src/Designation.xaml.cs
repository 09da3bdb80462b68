/*
 * Keeps the designations in a grid: picking a row loads its ID and name into the form, and save,
 * update and delete each send the form to ClassCommand and then reload. bind also clears the text
 * and the selected ID, so after any change nothing stays selected.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Lists, adds, renames and deletes the job titles (TBLDesignation).
    /// </summary>
    public partial class Designation : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Key of the row picked in the grid; 0 means none is picked, and update and delete refuse
        /// to run then.
        /// </summary>
        int ID;

        public Designation()
        {
            InitializeComponent();
            bind();
        }

        private void bind()
        {
            ds = obj.selectDesignation(out error);
            if (ds.Tables.Count > 0)
                GRDDesignation.ItemsSource = ds.Tables[0].DefaultView;
            // Reset after every reload, since the new rows need not match the old selection.
            ID = 0;
            txtdesignation.Text = "";
        }

        private void GRDDesignation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = GRDDesignation.SelectedItem as DataRowView;
            // Null when the selection is cleared, e.g. after ItemsSource is replaced, so the form
            // is left as it is.
            if (row == null) return;
            ID = Convert.ToInt32(row["ID"]);
            txtdesignation.Text = row["Designation"].ToString();
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            // Save always inserts a new row from the text, whatever ID is selected.
            obj.fname = txtdesignation.Text;
            if (obj.InsertDesignation(out error))
            {
                MessageBox.Show("Designation saved");
                bind();
            }
            else
                MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            if (ID == 0)
            {
                MessageBox.Show("Select a designation");
                return;
            }
            obj.id = ID;
            obj.fname = txtdesignation.Text;
            if (obj.UpdatetDesignation(out error))
            {
                MessageBox.Show("Designation updated");
                bind();
            }
            else
                MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            if (ID == 0)
            {
                MessageBox.Show("Select a designation");
                return;
            }
            obj.id = ID;
            if (obj.DeleteDesignation(out error))
            {
                MessageBox.Show("Designation deleted");
                bind();
            }
            else
                MessageBox.Show(error);
        }
    }
}
