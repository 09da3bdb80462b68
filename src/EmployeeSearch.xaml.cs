/*
 * Searches employees by one chosen employee, by one designation, or by name text, and deletes a
 * selected result. The two pickers clear each other so that at most one of them is set. Any
 * criterion not given is passed to selectEmployeecategory as 0 or null. After a delete, the row
 * leaves the grid and the employee picker reloads.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Finds employees by employee, designation or name (selectEmployeecategory) and deletes one.
    /// </summary>
    public partial class EmployeeSearch : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;

        public EmployeeSearch()
        {
            InitializeComponent();
            FillEmployee();
            ds = obj.selectDesignation(out error);
            if (ds.Tables.Count > 0)
            {
                CMBDesignation.DisplayMemberPath = "Designation";
                CMBDesignation.SelectedValuePath = "ID";
                CMBDesignation.ItemsSource = ds.Tables[0].DefaultView;
            }
        }

        private void FillEmployee()
        {
            obj.id = 0;
            ds = obj.selectEmployee(out error);
            if (ds.Tables.Count > 0)
            {
                CMBEmployee.DisplayMemberPath = "FullName";
                CMBEmployee.SelectedValuePath = "EID";
                CMBEmployee.ItemsSource = ds.Tables[0].DefaultView;
            }
        }

        private void CMBEmployee_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Choosing an employee drops the designation, and the other handler does the reverse;
            // the cleared picker then fires with a null value, which does nothing, so the two
            // handlers never loop.
            if (CMBEmployee.SelectedValue != null) CMBDesignation.SelectedIndex = -1;
        }

        private void CMBDesignation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CMBDesignation.SelectedValue != null) CMBEmployee.SelectedIndex = -1;
        }

        private void btnsearch_Click(object sender, RoutedEventArgs e)
        {
            // Convert.ToInt32 turns a null selection into 0, the value sent when no employee or
            // designation is chosen.
            obj.id = Convert.ToInt32(CMBEmployee.SelectedValue);
            obj.DID = Convert.ToInt32(CMBDesignation.SelectedValue);
            // Empty name boxes are sent as null rather than as empty strings.
            obj.fname = txtfname.Text == "" ? null : txtfname.Text;
            obj.lname = txtlname.Text == "" ? null : txtlname.Text;
            ds = obj.selectEmployeecategory(out error);
            if (ds.Tables.Count > 0)
                GRDEmployee.ItemsSource = ds.Tables[0].DefaultView;
            else
                MessageBox.Show("No record found");
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            DataRowView row = GRDEmployee.SelectedItem as DataRowView;
            if (row == null)
            {
                MessageBox.Show("Select an employee");
                return;
            }
            obj.id = Convert.ToInt32(row["EID"]);
            if (obj.DeleteEmployee(out error))
            {
                MessageBox.Show("Employee deleted");
                // Removes the row from the shown view so the grid matches without rerunning the
                // search.
                row.Delete();
                FillEmployee();
            }
            else
                MessageBox.Show(error);
        }
    }
}
