/*
 * On Show, fetches every bar wastage row and displays it in the WestageReportBar1 Crystal report.
 * Nothing is filtered, so no selection is checked first.
 */
using BARANDRESTORENT_WPF_.Classes;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Bar Wastage Report: every bar wastage entry with item, employee and size.
    /// </summary>
    public partial class WestageReportBar : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        public WestageReportBar()
        {
            InitializeComponent();
        }

        private void btnshow_Click(object sender, RoutedEventArgs e)
        {
            ds = obj.selectWastagBar(out error);
            // A DataSet with no tables is taken as the failure signal, and its error text is
            // shown.
            if (ds.Tables.Count == 0)
            {
                MessageBox.Show(error);
                return;
            }
            CRT.Dataset.DataSet1 rds = new CRT.Dataset.DataSet1();
            // Copied because a DataTable can sit in only one DataSet, then renamed TBLWastageBar
            // before being added to the report dataset.
            DataTable t = ds.Tables[0].Copy();
            t.TableName = "TBLWastageBar";
            rds.Tables.Add(t);
            CRT.WestageReportBar1 report = new CRT.WestageReportBar1();
            report.SetDataSource(rds);
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }
    }
}
