/*
 * Records items issued from the store to the kitchen, with their update and delete. SRID holds the
 * key of the issue picked in GRDissue, and bind resets it to 0 and clears the quantity after each
 * change. setissue loads employee, item, quantity and date into the shared ClassCommand before an
 * insert or update.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Issues stock items from the store to the kitchen (TBLStockIssueRestaurant). The issue list
    /// carries no item or employee key, so a chosen row sets the combos by their names.
    /// </summary>
    public partial class StockIssueRestro : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        int SRID;

        public StockIssueRestro()
        {
            InitializeComponent();
            DTPdate.SelectedDate = DateTime.Today;
            obj.id = 0;
            ds = obj.selectEmployee(out error);
            if (ds.Tables.Count > 0) CMBemployee.ItemsSource = ds.Tables[0].DefaultView; else MessageBox.Show(error);
            ds = obj.selectResAddItem(out error);
            if (ds != null) CMBitem.ItemsSource = ds.Tables[0].DefaultView; else MessageBox.Show(error);
            bind();
        }

        private void bind()
        {
            ds = obj.selectStockIssueRestaurant(out error);
            if (ds.Tables.Count > 0) GRDissue.ItemsSource = ds.Tables[0].DefaultView; else MessageBox.Show(error);
            SRID = 0;
            // Clearing the quantity means an immediate second Save is refused until a new quantity
            // is typed.
            txtqty.Text = "";
        }

        private void GRDissue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = GRDissue.SelectedItem as DataRowView;
            if (row == null) return;
            SRID = Convert.ToInt32(row["SRID"]);
            // FirstOrDefault gives null when no name matches, which clears the combo. Equals
            // compares the boxed values, so type and value must both agree.
            CMBitem.SelectedItem = CMBitem.Items.Cast<DataRowView>().FirstOrDefault(v => v["FullItemName"].Equals(row["FullItemName"]));
            CMBemployee.SelectedItem = CMBemployee.Items.Cast<DataRowView>().FirstOrDefault(v => v["FullName"].Equals(row["FullName"]));
            txtqty.Text = row["IssueQty"].ToString();
            DTPdate.SelectedDate = (DateTime)row["IssueDate"];
        }

        private bool setissue()
        {
            float qty;
            if (!float.TryParse(txtqty.Text, out qty)) { MessageBox.Show("Enter the quantity"); return false; }
            // Convert.ToInt32 of a null SelectedValue gives 0, so an unset combo is sent as key 0.
            obj.empid = Convert.ToInt32(CMBemployee.SelectedValue);
            obj.id = Convert.ToInt32(CMBitem.SelectedValue);
            obj.Qty = qty;
            // The date starts as today, set in the constructor.
            obj.date = DTPdate.SelectedDate.Value.Date;
            return true;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (!setissue()) return;
            if (obj.InsertStockIssueRestaurant(out error)) { MessageBox.Show("Issue saved"); bind(); }
            else MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            if (!setissue()) return;
            // The issue key goes in BARID, leaving obj.id for the item set by setissue.
            obj.BARID = SRID;
            if (obj.UpdateStockIssueRestaurant(out error)) { MessageBox.Show("Issue updated"); bind(); }
            else MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            // Delete keys on obj.id, while update uses BARID.
            obj.id = SRID;
            if (obj.DeleteStockIssueRestaurant(out error)) { MessageBox.Show("Issue deleted"); bind(); }
            else MessageBox.Show(error);
        }
    }
}
