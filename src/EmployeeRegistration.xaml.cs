/*
 * Employee form that both adds and edits. Clear fetches a new number from getregno, empties the
 * fields, reloads the grid and sets obj.table to null. Picking a grid row copies its columns into
 * the fields and sets obj.table to "Update", with RID holding that row's EID. InsertEmployee
 * receives the same properties either way, and the mode left in obj.table picks the message shown.
 * Clear runs after each successful save, which returns the form to adding.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Adds an employee, or updates the one picked in the grid (table "Update", RID = EID).
    /// </summary>
    public partial class EmployeeRegistration : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;

        public EmployeeRegistration()
        {
            InitializeComponent();
            ds = obj.selectDesignation(out error);
            if (ds.Tables.Count > 0)
            {
                CMBDesignation.DisplayMemberPath = "Designation";
                CMBDesignation.SelectedValuePath = "ID";
                CMBDesignation.ItemsSource = ds.Tables[0].DefaultView;
            }
            Clear();
        }

        private void Clear()
        {
            // Each new record is shown a fresh employee number, which is parsed back on save.
            txtempid.Text = obj.getregno();
            foreach (TextBox t in new[] { txtfullname, txtage, txtqualification, txtaddress, txtphoneno, txtmobileno, txtemailid, txtsalary, txtorganization, txtdepartment, txtposition, txtyear, txtmonth, txtbank, txtbranch, txtaccountno, txtifsccode })
                t.Text = "";
            CMBGender.SelectedIndex = -1;
            CMBDesignation.SelectedIndex = -1;
            DTPdob.SelectedDate = null;
            // id is set to 0 so selectEmployee returns the list for the grid; on save, id is
            // overwritten with the designation.
            obj.id = 0;
            ds = obj.selectEmployee(out error);
            if (ds.Tables.Count > 0)
                GRDEmployee.ItemsSource = ds.Tables[0].DefaultView;
            // A null table marks insert mode for the next InsertEmployee call.
            obj.table = null;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            float salary;
            // Only the salary must parse, as a float; the other text fields go through as typed.
            if (CMBDesignation.SelectedValue == null || DTPdob.SelectedDate == null || !float.TryParse(txtsalary.Text, out salary))
            {
                MessageBox.Show("Select designation and date of birth, and enter salary");
                return;
            }
            // The number comes from getregno or from the picked row and is parsed as an int.
            obj.empid = int.Parse(txtempid.Text);
            obj.fname = txtfullname.Text;
            obj.phoneno = txtphoneno.Text;
            obj.emailid = txtemailid.Text;
            obj.Gender = CMBGender.Text;
            // Here id carries the chosen designation's ID, not an employee key.
            obj.id = Convert.ToInt32(CMBDesignation.SelectedValue);
            obj.Qualification = txtqualification.Text;
            obj.address = txtaddress.Text;
            obj.age = txtage.Text;
            obj.mobileno = txtmobileno.Text;
            obj.date = DTPdob.SelectedDate.Value.Date;
            obj.Orgnization = txtorganization.Text;
            obj.Department = txtdepartment.Text;
            obj.Position = txtposition.Text;
            obj.year = txtyear.Text;
            // The months field is sent in info.
            obj.info = txtmonth.Text;
            obj.bank = txtbank.Text;
            obj.branch = txtbranch.Text;
            obj.accountno = txtaccountno.Text;
            obj.salary = salary;
            obj.Ifsccode = txtifsccode.Text;
            if (obj.InsertEmployee(out error))
            {
                MessageBox.Show(obj.table == "Update" ? "Employee updated" : "Employee saved");
                Clear();
            }
            else
                MessageBox.Show(error);
        }

        private void btnnew_Click(object sender, RoutedEventArgs e)
        {
            Clear();
        }

        private void GRDEmployee_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = GRDEmployee.SelectedItem as DataRowView;
            if (row == null)
                return;
            obj.table = "Update";
            // RID, not id, names the row being edited, because id is reused for the designation.
            obj.RID = Convert.ToInt32(row["EID"]);
            txtempid.Text = row["EmpID"].ToString();
            txtfullname.Text = row["FullName"].ToString();
            txtphoneno.Text = row["Phoneno"].ToString();
            txtemailid.Text = row["EmailID"].ToString();
            CMBGender.Text = row["Gender"].ToString();
            CMBDesignation.SelectedValue = row["ID"];
            txtqualification.Text = row["Qualification"].ToString();
            txtaddress.Text = row["Address"].ToString();
            txtage.Text = row["EAge"].ToString();
            txtmobileno.Text = row["Mobileno"].ToString();
            // The as cast leaves the picker empty when the stored date is DBNull.
            DTPdob.SelectedDate = row["Dateofbirth"] as DateTime?;
            txtorganization.Text = row["EOrganization"].ToString();
            txtdepartment.Text = row["EDepartment"].ToString();
            txtposition.Text = row["EPosition"].ToString();
            txtyear.Text = row["Eyear"].ToString();
            txtmonth.Text = row["Emonth"].ToString();
            txtbank.Text = row["Bank"].ToString();
            txtbranch.Text = row["Branch"].ToString();
            txtaccountno.Text = row["Accountno"].ToString();
            txtsalary.Text = row["Esalary"].ToString();
            txtifsccode.Text = row["IFSCcode"].ToString();
        }
    }
}
