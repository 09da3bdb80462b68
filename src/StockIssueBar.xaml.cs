/*
 * Records bottles issued from the store to the bar, with their update and delete. SBID is the key
 * of the issue picked in GRDList, 0 for none, and bind resets it after each change. The store
 * label shows purchases less issues for the chosen brand and size. bind refreshes it after every
 * change, so the count includes the latest issue.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Issues bottles from the store to the bar counter (TBLStockIssueBar).
    /// </summary>
    public partial class StockIssueBar : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        int SBID;

        public StockIssueBar()
        {
            InitializeComponent();
            obj.id = 0;
            ds = obj.selectEmployee(out error);
            if (ds.Tables.Count > 0) CMBEmployee.ItemsSource = ds.Tables[0].DefaultView;
            ds = obj.selectBarAddItem(out error);
            if (ds != null) CMBBrand.ItemsSource = ds.Tables[0].DefaultView;
            ds = obj.selectBarItemUnit(out error);
            if (ds != null) CMBUnit.ItemsSource = ds.Tables[0].DefaultView;
            bind();
        }

        private void bind()
        {
            SBID = 0;
            ds = obj.selectStockIssueBar(out error);
            if (ds.Tables.Count > 0) GRDList.ItemsSource = ds.Tables[0].DefaultView;
            // Called with null arguments only to refresh the store count, and it returns early
            // while brand or size is unset.
            unit_SelectionChanged(null, null);
        }

        private double sum(DataSet sums, string table)
        {
            // Returns 0 for a missing or empty table or a null first cell, such as a brand never
            // issued.
            if (!sums.Tables.Contains(table) || sums.Tables[table].Rows.Count == 0 || sums.Tables[table].Rows[0][0] == DBNull.Value) return 0;
            return Convert.ToDouble(sums.Tables[table].Rows[0][0]);
        }

        /// <summary>
        /// Store stock of the chosen brand and size: purchased less issued.
        /// </summary>
        private void unit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CMBBrand.SelectedValue == null || CMBUnit.SelectedValue == null) return;
            obj.id = Convert.ToInt32(CMBBrand.SelectedValue);
            // The store query takes the brand in obj.id and the size in obj.RID.
            obj.RID = Convert.ToInt32(CMBUnit.SelectedValue);
            ds = obj.selectstockentrydetail(out error);
            // Example: a Stock sum of 24 and an Issue sum of 10 show In store: 14.
            labelstore.Content = "In store: " + (sum(ds, "Stock") - sum(ds, "Issue"));
        }

        private bool fill()
        {
            float qty;
            // Every combo, the date and a numeric quantity are required before any field is
            // written.
            if (CMBEmployee.SelectedValue == null || CMBBrand.SelectedValue == null || CMBUnit.SelectedValue == null || DTPDate.SelectedDate == null || !float.TryParse(txtqty.Text, out qty))
            { MessageBox.Show("Please select employee, brand, size, date and enter the quantity"); return false; }
            obj.empid = Convert.ToInt32(CMBEmployee.SelectedValue);
            obj.id = Convert.ToInt32(CMBBrand.SelectedValue);
            obj.RID = Convert.ToInt32(CMBUnit.SelectedValue);
            obj.Qty = qty;
            obj.date = DTPDate.SelectedDate.Value.Date;
            return true;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (!fill()) return;
            if (obj.InsertStockIssueBar(out error)) { MessageBox.Show("Stock issued"); bind(); }
            else MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            if (SBID == 0) { MessageBox.Show("Please select an issue"); return; }
            if (!fill()) return;
            // The issue key goes in BARID because obj.id already carries the brand.
            obj.BARID = SBID;
            if (obj.UpdateStockIssueBar(out error)) { MessageBox.Show("Issue updated"); bind(); }
            else MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            if (SBID == 0) { MessageBox.Show("Please select an issue"); return; }
            obj.BARID = SBID;
            if (obj.DeleteStockIssueBar(out error)) { MessageBox.Show("Issue deleted"); bind(); }
            else MessageBox.Show(error);
        }

        private void pick(ComboBox c, string col, object v)
        {
            foreach (DataRowView r in c.Items)
                if (r[col].ToString() == v.ToString()) c.SelectedItem = r;
        }

        /// <summary>
        /// The list carries names, not ids, so the combos are chosen by their text.
        /// </summary>
        private void GRDList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView r = GRDList.SelectedItem as DataRowView;
            if (r == null) return;
            SBID = Convert.ToInt32(r["SBID"]);
            pick(CMBEmployee, "FullName", r["FullName"]);
            pick(CMBBrand, "FullItemName", r["FullItemName"]);
            pick(CMBUnit, "BarItemUnit", r["BarItemUnit"]);
            txtqty.Text = r["IssueQty"].ToString();
            // A null IssueDate becomes no selected date rather than an error.
            DTPDate.SelectedDate = r["IssueDate"] as DateTime?;
        }
    }
}
