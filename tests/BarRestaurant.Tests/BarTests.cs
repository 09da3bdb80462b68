/*
 * Drives ClassCommand the way the Bar pages do, against rows seeded by the constructor: each job
 * sets public fields on the shared obj, calls an Insert, Update or Delete method that returns
 * false and fills error on failure, then reads a select method's DataSet back. The helpers
 * Purchase, Line, Issue, Sale and Open wrap the common writes, and the tests rebuild the figures a
 * page shows from the SUM tables, for example store stock as Stock less Issue and counter stock as
 * Issue less Sale less Open. The same field (id, RID, BARID, DID, empid) means a different key for
 * each method, so each call sets its own fields first.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using BARANDRESTORENT_WPF_.Classes;
using Xunit;

// The Bar menu pages, each job making the calls its page makes. Sizes: BUID 1 = 1000ml, 2 = 750ml.
public class BarTests : DbTest
{
    /// <summary>
    /// Fields set for one call stay set for the next, so a test resets any field a later select
    /// reads, such as obj.id = 0 before listing every vendor.
    /// </summary>
    readonly ClassCommand obj;
    /// <summary>
    /// Receives each call's error text and is passed to Assert.True as its message, so a failed
    /// call reports why.
    /// </summary>
    string error;
    /// <summary>
    /// A date with no time, so a stored date reads back equal to Day itself.
    /// </summary>
    static readonly DateTime Day = new DateTime(2024, 5, 11);

    // Vendors Alpha (VBID 1) and Beta (VBID 2); brands Blue (BAID 1) and Gold (BAID 2); employee Ravi (EID 1).
    public BarTests()
    {
        obj = new ClassCommand();
        // The vendorid values 1 and 2 are set explicitly, which is why getregnovendorbar is
        // expected to offer "3" next.
        Exec("INSERT INTO TBLVendorRegistrationBar (vendorid, Vendorname, bank, branch, Accountno, Ifsccode) VALUES (1, 'Alpha', 'SBI', 'Main', '111', 'SBIN1')",
             "INSERT INTO TBLVendorRegistrationBar (vendorid, Vendorname, bank, branch, Accountno, Ifsccode) VALUES (2, 'Beta', 'HDFC', 'East', '222', 'HDFC2')",
             "INSERT INTO TBLBarCategory (BarCategory) VALUES ('Whisky')",
             "INSERT INTO TBLBarAddItem (BID, ItemName, location, FullItemName) VALUES (1, 'Blue', 'A1', 'Whisky Blue')",
             "INSERT INTO TBLBarAddItem (BID, ItemName, location, FullItemName) VALUES (1, 'Gold', 'A2', 'Whisky Gold')",
             "INSERT INTO TBLDesignation (Designation) VALUES ('Barman')",
             "INSERT INTO TBLEmployee (FullName, ID) VALUES ('Ravi', 1)");
    }

    /// <summary>
    /// Opens its own connection and runs each statement with no transaction, so the seeded rows are
    /// already written when ClassCommand reads them.
    /// </summary>
    void Exec(params string[] sqls)
    {
        using var con = new OleDbConnection(new ClassConnection().Connection());
        con.Open();
        foreach (string sql in sqls) new OleDbCommand(sql, con).ExecuteNonQuery();
    }

    /// <summary>
    /// With no name it takes the first table; a name that is not in the set gives null from
    /// Tables[table] and so throws.
    /// </summary>
    static DataRow[] Rows(DataSet ds, string table = null) => (table == null ? ds.Tables[0] : ds.Tables[table]).Rows.Cast<DataRow>().ToArray();

    // The pages' sum(): a SUM table's value, 0 when nothing matched.
    static double sum(DataSet ds, string table) => ds.Tables[table].Rows[0][0] is DBNull ? 0 : Convert.ToDouble(ds.Tables[table].Rows[0][0]);

    /// <summary>
    /// Tax and discount are 0, so Subtotal equals total; for example total 1000 with paid 200 gives
    /// balance 800.
    /// </summary>
    void Header(string billno, float total, float paid)
    {
        obj.billno = billno; obj.Paiddate = Day; obj.tax = 0; obj.discount = 0; obj.Subtotal = total; obj.paidamt = paid;
        obj.balance = total - paid; obj.total = total; obj.accountno = "111"; obj.bank = "SBI"; obj.branch = "Main"; obj.Ifsccode = "SBIN1";
    }

    // StockEntryBar.lines for one line.
    void Line(int bsid, int baid, int buid, float qty, float rate)
    {
        // obj.total is overwritten with the line amount qty * rate, so the header must already be
        // inserted before a line is added, as Purchase does.
        obj.id = bsid; obj.RID = baid; obj.Qty = qty; obj.rate = rate; obj.size = buid.ToString(); obj.Strength = "42%"; obj.IMEL = "";
        obj.lname = "2026-01-01"; obj.batchno = "B1"; obj.mfg = "M1"; obj.total = qty * rate;
        Assert.True(obj.InsertBarstockentrydetail(out error), error);
    }

    // StockEntryBar.btnsave_Click with one line; returns the new BSID.
    int Purchase(int vbid, int baid, int buid, float qty, float rate = 100, float paid = 0)
    {
        Header("P" + qty, qty * rate, paid);
        obj.RID = vbid;
        Assert.True(obj.InsertBarstockentry(out error, out int bsid), error);
        Line(bsid, baid, buid, qty, rate);
        return bsid;
    }

    /// <summary>
    /// obj.id carries the brand, obj.RID the size and empid 1 the employee Ravi.
    /// </summary>
    void Issue(int baid, int buid, float qty)
    {
        obj.empid = 1; obj.id = baid; obj.RID = buid; obj.Qty = qty; obj.date = Day;
        Assert.True(obj.InsertStockIssueBar(out error), error);
    }

    // A final bill's line as billing writes it: a sealed bottle by QTY, or a peg (Status true) by ML.
    void Sale(int baid, int buid, float qty, float ml, bool peg)
    {
        obj.DID = 1; obj.BARID = baid; obj.empid = buid; obj.vendorid = 0; obj.FullItemName = "x"; obj.rate = 1;
        obj.Qty = qty; obj.ML = ml; obj.Status = peg; obj.Paiddate = Day;
        Assert.True(obj.InsertBookTableDetail(out error), error);
    }

    /// <summary>
    /// Unlike Issue, the brand goes in DID and the size in BARID.
    /// </summary>
    void Open(int baid, int buid, float qty)
    {
        obj.DID = baid; obj.BARID = buid; obj.Qty = qty; obj.date = Day;
        Assert.True(obj.InsertAddopenbottle(out error), error);
    }

    [Fact]
    public void VendorRegistrationBarAddsEditsAndDeletesAVendor()
    {
        // Two vendors are seeded, so the next registration number is 3.
        Assert.Equal("3", obj.getregnovendorbar());
        obj.vendorid = 3; obj.fname = "Gamma"; obj.regno = "R3"; obj.phoneno = ""; obj.mobileno = "98"; obj.emailid = ""; obj.companyname = "G Ltd";
        obj.address = ""; obj.website = ""; obj.bank = "SBI"; obj.branch = "West"; obj.accountno = "333"; obj.Ifsccode = "SBIN3"; obj.licenceno = "L3";
        Assert.True(obj.InsertRegistration(out error), error);
        obj.id = 0;
        DataRow v = Rows(obj.selectRegistrationBar(out error)).Last();
        Assert.Equal((3, "Gamma", "L3"), ((int)v["vendorid"], (string)v["Vendorname"], (string)v["licenceno"]));

        // The update is keyed by the VBID autonumber, not by the vendorid number 3.
        obj.fname = "Gamma Traders"; obj.id = (int)v["VBID"];
        Assert.True(obj.UpdateVendorRegistrationBar(out error), error);
        obj.id = 0;
        // Gamma keeps its place at the end after the rename.
        Assert.Equal(new[] { "Alpha", "Beta", "Gamma Traders" }, Rows(obj.selectRegistrationBar(out error)).Select(r => (string)r["Vendorname"]));

        obj.id = (int)v["VBID"];
        Assert.True(obj.DeleteVendorRegistrationBar(out error), error);
        obj.id = 0;
        Assert.Equal(new[] { "Alpha", "Beta" }, Rows(obj.selectRegistrationBar(out error)).Select(r => (string)r["Vendorname"]));
    }

    [Fact]
    public void AddItemMasterBarKeepsCategoriesAndTheirBrands()
    {
        obj.category = "Rum";
        Assert.True(obj.InsertBarCategory(out error), error);
        DataRow cat = Rows(obj.selectBarCategory(out error)).Last();
        // The category is renamed before its brand is added, and the brand list shows "Dark Rum",
        // so it reads the name through the BID.
        obj.id = (int)cat["BID"]; obj.category = "Dark Rum";
        Assert.True(obj.UpdateBarCategory(out error), error);

        obj.RID = (int)cat["BID"]; obj.itemname = "Old Monk"; obj.location = "R1"; obj.FullItemName = "Rum Old Monk";
        Assert.True(obj.InsertBarAddItem(out error), error);
        DataRow item = Rows(obj.selectBarAddItem(out error)).Last();
        Assert.Equal(("Dark Rum", "Rum Old Monk"), ((string)item["BarCategory"], (string)item["FullItemName"]));

        // RID 1 moves the brand into Whisky, which is why listing category 1 then gives three
        // brands.
        obj.id = (int)item["BAID"]; obj.RID = 1; obj.itemname = "Old Monk XXX"; obj.FullItemName = "Old Monk XXX";
        Assert.True(obj.UpdateBarAddItem(out error), error);
        obj.id = 1;
        Assert.Equal(new[] { "Whisky Blue", "Whisky Gold", "Old Monk XXX" }, Rows(obj.selectBarAddItemid(out error)).Select(r => (string)r["FullItemName"]));

        // The brand is deleted first, so its category has no brands left when it goes.
        obj.id = (int)item["BAID"];
        Assert.True(obj.DeleteBarAddItem(out error), error);
        obj.id = (int)cat["BID"];
        Assert.True(obj.DeleteBarCategory(out error), error);
        // Only the two seeded brands remain.
        Assert.Equal(2, Rows(obj.selectBarAddItem(out error)).Length);
        Assert.Equal(new[] { "Whisky" }, Rows(obj.selectBarCategory(out error)).Select(r => (string)r["BarCategory"]));
    }

    // Beta's bill gets BSID 1 while Beta is VBID 2, so an update that wrote the BSID into VBID
    // would move the bill to Alpha.
    [Fact]
    public void StockEntryBarSavesABillThenCorrectsItsHeaderAndLines()
    {
        // Beta (VBID 2) buys 12 Blue 750ml at 500, so the header total is 6000; the Gold line of 6
        // at 900 adds 5400 but leaves that total unchanged.
        int bsid = Purchase(2, 1, 2, 12, 500);
        Line(bsid, 2, 1, 6, 900);
        obj.id = 0;
        DataRow bill = Rows(obj.selectBarTotalStock(out error), "Stock").Single();
        Assert.Equal(("Beta", "P12", 6000.0), ((string)bill["Vendorname"], (string)bill["Billno"], (double)bill["Total"]));
        obj.RID = bsid;
        Assert.Equal(new[] { ("Whisky Blue", "750ml", 12.0), ("Whisky Gold", "1000ml", 6.0) },
            Rows(obj.selectBarstockentryproductdetail(out error)).Select(r => ((string)r["FullItemName"], (string)r["BarItemUnit"], (double)r["QUANTITY"])));

        // Paid 1000 of 5000 gives the balance of 4000 checked below.
        Header("P12-A", 5000, 1000);
        obj.RID = bsid; obj.vendorid = 2;
        Assert.True(obj.UpdateBarstockentry(out error), error);
        obj.RID = bsid;
        // The lines are corrected by deleting all of the bill's lines and inserting the new one.
        Assert.True(obj.DeleteBarstockentrydetail(out error), error);
        Line(bsid, 1, 2, 10, 500);

        // id 2 lists only Beta's bills, so Single shows that the bill is still Beta's.
        obj.id = 2;
        bill = Rows(obj.selectBarTotalStock(out error), "Stock").Single();
        Assert.Equal(("P12-A", 4000.0), ((string)bill["Billno"], (double)bill["Balance"]));
        obj.RID = bsid;
        Assert.Single(Rows(obj.selectBarstockentryproductdetail(out error)));
        obj.id = 1; obj.RID = 2;
        // Blue 750ml now has 10 in stock from the new line alone; the 12 from the deleted line are
        // gone.
        Assert.Equal(10, sum(obj.selectstockentrydetail(out error), "Stock"));
    }

    [Fact]
    public void StockIssueBarMovesBottlesOutOfTheStore()
    {
        // Ten bottles are bought and four issued, so the store keeps 10 - 4 = 6.
        Purchase(1, 1, 2, 10);
        Issue(1, 2, 4);
        obj.id = 1; obj.RID = 2;
        DataSet store = obj.selectstockentrydetail(out error);
        Assert.Equal(6, sum(store, "Stock") - sum(store, "Issue"));
        DataRow row = Rows(obj.selectStockIssueBar(out error)).Single();
        Assert.Equal(("Whisky Blue", "Ravi", "750ml", 4.0), ((string)row["FullItemName"], (string)row["FullName"], (string)row["BarItemUnit"], (double)row["IssueQty"]));

        // The update is keyed by the SBID in BARID and replaces the quantity: the sum becomes 5,
        // not 4 + 5.
        obj.empid = 1; obj.id = 1; obj.RID = 2; obj.Qty = 5; obj.date = Day; obj.BARID = (int)row["SBID"];
        Assert.True(obj.UpdateStockIssueBar(out error), error);
        obj.id = 1; obj.RID = 2;
        Assert.Equal(5, sum(obj.selectstockentrydetail(out error), "Issue"));

        obj.BARID = (int)row["SBID"];
        // With no issue rows left, the SUM is DBNull and sum() gives 0.
        Assert.True(obj.DeleteStockIssueBar(out error), error);
        obj.id = 1; obj.RID = 2;
        Assert.Equal(0, sum(obj.selectstockentrydetail(out error), "Issue"));
    }

    [Fact]
    public void WastageMngBarRecordsCorrectsAndDeletesWastage()
    {
        // Gold (id 2) in 750ml (BARID 2); wastage needs no purchase in stock.
        obj.empid = 1; obj.id = 2; obj.Qty = 1; obj.date = Day; obj.BARID = 2;
        Assert.True(obj.InsertWastageBar(out error), error);
        DataRow row = Rows(obj.selectWastagBar(out error)).Single();
        Assert.Equal(("Whisky Gold", "750ml", 1.0), ((string)row["FullItemName"], (string)row["BarItemUnit"], (double)row["WastageQty"]));

        // The update, keyed by the WBID in RID, moves the row to 1000ml (BARID 1) with quantity 2.
        obj.empid = 1; obj.id = 2; obj.Qty = 2; obj.date = Day; obj.BARID = 1; obj.RID = (int)row["WBID"];
        Assert.True(obj.UpdateWastageBar(out error), error);
        row = Rows(obj.selectWastagBar(out error)).Single();
        Assert.Equal(("1000ml", 2.0), ((string)row["BarItemUnit"], (double)row["WastageQty"]));

        obj.RID = (int)row["WBID"];
        Assert.True(obj.DeleteWastageBar(out error), error);
        Assert.Empty(Rows(obj.selectWastagBar(out error)));
    }

    // The brand's other size keeps its price.
    [Fact]
    public void BarPriceMasterChangesOneSizesPriceOnly()
    {
        foreach (var (buid, price) in new[] { (1, 1200f), (2, 900f) })
        {
            // Blue gets 1200 for 1000ml and 900 for 750ml.
            obj.id = 1; obj.RID = buid; obj.rate = price;
            Assert.True(obj.InsertBarPrice(out error), error);
        }
        DataRow row = Rows(obj.selectBarPrice(out error)).Single(r => (string)r["BarItemUnit"] == "750ml");
        // OID carries the PID of the 750ml row, and only that row changes, to 950.
        obj.id = 1; obj.RID = 2; obj.rate = 950; obj.OID = (int)row["PID"];
        Assert.True(obj.UpdateBarPrice(out error), error);

        Assert.Equal(new[] { ("1000ml", 1200.0), ("750ml", 950.0) },
            Rows(obj.selectBarPrice(out error)).Select(r => ((string)r["BarItemUnit"], (double)r["BarPrice"])).OrderBy(p => p.Item1));
        obj.id = 1; obj.RID = 2;
        // With brand 1 and size 2 the lookup returns just the one row.
        Assert.Equal(950.0, (double)Rows(obj.selectBarPriceid(out error)).Single()["BarPrice"]);
    }

    // Issued 6 of Blue 750ml; billed: 2 sealed bottles, a peg; 1 bottle opened. Other sizes, other
    // brands and open orders do not count.
    void CounterMoves()
    {
        // The store holds 10 Blue 750ml.
        Purchase(1, 1, 2, 10);
        Issue(1, 2, 6);
        // The issue of 3 is the 1000ml size and the issue of 5 is Gold, so neither counts for Blue
        // 750ml.
        Issue(1, 1, 3);
        Issue(2, 2, 5);
        Sale(1, 2, 2, 0, false);
        // A 60ml peg with Status true, which the sealed-bottle sale sum leaves out.
        Sale(1, 2, 1, 60, true);
        Sale(1, 1, 1, 0, false);
        Open(1, 2, 1);
        // Written straight into the order table with Status False, so it is an open order and not
        // a billed sale.
        Exec("INSERT INTO TBLOrderTableDetail (OID, BAID, BUID, QTY, Status) VALUES (1, 1, 2, 4, False)");
    }

    [Fact]
    public void BarcounterAvlIsIssuedLessSoldLessOpened()
    {
        CounterMoves();
        obj.id = 1; obj.BARID = 2; obj.RID = 1;
        DataSet ds = obj.selectcounterdetail(out error);
        // Sale is 2 because only the sealed 750ml line counts; the peg and the 1000ml bottle do
        // not.
        Assert.Equal((6.0, 2.0, 1.0), (sum(ds, "Issue"), sum(ds, "Sale"), sum(ds, "Open")));
        // 6 issued - 2 sold - 1 opened leaves 3 at the counter.
        Assert.Equal(3, sum(ds, "Issue") - sum(ds, "Sale") - sum(ds, "Open"));
    }

    [Fact]
    public void AvailableStockbarIsStorePlusCounter()
    {
        CounterMoves();
        obj.id = 1; obj.RID = 2;
        DataSet store = obj.selectstockentrydetail(out error);
        // BARID is set to the same size as RID, so the counter query covers the same size as the
        // store query.
        obj.BARID = obj.RID;
        DataSet counter = obj.selectcounterdetail(out error);
        double inStore = sum(store, "Stock") - sum(store, "Issue"), atCounter = sum(counter, "Issue") - sum(counter, "Sale") - sum(counter, "Open");
        // The store has 10 - 6 = 4 and the counter 6 - 2 - 1 = 3.
        Assert.Equal((4.0, 3.0), (inStore, atCounter));
        // The issues cancel out: 10 - 2 - 1 = 7 = 4 + 3.
        Assert.Equal(sum(store, "Stock") - sum(counter, "Sale") - sum(counter, "Open"), inStore + atCounter);
    }

    [Fact]
    public void AddsealedbottleListsOpenedBottlesByBrand()
    {
        // Two Blue 750ml bottles and one Gold 1000ml bottle are opened, so the full list has two
        // rows and brand 1 has one.
        Open(1, 2, 2);
        Open(2, 1, 1);
        Assert.Equal(2, Rows(obj.selectAddopenbottle(out error)).Length);
        obj.id = 1;
        DataRow row = Rows(obj.selectAddopenbottlebaid(out error)).Single();
        // AddDate must read back as a DateTime equal to Day.
        Assert.Equal(("Whisky Blue", "750ml", 2.0, Day), ((string)row["FullItemName"], (string)row["BarItemUnit"], (double)row["Qty"], (DateTime)row["AddDate"]));
    }

    // Blue is BAID 1 and its 60ml price OID 2, so binding the BAID as the OID would change the 30ml price.
    [Fact]
    public void PriceMasterOpenBottleChangesThePegPriceItSelected()
    {
        // Inserted in order, so the 30ml price is OID 1 and the 60ml price OID 2.
        foreach (var (ml, price) in new[] { (30f, 45f), (60f, 80f) })
        {
            obj.id = 1; obj.ML = ml; obj.rate = price;
            Assert.True(obj.InsertopenbtlmlPrice(out error), error);
        }
        DataRow row = Rows(obj.selectopenbtlmlPrice(out error)).Single(r => (double)r["ML"] == 60);
        // The update takes the row key from OID and the brand from id.
        obj.id = 1; obj.ML = 60; obj.rate = 85; obj.OID = (int)row["OID"];
        Assert.True(obj.UpdateopenbtlmlPrice(out error), error);
        Assert.Equal(new[] { (1, 30.0, 45.0), (1, 60.0, 85.0) },
            Rows(obj.selectopenbtlmlPrice(out error)).Select(r => ((int)r["BAID"], (double)r["ML"], (double)r["MLPrice"])).OrderBy(p => p.Item2));

        // The delete, unlike the update, takes the OID from obj.id.
        obj.id = (int)row["OID"];
        Assert.True(obj.DeleteopenbtlmlPrice(out error), error);
        // Only the 30ml price remains.
        Assert.Single(Rows(obj.selectopenbtlmlPrice(out error)));
    }

    [Fact]
    public void OpenbottleavilableIsOpenedMlLessBilledPegs()
    {
        // Two 750ml bottles opened give 1500ml.
        Open(1, 2, 2);
        Sale(1, 2, 1, 90, true);
        Sale(1, 2, 2, 120, true);
        // The sealed line (ML 0) and the 1000ml peg below do not count for Blue 750ml.
        Sale(1, 2, 1, 0, false);
        Sale(1, 1, 1, 60, true);
        obj.id = 1; obj.BARID = 2;
        DataSet ds = obj.selectcounterdetailopen(out error);
        // Open counts bottles, so times 750 gives ml; the pegs come to 90 + 120 = 210, leaving
        // 1290ml.
        Assert.Equal(2 * 750 - 210, sum(ds, "Open") * 750 - sum(ds, "Sale"));
    }

    [Fact]
    public void PermitholderMasterSavesAHolderWithLimitsPerSize()
    {
        // billno carries the permit number and branch the kind of permit.
        obj.fname = "K. Rao"; obj.billno = "PM-7"; obj.date = Day; obj.branch = "Yearly";
        Assert.True(obj.InsertPermitHolder(out error, out int hid), error);
        foreach (var (buid, limit) in new[] { (1, 2f), (2, 3f) })
        {
            obj.id = hid; obj.RID = buid; obj.Qty = limit;
            Assert.True(obj.InsertPermitLimitdetail(out error), error);
        }
        DataRow holder = Rows(obj.selectPermitHolderdetail(out error)).Single();
        Assert.Equal((hid, "PM-7", "Yearly"), ((int)holder["HID"], (string)holder["Permitno"], (string)holder["kindof"]));
        obj.id = hid;
        DataSet limits = obj.selectPermitHolderLimit(out error);
        Assert.Equal((2.0, 3.0), ((double)limits.Tables["1000ml"].Rows[0]["Limit"], (double)limits.Tables["750ml"].Rows[0]["Limit"]));
        // Each size gets its own table named by its unit; 375ml exists but has no row because no
        // limit was set for it.
        Assert.Empty(limits.Tables["375ml"].Rows);
    }

    [Fact]
    public void PaidRemainingBalanceBarIsBillBalancesLessPayments()
    {
        // Alpha owes 800 on the first bill (1000 less 200 paid) and 500 on the second; Beta owes
        // 100.
        Purchase(1, 1, 2, 10, 100, 200);
        Purchase(1, 2, 2, 5, 100);
        Purchase(2, 1, 2, 1, 100);
        // RID carries the vendor, Alpha, for the payment of 300.
        obj.RID = 1; obj.Paiddate = Day; obj.paidamt = 300; obj.accountno = "111"; obj.bank = "SBI"; obj.branch = "Main"; obj.Ifsccode = "SBIN1";
        Assert.True(obj.InsertBarPayment(out error), error);

        obj.id = 1;
        // id 1 lists Alpha's two bills and leaves out Beta's.
        Assert.Equal(2, Rows(obj.selectStockBarDetail(out error)).Length);
        double owed = Rows(obj.selectBarTotalStock(out error), "Stock").Sum(r => (double)r["Balance"]);
        DataRow paid = Rows(obj.selectBarPayment(out error)).Single();
        Assert.Equal(("Alpha", Day), ((string)paid["Vendorname"], (DateTime)paid["Paiddate"]));
        // Alpha's balances 800 + 500 = 1300, less the 300 paid, leave 1000.
        Assert.Equal(1000, owed - (double)paid["Paidamt"]);
    }
}
