/*
 * Maintains the table list. Choosing a grid row puts its id in TID and its name in the box. Save
 * adds the typed name as a new table, while Update and Delete act on the chosen one. Each success
 * reloads the list, which clears the selection.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Lists, adds, renames and deletes the dining tables (TBLTable).
    /// </summary>
    public partial class TableMaster : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        int TID;

        public TableMaster()
        {
            InitializeComponent();
            bind();
        }

        private void bind()
        {
            // When the lookup fails, the grid keeps its old rows, but TID and the box are still
            // reset.
            ds = obj.selectTable(out error);
            if (ds != null)
                GRDTable.ItemsSource = ds.Tables[0].DefaultView;
            // Resetting TID after a reload makes Update and Delete ask for a new selection.
            TID = 0;
            txttable.Text = "";
        }

        private void GRDTable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = GRDTable.SelectedItem as DataRowView;
            if (row == null) return;
            TID = Convert.ToInt32(row["TID"]);
            txttable.Text = row["Tablename"].ToString();
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            // Save ignores TID, so saving a chosen table's name here adds a second table rather
            // than renaming it.
            obj.table = txttable.Text;
            if (obj.InsertTable(out error))
            {
                MessageBox.Show("Table saved");
                bind();
            }
            else
                MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            if (TID == 0)
            {
                MessageBox.Show("Select a table");
                return;
            }
            obj.id = TID;
            obj.table = txttable.Text;
            if (obj.UpdateTable(out error))
            {
                MessageBox.Show("Table updated");
                bind();
            }
            else
                MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            if (TID == 0)
            {
                MessageBox.Show("Select a table");
                return;
            }
            obj.id = TID;
            if (obj.DeleteTable(out error))
            {
                MessageBox.Show("Table deleted");
                bind();
            }
            else
                MessageBox.Show(error);
        }
    }
}
