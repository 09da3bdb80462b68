/*
 * Loads the permit holders into a picker and saves one record of bottle counts for the chosen
 * holder and date, one text box per bottle size.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Records by hand, for a permit holder and a date, the bottles of each size sold against the
    /// permit (TBLPermitdatewisesavelist).
    /// </summary>
    public partial class ManualAddsale : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;

        public ManualAddsale()
        {
            InitializeComponent();
            ds = obj.selectPermitHolderdetail(out error);
            if (ds.Tables.Count > 0)
            {
                CMBHolder.DisplayMemberPath = "NameHolder";
                CMBHolder.SelectedValuePath = "HID";
                CMBHolder.ItemsSource = ds.Tables[0].DefaultView;
            }
        }

        /// <summary>
        /// Gives 0 when the text is empty or not a whole number, so blank sizes save as zero.
        /// </summary>
        private int count(TextBox box)
        {
            int n;
            int.TryParse(box.Text, out n);
            return n;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (CMBHolder.SelectedValue == null || DTPDate.SelectedDate == null)
            {
                MessageBox.Show("Select the permit holder and the date");
                return;
            }
            // HID must come back as an Int32 for this unboxing cast to succeed.
            obj.id = (int)CMBHolder.SelectedValue;
            obj.Paiddate = DTPDate.SelectedDate.Value.Date;
            obj.A1000ml = count(txt1000ml);
            obj.A750ml = count(txt750ml);
            obj.A375ml = count(txt375ml);
            obj.A180ml = count(txt180ml);
            obj.A90ml = count(txt90ml);
            obj.A60ml = count(txt60ml);
            obj.A650ml = count(txt650ml);
            obj.A325ml = count(txt325ml);
            // All eight sizes are sent on every save, including the zero ones.
            if (obj.InsertPermitholderdatewise(out error))
                MessageBox.Show("Sale saved");
            else
                MessageBox.Show(error);
        }
    }
}
