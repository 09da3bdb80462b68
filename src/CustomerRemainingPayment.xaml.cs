/*
 * Looks up a bill by number, shows it with the rows from selectCustomerPayment, and works out what
 * is still owed; it then saves a new payment against that bill. Show must run first, because bind
 * fills billno and customer and the save reads both. After a successful save, bind runs again so
 * the grids and the remaining amount refresh.
 */
using BARANDRESTORENT_WPF_.Classes;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Customer Payment: a bill, the payments made after it and what is still owed
    /// (Total − Paidamt − the payments), and a new payment against it.
    /// </summary>
    public partial class CustomerRemainingPayment : Page
    {
        /// <summary>
        /// One ClassCommand is reused for every call, and its properties carry the parameters, so
        /// each query sees whatever was last set on it.
        /// </summary>
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Zero means no bill is loaded; bind resets it to zero when the lookup finds nothing, and
        /// that blocks saving.
        /// </summary>
        int billno;
        string customer;

        public CustomerRemainingPayment()
        {
            InitializeComponent();
            DTPDate.SelectedDate = DateTime.Today;
        }

        private void btnshow_Click(object sender, RoutedEventArgs e)
        {
            if (!int.TryParse(txtbillno.Text, out billno)) { MessageBox.Show("Please Add Bill No"); return; }
            bind();
        }

        private void bind()
        {
            obj.BARID = billno;
            ds = obj.selectBooktablebillnowise(out error);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0) { MessageBox.Show("No bill found"); billno = 0; return; }
            GRDBill.ItemsSource = ds.Tables[0].DefaultView;
            DataRow b = ds.Tables[0].Rows[0];
            customer = b["CustomerName"].ToString();
            // Starts from the bill's own balance before later payments are taken off, e.g. Total
            // 500 and Paidamt 200 give 300.
            double remaining = Convert.ToDouble(b["Total"]) - Convert.ToDouble(b["Paidamt"]);
            // Called with BARID still holding the bill number; each returned row's Paidamt is
            // subtracted, so 300 less payments of 100 and 50 shows 150.
            ds = obj.selectCustomerPayment(out error);
            if (ds.Tables.Count > 0)
            {
                GRDPayment.ItemsSource = ds.Tables[0].DefaultView;
                foreach (DataRow p in ds.Tables[0].Rows) remaining -= Convert.ToDouble(p["Paidamt"]);
            }
            labelremaining.Content = "Remaining: " + remaining;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            float paid;
            if (billno == 0 || !float.TryParse(txtpaidamt.Text, out paid)) { MessageBox.Show("Please show a bill and enter the paid amount"); return; }
            if (DTPDate.SelectedDate == null) { MessageBox.Show("Please select the date"); return; }
            // The bill number travels in empid and the name from the shown bill in fname.
            obj.empid = billno;
            obj.fname = customer;
            obj.Paiddate = DTPDate.SelectedDate.Value.Date;
            obj.paidamt = paid;
            obj.accountno = txtaccountno.Text;
            obj.bank = txtbank.Text;
            obj.branch = txtbranch.Text;
            obj.Ifsccode = txtifsc.Text;
            if (obj.InsertCustomerPayment(out error))
            {
                MessageBox.Show("Payment Saved");
                bind();
            }
            else
                MessageBox.Show(error);
        }
    }
}
