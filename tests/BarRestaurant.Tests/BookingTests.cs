using System;
using System.Data;
using System.Data.OleDb;
using BARANDRESTORENT_WPF_.Classes;
using Xunit;

// Table booking: TablebookingAdditem (order), TableBooking (bill, cancel, shift), CustomerRemainingPayment.
public class BookingTests : DbTest
{
    readonly ClassCommand obj;
    string error;

    public BookingTests()
    {
        obj = new ClassCommand();
        Exec("INSERT INTO TBLTable (Tablename, Status) VALUES ('T1', 'Availble')",
             "INSERT INTO TBLTable (Tablename, Status) VALUES ('T2', 'Availble')",
             "INSERT INTO TBLEmployee (FullName) VALUES ('Ravi')",
             "INSERT INTO TBLEmployee (FullName) VALUES ('Asha')",
             "INSERT INTO TBLTableAllotment (EID, TID) VALUES (1, 1)",
             "INSERT INTO TBLTableAllotment (EID, TID) VALUES (2, 2)",
             "INSERT INTO TBLTax (Tax) VALUES (10)",
             "INSERT INTO TBLResMenuCategory (ResMenuCategory) VALUES ('Soups')",
             "INSERT INTO TBLResMenuAddItem (MRID, MenuItemcode, FullMenuItemName, MenuItemName, PerRate) VALUES (1, 1, 'Tomato Soup', 'Tomato Soup', 50)",
             "INSERT INTO TBLBarCategory (BarCategory) VALUES ('Rum')",
             "INSERT INTO TBLBarAddItem (BID, ItemName, location, FullItemName) VALUES (1, 'Old Monk', '', 'Rum Old Monk')",
             "INSERT INTO TBLBarPrice (BAID, BUID, BarPrice) VALUES (1, 2, 500)",
             "INSERT INTO TBLopenbtlmlPrice (BAID, ML, MLPrice) VALUES (1, 60, 80)");
    }

    void Exec(params string[] sqls)
    {
        using var con = new OleDbConnection(new ClassConnection().Connection());
        con.Open();
        foreach (string sql in sqls) new OleDbCommand(sql, con).ExecuteNonQuery();
    }

    DataTable Rows(string sql)
    {
        var ds = new DataSet();
        new OleDbDataAdapter(sql, new OleDbConnection(new ClassConnection().Connection())).Fill(ds);
        return ds.Tables[0];
    }

    // TablebookingAdditem: the lines of order oid, a dish and a bottle of size 750ml (BUID 2) added.
    DataTable Lines(int oid, int qtyBottles)
    {
        obj.RID = oid;
        DataTable dt = obj.selectordertableDetail(out error).Tables[0];
        obj.id = 1;
        DataRow dish = obj.selectResMenuAddItemid(out error).Tables[0].Rows[0];
        dt.Rows.Add(null, oid, 0, 0, dish["MRDID"], dish["FullMenuItemName"], 2 * Convert.ToSingle(dish["PerRate"]), 2, 0, false);
        obj.id = 1;
        obj.RID = 2;
        DataRow bottle = obj.selectBarPriceid(out error).Tables[0].Rows[0];
        dt.Rows.Add(null, oid, 1, 2, 0, bottle["FullItemName"], qtyBottles * Convert.ToSingle(bottle["BarPrice"]), qtyBottles, 0, false);
        return dt;
    }

    // TablebookingAdditem.btnsave_Click.
    int Save(int tid, int eid, int oid, DataTable dt)
    {
        if (oid == 0)
        {
            obj.id = tid; obj.RID = eid; obj.empid = Convert.ToInt32(obj.getlastbillno());
            obj.Paiddate = DateTime.Today; obj.fname = ""; obj.mobileno = "";
            Assert.True(obj.InsertOrderTable(out error, out oid), error);
        }
        obj.OID = oid;
        Assert.True(obj.DeleteOrderTableDetail(out error), error);
        foreach (DataRow l in dt.Rows)
        {
            obj.DID = oid; obj.BARID = Convert.ToInt32(l["BAID"]); obj.vendorid = Convert.ToInt32(l["BUID"]);
            obj.RID = Convert.ToInt32(l["MRDID"]); obj.FullItemName = l["FullItemName"].ToString();
            obj.rate = Convert.ToSingle(l["Price"]); obj.Qty = Convert.ToSingle(l["QTY"]);
            obj.ML = Convert.ToSingle(l["ML"]); obj.Status = Convert.ToBoolean(l["Status"]);
            Assert.True(obj.InsertOrderTableDetail(out error), error);
        }
        Assert.True(Status(tid, "Booked"));
        return oid;
    }

