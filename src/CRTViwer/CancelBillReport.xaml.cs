/*
 * Shows cancelled order lines either for a date range or for one employee, depending on the
 * Datewise radio button. Both cases use one query, whose mode is set on the shared ClassCommand
 * before the call.
 */
using BARANDRESTORENT_WPF_.Classes;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Cancel Bill Report: the cancelled order lines between two dates, or of one employee.
    /// </summary>
    public partial class CancelBillReport : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        public CancelBillReport()
        {
            InitializeComponent();
            // selectEmployee runs with id at 0, and its first table fills the employee list.
            obj.id = 0;
            ds = obj.selectEmployee(out error);
            if (ds.Tables.Count > 0)
                CMBEmployee.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void btnshow_Click(object sender, RoutedEventArgs e)
        {
            bool datewise = RDBDatewise.IsChecked == true;
            // Datewise mode needs both dates; otherwise only an employee is required.
            if (datewise ? DTPFrom.SelectedDate == null || DTPTo.SelectedDate == null : CMBEmployee.SelectedValue == null)
            {
                MessageBox.Show(datewise ? "Please Select Dates" : "Please Select Employee");
                return;
            }
            if (datewise)
            {
                // emailid carries the mode to selectCancelableDetail: "date" for the From–To
                // range, and empty for the employee held in id.
                obj.emailid = "date";
                obj.date = DTPFrom.SelectedDate.Value.Date;
                obj.Paiddate = DTPTo.SelectedDate.Value.Date;
            }
            else
            {
                obj.emailid = "";
                obj.id = Convert.ToInt32(CMBEmployee.SelectedValue);
            }
            ds = obj.selectCancelableDetail(out error);
            if (ds.Tables.Count == 0)
            {
                MessageBox.Show(error);
                return;
            }
            CRT.Dataset.DataSet1 rds = new CRT.Dataset.DataSet1();
            // The table is copied because it already belongs to ds, and a DataTable cannot be
            // added to a second DataSet. The new name is the table the report reads.
            DataTable t = ds.Tables[0].Copy();
            t.TableName = "TBLCancelBill";
            rds.Tables.Add(t);
            CRT.CancelBillReport1 report = new CRT.CancelBillReport1();
            report.SetDataSource(rds);
            // The date parameters are set only in datewise mode.
            if (datewise)
            {
                report.SetParameterValue("Fromdate", obj.date);
                report.SetParameterValue("Todate", obj.Paiddate);
            }
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }
    }
}
