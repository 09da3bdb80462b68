/*
 * Records how much of each stock item the kitchen used on a given date. The constructor fills the
 * item and unit combo boxes and then the grid. Selecting a grid row loads it into the form and
 * keeps its RecipyID. save(0) adds a row and save(RecipyID) rewrites the selected row through the
 * same InsertAddRecipy call, and bind reloads the grid and sets RecipyID back to 0.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Records the stock items the kitchen used (TBLAddRecipy), which lowers kitchen stock.
    /// InsertAddRecipy inserts when BARID is 0 and updates the row BARID names otherwise.
    /// </summary>
    public partial class AddReceipy : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        int RecipyID;

        public AddReceipy()
        {
            InitializeComponent();
            // Defaults to today, so save has a date without the user picking one.
            DTPdate.SelectedDate = DateTime.Today;
            ds = obj.selectResAddItem(out error);
            if (ds != null) CMBitem.ItemsSource = ds.Tables[0].DefaultView; else MessageBox.Show(error);
            ds = obj.selectUnit(out error);
            if (ds != null) CMBunit.ItemsSource = ds.Tables[0].DefaultView; else MessageBox.Show(error);
            bind();
        }

        private void bind()
        {
            ds = obj.selectAddRecipy(out error);
            if (ds.Tables.Count > 0) GRDrecipe.ItemsSource = ds.Tables[0].DefaultView; else MessageBox.Show(error);
            // Reset after each reload, so the update button again requires a fresh row selection.
            RecipyID = 0;
            txtqty.Text = "";
        }

        private void GRDrecipe_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = GRDrecipe.SelectedItem as DataRowView;
            if (row == null) return;
            RecipyID = Convert.ToInt32(row["RecipyID"]);
            CMBitem.SelectedValue = row["RAID"];
            CMBunit.SelectedValue = row["ID"];
            txtqty.Text = row["Qty"].ToString();
            DTPdate.SelectedDate = (DateTime)row["PaidDate"];
        }

        /// <summary>
        /// Shared by save and update: the quantity must parse as a float or nothing is sent. For
        /// example, 2.5 goes through, while an empty box stops with a message.
        /// </summary>
        private void save(int id)
        {
            float qty;
            if (!float.TryParse(txtqty.Text, out qty)) { MessageBox.Show("Enter the quantity"); return; }
            // The item key travels in obj.id and the unit key in obj.RID.
            obj.id = Convert.ToInt32(CMBitem.SelectedValue);
            obj.RID = Convert.ToInt32(CMBunit.SelectedValue);
            obj.Qty = qty;
            // Only the date part is kept, dropping any time of day.
            obj.date = DTPdate.SelectedDate.Value.Date;
            obj.BARID = id;
            if (obj.InsertAddRecipy(out error)) { MessageBox.Show("Recipe saved"); bind(); }
            else MessageBox.Show(error);
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            save(0);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            if (RecipyID == 0) { MessageBox.Show("Select a row"); return; }
            save(RecipyID);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            // Deletes the row RecipyID names; after bind, RecipyID is 0 until another row is
            // selected.
            obj.id = RecipyID;
            if (obj.DeleteAddRecipy(out error)) { MessageBox.Show("Recipe deleted"); bind(); }
            else MessageBox.Show(error);
        }
    }
}