    bool Status(int tid, string status)
    {
        obj.id = tid; obj.fname = status;
        return obj.UpdateTableStatus(out error);
    }

    // TableBooking: selecting a table reads its open order.
    (int oid, int eid) Order(int tid)
    {
        obj.id = tid;
        DataTable o = obj.selectordertable(out error).Tables[0];
        return o.Rows.Count == 0 ? (0, 0) : (Convert.ToInt32(o.Rows[0]["OID"]), Convert.ToInt32(o.Rows[0]["EID"]));
    }

    // TableBooking.btnbill_Click, discount 0.
    void Bill(int tid, float paid)
    {
        var (oid, eid) = Order(tid);
        obj.RID = oid;
        DataTable lines = obj.selectordertableDetail(out error).Tables[0];
        float subtotal = 0;
        foreach (DataRow l in lines.Rows) subtotal += Convert.ToSingle(l["Price"]);
        float taxrate = Convert.ToSingle(obj.selectTax(out error).Tables[0].Rows[0]["Tax"]);
        obj.id = tid; obj.RID = eid; obj.empid = Convert.ToInt32(obj.getlastbillno());
        obj.Paiddate = DateTime.Today; obj.fname = "Guest"; obj.mobileno = "";
        obj.Subtotal = subtotal; obj.tax = subtotal * taxrate / 100; obj.discount = 0;
        obj.total = subtotal + obj.tax; obj.paidamt = paid; obj.balance = obj.total - paid;
        obj.accountno = obj.bank = obj.branch = obj.Ifsccode = "";
        Assert.True(obj.InsertBookTable(out error, out int bookID), error);
        foreach (DataRow l in lines.Rows)
        {
            obj.DID = bookID; obj.BARID = Convert.ToInt32(l["BAID"]); obj.empid = Convert.ToInt32(l["BUID"]);
            obj.vendorid = Convert.ToInt32(l["MRDID"]); obj.FullItemName = l["FullItemName"].ToString();
            obj.rate = Convert.ToSingle(l["Price"]); obj.Qty = Convert.ToSingle(l["QTY"]);
            obj.ML = Convert.ToSingle(l["ML"]); obj.Status = Convert.ToBoolean(l["Status"]);
            Assert.True(obj.InsertBookTableDetail(out error), error);
        }
        obj.id = oid;
        Assert.True(obj.DeleteOrderTable(out error), error);
        Assert.True(Status(tid, "Availble"));
    }

    string TableStatus(int tid) => Rows("SELECT Status FROM TBLTable WHERE TID=" + tid).Rows[0][0].ToString();

    [Fact]
    public void OrderWithDishAndBottleIsBilledAndTheTableFreed()
    {
        obj.RID = 1;
        int eid = Convert.ToInt32(obj.selectCheckallocation(out error).Tables[0].Rows[0]["EID"]);
        Save(1, eid, 0, Lines(0, 1));
        Assert.Equal("Booked", TableStatus(1));

        Bill(1, 600);

        DataRow bill = Rows("SELECT * FROM TBLBookTable").Rows[0];
        Assert.Equal(1, bill["Billno"]);
        Assert.Equal(600.0, bill["Subtotal"]);
        Assert.Equal(660.0, bill["Total"]);
        Assert.Equal(60.0, bill["Balance"]);
        DataTable lines = Rows("SELECT BAID, BUID, MRDID, Price, QTY FROM TBLBookTableDetail WHERE BookID=" + bill["BookID"] + " ORDER BY BAID");
        Assert.Equal(new object[] { 0, 0, 1, 100.0, 2.0 }, lines.Rows[0].ItemArray);
        Assert.Equal(new object[] { 1, 2, 0, 500.0, 1.0 }, lines.Rows[1].ItemArray);
        Assert.Equal((0, 0), Order(1));
        Assert.Empty(Rows("SELECT * FROM TBLOrderTableDetail").Rows);
        Assert.Equal("Availble", TableStatus(1));
        Assert.Equal("2", obj.getlastbillno());
    }

