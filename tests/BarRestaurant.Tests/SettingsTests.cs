/*
 * Runs the settings pages' jobs against ClassCommand the way each page calls it: set properties,
 * call the insert, update or delete, then read back through the select. Several tests assert
 * against rows that exist before they add any, such as the eight bottle sizes, the one company
 * detail row and the admin user. The backup test copies the database file that the connection
 * string names and compares it byte for byte with the test's database file. Query reads a table
 * directly where no select is called.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using BARANDRESTORENT_WPF_.Classes;
using Xunit;

// The Settings menu pages, each job as its page makes the calls.
public class SettingsTests : DbTest
{
    /// <summary>
    /// Returns the values of one column of the first table, as text, in the order they are
    /// returned.
    /// </summary>
    static string[] Column(DataSet ds, string name) =>
        ds.Tables[0].Rows.Cast<DataRow>().Select(r => r[name].ToString()).ToArray();

    DataTable Query(string sql)
    {
        var ds = new DataSet();
        // The adapter opens and closes the connection itself during Fill.
        new OleDbDataAdapter(sql, new OleDbConnection(new ClassConnection().Connection())).Fill(ds);
        return ds.Tables[0];
    }

    [Fact]
    public void TableMasterAddsRenamesAndDeletesATable()
    {
        // A new table is saved with the status the assert spells out; the test does not set a
        // status itself.
        var obj = new ClassCommand { table = "T1" };
        Assert.True(obj.InsertTable(out string error), error);
        var row = obj.selectTable(out error).Tables[0].Rows[0];
        Assert.Equal(("T1", "Availble"), ((string)row["Tablename"], (string)row["Status"]));

        // Rename and delete are both keyed by TID in id, which stays set for the delete.
        obj.id = (int)row["TID"]; obj.table = "Garden 1";
        Assert.True(obj.UpdateTable(out error), error);
        Assert.Equal(new[] { "Garden 1" }, Column(obj.selectTable(out error), "Tablename"));

        Assert.True(obj.DeleteTable(out error), error);
        Assert.Empty(obj.selectTable(out error).Tables[0].Rows);
    }

    [Fact]
    public void TableAllocationGivesATableItsWaiterThenChangesIt()
    {
        // Employees are added under designation key 1, the one just inserted, with every other
        // field given as an empty string.
        var obj = new ClassCommand { fname = "Waiter" };
        obj.InsertDesignation(out string error);
        foreach (string name in new[] { "Ravi", "Sunil" })
        {
            var emp = new ClassCommand { fname = name, id = 1, Gender = "Male", phoneno = "", emailid = "", Qualification = "", address = "", age = "", mobileno = "",
                Orgnization = "", Department = "", Position = "", year = "", info = "", bank = "", branch = "", accountno = "", Ifsccode = "" };
            Assert.True(emp.InsertEmployee(out error), error);
        }
        obj.table = "T1"; obj.InsertTable(out error);
        obj.table = "T2"; obj.InsertTable(out error);
        // An id of 0 lists every employee.
        obj.id = 0;
        var waiters = obj.selectEmployee(out error).Tables[0].Rows;

        // T2 gets Ravi: no allotment yet, so it is inserted.
        obj.RID = 2; obj.id = (int)waiters[0]["EID"];
        // RID is table key 2, the second table added, and id holds the waiter's EID; the table has
        // no allotment yet, so the insert path is taken.
        Assert.Empty(obj.selectCheckallocation(out error).Tables[0].Rows);
        Assert.True(obj.InsertTableAllotment(out error), error);
        Assert.Equal(new[] { "Ravi" }, Column(obj.selectTableAllotment(out error), "FullName"));

        // T2 gets Sunil: its allotment is updated in place.
        obj.id = (int)waiters[1]["EID"];
        // With a different waiter in id, the check still finds the row, so it matches on the table
        // in RID alone; that sends the page to the update path.
        Assert.Single(obj.selectCheckallocation(out error).Tables[0].Rows);
        // The update is keyed by the allotment ID read into OID.
        obj.OID = (int)obj.selectTableAllotmentid(out error).Tables[0].Rows[0]["ID"];
        Assert.True(obj.UpdateTableAllotment(out error), error);
        // A single row remains, so the waiter was changed in place and no second allotment was
        // added.
        var row = (DataRow)Assert.Single(obj.selectTableAllotment(out error).Tables[0].Rows);
        Assert.Equal(("Sunil", "T2"), ((string)row["FullName"], (string)row["TableName"]));
    }

    [Fact]
    public void UnitAddsRenamesAndDeletesAUnit()
    {
        var obj = new ClassCommand { fname = "Kg" };
        Assert.True(obj.InsertUnit(out string error), error);
        obj.fname = "Litre";
        Assert.True(obj.InsertUnit(out error), error);
        // rows keeps the keys read before the update; row 0 is the first unit added.
        var rows = obj.selectUnit(out error).Tables[0].Rows;
        Assert.Equal(new[] { "Kg", "Litre" }, Column(obj.selectUnit(out error), "ItemUnit"));

        // The delete below reuses the same id, so it removes the renamed unit.
        obj.id = (int)rows[0]["ID"]; obj.fname = "Gram";
        Assert.True(obj.UpdateUnit(out error), error);
        Assert.Equal(new[] { "Gram", "Litre" }, Column(obj.selectUnit(out error), "ItemUnit"));

        Assert.True(obj.DeleteUnit(out error), error);
        Assert.Equal(new[] { "Litre" }, Column(obj.selectUnit(out error), "ItemUnit"));
    }

    [Fact]
    public void DesignationAddsRenamesAndDeletesADesignation()
    {
        var obj = new ClassCommand { fname = "Waiter" };
        Assert.True(obj.InsertDesignation(out string error), error);
        obj.fname = "Cook";
        Assert.True(obj.InsertDesignation(out error), error);
        // Row 1 is the second designation inserted; the delete later takes row 0.
        obj.id = (int)obj.selectDesignation(out error).Tables[0].Rows[1]["ID"]; obj.fname = "Chef";
        Assert.True(obj.UpdatetDesignation(out error), error);
        Assert.Equal(new[] { "Waiter", "Chef" }, Column(obj.selectDesignation(out error), "Designation"));

        obj.id = (int)obj.selectDesignation(out error).Tables[0].Rows[0]["ID"];
        Assert.True(obj.DeleteDesignation(out error), error);
        Assert.Equal(new[] { "Chef" }, Column(obj.selectDesignation(out error), "Designation"));
    }

    [Fact]
    public void BarItemUnitAddsRenamesAndDeletesABottleSize()
    {
        // Eight sizes exist before the test adds any, so the added size becomes the ninth row,
        // with BUID 9.
        string[] fixedSizes = { "1000ml", "750ml", "375ml", "180ml", "90ml", "60ml", "650ml", "325ml" };
        var obj = new ClassCommand { fname = "2000ml" };
        Assert.True(obj.InsertBarItemUnit(out string error), error);
        var ds = obj.selectBarItemUnit(out error);
        Assert.Equal(fixedSizes.Append("2000ml"), Column(ds, "BarItemUnit"));
        Assert.Equal(9, ds.Tables[0].Rows[8]["BUID"]);

        // Both the update and the delete are keyed by id 9.
        obj.id = 9; obj.fname = "1500ml";
        Assert.True(obj.UpdateBarItem(out error), error);
        Assert.Equal(fixedSizes.Append("1500ml"), Column(obj.selectBarItemUnit(out error), "BarItemUnit"));

        Assert.True(obj.DeleteBarItemUnit(out error), error);
        Assert.Equal(fixedSizes, Column(obj.selectBarItemUnit(out error), "BarItemUnit"));
    }

    [Fact]
    public void CompanyDetailStoresTheDetailsAndLogoPrintedOnBills()
    {
        var obj = new ClassCommand();
        // A company row exists before any save, with no logo yet; the save rewrites that row
        // rather than adding one.
        var row = obj.selectCompanydetail(out string error).Tables[0].Rows[0];
        Assert.Equal(DBNull.Value, row["picImage"]);

        obj.regno = "R-7"; obj.companyname = "Blue Inn"; obj.mobileno = "98"; obj.address = "MG Road"; obj.phoneno = "020";
        // Department is stored as Decleration, licenceno as Licenceno, location as Formno and the
        // ImageLoader bytes as picImage.
        obj.emailid = "a@b"; obj.Department = "Drink responsibly"; obj.licenceno = "FL-3/12"; obj.location = "F-22"; obj.ImageLoader = new byte[] { 1, 2, 3 };
        Assert.True(obj.UpdateCompanydetail(out error), error);
        row = (DataRow)Assert.Single(obj.selectCompanydetail(out error).Tables[0].Rows);
        Assert.Equal(("Blue Inn", "MG Road", "Drink responsibly", "FL-3/12", "F-22"),
            ((string)row["Companyname"], (string)row["Address"], (string)row["Decleration"], (string)row["Licenceno"], (string)row["Formno"]));
        Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])row["picImage"]);
    }

    [Fact]
    public void DatabaseBackupCopiesTheFileTheConnectionStringNames()
    {
        var obj = new ClassCommand { table = "T1" };
        obj.InsertTable(out _);

        // The page's path resolution, line for line.
        string file = new DbConnectionStringBuilder { ConnectionString = new ClassConnection().Connection() }["Data Source"].ToString();
        // If the remaining name were a rooted path, Path.Combine would return it unchanged.
        string source = Path.Combine(AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory, file.Replace("|DataDirectory|\\", ""));
        string backup = Path.Combine(DataDirectory, "backup.accdb");
        // Overwrite is true, so any earlier backup file is replaced.
        File.Copy(source, backup, true);

        Assert.Equal(File.ReadAllBytes(Path.Combine(DataDirectory, "BarRestorent.accdb")), File.ReadAllBytes(backup));
    }

    [Fact]
    public void ManualSaleStoresEachBottleSizeInItsColumn()
    {
        var obj = new ClassCommand { fname = "A. Shah", billno = "P-1", date = new DateTime(2024, 1, 1), branch = "" };
        // The holder insert returns its new HID, the key that the date-wise row is stored under.
        Assert.True(obj.InsertPermitHolder(out string error, out int hid), error);
        Assert.Equal(hid, obj.selectPermitHolderdetail(out error).Tables[0].Rows[0]["HID"]);

        obj.id = hid; obj.Paiddate = new DateTime(2024, 5, 6);
        // Each bottle count gets a distinct value from 1 to 8, so a count written to the wrong
        // column would fail the compare.
        obj.A1000ml = 1; obj.A750ml = 2; obj.A375ml = 3; obj.A180ml = 4; obj.A90ml = 5; obj.A60ml = 6; obj.A650ml = 7; obj.A325ml = 8;
        Assert.True(obj.InsertPermitholderdatewise(out error), error);
        var row = Query("Select * from TBLPermitdatewisesavelist").Rows[0];
        Assert.Equal((hid, new DateTime(2024, 5, 6)), ((int)row["HID"], (DateTime)row["HolderDate"]));
        // The values are compared as doubles, so the columns' numeric type does not matter.
        Assert.Equal(new[] { 1.0, 2, 3, 4, 5, 6, 7, 8 },
            new[] { "A1000ml", "A750ml", "A375ml", "A180ml", "A90ml", "A60ml", "A650ml", "A325ml" }.Select(c => Convert.ToDouble(row[c])));
    }

    [Fact]
    public void UserManagementCreatesAUserWithTheSelectedForms()
    {
        var obj = new ClassCommand();
        var forms = obj.selectProjectForm(out string error).Tables[0].Rows;
        // The selected forms are passed as comma-separated FORMIDs, here those of rows 0 and 3.
        string ids = forms[0]["FORMID"] + "," + forms[3]["FORMID"];
        // A password that another user has is no reason to refuse.
        obj.Username = "ravi"; obj.password = "admin";
        // Success leaves status null, and the list then shows the admin user that already exists
        // alongside the new one.
        Assert.True(obj.CreateUser(out error, out string status, ids), error);
        Assert.Null(status);
        Assert.Equal(new[] { "admin", "ravi" }, Column(obj.selectcreateduser(out error), "USERNAME1"));
        // The form list holds just the two forms chosen, by name.
        Assert.Equal(new[] { forms[0]["Formname"].ToString(), forms[3]["Formname"].ToString() }, Column(obj.selectProjectFormid(out error), "Formname"));
    }

    [Fact]
    public void CreateUserRefusesAUserNameInUse()
    {
        var obj = new ClassCommand { Username = "admin", password = "new" };
        // A name already in use is not an error: the call returns true with status "already" and
        // adds no row.
        Assert.True(obj.CreateUser(out string error, out string status, "1"), error);
        Assert.Equal("already", status);
        Assert.Single(obj.selectcreateduser(out error).Tables[0].Rows);
    }

    [Fact]
    public void TaxSettingInsertsTheRateThenUpdatesIt()
    {
        var obj = new ClassCommand();
        // The tax table starts empty, so the page inserts first and afterwards updates the row by
        // TID.
        Assert.Empty(obj.selectTax(out string error).Tables[0].Rows);
        obj.tax = 12.5f;
        Assert.True(obj.InsertTax(out error), error);
        obj.id = (int)obj.selectTax(out error).Tables[0].Rows[0]["TID"]; obj.tax = 18;
        Assert.True(obj.UpdateTax(out error), error);
        var row = (DataRow)Assert.Single(obj.selectTax(out error).Tables[0].Rows);
        // The rate reads back as a double, 18.0.
        Assert.Equal(18.0, row["Tax"]);
    }
}
