/*
 * Keeps the restaurant vendor list. A grid row fills the boxes and sets VRID, and setvendor copies
 * the boxes onto obj. Save, Update and Delete each call one ClassCommand method and reload on
 * success. bind empties the boxes, sets VRID back to 0 and shows the next vendor number from
 * getregnovendorRestaurant.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Restaurant suppliers (TBLVendorRegRestaurant). A new vendor gets the next vendor number;
    /// an edited one keeps its own.
    /// </summary>
    public partial class VendorRegistration : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// The chosen vendor's row id; bind sets it back to 0.
        /// </summary>
        int VRID;

        public VendorRegistration()
        {
            InitializeComponent();
            bind();
        }

        private void bind()
        {
            // Set to 0 before the lookup, because Update and Delete leave VRID in this field.
            obj.id = 0;
            ds = obj.selectVendorRegRestaurant(out error);
            if (ds == null) { MessageBox.Show(error); return; }
            GRDvendor.ItemsSource = ds.Tables[0].DefaultView;
            VRID = 0;
            txtname.Text = txtregno.Text = txtphone.Text = txtmobile.Text = txtemail.Text = txtcompany.Text = txtaddress.Text = "";
            txtwebsite.Text = txtbank.Text = txtbranch.Text = txtaccount.Text = txtifsc.Text = txtlicence.Text = "";
            // This number is shown for a new vendor; choosing a row replaces it with that vendor's
            // own number.
            txtvendorid.Text = obj.getregnovendorRestaurant();
        }

        private void GRDvendor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = GRDvendor.SelectedItem as DataRowView;
            if (row == null) return;
            VRID = Convert.ToInt32(row["VRID"]);
            txtvendorid.Text = row["vendorid"].ToString();
            txtname.Text = row["Vendorname"].ToString();
            txtregno.Text = row["regno"].ToString();
            txtphone.Text = row["phoneno"].ToString();
            txtmobile.Text = row["mobileno"].ToString();
            txtemail.Text = row["emailid"].ToString();
            txtcompany.Text = row["companyname"].ToString();
            txtaddress.Text = row["address"].ToString();
            txtwebsite.Text = row["website"].ToString();
            txtbank.Text = row["bank"].ToString();
            txtbranch.Text = row["branch"].ToString();
            txtaccount.Text = row["Accountno"].ToString();
            txtifsc.Text = row["Ifsccode"].ToString();
            txtlicence.Text = row["licenceno"].ToString();
        }

        private void setvendor()
        {
            // int.Parse throws a FormatException when the box is empty or not a number, so the
            // number box must hold digits.
            obj.vendorid = int.Parse(txtvendorid.Text);
            obj.fname = txtname.Text;
            obj.regno = txtregno.Text;
            obj.phoneno = txtphone.Text;
            obj.mobileno = txtmobile.Text;
            obj.emailid = txtemail.Text;
            obj.companyname = txtcompany.Text;
            obj.address = txtaddress.Text;
            obj.website = txtwebsite.Text;
            obj.bank = txtbank.Text;
            obj.branch = txtbranch.Text;
            obj.accountno = txtaccount.Text;
            obj.Ifsccode = txtifsc.Text;
            obj.licenceno = txtlicence.Text;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            // The next number is fetched again at save time. A new vendor never takes the number
            // of a row chosen earlier, and any number typed in the box is replaced.
            txtvendorid.Text = obj.getregnovendorRestaurant();
            setvendor();
            if (obj.InsertVendorRegRestaurant(out error)) { MessageBox.Show("Vendor saved"); bind(); }
            else MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            // No fresh number is fetched here, so an edited vendor keeps the number from its row.
            setvendor();
            obj.id = VRID;
            if (obj.UpdateVendorRegRestaurant(out error)) { MessageBox.Show("Vendor updated"); bind(); }
            else MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            // Only the row id is needed; the boxes are not read.
            obj.id = VRID;
            if (obj.DeleteVendorRegRestaurant(out error)) { MessageBox.Show("Vendor deleted"); bind(); }
            else MessageBox.Show(error);
        }
    }
}
