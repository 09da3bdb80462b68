/*
 * On Show, fetches every kitchen wastage row and displays it in the WestageReportRestaurent1
 * Crystal report. No filter or selection is involved.
 */
using BARANDRESTORENT_WPF_.Classes;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Restaurant Wastage Report: every kitchen wastage entry with item and employee.
    /// </summary>
    public partial class WestageReportRestaurent : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        public WestageReportRestaurent()
        {
            InitializeComponent();
        }

        private void btnshow_Click(object sender, RoutedEventArgs e)
        {
            ds = obj.selectWastageRestaurant(out error);
            // An empty DataSet, one without tables, is treated as failure, and the stored error
            // message is shown.
            if (ds.Tables.Count == 0)
            {
                MessageBox.Show(error);
                return;
            }
            CRT.Dataset.DataSet1 rds = new CRT.Dataset.DataSet1();
            // Copied because a DataTable can sit in only one DataSet, then renamed
            // TBLWastageRestaurant before being added to rds.
            DataTable t = ds.Tables[0].Copy();
            t.TableName = "TBLWastageRestaurant";
            rds.Tables.Add(t);
            CRT.WestageReportRestaurent1 report = new CRT.WestageReportRestaurent1();
            report.SetDataSource(rds);
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }
    }
}
