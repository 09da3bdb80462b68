/*
 * Suggests a month's pay for an employee and records what is paid. Whenever the employee or date
 * changes, the salary is read with selectEmployee and the month's absence and day counts with
 * selectabsentsattaindance. The suggestion goes into an editable box, and save sends whatever that
 * box holds.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Pays a month's salary: the monthly salary less a share for each absent day recorded that month.
    /// </summary>
    public partial class EmployeeSalary : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;

        public EmployeeSalary()
        {
            InitializeComponent();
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

        private void Salary_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (CMBEmployee.SelectedValue == null || DTPdate.SelectedDate == null)
                return;
            obj.id = Convert.ToInt32(CMBEmployee.SelectedValue);
            // With id set to the chosen EID, the first row's Esalary is taken as the monthly
            // salary.
            ds = obj.selectEmployee(out error);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                labelsalary.Content = error;
                return;
            }
            double monthly = Convert.ToDouble(ds.Tables[0].Rows[0]["Esalary"]);
            obj.date = DTPdate.SelectedDate.Value.Date;
            ds = obj.selectabsentsattaindance(out error);
            // Needs both the absent and total tables; a shorter result shows the error text
            // instead.
            if (ds.Tables.Count < 2)
            {
                labelsalary.Content = error;
                return;
            }
            double absent = Convert.ToDouble(ds.Tables["absent"].Rows[0]["Status"]);
            double days = Convert.ToDouble(ds.Tables["total"].Rows[0]["Status1"]);
            labelsalary.Content = "Monthly salary: " + monthly + "   Days: " + days + "   Absent: " + absent;
            // Takes off one day's share per absence, e.g. 30000 over 30 days with 3 absences gives
            // 30000 - 1000 × 3 = 27000.00; zero days leaves the full salary, which avoids dividing
            // by zero.
            txtamount.Text = (days > 0 ? monthly - monthly / days * absent : monthly).ToString("0.00");
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            float amount;
            if (CMBEmployee.SelectedValue == null || DTPdate.SelectedDate == null || !float.TryParse(txtamount.Text, out amount))
            {
                MessageBox.Show("Select employee and date, and enter amount");
                return;
            }
            obj.id = Convert.ToInt32(CMBEmployee.SelectedValue);
            obj.date = DTPdate.SelectedDate.Value.Date;
            // The amount saved may differ from the suggestion, since the box can be edited.
            obj.salary = amount;
            if (obj.InsertEmployeeSalary(out error))
                MessageBox.Show("Salary paid");
            else
                MessageBox.Show(error);
        }
    }
}
