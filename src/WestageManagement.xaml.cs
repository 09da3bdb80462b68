/*
 * Records kitchen wastage. Employees and stock items fill the combos when the page opens, and
 * setwastage checks the quantity and copies the inputs onto obj. Save, Update and Delete each call
 * one ClassCommand method and reload the list on success. Choosing a row sets WRID and picks the
 * combos by name.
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
    /// Kitchen wastage of stock items (TBLWastageRestaurant). The wastage list carries no item or
    /// employee key, so a chosen row sets the combos by their names.
    /// </summary>
    public partial class WestageManagement : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        int WRID;

        public WestageManagement()
        {
            InitializeComponent();
            // Starting at today keeps DTPdate.SelectedDate set, which setwastage reads with
            // .Value.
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
            ds = obj.selectWastageRestaurant(out error);
            if (ds.Tables.Count > 0) GRDwastage.ItemsSource = ds.Tables[0].DefaultView; else MessageBox.Show(error);
            // WRID and the quantity are reset on reload; the combos and the date keep their last
            // values.
            WRID = 0;
            txtqty.Text = "";
        }

        private void GRDwastage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = GRDwastage.SelectedItem as DataRowView;
            if (row == null) return;
            WRID = Convert.ToInt32(row["WRID"]);
            // FirstOrDefault gives null when no item has that name, which clears the combo. Equals
            // compares the boxed cell values, so both columns must hold the same type.
            CMBitem.SelectedItem = CMBitem.Items.Cast<DataRowView>().FirstOrDefault(v => v["FullItemName"].Equals(row["FullItemName"]));
            CMBemployee.SelectedItem = CMBemployee.Items.Cast<DataRowView>().FirstOrDefault(v => v["FullName"].Equals(row["FullName"]));
            txtqty.Text = row["WastageQty"].ToString();
            DTPdate.SelectedDate = (DateTime)row["WastageDate"];
        }

        private bool setwastage()
        {
            float qty;
            if (!float.TryParse(txtqty.Text, out qty)) { MessageBox.Show("Enter the quantity"); return false; }
            // Only the quantity is checked. A combo left empty gives null, which Convert.ToInt32
            // turns into 0.
            obj.empid = Convert.ToInt32(CMBemployee.SelectedValue);
            obj.id = Convert.ToInt32(CMBitem.SelectedValue);
            obj.Qty = qty;
            obj.date = DTPdate.SelectedDate.Value.Date;
            return true;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (!setwastage()) return;
            if (obj.InsertWastageRestaurant(out error)) { MessageBox.Show("Wastage saved"); bind(); }
            else MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            if (!setwastage()) return;
            // The row id travels in BARID for both Update and Delete.
            obj.BARID = WRID;
            if (obj.UpdateWastageRestaurant(out error)) { MessageBox.Show("Wastage updated"); bind(); }
            else MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            obj.BARID = WRID;
            if (obj.DeleteWastageRestaurant(out error)) { MessageBox.Show("Wastage deleted"); bind(); }
            else MessageBox.Show(error);
        }
    }
}