    [Fact]
    public void ResavingAnOrderReplacesItsLines()
    {
        int oid = Save(1, 1, 0, Lines(0, 1));
        DataTable dt = Lines(oid, 3);
        dt.Rows.RemoveAt(0);
        Save(1, 1, oid, dt);

        obj.RID = oid;
        DataTable saved = obj.selectordertableDetail(out error).Tables[0];
        Assert.Equal(3, saved.Rows.Count);
        Assert.Equal(1, Rows("SELECT * FROM TBLOrderTable").Rows.Count);
    }

    [Fact]
    public void PegFromAnOpenedBottleIsBilledAsMlOnThatBottle()
    {
        obj.RID = 0;
        DataTable dt = obj.selectordertableDetail(out error).Tables[0];
        obj.BARID = 1; obj.ML = 60;
        DataRow peg = obj.selectopenbtlmlPriceid(out error).Tables[0].Rows[0];
        dt.Rows.Add(null, 0, 1, 2, 0, peg["FullItemName"], 3 * Convert.ToSingle(peg["MLPrice"]), 3, 3 * 60, true);
        Save(1, 1, 0, dt);
        Bill(1, 0);

        obj.id = 1; obj.BARID = 2;
        Assert.Equal(180.0, obj.selectcounterdetailopen(out error).Tables["Sale"].Rows[0][0]);
        Assert.Equal(DBNull.Value, obj.selectcounterdetail(out error).Tables["Sale"].Rows[0][0]);
        Assert.Equal(240.0, Rows("SELECT Price FROM TBLBookTableDetail").Rows[0][0]);
    }

    [Fact]
    public void CancelledOrderIsCopiedToTheCancelTables()
    {
        int oid = Save(1, 1, 0, Lines(0, 1));

        obj.id = oid;
        Assert.True(obj.CopyOrderTable(out error) && obj.CopyBookTableDetail(out error) && obj.DeleteOrderTable(out error), error);
        Assert.True(Status(1, "Availble"));

        Assert.Equal(2, Rows("SELECT * FROM TBLCancelBill WHERE TID=1 AND EID=1").Rows.Count);
        Assert.Equal(2, Rows("SELECT * FROM TBLCancelBillDetail WHERE OID=" + oid).Rows.Count);
        Assert.Equal((0, 0), Order(1));
        Assert.Equal("Availble", TableStatus(1));
    }

    [Fact]
    public void ShiftedOrderMovesToTheFreeTableAndItsWaiter()
    {
        int oid = Save(1, 1, 0, Lines(0, 1));
        var (_, oldEid) = Order(1);

        obj.RID = 2;
        obj.OID = Convert.ToInt32(obj.selectCheckallocation(out error).Tables[0].Rows[0]["EID"]);
        obj.id = 2; obj.BARID = oldEid; obj.vendorid = 1;
        Assert.True(obj.Shifttable(out error), error);
        Assert.True(Status(1, "Availble") && Status(2, "Booked"));

        Assert.Equal((oid, 2), Order(2));
        Assert.Equal((0, 0), Order(1));
        Assert.Equal("Availble", TableStatus(1));
        Assert.Equal("Booked", TableStatus(2));
    }

    [Fact]
    public void CustomerPaymentLowersWhatIsOwed()
    {
        Save(1, 1, 0, Lines(0, 1));
        Bill(1, 500);
        double Remaining()
        {
            obj.BARID = 1;
            DataRow b = obj.selectBooktablebillnowise(out error).Tables[0].Rows[0];
            double r = Convert.ToDouble(b["Total"]) - Convert.ToDouble(b["Paidamt"]);
            foreach (DataRow p in obj.selectCustomerPayment(out error).Tables[0].Rows) r -= Convert.ToDouble(p["Paidamt"]);
            return r;
        }
        Assert.Equal(160, Remaining(), 3);

        obj.empid = 1; obj.fname = "Guest"; obj.Paiddate = DateTime.Today; obj.paidamt = 100;
        obj.accountno = obj.bank = obj.branch = obj.Ifsccode = "";
        Assert.True(obj.InsertCustomerPayment(out error), error);

        Assert.Equal(60, Remaining(), 3);
    }
}
