/*
 * Fills the text boxes from the single company-detail row when the page is built, and keeps the
 * logo bytes in a field. Browsing for a file replaces both the logo bytes and the preview. Saving
 * copies the text boxes and those bytes onto obj, then calls UpdateCompanydetail. A save without
 * browsing resends whatever logo was loaded.
 */
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using BARANDRESTORENT_WPF_.Classes;
using Microsoft.Win32;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Shows and changes the business details and logo printed on bills (the one TBLCompanydetail row).
    /// </summary>
    public partial class CompanyDetail : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Starts as an empty array, so a save with no stored or chosen picture sends zero bytes
        /// rather than null.
        /// </summary>
        byte[] logo = new byte[0];

        public CompanyDetail()
        {
            InitializeComponent();
            ds = obj.selectCompanydetail(out error);
            // With no table or no row, every box stays blank and logo stays empty.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                txtregno.Text = row["Registrationno"].ToString();
                txtcompanyname.Text = row["Companyname"].ToString();
                txtmobileno.Text = row["Mobileno"].ToString();
                txtaddress.Text = row["Address"].ToString();
                txtphoneno.Text = row["phoneno"].ToString();
                txtemailid.Text = row["Emailid"].ToString();
                txtdecleration.Text = row["Decleration"].ToString();
                txtlicenceno.Text = row["Licenceno"].ToString();
                txtformno.Text = row["Formno"].ToString();
                // A DBNull picImage fails this type test, so the preview stays empty.
                if (row["picImage"] is byte[])
                    showlogo((byte[])row["picImage"]);
            }
        }

        private void showlogo(byte[] bytes)
        {
            // This is set before the empty check, so an empty array still becomes the bytes that
            // get saved.
            logo = bytes;
            if (bytes.Length == 0) return;
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            // OnLoad reads the whole stream during EndInit, so the image no longer needs the
            // MemoryStream afterwards.
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.StreamSource = new MemoryStream(bytes);
            image.EndInit();
            imglogo.Source = image;
        }

        private void btnbrowse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
            // ShowDialog returns a nullable bool, and cancelling leaves the current logo
            // untouched.
            if (dialog.ShowDialog() == true)
                showlogo(File.ReadAllBytes(dialog.FileName));
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            obj.regno = txtregno.Text;
            obj.companyname = txtcompanyname.Text;
            obj.mobileno = txtmobileno.Text;
            obj.address = txtaddress.Text;
            obj.phoneno = txtphoneno.Text;
            obj.emailid = txtemailid.Text;
            obj.Department = txtdecleration.Text;
            obj.licenceno = txtlicenceno.Text;
            obj.location = txtformno.Text;
            obj.ImageLoader = logo;
            // error is only shown when the update reports failure.
            if (obj.UpdateCompanydetail(out error))
                MessageBox.Show("Company detail saved");
            else
                MessageBox.Show(error);
        }
    }
}
