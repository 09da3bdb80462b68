/*
 * Lists the dining tables; choosing one loads its open order and that order's lines. Order opens
 * the item page for the table, Bill saves a bill header with one detail row per line, shows it in
 * the report viewer and frees the table, Cancel copies the order away and frees the table, and
 * Shift moves the order to a free table. Every database call goes through the one ClassCommand in
 * obj, whose fields are set just before each call, so the order of those assignments matters.
 */
using BARANDRESTORENT_WPF_.Classes;
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Available Tables: the tables and their status. The chosen table's open order is taken to
    /// TablebookingAdditem (Order), turned into a bill (Bill), copied to the cancel tables (Cancel)
    /// or moved to a free table (Shift).
    /// </summary>
    public partial class TableBooking : Page
    {
        /// <summary>
        /// Shared by every handler, and its fields keep the last values set, so each handler sets
        /// all it needs before calling.
        /// </summary>
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// TID is the chosen table and OID its open order. OID is 0 when there is none, which Bill,
        /// Cancel and Shift refuse. EID is the waiter on that order.
        /// </summary>
        int TID, OID, EID;
        string Tablename;
        DataTable lines;
        OleDbConnection con;
        ClassConnection cons;

        public TableBooking()
        {
            InitializeComponent();
            cons = new ClassConnection();
            con = new OleDbConnection(cons.Connection());
            bind();
        }

        private void bind()
        {
            TID = OID = 0;
            GRDOrder.ItemsSource = null;
            ds = obj.selectTable(out error);
            if (ds == null) { MessageBox.Show(error); return; }
            GRDTable.ItemsSource = ds.Tables[0].DefaultView;
            // Only rows whose Status is exactly "Availble" are offered as Shift targets; that is
            // the value SetStatus writes when a table is freed.
            CMBTable.ItemsSource = new DataView(ds.Tables[0], "Status = 'Availble'", "", DataViewRowState.CurrentRows);
        }

        private void GRDTable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView r = GRDTable.SelectedItem as DataRowView;
            if (r == null) return;
            TID = Convert.ToInt32(r["TID"]);
            Tablename = r["Tablename"].ToString();
            OID = 0;
            txtcustomer.Text = txtmobile.Text = txtdiscount.Text = txtpaidamt.Text = txtaccountno.Text = txtbank.Text = txtbranch.Text = txtifsc.Text = "";
            obj.id = TID;
            ds = obj.selectordertable(out error);
            // No row means the table has no open order, so OID stays 0.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow o = ds.Tables[0].Rows[0];
                OID = Convert.ToInt32(o["OID"]);
                EID = Convert.ToInt32(o["EID"]);
                txtcustomer.Text = o["CustomerName"].ToString();
                txtmobile.Text = o["Mobileno"].ToString();
            }
            // The lines are looked up by OID even when it is 0. If the result has no table named
            // "Stock", lines is null and Bill will refuse.
            obj.RID = OID;
            ds = obj.selectordertableDetail(out error);
            lines = ds.Tables["Stock"];
            GRDOrder.ItemsSource = lines == null ? null : lines.DefaultView;
        }

        private void btnorder_Click(object sender, RoutedEventArgs e)
        {
            obj.RID = TID;
            ds = obj.selectCheckallocation(out error);
            if (ds == null || ds.Tables[0].Rows.Count == 0) { MessageBox.Show("Please allocate a waiter to this table"); return; }
            DataRow w = ds.Tables[0].Rows[0];
            // A new order (OID 0) takes the waiter allocated to the table, while an existing order
            // keeps its own EID. The name passed is always the allocated waiter's.
            NavigationService.Navigate(new TablebookingAdditem(TID, Tablename, OID == 0 ? Convert.ToInt32(w["EID"]) : EID, w["FullName"].ToString(), OID));
        }

        private void btnbill_Click(object sender, RoutedEventArgs e)
        {
            if (OID == 0 || lines == null) { MessageBox.Show("Please select a booked table"); return; }
            float subtotal = 0, taxrate = 0, discount, paid;
            // Adds up the Price column of each line; QTY is not multiplied in here.
            foreach (DataRow l in lines.Rows) subtotal += Convert.ToSingle(l["Price"]);
            ds = obj.selectTax(out error);
            if (ds != null && ds.Tables[0].Rows.Count > 0) taxrate = Convert.ToSingle(ds.Tables[0].Rows[0]["Tax"]);
            float.TryParse(txtdiscount.Text, out discount);
            float.TryParse(txtpaidamt.Text, out paid);
            obj.id = TID;
            obj.RID = EID;
            obj.empid = Convert.ToInt32(obj.getlastbillno());
            obj.Paiddate = DateTime.Today;
            obj.fname = txtcustomer.Text;
            obj.mobileno = txtmobile.Text;
            obj.Subtotal = subtotal;
            // Example: lines priced 300 and 200 give a subtotal of 500. At a rate of 5 the tax is
            // 25, and with a discount of 20 the total is 505. Paying 600 leaves a balance of -95.
            obj.tax = subtotal * taxrate / 100;
            obj.discount = discount;
            obj.total = subtotal + obj.tax - discount;
            obj.paidamt = paid;
            obj.balance = obj.total - paid;
            obj.accountno = txtaccountno.Text;
            obj.bank = txtbank.Text;
            obj.branch = txtbranch.Text;
            obj.Ifsccode = txtifsc.Text;
            int BookID;
            // The detail rows need BookID, so nothing more is saved when the header insert fails
            // or returns 0.
            if (!obj.InsertBookTable(out error, out BookID) || BookID == 0) { MessageBox.Show(error); return; }
            foreach (DataRow l in lines.Rows)
            {
                obj.DID = BookID;
                obj.BARID = Convert.ToInt32(l["BAID"]);
                obj.empid = Convert.ToInt32(l["BUID"]);
                obj.vendorid = Convert.ToInt32(l["MRDID"]);
                obj.FullItemName = l["FullItemName"].ToString();
                obj.rate = Convert.ToSingle(l["Price"]);
                obj.Qty = Convert.ToSingle(l["QTY"]);
                obj.ML = Convert.ToSingle(l["ML"]);
                obj.Status = Convert.ToBoolean(l["Status"]);
                // A failure here returns with the header and the earlier lines saved and the order
                // still open.
                if (!obj.InsertBookTableDetail(out error)) { MessageBox.Show(error); return; }
            }
            // Printed before the order is deleted, since the report reads only the saved bill
            // tables by BookID.
            PrintBill(BookID);
            obj.id = OID;
            // The table is set to "Availble" only when the delete succeeds, because && stops at
            // the first false.
            if (obj.DeleteOrderTable(out error) && SetStatus(TID, "Availble")) MessageBox.Show("Bill Saved");
            else MessageBox.Show(error);
            bind();
        }

        private void PrintBill(int BookID)
        {
            CRT.Dataset.DataSet1 ds1 = new CRT.Dataset.DataSet1();
            // OleDb passes parameters by position, so the one value added next fills @BookID.
            OleDbDataAdapter da = new OleDbDataAdapter("Select o.TID,o.Billno,o.PaidDate,o.CustomerName,o.Mobileno,o.Subtotal,o.Tax,o.Discount,o.Total,o.Paidamt,o.Balance,d.FullItemName,d.Price,d.QTY from TBLBookTable as o,TBLBookTableDetail as d Where d.BookID=o.BookID and o.BookID=@BookID", con);
            da.SelectCommand.Parameters.AddWithValue("@BookID", BookID);
            da.Fill(ds1, "TBLBookTable");
            new OleDbDataAdapter("Select * from TBLCompanydetail", con).Fill(ds1, "TBLCompanydetail");
            CRT.PrintBill2 report = new CRT.PrintBill2();
            report.SetDataSource(ds1);
            report.OpenSubreport("Subreport.rpt").SetDataSource(ds1.Tables["TBLCompanydetail"]);
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }

        private void btncancel_Click(object sender, RoutedEventArgs e)
        {
            if (OID == 0) { MessageBox.Show("Please select a booked table"); return; }
            obj.id = OID;
            // Each step runs only when the one before it succeeded, so error holds the message of
            // the step that failed.
            if (obj.CopyOrderTable(out error) && obj.CopyBookTableDetail(out error) && obj.DeleteOrderTable(out error) && SetStatus(TID, "Availble")) MessageBox.Show("Order Cancelled");
            else MessageBox.Show(error);
            bind();
        }

        private void btnshift_Click(object sender, RoutedEventArgs e)
        {
            if (OID == 0 || CMBTable.SelectedValue == null) { MessageBox.Show("Please select a booked table and a free table"); return; }
            int newTID = Convert.ToInt32(CMBTable.SelectedValue);
            obj.RID = newTID;
            ds = obj.selectCheckallocation(out error);
            if (ds == null || ds.Tables[0].Rows.Count == 0) { MessageBox.Show("Please allocate a waiter to this table"); return; }
            // The new table must already have a waiter. obj.OID gets that waiter, BARID the old
            // waiter and vendorid the old table.
            obj.OID = Convert.ToInt32(ds.Tables[0].Rows[0]["EID"]);
            obj.id = newTID;
            obj.BARID = EID;
            obj.vendorid = TID;
            if (obj.Shifttable(out error) && SetStatus(TID, "Availble") && SetStatus(newTID, "Booked")) MessageBox.Show("Table Shifted");
            else MessageBox.Show(error);
            bind();
        }

        /// <summary>
        /// Overwrites obj.id and obj.fname, so callers must set those again before any later call.
        /// </summary>
        private bool SetStatus(int tid, string status)
        {
            obj.id = tid;
            obj.fname = status;
            return obj.UpdateTableStatus(out error);
        }
    }
}
