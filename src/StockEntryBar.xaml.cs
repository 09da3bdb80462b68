/*
 * Enters new bar purchase bills and corrects saved ones. dt holds the lines shown in GRDLines, and
 * BSID holds the key of the bill being edited, 0 for a new one. newbill resets both, and picking a
 * bill in GRDBills loads its header into the form and its lines into dt. Save inserts a header and
 * then each line under the new BSID, while Update rewrites the header, deletes the bill's lines
 * and inserts dt again. All database calls pass values through the shared ClassCommand fields, so
 * each call's fields must be set right before it.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// A supplier's bill (TBLBarstockentry) and its lines by brand and size (TBLBarstockentrydetail).
    /// A bill's lines have no key: an update deletes them all and writes them again.
    /// </summary>
    public partial class StockEntryBar : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        DataTable dt;
        int BSID;

        public StockEntryBar()
        {
            InitializeComponent();
            obj.id = 0;
            ds = obj.selectRegistrationBar(out error);
            if (ds != null) CMBVendor.ItemsSource = ds.Tables[0].DefaultView;
            ds = obj.selectBarCategory(out error);
            if (ds != null) CMBCategory.ItemsSource = ds.Tables[0].DefaultView;
            ds = obj.selectBarItemUnit(out error);
            if (ds != null) CMBUnit.ItemsSource = ds.Tables[0].DefaultView;
            newbill();
            bindbills();
        }

        private void newbill()
        {
            // A new string-column table is made each time, so a loaded bill's table is never
            // reused for the next bill.
            dt = new DataTable();
            foreach (string c in "BAID,FullItemName,BUID,BarItemUnit,QUANTITY,Rate,Strength,TotalIMEL,EXPIRYDATE,BATCHNO,MFG,TOTALAMT".Split(','))
                dt.Columns.Add(c);
            GRDLines.ItemsSource = dt.DefaultView;
            BSID = 0;
            foreach (object c in grid1.Children)
                if (c is TextBox) ((TextBox)c).Clear();
            total();
        }

        private void bindbills()
        {
            obj.id = 0;
            ds = obj.selectBarTotalStock(out error);
            // Only the table named Stock is shown, and if the query returns no such table the grid
            // keeps its old list.
            if (ds.Tables.Contains("Stock"))
                GRDBills.ItemsSource = ds.Tables["Stock"].DefaultView;
        }

        private double number(TextBox box)
        {
            double v;
            // An empty or non-numeric box gives 0, so a blank tax, discount or paid amount counts
            // as nothing.
            double.TryParse(box.Text, out v);
            return v;
        }

        private void total()
        {
            double sub = 0;
            foreach (DataRow r in dt.Rows)
                sub += Convert.ToDouble(r["TOTALAMT"]);
            // Example: lines of 200 and 150 with tax 35, discount 10 and paid 300 give subtotal
            // 350, total 375 and balance 75.
            double tot = sub + number(txttax) - number(txtdiscount);
            txtsubtotal.Text = sub.ToString();
            txttotal.Text = tot.ToString();
            txtbalance.Text = (tot - number(txtpaid)).ToString();
        }

        private void calc(object sender, TextChangedEventArgs e)
        {
            // dt stays null until the constructor calls newbill, so text changes raised before
            // then skip the totals.
            if (dt != null) total();
        }

        private void CMBVendor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView r = CMBVendor.SelectedItem as DataRowView;
            if (r == null) return;
            txtbank.Text = r["bank"].ToString();
            txtbranch.Text = r["branch"].ToString();
            txtaccount.Text = r["Accountno"].ToString();
            txtifsc.Text = r["Ifsccode"].ToString();
        }

        private void CMBCategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CMBCategory.SelectedValue == null) return;
            // The brand list is reloaded for the chosen category, so a brand must be picked after
            // its category.
            obj.id = Convert.ToInt32(CMBCategory.SelectedValue);
            ds = obj.selectBarAddItemid(out error);
            if (ds != null) CMBBrand.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void btnadd_Click(object sender, RoutedEventArgs e)
        {
            if (CMBBrand.SelectedValue == null || CMBUnit.SelectedValue == null) { MessageBox.Show("Please select brand and size"); return; }
            DataRow r = dt.NewRow();
            r["BAID"] = CMBBrand.SelectedValue;
            r["FullItemName"] = ((DataRowView)CMBBrand.SelectedItem)["FullItemName"];
            r["BUID"] = CMBUnit.SelectedValue;
            r["BarItemUnit"] = ((DataRowView)CMBUnit.SelectedItem)["BarItemUnit"];
            r["QUANTITY"] = number(txtqty);
            r["Rate"] = number(txtrate);
            r["Strength"] = txtstrength.Text;
            r["TotalIMEL"] = txtimel.Text;
            r["EXPIRYDATE"] = txtexpiry.Text;
            r["BATCHNO"] = txtbatch.Text;
            r["MFG"] = txtmfg.Text;
            // An unparsable qty or rate counts as 0, so such a line adds a zero amount rather than
            // being refused.
            r["TOTALAMT"] = number(txtqty) * number(txtrate);
            dt.Rows.Add(r);
            total();
        }

        private void btnremove_Click(object sender, RoutedEventArgs e)
        {
            DataRowView v = GRDLines.SelectedItem as DataRowView;
            if (v == null) return;
            dt.Rows.Remove(v.Row);
            total();
        }

        private bool header()
        {
            if (CMBVendor.SelectedValue == null || DTPDate.SelectedDate == null) { MessageBox.Show("Please select vendor and date"); return false; }
            // Refreshes the total boxes first, because the amounts sent below are read back from
            // them.
            total();
            obj.billno = txtbillno.Text;
            obj.Paiddate = DTPDate.SelectedDate.Value.Date;
            obj.tax = (float)number(txttax);
            obj.discount = (float)number(txtdiscount);
            obj.Subtotal = (float)number(txtsubtotal);
            obj.paidamt = (float)number(txtpaid);
            obj.balance = (float)number(txtbalance);
            obj.total = (float)number(txttotal);
            obj.accountno = txtaccount.Text;
            obj.bank = txtbank.Text;
            obj.branch = txtbranch.Text;
            obj.Ifsccode = txtifsc.Text;
            return true;
        }

        private bool lines(int bsid)
        {
            foreach (DataRow r in dt.Rows)
            {
                obj.id = bsid;
                obj.RID = Convert.ToInt32(r["BAID"]);
                obj.Qty = Convert.ToSingle(r["QUANTITY"]);
                obj.rate = Convert.ToSingle(r["Rate"]);
                // obj.size carries the BUID and obj.lname the expiry text for the detail insert.
                obj.size = r["BUID"].ToString();
                obj.Strength = r["Strength"].ToString();
                obj.IMEL = r["TotalIMEL"].ToString();
                obj.lname = r["EXPIRYDATE"].ToString();
                obj.batchno = r["BATCHNO"].ToString();
                obj.mfg = r["MFG"].ToString();
                obj.total = Convert.ToSingle(r["TOTALAMT"]);
                // A failure stops the loop, so only the lines before it are written for that bill.
                if (!obj.InsertBarstockentrydetail(out error)) { MessageBox.Show(error); return false; }
            }
            return true;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (!header()) return;
            // Set after header, which does not touch RID, and the line loop later overwrites RID
            // with each brand key.
            obj.RID = Convert.ToInt32(CMBVendor.SelectedValue);
            int newBsid;
            if (!obj.InsertBarstockentry(out error, out newBsid)) { MessageBox.Show(error); return; }
            if (lines(newBsid)) { MessageBox.Show("Purchase saved"); newbill(); bindbills(); }
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            if (BSID == 0) { MessageBox.Show("Please select a bill"); return; }
            if (!header()) return;
            // On update RID carries the bill key and vendorid the vendor, unlike Save where RID is
            // the vendor.
            obj.RID = BSID;
            obj.vendorid = Convert.ToInt32(CMBVendor.SelectedValue);
            if (!obj.UpdateBarstockentry(out error)) { MessageBox.Show(error); return; }
            obj.RID = BSID;
            // The bill's lines are deleted only after the header update succeeds, and then dt is
            // inserted again in full.
            if (!obj.DeleteBarstockentrydetail(out error)) { MessageBox.Show(error); return; }
            // On success newbill clears the form and BSID, so the bill must be picked again to
            // make further changes.
            if (lines(BSID)) { MessageBox.Show("Purchase updated"); newbill(); bindbills(); }
        }

        private void btnnew_Click(object sender, RoutedEventArgs e)
        {
            newbill();
        }

        private void GRDBills_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView r = GRDBills.SelectedItem as DataRowView;
            if (r == null) return;
            BSID = Convert.ToInt32(r["BSID"]);
            CMBVendor.SelectedValue = r["VBID"];
            txtbillno.Text = r["Billno"].ToString();
            // A null Paiddate comes back as DBNull, which the as cast turns into no selected date.
            DTPDate.SelectedDate = r["Paiddate"] as DateTime?;
            // The bank fields are set after the vendor, so the bill's saved details replace any
            // filled in for the vendor.
            txtbank.Text = r["Bank"].ToString();
            txtbranch.Text = r["Branch"].ToString();
            txtaccount.Text = r["Accountno"].ToString();
            txtifsc.Text = r["IFSC"].ToString();
            obj.RID = BSID;
            ds = obj.selectBarstockentryproductdetail(out error);
            // dt becomes the loaded table, so added lines and Update use it, with the query's
            // column names.
            if (ds.Tables.Count > 0) { dt = ds.Tables[0]; GRDLines.ItemsSource = dt.DefaultView; }
            // Amounts are set after dt is replaced, so the final total uses this bill's lines.
            txttax.Text = r["Tax"].ToString();
            txtdiscount.Text = r["Discount"].ToString();
            txtpaid.Text = r["Paidamt"].ToString();
            total();
        }
    }
}
