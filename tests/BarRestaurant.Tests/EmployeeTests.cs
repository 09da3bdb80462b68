using System;
using System.Data;
using System.Data.OleDb;
using BARANDRESTORENT_WPF_.Classes;
using Xunit;

public class EmployeeTests : DbTest
{
    static readonly DateTime Day = new DateTime(2024, 5, 6);

    // As EmployeeRegistration saves a new employee; returns the EID.
    static int AddEmployee(string name, int designation, float salary)
    {
        var obj = new ClassCommand { fname = designation.ToString() };
        obj.InsertDesignation(out string error);
        obj = new ClassCommand { empid = int.Parse(obj.getregno()), fname = name, Gender = "Male", id = designation, date = new DateTime(1990, 1, 2), salary = salary,
            phoneno = "", emailid = "", Qualification = "", address = "", age = "", mobileno = "", Orgnization = "", Department = "", Position = "", year = "", info = "", bank = "", branch = "", accountno = "", Ifsccode = "" };
        Assert.True(obj.InsertEmployee(out error), error);
        obj.id = 0;
        var rows = obj.selectEmployee(out error).Tables[0].Rows;
        return (int)rows[rows.Count - 1]["EID"];
    }

    [Fact]
    public void RegistrationAddsThenEditsAnEmployee()
    {
        var obj = new ClassCommand { fname = "Waiter" };
        obj.InsertDesignation(out string error);
        Assert.Single(obj.selectDesignation(out error).Tables[0].Rows);
        Assert.Equal("1", obj.getregno());
        obj.empid = 1; obj.fname = "Asha Rao"; obj.phoneno = "020"; obj.emailid = "a@b"; obj.Gender = "Female"; obj.id = 1;
        obj.Qualification = "BA"; obj.address = "Pune"; obj.age = "30"; obj.mobileno = "98"; obj.date = new DateTime(1994, 3, 1);
        obj.Orgnization = "Inn"; obj.Department = "Bar"; obj.Position = "Waiter"; obj.year = "2"; obj.info = "5";
        obj.bank = "SBI"; obj.branch = "Camp"; obj.accountno = "123"; obj.salary = 12000; obj.Ifsccode = "SBIN1";
        Assert.True(obj.InsertEmployee(out error), error);
        Assert.Equal("2", obj.getregno());
        obj.id = 0;
        var row = obj.selectEmployee(out error).Tables[0].Rows[0];
        Assert.Equal(("Asha Rao", "Female", "5", new DateTime(1994, 3, 1), 12000.0, "Waiter", "SBIN1"),
            ((string)row["FullName"], (string)row["Gender"], (string)row["Emonth"], (DateTime)row["Dateofbirth"], (double)row["Esalary"], (string)row["Designation"], (string)row["IFSCcode"]));

        obj.table = "Update"; obj.RID = (int)row["EID"]; obj.id = 1; obj.fname = "Asha R. Rao"; obj.salary = 13000;
        Assert.True(obj.InsertEmployee(out error), error);
        obj.id = 0;
        row = (DataRow)Assert.Single(obj.selectEmployee(out error).Tables[0].Rows);
        Assert.Equal(("Asha R. Rao", 13000.0, 1), ((string)row["FullName"], (double)row["Esalary"], (int)row["EmpID"]));
    }

    [Fact]
    public void SearchFindsAnEmployeeAndDeletesIt()
    {
        int eid = AddEmployee("Ravi", 1, 9000);
        var obj = new ClassCommand();
        obj.selectEmployee(out string error);
        obj.selectDesignation(out error);
        obj.id = eid; obj.DID = 0; obj.fname = null; obj.lname = null;
        Assert.Equal(eid, ((DataRow)Assert.Single(obj.selectEmployeecategory(out error).Tables[0].Rows))["EID"]);
        Assert.True(obj.DeleteEmployee(out error), error);
        obj.id = 0;
        Assert.Empty(obj.selectEmployee(out error).Tables[0].Rows);
    }

