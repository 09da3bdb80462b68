/*
 * Shows the restaurant purchase entries between two dates. It checks that both dates are chosen,
 * queries the range, and hands a renamed copy of the first result table to the report along with
 * the two dates.
 */
using BARANDRESTORENT_WPF_.Classes;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Restaurant Datewise Purchase Report: the restaurant purchase bills and their lines between
    /// two dates.
    /// </summary>
    public partial class RestaurentDatewisepurchesReport : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        public RestaurentDatewisepurchesReport()
        {
            InitializeComponent();
        }

        private void btnshow_Click(object sender, RoutedEventArgs e)
        {
            if (DTPFrom.SelectedDate == null || DTPTo.SelectedDate == null)
            {
                MessageBox.Show("Please Select Dates");
                return;
            }
            obj.date = DTPFrom.SelectedDate.Value.Date;
            obj.Paiddate = DTPTo.SelectedDate.Value.Date;
            ds = obj.selectRestaurantstockentryDatewise(out error);
            // If the query returns no tables, its error text is shown and no report is built.
            if (ds.Tables.Count == 0)
            {
                MessageBox.Show(error);
                return;
            }
            CRT.Dataset.DataSet1 rds = new CRT.Dataset.DataSet1();
            // A copy is needed because the query's table belongs to ds and cannot be added to rds.
            // TBLRestaurantstockentry is the name the report expects.
            DataTable t = ds.Tables[0].Copy();
            t.TableName = "TBLRestaurantstockentry";
            rds.Tables.Add(t);
            CRT.RestaurentDatewisepurchesReport1 report = new CRT.RestaurentDatewisepurchesReport1();
            report.SetDataSource(rds);
            report.SetParameterValue("Fromdate", obj.date);
            report.SetParameterValue("Todate", obj.Paiddate);
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }
    }
}
