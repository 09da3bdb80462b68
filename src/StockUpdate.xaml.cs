/*
 * Loads a saved restaurant purchase bill into the form for correction. Picking a bill sets RSID,
 * fills the header fields and makes lines the table returned for that bill. Add and remove then
 * change that table, and total keeps the amounts current. Save writes the header, deletes the
 * bill's lines and inserts every row of lines again through the shared ClassCommand fields.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Opens a saved purchase bill and corrects it: Save rewrites the header, deletes all the
    /// bill's lines and inserts the lines shown again.
    /// </summary>
    public partial class StockUpdate : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Null until a bill is picked, and add and total do nothing before then.
        /// </summary>
        DataTable lines;
        int RSID;

        public StockUpdate()
        {
            InitializeComponent();
            DTPdate.SelectedDate = DateTime.Today;
            obj.id = 0;
            ds = obj.selectVendorRegRestaurant(out error);
            if (ds != null) CMBvendor.ItemsSource = ds.Tables[0].DefaultView; else MessageBox.Show(error);
            ds = obj.selectResAddItem(out error);
            if (ds != null) CMBitem.ItemsSource = ds.Tables[0].DefaultView; else MessageBox.Show(error);
            ds = obj.selectUnit(out error);
            if (ds != null) CMBunit.ItemsSource = ds.Tables[0].DefaultView; else MessageBox.Show(error);
            bind();
        }

        private void bind()
        {
            obj.id = 0;
            ds = obj.selectRestauratTotalStock(out error);
            // The bill list is the query's Stock table, and without it the error is shown and the
            // grid keeps its old list.
            if (ds.Tables.Contains("Stock")) GRDbills.ItemsSource = ds.Tables["Stock"].DefaultView; else MessageBox.Show(error);
        }

        private void GRDbills_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = GRDbills.SelectedItem as DataRowView;
            if (row == null) return;
            RSID = Convert.ToInt32(row["RSID"]);
            // Sets the vendor by its VRID value, while the bank fields below come from the bill
            // itself.
            CMBvendor.SelectedValue = row["VRID"];
            txtbillno.Text = row["Billno"].ToString();
            DTPdate.SelectedDate = (DateTime)row["Paiddate"];
            txttax.Text = row["Tax"].ToString();
            txtdiscount.Text = row["Discount"].ToString();
            txtpaid.Text = row["Paidamt"].ToString();
            txtbank.Text = row["Bank"].ToString();
            txtbranch.Text = row["Branch"].ToString();
            txtaccount.Text = row["Accountno"].ToString();
            txtifsc.Text = row["IFSC"].ToString();
            obj.RID = RSID;
            ds = obj.selectRestaurantstockentryproductdetail(out error);
            if (ds.Tables.Count == 0) { MessageBox.Show(error); return; }
            // The query's own table is reused, so its column order decides the positional values
            // in btnadd.
            lines = ds.Tables[0];
            GRDlines.ItemsSource = lines.DefaultView;
            total();
        }

        private void btnadd_Click(object sender, RoutedEventArgs e)
        {
            DataRowView item = CMBitem.SelectedItem as DataRowView, unit = CMBunit.SelectedItem as DataRowView;
            float qty, rate;
            if (lines == null) return;
            if (item == null || unit == null || !float.TryParse(txtqty.Text, out qty) || !float.TryParse(txtrate.Text, out rate)) { MessageBox.Show("Choose item and unit, enter qty and rate"); return; }
            // Values follow that order: RSID, item RAID, quantity, rate, unit ID, expiry, mfg,
            // amount, then the item and unit names. For example, 4 at 25 gives an amount of 100.
            lines.Rows.Add(RSID, item["RAID"], qty, rate, unit["ID"], txtexpiry.Text, txtmfg.Text, qty * rate, item["FullItemName"], unit["ItemUnit"]);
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
            if (lines == null) return;
            // Example: lines of 100 and 60, tax 8, discount 3 and paid 150 give subtotal 160,
            // total 165 and balance 15.
            foreach (DataRow r in lines.Rows) sub += Convert.ToSingle(r["TOTALAMT"]);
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
            if (RSID == 0) { MessageBox.Show("Select a bill"); return; }
            // Refreshes the amounts in obj so the header update sends the current totals.
            total();
            // BARID keys the bill, since RID carries the vendor here and the item in the line
            // loop.
            obj.BARID = RSID;
            obj.RID = Convert.ToInt32(CMBvendor.SelectedValue);
            obj.billno = txtbillno.Text;
            obj.Paiddate = DTPdate.SelectedDate.Value.Date;
            obj.accountno = txtaccount.Text;
            obj.bank = txtbank.Text;
            obj.branch = txtbranch.Text;
            obj.Ifsccode = txtifsc.Text;
            // The lines are deleted only after the header update succeeds, and error holds the
            // message of whichever call failed.
            if (!obj.UpdateRestaurantstockentry(out error) || !obj.DeleteRestaurantstockentrydetail(out error)) { MessageBox.Show(error); return; }
            foreach (DataRow r in lines.Rows)
            {
                obj.id = RSID;
                // Overwrites the vendor in RID, so the header must be written before this loop.
                // empid carries the unit ID and IMEL the expiry text.
                obj.RID = Convert.ToInt32(r["RAID"]);
                obj.Qty = Convert.ToSingle(r["QUANTITY"]);
                obj.rate = Convert.ToSingle(r["Rate"]);
                obj.empid = Convert.ToInt32(r["ID"]);
                obj.IMEL = r["EXPIRYDATE"].ToString();
                obj.mfg = r["MFG"].ToString();
                obj.total = Convert.ToSingle(r["TOTALAMT"]);
                // A failure stops the loop, leaving the bill with only the lines inserted before
                // it.
                if (!obj.InsertRestaurantstockentrydetail(out error)) { MessageBox.Show("Line " + r["FullItemName"] + " not saved: " + error); return; }
            }
            MessageBox.Show("Purchase updated");
            // Only the bill list is reloaded, and RSID and the lines stay loaded, so Save can be
            // pressed again for the same bill.
            bind();
        }
    }
}
