/*
 * Runs the same flow for restaurant vendors. Choosing a vendor stores its VRID, fills the bank
 * fields and calls bind, which loads the vendor's bills and payments and computes what remains.
 * Paying saves against VRID and reruns bind.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// A restaurant vendor's bills and payments, what is still owed to them, and a new payment.
    /// Remaining = sum of bill totals - sum paid on the bills - sum of payments.
    /// </summary>
    public partial class PaidRemainingBalanceRestaurent : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Zero until a vendor is chosen, which blocks payment.
        /// </summary>
        int VRID;

        public PaidRemainingBalanceRestaurent()
        {
            InitializeComponent();
            DTPdate.SelectedDate = DateTime.Today;
            obj.id = 0;
            ds = obj.selectVendorRegRestaurant(out error);
            if (ds != null) CMBvendor.ItemsSource = ds.Tables[0].DefaultView; else MessageBox.Show(error);
        }

        private void CMBvendor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = CMBvendor.SelectedItem as DataRowView;
            if (row == null) return;
            VRID = Convert.ToInt32(row["VRID"]);
            txtbank.Text = row["bank"].ToString();
            txtbranch.Text = row["branch"].ToString();
            txtaccount.Text = row["Accountno"].ToString();
            txtifsc.Text = row["Ifsccode"].ToString();
            bind();
        }

        private void bind()
        {
            obj.id = VRID;
            ds = obj.selectRestauratTotalStock(out error);
            // If either query fails, the grids keep their previous contents and only the error is
            // shown.
            if (!ds.Tables.Contains("Stock")) { MessageBox.Show(error); return; }
            DataTable bills = ds.Tables["Stock"];
            ds = obj.selectRestaurentPayment(out error);
            if (ds == null) { MessageBox.Show(error); return; }
            GRDbills.ItemsSource = bills.DefaultView;
            GRDpayment.ItemsSource = ds.Tables[0].DefaultView;
            double remaining = 0;
            // E.g. bills of 1000 with 400 paid and 600 with 600 paid leave 600, and later payments
            // totalling 250 bring it to 350.
            foreach (DataRow r in bills.Rows) remaining += Convert.ToDouble(r["Total"]) - Convert.ToDouble(r["Paidamt"]);
            foreach (DataRow r in ds.Tables[0].Rows) remaining -= Convert.ToDouble(r["Paidamt"]);
            // Rounded to two places so that floating-point leftovers from the subtractions are not
            // shown.
            labelremaining.Content = "Remaining: " + Math.Round(remaining, 2);
        }

        private void btnpay_Click(object sender, RoutedEventArgs e)
        {
            float amount;
            if (VRID == 0 || !float.TryParse(txtamount.Text, out amount)) { MessageBox.Show("Choose a vendor and enter the amount"); return; }
            obj.RID = VRID;
            // Reads the picker's date, which the constructor sets to today.
            obj.Paiddate = DTPdate.SelectedDate.Value.Date;
            obj.paidamt = amount;
            obj.accountno = txtaccount.Text;
            obj.bank = txtbank.Text;
            obj.branch = txtbranch.Text;
            obj.Ifsccode = txtifsc.Text;
            if (obj.InsertRestaurantPayment(out error)) { MessageBox.Show("Payment saved"); txtamount.Text = ""; bind(); }
            else MessageBox.Show(error);
        }
    }
}
