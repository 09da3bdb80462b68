/*
 * Records one attendance entry per employee per day and shows that employee's totals for the
 * month. Saving first asks selectcheckattaindance for an entry on the chosen day and inserts only
 * if none comes back. After a successful insert, the month summary is recomputed by calling the
 * selection handler directly.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Marks an employee present or absent once a day and shows the month's counts.
    /// </summary>
    public partial class EmployeeAttaindance : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;

        public EmployeeAttaindance()
        {
            InitializeComponent();
            // Sets id to 0 before selectEmployee, the same value the other pages use to fill their
            // employee pickers.
            obj.id = 0;
            ds = obj.selectEmployee(out error);
            if (ds.Tables.Count > 0)
            {
                CMBEmployee.DisplayMemberPath = "FullName";
                CMBEmployee.SelectedValuePath = "EID";
                CMBEmployee.ItemsSource = ds.Tables[0].DefaultView;
            }
            DTPdate.SelectedDate = DateTime.Today;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (CMBEmployee.SelectedValue == null || DTPdate.SelectedDate == null)
            {
                MessageBox.Show("Select employee and date");
                return;
            }
            obj.id = Convert.ToInt32(CMBEmployee.SelectedValue);
            obj.date = DTPdate.SelectedDate.Value.Date;
            ds = obj.selectcheckattaindance(out error);
            // No table at all means the check query failed, so its error is shown instead of
            // inserting.
            if (ds.Tables.Count == 0)
                MessageBox.Show(error);
            else if (ds.Tables[0].Rows.Count > 0)
                MessageBox.Show("Attendance is already marked for this day");
            else
            {
                // An unchecked or indeterminate box is saved as absent.
                obj.Status = CHKPresent.IsChecked == true;
                if (obj.InsertEmployeeAttaindance(out error))
                {
                    MessageBox.Show("Attendance saved");
                    Month_Changed(null, null);
                }
                else
                    MessageBox.Show(error);
            }
        }

        /// <summary>
        /// Shared by the employee and date pickers; it never reads its arguments, which is why the
        /// save handler can call it with nulls.
        /// </summary>
        private void Month_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (CMBEmployee.SelectedValue == null || DTPdate.SelectedDate == null)
                return;
            obj.id = Convert.ToInt32(CMBEmployee.SelectedValue);
            obj.date = DTPdate.SelectedDate.Value.Date;
            ds = obj.selectmothlyattaindance(out error);
            // Expects three tables named all, pre and abs, each holding a single Status count; any
            // other shape shows the error text instead.
            if (ds.Tables.Count == 3)
                labelmonth.Content = "This month - Days: " + ds.Tables["all"].Rows[0]["Status"] + "   Present: " + ds.Tables["pre"].Rows[0]["Status"] + "   Absent: " + ds.Tables["abs"].Rows[0]["Status"];
            else
                labelmonth.Content = error;
        }
    }
}
