/*
 * Picks a bar vendor, copies their bank details into the form, and shows their bills, their
 * payments and what is still owed. bind sets id to the vendor and runs three queries with it: bill
 * details for the grid, stock totals whose Balance values are added up, and payments whose Paidamt
 * values are subtracted. Saving a payment clears the amount and calls bind, so the remaining
 * figure includes it.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// A bar vendor's bills and payments, what is still owed (the bills' balances less the
    /// payments), and a new payment (TBLBarPayment).
    /// </summary>
    public partial class PaidRemainingBalanceBar : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;

        public PaidRemainingBalanceBar()
        {
            InitializeComponent();
            // id is set to 0 before selectRegistrationBar fills the vendor picker.
            obj.id = 0;
            ds = obj.selectRegistrationBar(out error);
            if (ds != null) CMBVendor.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void bind()
        {
            obj.id = Convert.ToInt32(CMBVendor.SelectedValue);
            ds = obj.selectStockBarDetail(out error);
            if (ds != null) GRDBills.ItemsSource = ds.Tables[0].DefaultView;
            double owed = 0;
            ds = obj.selectBarTotalStock(out error);
            // Only the table named Stock counts, and its DBNull balances are skipped; e.g.
            // balances of 400 and 250 less a payment of 300 leave 350.
            if (ds.Tables.Contains("Stock"))
                foreach (DataRow r in ds.Tables["Stock"].Rows)
                    if (r["Balance"] != DBNull.Value) owed += Convert.ToDouble(r["Balance"]);
            ds = obj.selectBarPayment(out error);
            if (ds != null)
            {
                GRDPayments.ItemsSource = ds.Tables[0].DefaultView;
                foreach (DataRow r in ds.Tables[0].Rows)
                    if (r["Paidamt"] != DBNull.Value) owed -= Convert.ToDouble(r["Paidamt"]);
            }
            labelremaining.Content = "Remaining: " + owed;
        }

        private void CMBVendor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView r = CMBVendor.SelectedItem as DataRowView;
            if (r == null) return;
            // The bank fields start from the vendor's stored details but can be edited before
            // saving a payment.
            txtbank.Text = r["bank"].ToString();
            txtbranch.Text = r["branch"].ToString();
            txtaccount.Text = r["Accountno"].ToString();
            txtifsc.Text = r["Ifsccode"].ToString();
            bind();
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            float amount;
            if (CMBVendor.SelectedValue == null || DTPDate.SelectedDate == null || !float.TryParse(txtamount.Text, out amount))
            { MessageBox.Show("Please select vendor and date and enter the amount"); return; }
            // The vendor goes in RID here, while the queries in bind take it in id.
            obj.RID = Convert.ToInt32(CMBVendor.SelectedValue);
            obj.Paiddate = DTPDate.SelectedDate.Value.Date;
            obj.paidamt = amount;
            obj.accountno = txtaccount.Text;
            obj.bank = txtbank.Text;
            obj.branch = txtbranch.Text;
            obj.Ifsccode = txtifsc.Text;
            if (obj.InsertBarPayment(out error)) { MessageBox.Show("Payment saved"); txtamount.Clear(); bind(); }
            else MessageBox.Show(error);
        }
    }
}