    [Fact]
    public void AttendanceMarksADayAndCountsTheMonth()
    {
        int eid = AddEmployee("Ravi", 1, 9000);
        var obj = new ClassCommand { id = eid, date = Day };
        Assert.Empty(obj.selectcheckattaindance(out string error).Tables[0].Rows);
        obj.Status = false;
        Assert.True(obj.InsertEmployeeAttaindance(out error), error);
        var ds = obj.selectmothlyattaindance(out error);
        Assert.Equal((1, 1, 0), (Convert.ToInt32(ds.Tables["all"].Rows[0]["Status"]), Convert.ToInt32(ds.Tables["abs"].Rows[0]["Status"]), Convert.ToInt32(ds.Tables["pre"].Rows[0]["Status"])));
    }

    [Fact]
    public void SalaryIsPaidFromMonthlySalaryAndAbsences()
    {
        int eid = AddEmployee("Ravi", 1, 3000);
        var obj = new ClassCommand { id = eid };
        for (int d = 0; d < 3; d++) { obj.date = Day.AddDays(d); obj.Status = d > 0; obj.InsertEmployeeAttaindance(out _); }
        // The same month a year before does not count.
        obj.date = Day.AddYears(-1); obj.Status = false; obj.InsertEmployeeAttaindance(out _);
        obj.id = 0;
        obj.selectEmployee(out string error);
        obj.id = eid;
        double monthly = (double)obj.selectEmployee(out error).Tables[0].Rows[0]["Esalary"];
        obj.date = Day;
        var ds = obj.selectabsentsattaindance(out error);
        double absent = Convert.ToDouble(ds.Tables["absent"].Rows[0]["Status"]), days = Convert.ToDouble(ds.Tables["total"].Rows[0]["Status1"]);
        obj.salary = (float)(monthly - monthly / days * absent);
        Assert.True(obj.InsertEmployeeSalary(out error), error);
        var paid = new DataSet();
        new OleDbDataAdapter("Select * from InsertEmployeeSalary", new OleDbConnection(new ClassConnection().Connection())).Fill(paid);
        var row = (DataRow)Assert.Single(paid.Tables[0].Rows);
        Assert.Equal((eid, Day, 2000.0), ((int)row["EID"], (DateTime)row["PaidDate"], (double)row["Esalary"]));
    }

    [Fact]
    public void EmployeecategoryTakesTheFirstBranchWhoseCriteriaAreSet()
    {
        int cook = AddEmployee("Ravi Kale", 1, 9000), waiter = AddEmployee("Asha Rao", 2, 9000);
        var con = new OleDbConnection(new ClassConnection().Connection());
        con.Open();
        new OleDbCommand("Update TBLEmployee set FirstName='Asha', LastName='Rao' where EID=" + waiter, con).ExecuteNonQuery();
        con.Close();
        var obj = new ClassCommand();
        int Find(int id, int did, string first, string last)
        {
            obj.id = id; obj.DID = did; obj.fname = first; obj.lname = last;
            var ds = obj.selectEmployeecategory(out string error);
            return ds.Tables.Count == 0 ? -1 : ds.Tables[0].Rows.Count == 1 ? (int)ds.Tables[0].Rows[0]["EID"] : 0;
        }
        Assert.Equal(waiter, Find(waiter, 2, "Asha", "Rao"));
        Assert.Equal(0, Find(waiter, 2, "Rao", "Asha"));
        Assert.Equal(waiter, Find(waiter, 2, "Asha", null));
        Assert.Equal(0, Find(waiter, 0, "Ravi", null));
        Assert.Equal(cook, Find(cook, 0, null, null));
        Assert.Equal(cook, Find(0, 1, null, null));
        Assert.Equal(waiter, Find(0, 0, "Asha", null));
        Assert.Equal(waiter, Find(0, 0, null, "Rao"));
        Assert.Equal(-1, Find(0, 0, null, null));
    }

    [Fact]
    public void SecondMarkForADayIsFound()
    {
        int eid = AddEmployee("Ravi", 1, 9000);
        var obj = new ClassCommand { id = eid, date = Day, Status = true };
        Assert.True(obj.InsertEmployeeAttaindance(out string error), error);
        Assert.Single(obj.selectcheckattaindance(out error).Tables[0].Rows);
        obj.date = Day.AddDays(1);
        Assert.Empty(obj.selectcheckattaindance(out error).Tables[0].Rows);
    }
}
