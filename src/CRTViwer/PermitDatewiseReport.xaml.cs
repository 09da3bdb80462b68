/*
 * Shows the permit holder list saved between two dates. Once both dates are chosen, it queries the
 * range, copies the first table under the name the report reads, and passes the dates as Fromdate
 * and Todate.
 */
using BARANDRESTORENT_WPF_.Classes;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Permit Wise Report: the bottles per size saved for each permit holder between two dates.
    /// </summary>
    public partial class PermitDatewiseReport : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        public PermitDatewiseReport()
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
            ds = obj.selectPermitholderdatewise(out error);
            // If no tables come back, the error text from the query is shown and no report is
            // built.
            if (ds.Tables.Count == 0)
            {
                MessageBox.Show(error);
                return;
            }
            CRT.Dataset.DataSet1 rds = new CRT.Dataset.DataSet1();
            // The table is copied because it already belongs to ds, and a DataTable can sit in
            // only one DataSet.
            DataTable t = ds.Tables[0].Copy();
            t.TableName = "TBLPermitdatewisesavelist";
            rds.Tables.Add(t);
            CRT.PermitDatewiseReport1 report = new CRT.PermitDatewiseReport1();
            report.SetDataSource(rds);
            report.SetParameterValue("Fromdate", obj.date);
            report.SetParameterValue("Todate", obj.Paiddate);
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }
    }
}
