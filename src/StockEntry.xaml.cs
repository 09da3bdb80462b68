/*
 * Builds a new purchase bill for restaurant stock items. Lines are collected in a local DataTable
 * bound to the grid. Every add, remove or amount change reruns total, which also copies the
 * amounts into the shared ClassCommand. Save refreshes the totals, inserts the header to get its
 * RSID, then inserts each line under that RSID. The same obj fields are reused for header and
 * lines, so the header must be written before the line loop overwrites them.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Enters a supplier's bill: the lines are kept on the page until Save writes the header
    /// (TBLRestaurantstockentry) and then each line under the header's new RSID.
    /// </summary>
    public partial class StockEntry : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        DataTable lines = new DataTable();

        public StockEntry()
        {
            InitializeComponent();
            // Columns added by name only are string columns, so quantities and amounts are stored
            // as text and converted back when summed or saved.
            foreach (string c in new[] { "RAID", "FullItemName", "QUANTITY", "Rate", "ID", "ItemUnit", "EXPIRYDATE", "MFG", "TOTALAMT" })
                lines.Columns.Add(c);
            GRDlines.ItemsSource = lines.DefaultView;
            DTPdate.SelectedDate = DateTime.Today;
            obj.id = 0;
            ds = obj.selectVendorRegRestaurant(out error);
            if (ds != null) CMBvendor.ItemsSource = ds.Tables[0].DefaultView; else MessageBox.Show(error);
            ds = obj.selectResAddItem(out error);
            if (ds != null) CMBitem.ItemsSource = ds.Tables[0].DefaultView; else MessageBox.Show(error);
            ds = obj.selectUnit(out error);
            if (ds != null) CMBunit.ItemsSource = ds.Tables[0].DefaultView; else MessageBox.Show(error);
        }

        private void CMBvendor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = CMBvendor.SelectedItem as DataRowView;
            if (row == null) return;
            // Copies the chosen vendor's bank details into the form, from where Save sends them
            // with the header.
            txtbank.Text = row["bank"].ToString();
            txtbranch.Text = row["branch"].ToString();
            txtaccount.Text = row["Accountno"].ToString();
            txtifsc.Text = row["Ifsccode"].ToString();
        }

        private void btnadd_Click(object sender, RoutedEventArgs e)
        {
            DataRowView item = CMBitem.SelectedItem as DataRowView, unit = CMBunit.SelectedItem as DataRowView;
            float qty, rate;
            if (item == null || unit == null || !float.TryParse(txtqty.Text, out qty) || !float.TryParse(txtrate.Text, out rate)) { MessageBox.Show("Choose item and unit, enter qty and rate"); return; }
            // Values go in column order, with the line amount computed here as qty times rate; for
            // example, 3 at 12.5 gives 37.5.
            lines.Rows.Add(item["RAID"], item["FullItemName"], qty, rate, unit["ID"], unit["ItemUnit"], txtexpiry.Text, txtmfg.Text, qty * rate);
            total();
        }

        private void btnremove_Click(object sender, RoutedEventArgs e)
        {
            DataRowView row = GRDlines.SelectedItem as DataRowView;
            if (row != null) lines.Rows.Remove(row.Row);
            total();
        }

        private void amount_TextChanged(object sender, TextChangedEventArgs e)
        {
            total();
        }

        // Subtotal = sum of line amounts, Total = Subtotal + Tax - Discount, Balance = Total - Paid.
        private void total()
        {
            float sub = 0, tax, discount, paid;
            foreach (DataRow r in lines.Rows) sub += Convert.ToSingle(r["TOTALAMT"]);
            // A blank or bad amount leaves the value at 0. For example, lines of 100 and 37.5 with
            // tax 10, discount 5 and paid 100 give subtotal 137.5, total 142.5 and balance 42.5.
            float.TryParse(txttax.Text, out tax);
            float.TryParse(txtdiscount.Text, out discount);
            float.TryParse(txtpaid.Text, out paid);
            obj.Subtotal = sub;
            obj.tax = tax;
            obj.discount = discount;
            obj.paidamt = paid;
            obj.total = sub + tax - discount;
            obj.balance = obj.total - paid;
            txtsubtotal.Text = sub.ToString();
            txttotal.Text = obj.total.ToString();
            txtbalance.Text = obj.balance.ToString();
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            int RSID;
            // Rerun so the header takes the current subtotal, tax, discount, paid, total and
            // balance.
            total();
            obj.RID = Convert.ToInt32(CMBvendor.SelectedValue);
            obj.billno = txtbillno.Text;
            obj.Paiddate = DTPdate.SelectedDate.Value.Date;
            obj.accountno = txtaccount.Text;
            obj.bank = txtbank.Text;
            obj.branch = txtbranch.Text;
            obj.Ifsccode = txtifsc.Text;
            // An RSID of 0 is treated as a failed insert, since the lines would have no header to
            // belong to.
            if (!obj.InsertRestaurantstockentry(out error, out RSID) || RSID == 0) { MessageBox.Show(error); return; }
            foreach (DataRow r in lines.Rows)
            {
                obj.id = RSID;
                // obj.RID held the vendor for the header and now carries the item key, while empid
                // carries the unit ID and IMEL the expiry text.
                obj.RID = Convert.ToInt32(r["RAID"]);
                obj.Qty = Convert.ToSingle(r["QUANTITY"]);
                obj.rate = Convert.ToSingle(r["Rate"]);
                obj.empid = Convert.ToInt32(r["ID"]);
                obj.IMEL = r["EXPIRYDATE"].ToString();
                obj.mfg = r["MFG"].ToString();
                obj.total = Convert.ToSingle(r["TOTALAMT"]);
                // A failed line stops the loop, and the header and the lines before it stay saved.
                if (!obj.InsertRestaurantstockentrydetail(out error)) { MessageBox.Show("Line " + r["FullItemName"] + " not saved: " + error); return; }
            }
            MessageBox.Show("Purchase saved");
            lines.Clear();
            // The closing total call shows zero totals for the now empty bill.
            txtbillno.Text = txttax.Text = txtdiscount.Text = txtpaid.Text = "";
            total();
        }
    }
}
