/*
 * Loads the form list into a multi-select list and the existing users into a grid. Save sends the
 * user name, password and chosen form ids in one CreateUser call, and reloads the grid on success.
 */
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Creates a login with the forms selected for it, and lists the users.
    /// </summary>
    public partial class UserManagement : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;

        public UserManagement()
        {
            InitializeComponent();
            ds = obj.selectProjectForm(out error);
            if (ds != null)
            {
                LSTForms.DisplayMemberPath = "Formname";
                LSTForms.SelectedValuePath = "FORMID";
                LSTForms.ItemsSource = ds.Tables[0].DefaultView;
            }
            bind();
        }

        private void bind()
        {
            ds = obj.selectcreateduser(out error);
            if (ds != null)
            {
                // The column is removed from the loaded table only, so the grid never shows it;
                // the database row is not changed.
                ds.Tables[0].Columns.Remove("PASSWORD1");
                GRDUser.ItemsSource = ds.Tables[0].DefaultView;
            }
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (LSTForms.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select the forms for this user");
                return;
            }
            obj.Username = txtuser.Text;
            obj.password = txtpass.Password;
            // The chosen forms' FORMID values are joined by commas; for example, forms 2, 5 and 9
            // give "2,5,9".
            string formids = string.Join(",", LSTForms.SelectedItems.Cast<DataRowView>().Select(r => r["FORMID"].ToString()));
            string status;
            // A call can succeed yet report "already" in status, which is shown as a refusal
            // instead.
            if (!obj.CreateUser(out error, out status, formids))
                MessageBox.Show(error);
            else if (status == "already")
                MessageBox.Show("This user name or password is already in use");
            else
            {
                MessageBox.Show("User created");
                bind();
            }
        }
    }
}
