/*
 * Shows the dishes sold between two dates. The From and To dates go into date and Paiddate on the
 * command object, the sale query runs, and a copy of its first table, renamed TBLBookTableDetail,
 * feeds the report.
 */
using BARANDRESTORENT_WPF_.Classes;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Restaurant Sale Report: the dishes sold between two dates; Price is the line amount.
    /// </summary>
    public partial class RestaurentSaleReport : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        public RestaurentSaleReport()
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
            ds = obj.selectRestaurantSale(out error);
            // If there are no result tables, the query's error text is shown instead.
            if (ds.Tables.Count == 0)
            {
                MessageBox.Show(error);
                return;
            }
            CRT.Dataset.DataSet1 rds = new CRT.Dataset.DataSet1();
            // The table is copied because ds owns it, and a DataTable can belong to only one
            // DataSet.
            DataTable t = ds.Tables[0].Copy();
            t.TableName = "TBLBookTableDetail";
            rds.Tables.Add(t);
            CRT.RestaurentSaleReport1 report = new CRT.RestaurentSaleReport1();
            report.SetDataSource(rds);
            report.SetParameterValue("Fromdate", obj.date);
            report.SetParameterValue("Todate", obj.Paiddate);
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }
    }
}
