/*
 * Keeps the bar vendor list. A grid row fills the boxes and sets VBID, and fill copies the boxes
 * onto obj. Save, Update and Delete each call one ClassCommand method and reload on success. bind
 * clears the boxes, sets VBID back to 0, shows the next vendor number and reloads the grid.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Registers the bar's suppliers (TBLVendorRegistrationBar).
    /// </summary>
    public partial class VendorRegistrationBar : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        int VBID;

        public VendorRegistrationBar()
        {
            InitializeComponent();
            bind();
        }

        private void bind()
        {
            // Clears only the TextBoxes placed directly in grid1; boxes nested in other panels
            // keep their text.
            foreach (object c in grid1.Children)
                if (c is TextBox) ((TextBox)c).Clear();
            VBID = 0;
            // If getting the number throws, the message is shown and the box stays empty, but the
            // list still loads.
            try { txtvendorno.Text = obj.getregnovendorbar(); }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            // Set to 0 before the lookup, because Update and Delete leave VBID in this field.
            obj.id = 0;
            ds = obj.selectRegistrationBar(out error);
            if (ds != null)
                GRDVendor.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void fill()
        {
            int no;
            // Text that is not a number gives 0, which is sent as the vendor number.
            int.TryParse(txtvendorno.Text, out no);
            obj.vendorid = no;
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
            // Save sends whatever number the box holds. After a row was chosen, that is the chosen
            // vendor's number, not a fresh one.
            fill();
            if (obj.InsertRegistration(out error)) { MessageBox.Show("Vendor saved"); bind(); }
            else MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            // VBID is 0 after each reload, so a row must be chosen again after any save, update or
            // delete.
            if (VBID == 0) { MessageBox.Show("Please select a vendor"); return; }
            fill();
            obj.id = VBID;
            if (obj.UpdateVendorRegistrationBar(out error)) { MessageBox.Show("Vendor updated"); bind(); }
            else MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            if (VBID == 0) { MessageBox.Show("Please select a vendor"); return; }
            // Only the row id is sent; the boxes are not read.
            obj.id = VBID;
            if (obj.DeleteVendorRegistrationBar(out error)) { MessageBox.Show("Vendor deleted"); bind(); }
            else MessageBox.Show(error);
        }

        private void GRDVendor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView r = GRDVendor.SelectedItem as DataRowView;
            if (r == null) return;
            VBID = Convert.ToInt32(r["VBID"]);
            txtvendorno.Text = r["vendorid"].ToString();
            txtname.Text = r["Vendorname"].ToString();
            txtregno.Text = r["regno"].ToString();
            txtphone.Text = r["phoneno"].ToString();
            txtmobile.Text = r["mobileno"].ToString();
            txtemail.Text = r["emailid"].ToString();
            txtcompany.Text = r["companyname"].ToString();
            txtaddress.Text = r["address"].ToString();
            txtwebsite.Text = r["website"].ToString();
            txtbank.Text = r["bank"].ToString();
            txtbranch.Text = r["branch"].ToString();
            txtaccount.Text = r["Accountno"].ToString();
            txtifsc.Text = r["Ifsccode"].ToString();
            txtlicence.Text = r["licenceno"].ToString();
        }
    }
}
