/*
 * Login dialog that checks the typed user name and password with selectcreateduserid; it closes
 * with DialogResult true when a row comes back, and false when closed.
 */
using System.Data;
using System.Windows;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Interaction logic for Loginp.xaml
    /// </summary>
    public partial class Loginp : Window
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        public Loginp()
        {
            this.InitializeComponent();
        }



        private void btnlogin_Click(object sender, RoutedEventArgs e)
        {
            obj.Username = txtuser.Text;
            obj.password = txtpass.Text;
            ds = obj.selectcreateduserid(out error);
            // A null DataSet means the query itself failed, so its error is shown instead of the
            // invalid-login message.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DialogResult = true;
            }
            else
            {
                MessageBox.Show(ds == null ? error : "Invalid User Name or Password");
            }
        }

        private void btnclose_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
