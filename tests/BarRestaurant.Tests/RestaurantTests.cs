/*
 * Drives the restaurant side of ClassCommand the way its pages do. Each test sets properties on
 * one shared ClassCommand, calls an insert, update or delete that returns success plus an error
 * text, and reads the rows back through the matching select. Given and Exec seed the lookup rows
 * the jobs expect, and SaveBill and SaveLine replay a purchase save. The later tests check the
 * arithmetic the pages build from SUM tables: store stock is purchased less issued, kitchen stock
 * is issued less recipe use less wastage, and a vendor owes bill balances less payments. Every
 * call reads whatever the shared properties hold at that moment, so the order of the assignments
 * matters.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using BARANDRESTORENT_WPF_.Classes;
using Xunit;

// The Restaurant menu pages, each job as its page makes the calls, then the stock figures they rest on.
public class RestaurantTests : DbTest
{
    /// <summary>
    /// The one date given to every bill, issue, wastage and recipe row; the asserts compare the
    /// dates read back against it.
    /// </summary>
    static readonly DateTime Day = new DateTime(2024, 5, 11);

    /// <summary>
    /// Returns each row's value in one column as text, in the order the select returns them, so a
    /// stored 200 compares as "200".
    /// </summary>
    static string[] Column(DataTable t, string name) =>
        t.Rows.Cast<DataRow>().Select(r => r[name].ToString()).ToArray();

    // The joined lists have no ORDER BY: their rows are compared as sorted "a|b" strings.
    static string[] Rows(DataTable t, params string[] names) =>
        t.Rows.Cast<DataRow>().Select(r => string.Join("|", names.Select(n => r[n]))).OrderBy(x => x).ToArray();

    // A SUM table holds one value, DBNull when no rows matched; the stock pages count that as 0.
    static double Sum(DataSet ds, string table)
    {
        object v = ds.Tables[table].Rows[0][0];
        return v == DBNull.Value ? 0 : Convert.ToDouble(v);
    }

    // Rows the jobs take as given, which other pages enter.
    static void Exec(string sql)
    {
        // Each statement gets a fresh connection, which the using closes when the method returns;
        // a failing statement surfaces only as the exception ExecuteNonQuery throws.
        using var con = new OleDbConnection(new ClassConnection().Connection());
        con.Open();
        new OleDbCommand(sql, con).ExecuteNonQuery();
    }

    /// <summary>
    /// Seeds two vendors with vendorid 1 and 2, one category, two stock items under category 1, one
    /// unit, one designation and two employees under designation 1. The tests address items and
    /// employees as 1 and 2, so they depend on these rows taking autonumbers in insertion order.
    /// </summary>
    static void Given()
    {
        Exec("INSERT INTO TBLVendorRegRestaurant (vendorid, Vendorname, bank) VALUES (1, 'Fresh Farms', 'SBI')");
        Exec("INSERT INTO TBLVendorRegRestaurant (vendorid, Vendorname, bank) VALUES (2, 'Dairy Co', 'HDFC')");
        Exec("INSERT INTO TBLResCategory (ResCategory) VALUES ('Veg')");
        Exec("INSERT INTO TBLResAddItem (RID, ItemName, location, FullItemName) VALUES (1, 'Tomato', 'Store', 'Veg Tomato')");
        Exec("INSERT INTO TBLResAddItem (RID, ItemName, location, FullItemName) VALUES (1, 'Onion', 'Store', 'Veg Onion')");
        Exec("INSERT INTO TBLUnit (ItemUnit) VALUES ('Kg')");
        Exec("INSERT INTO TBLDesignation (Designation) VALUES ('Cook')");
        Exec("INSERT INTO TBLEmployee (FullName, ID) VALUES ('Ravi', 1)");
        Exec("INSERT INTO TBLEmployee (FullName, ID) VALUES ('Sunil', 1)");
    }

    // StockEntry's save: the header, then each line under the new RSID. Lines are (RAID, qty, rate).
    static int SaveBill(ClassCommand obj, int vrid, string billno, float paid, params (int raid, float qty, float rate)[] lines)
    {
        // The bill total is the sum of qty × rate over the lines; for (10, 5) and (4, 20) that is
        // 50 + 80 = 130, and paying 30 leaves a balance of 100.
        float sub = lines.Sum(l => l.qty * l.rate);
        // RID carries the vendor for the header, and SaveLine later reuses RID for each line's
        // item, so the header must be inserted before any line.
        obj.RID = vrid; obj.billno = billno; obj.Paiddate = Day; obj.tax = 0; obj.discount = 0; obj.Subtotal = sub;
        obj.paidamt = paid; obj.total = sub; obj.balance = sub - paid;
        obj.accountno = "1234"; obj.bank = "SBI"; obj.branch = "Main"; obj.Ifsccode = "SBIN0001";
        // The insert hands back the new header key through rsid, and every line needs that key as
        // its parent.
        Assert.True(obj.InsertRestaurantstockentry(out string error, out int rsid), error);
        Assert.True(rsid > 0);
        // After this loop obj still holds the last line's id, RID, Qty, rate and total, and later
        // calls in the same test inherit them.
        foreach (var l in lines) SaveLine(obj, rsid, l);
        return rsid;
    }

    static void SaveLine(ClassCommand obj, int rsid, (int raid, float qty, float rate) l)
    {
        // id links the line to its bill and RID names the item; the bank and bill fields stay as
        // SaveBill set them.
        obj.id = rsid; obj.RID = l.raid; obj.Qty = l.qty; obj.rate = l.rate; obj.empid = 1;
        // The expiry and manufacture dates are passed as text, and the total is worked out per
        // line, e.g. 4 × 20 = 80.
        obj.IMEL = "2024-12-31"; obj.mfg = "2024-05-01"; obj.total = l.qty * l.rate;
        Assert.True(obj.InsertRestaurantstockentrydetail(out string error), error);
    }

    [Fact]
    public void AddMenuItemSavesADishUnderItsCategoryAndEditsIt()
    {
        // Categories come back in insertion order, so the first one's MRID is the parent key for
        // the dish.
        var obj = new ClassCommand { category = "Starters" };
        Assert.True(obj.InsertMenuResCategory(out string error), error);
        obj.category = "Drinks";
        Assert.True(obj.InsertMenuResCategory(out error), error);
        var cats = obj.selectResMenuCategory(out error).Tables[0];
        Assert.Equal(new[] { "Starters", "Drinks" }, Column(cats, "ResMenuCategory"));
        int starters = (int)cats.Rows[0]["MRID"];

        // empid is stored as the dish's menu item code and rate as its per-plate rate; they are
        // read back as MenuItemcode and PerRate.
        obj.RID = starters; obj.empid = 101; obj.itemname = "Paneer Tikka"; obj.FullItemName = "Starters Paneer Tikka"; obj.rate = 180;
        Assert.True(obj.InsertResMenuAddItem(out error), error);
        // selectResMenuAddItemid lists by category, so id holds the category key here and a row
        // key further down.
        obj.id = starters;
        var dish = obj.selectResMenuAddItemid(out error).Tables[0].Rows.Cast<DataRow>().Single();
        Assert.Equal((101, "Starters Paneer Tikka", 180.0, "Starters"),
            ((int)dish["MenuItemcode"], (string)dish["FullMenuItemName"], (double)dish["PerRate"], (string)dish["ResMenuCategory"]));

        // The update is keyed by the dish's MRDID in id; only rate changes, and the other fields
        // still hold their earlier values.
        obj.id = (int)dish["MRDID"]; obj.rate = 200;
        Assert.True(obj.UpdateResMenuAddItem(out error), error);
        Assert.Equal(new[] { "200" }, Column(obj.selectResMenuAddItem(out error).Tables[0], "PerRate"));
        // Reading by the second category finds nothing, so the update left the dish in its own
        // category.
        obj.id = (int)cats.Rows[1]["MRID"];
        Assert.Empty(obj.selectResMenuAddItemid(out error).Tables[0].Rows);

        obj.id = (int)dish["MRDID"];
        Assert.True(obj.DeleteResMenuAddItem(out error), error);
        Assert.Empty(obj.selectResMenuAddItem(out error).Tables[0].Rows);
    }

    [Fact]
    public void VendorRegistrationNumbersVendorsAndEditsOneKeepingItsNumber()
    {
        var obj = new ClassCommand();
        // On an empty vendor table the next registration number is "1"; after one vendor is saved
        // it is "2".
        Assert.Equal("1", obj.getregnovendorRestaurant());
        obj.vendorid = 1; obj.fname = "Fresh Farms"; obj.regno = "R-7"; obj.phoneno = ""; obj.mobileno = "98450"; obj.emailid = "";
        obj.companyname = "Fresh Farms Ltd"; obj.address = "Market Rd"; obj.website = ""; obj.bank = "SBI"; obj.branch = "Main";
        obj.accountno = "1234"; obj.Ifsccode = "SBIN0001"; obj.licenceno = "L-1";
        Assert.True(obj.InsertVendorRegRestaurant(out string error), error);
        Assert.Equal("2", obj.getregnovendorRestaurant());

        // id is reset to 0 before every list read, because it holds a row key after each update or
        // delete step.
        obj.id = 0;
        var row = obj.selectVendorRegRestaurant(out error).Tables[0].Rows[0];
        // The update takes its row key from VRID and its vendorid from the row, so the vendor
        // keeps its number; the bank fields are still the ones set for the insert.
        obj.id = (int)row["VRID"]; obj.vendorid = (int)row["vendorid"]; obj.fname = "Fresh Farms Co";
        Assert.True(obj.UpdateVendorRegRestaurant(out error), error);
        obj.id = 0;
        // Single proves that the update rewrote the row rather than adding a second one, and the
        // bank code survives it.
        row = obj.selectVendorRegRestaurant(out error).Tables[0].Rows.Cast<DataRow>().Single();
        Assert.Equal(("Fresh Farms Co", 1, "SBIN0001"), ((string)row["Vendorname"], (int)row["vendorid"], (string)row["Ifsccode"]));

        obj.id = (int)row["VRID"];
        Assert.True(obj.DeleteVendorRegRestaurant(out error), error);
        obj.id = 0;
        Assert.Empty(obj.selectVendorRegRestaurant(out error).Tables[0].Rows);
    }

    [Fact]
    public void AddItemsSavesAStockItemUnderItsCategoryAndEditsIt()
    {
        var obj = new ClassCommand { category = "Veg" };
        Assert.True(obj.InsertResCategory(out string error), error);
        // The category's RID serves both as the parent key for the item and, through id, as the
        // key for renaming the category.
        int rid = (int)obj.selectResCategory(out error).Tables[0].Rows[0]["RID"];
        obj.id = rid; obj.category = "Vegetables";
        Assert.True(obj.UpdateResCategory(out error), error);

        obj.RID = rid; obj.itemname = "Tomato"; obj.location = "Store"; obj.FullItemName = "Veg Tomato";
        Assert.True(obj.InsertResAddItem(out error), error);
        var item = obj.selectResAddItem(out error).Tables[0].Rows.Cast<DataRow>().Single();
        // The item shows the renamed category, so the list joins the current category name rather
        // than a copy taken at insert.
        Assert.Equal(("Vegetables", "Veg Tomato"), ((string)item["ResCategory"], (string)item["FullItemName"]));

        obj.id = (int)item["RAID"]; obj.location = "Cold room";
        Assert.True(obj.UpdateResAddItem(out error), error);
        // selectResAddItemid lists by category, so id switches back from the item key to the
        // category key.
        obj.id = rid;
        Assert.Equal(new[] { "Cold room" }, Column(obj.selectResAddItemid(out error).Tables[0], "location"));

        obj.id = (int)item["RAID"];
        Assert.True(obj.DeleteResAddItem(out error), error);
        Assert.Empty(obj.selectResAddItem(out error).Tables[0].Rows);
    }

    [Fact]
    public void PurchaseSavesTheBillAndItsLinesComeBack()
    {
        Given();
        var obj = new ClassCommand();
        // Bill to vendor 1 with item 1 at 10 × 5 and item 2 at 4 × 20: total 130, paid 30, balance
        // 100.
        int rsid = SaveBill(obj, 1, "B-1", 30, (1, 10, 5), (2, 4, 20));

        obj.id = 0;
        // With id 0 the bill list is not narrowed to one vendor; the vendor payment test narrows
        // it with id 1.
        var bill = obj.selectRestauratTotalStock(out string error).Tables["Stock"].Rows.Cast<DataRow>().Single();
        Assert.Equal((rsid, "Fresh Farms", "B-1", Day, 130.0, 30.0, 100.0),
            ((int)bill["RSID"], (string)bill["Vendorname"], (string)bill["Billno"], (DateTime)bill["Paiddate"], (double)bill["Total"], (double)bill["Paidamt"], (double)bill["Balance"]));
        // The line query takes the bill key in RID, not in id.
        obj.RID = rsid;
        var lines = obj.selectRestaurantstockentryproductdetail(out error).Tables[0];
        // Each line joins its item name and the single unit row, and the sorted text puts the
        // onion line first.
        Assert.Equal(new[] { "Veg Onion|Kg|4|80|2024-12-31", "Veg Tomato|Kg|10|50|2024-12-31" },
            Rows(lines, "FullItemName", "ItemUnit", "QUANTITY", "TOTALAMT", "EXPIRYDATE"));
    }

    [Fact]
    public void StockUpdateRewritesOneBillsHeaderAndLinesOnly()
    {
        Given();
        var obj = new ClassCommand();
        // Both bills are for item 1, one per vendor, so the second bill's line can show that only
        // the first bill was touched.
        int first = SaveBill(obj, 1, "B-1", 0, (1, 10, 5));
        int second = SaveBill(obj, 2, "B-2", 0, (1, 3, 5));

        // The page's save: header, all lines deleted, the corrected lines inserted again.
        obj.BARID = first; obj.RID = 2; obj.billno = "B-1A"; obj.Paiddate = Day; obj.Subtotal = obj.total = 80; obj.paidamt = 0; obj.balance = 80;
        // The header update is keyed by BARID; it moves the bill to vendor 2 with a new bill
        // number and a total of 80.
        Assert.True(obj.UpdateRestaurantstockentry(out string error), error);
        // This delete must remove only the first bill's line even though id still holds the second
        // bill's key from the last SaveLine; the last assert checks that the second bill's
        // quantity 3 remains.
        Assert.True(obj.DeleteRestaurantstockentrydetail(out error), error);
        // The corrected line, item 2 at 4 × 20, makes up the 80 the header carries.
        SaveLine(obj, first, (2, 4, 20));

        obj.id = 0;
        var bills = obj.selectRestauratTotalStock(out error).Tables["Stock"];
        // Both bills now show vendor 2: the first through the update, the second as it was saved.
        Assert.Equal(new[] { "B-1A|Dairy Co", "B-2|Dairy Co" }, Rows(bills, "Billno", "Vendorname"));
        obj.RID = first;
        Assert.Equal(new[] { "Veg Onion" }, Column(obj.selectRestaurantstockentryproductdetail(out error).Tables[0], "FullItemName"));
        obj.RID = second;
        Assert.Equal(new[] { "3" }, Column(obj.selectRestaurantstockentryproductdetail(out error).Tables[0], "QUANTITY"));
    }

    [Fact]
    public void StockIssueRecordsAnIssueThenChangesItsItemAndDeletesIt()
    {
        Given();
        // id is the item being issued and empid the employee who receives it.
        var obj = new ClassCommand { empid = 1, id = 1, Qty = 4, date = Day };
        Assert.True(obj.InsertStockIssueRestaurant(out string error), error);
        obj.id = 2; obj.Qty = 6;
        Assert.True(obj.InsertStockIssueRestaurant(out error), error);
        // The list has no order, so the issue of 4 is picked out by a DataTable filter on its
        // quantity.
        var row = obj.selectStockIssueRestaurant(out error).Tables[0].Select("IssueQty = 4").Single();
        Assert.Equal(("Veg Tomato", "Ravi", 4.0, Day),
            ((string)row["FullItemName"], (string)row["FullName"], (double)row["IssueQty"], (DateTime)row["IssueDate"]));

        // Update: the row key in BARID, the item in id. The other issue stays as it was.
        obj.BARID = (int)row["SRID"]; obj.empid = 2; obj.id = 2; obj.Qty = 5;
        Assert.True(obj.UpdateStockIssueRestaurant(out error), error);
        var rows = obj.selectStockIssueRestaurant(out error).Tables[0];
        // Both rows now name item 2: the second insert unchanged at 6, and the updated row with
        // employee 2 and quantity 5.
        Assert.Equal(new[] { "Veg Onion|Ravi|6", "Veg Onion|Sunil|5" }, Rows(rows, "FullItemName", "FullName", "IssueQty"));

        // The delete takes the row key in id, whereas the update took it in BARID.
        obj.id = (int)row["SRID"];
        Assert.True(obj.DeleteStockIssueRestaurant(out error), error);
        Assert.Equal(new[] { "6" }, Column(obj.selectStockIssueRestaurant(out error).Tables[0], "IssueQty"));
    }

    [Fact]
    public void WastageRecordsWastageThenEditsAndDeletesItByItsKey()
    {
        Given();
        var obj = new ClassCommand { empid = 1, id = 1, Qty = 2, date = Day };
        Assert.True(obj.InsertWastageRestaurant(out string error), error);
        var row = obj.selectWastageRestaurant(out error).Tables[0].Rows[0];
        Assert.Equal(("Veg Tomato", "Ravi", 2.0), ((string)row["FullItemName"], (string)row["FullName"], (double)row["WastageQty"]));

        // As with issues, BARID carries the row key for the update and id the new item.
        obj.BARID = (int)row["WRID"]; obj.id = 2; obj.Qty = 3;
        Assert.True(obj.UpdateWastageRestaurant(out error), error);
        Assert.Equal(new[] { "Veg Onion" }, Column(obj.selectWastageRestaurant(out error).Tables[0], "FullItemName"));

        // Nothing is reset before the delete: BARID still holds the row key and id the item from
        // the update.
        Assert.True(obj.DeleteWastageRestaurant(out error), error);
        Assert.Empty(obj.selectWastageRestaurant(out error).Tables[0].Rows);
    }

    [Fact]
    public void RecipeInsertsWhenBaridIsZeroAndUpdatesTheRowItNamesOtherwise()
    {
        Given();
        // A BARID of 0 makes InsertAddRecipy insert; id is the item, Qty the amount used and date
        // the day stored as PaidDate.
        var obj = new ClassCommand { id = 1, RID = 1, Qty = 2, date = Day, BARID = 0 };
        Assert.True(obj.InsertAddRecipy(out string error), error);
        var row = obj.selectAddRecipy(out error).Tables[0].Rows[0];
        Assert.Equal(("Veg Tomato", "Kg", 2.0, Day), ((string)row["FullItemName"], (string)row["ItemUnit"], (double)row["Qty"], (DateTime)row["PaidDate"]));

        // A nonzero BARID makes the same call rewrite that recipe row, so one row remains, now
        // item 2 with quantity 3.
        obj.BARID = (int)row["RecipyID"]; obj.id = 2; obj.Qty = 3;
        Assert.True(obj.InsertAddRecipy(out error), error);
        var rows = obj.selectAddRecipy(out error).Tables[0];
        Assert.Equal(new[] { "Veg Onion" }, Column(rows, "FullItemName"));
        Assert.Equal(new[] { "3" }, Column(rows, "Qty"));

        // The delete is keyed by RecipyID in id.
        obj.id = (int)row["RecipyID"];
        Assert.True(obj.DeleteAddRecipy(out error), error);
        Assert.Empty(obj.selectAddRecipy(out error).Tables[0].Rows);
    }

    [Fact]
    public void AvailableStockIsPurchasedLessIssuedAndIgnoresKitchenUse()
    {
        Given();
        var obj = new ClassCommand();
        // Two lines of item 1, 10 and 5, give purchased stock of 15.
        SaveBill(obj, 1, "B-1", 0, (1, 10, 5), (1, 5, 5));
        obj.empid = 1; obj.id = 1; obj.Qty = 4; obj.date = Day;
        // The same 4 of item 1 is issued, wasted and used in a recipe; only the issue counts
        // against store stock, and the results of these calls are not asserted.
        obj.InsertStockIssueRestaurant(out string error);
        obj.InsertWastageRestaurant(out error);
        obj.RID = 1; obj.BARID = 0;
        obj.InsertAddRecipy(out error);

        // The call returns Stock and Issue tables for the item in id, giving 15 − 4 = 11
        // available.
        obj.id = 1;
        var ds = obj.selectRestaurantstockentrydetail(out error);
        Assert.Equal((15.0, 4.0), (Sum(ds, "Stock"), Sum(ds, "Issue")));
        Assert.Equal(11.0, Sum(ds, "Stock") - Sum(ds, "Issue"));
        // Item 2 has no purchases or issues, so both sums come back as DBNull, which Sum would
        // read as 0.
        obj.id = 2;
        ds = obj.selectRestaurantstockentrydetail(out error);
        Assert.Equal((DBNull.Value, DBNull.Value), (ds.Tables["Stock"].Rows[0][0], ds.Tables["Issue"].Rows[0][0]));
    }

    [Fact]
    public void KitchenStockIsIssuedLessRecipeUseLessWastage()
    {
        Given();
        // Item 1 is issued 10, then 2 of it are wasted and 3 used in a recipe.
        var obj = new ClassCommand { empid = 1, id = 1, Qty = 10, date = Day };
        obj.InsertStockIssueRestaurant(out string error);
        obj.Qty = 2;
        obj.InsertWastageRestaurant(out error);
        obj.RID = 1; obj.Qty = 3; obj.BARID = 0;
        obj.InsertAddRecipy(out error);
        // Item 2 is only issued, 7 of it, so its recipe and wastage sums stay empty.
        obj.id = 2; obj.Qty = 7;
        obj.InsertStockIssueRestaurant(out error);

        obj.id = 1;
        // The kitchen figure for item 1 is 10 − 3 − 2 = 5.
        var ds = obj.selectKitchenAvldetail(out error);
        Assert.Equal((10.0, 3.0, 2.0), (Sum(ds, "Issue"), Sum(ds, "Receipy"), Sum(ds, "Wastage")));
        Assert.Equal(5.0, Sum(ds, "Issue") - Sum(ds, "Receipy") - Sum(ds, "Wastage"));
        obj.id = 2;
        ds = obj.selectKitchenAvldetail(out error);
        Assert.Equal((7.0, DBNull.Value, DBNull.Value), (Sum(ds, "Issue"), ds.Tables["Receipy"].Rows[0][0], ds.Tables["Wastage"].Rows[0][0]));
    }

    [Fact]
    public void VendorPaymentListsOneVendorsBillsAndPaymentsAndWhatIsOwed()
    {
        Given();
        var obj = new ClassCommand();
        // Vendor 1 has a bill of 100 with 30 paid and a bill of 50 unpaid; vendor 2 has a bill of
        // 10 that vendor 1's figures must leave out.
        SaveBill(obj, 1, "B-1", 30, (1, 10, 10));
        SaveBill(obj, 1, "B-2", 0, (2, 5, 10));
        SaveBill(obj, 2, "B-3", 0, (2, 1, 10));

        // RID names the vendor who receives the payment of 40.
        obj.RID = 1; obj.Paiddate = Day; obj.paidamt = 40; obj.accountno = "1234"; obj.bank = "SBI"; obj.branch = "Main"; obj.Ifsccode = "SBIN0001";
        Assert.True(obj.InsertRestaurantPayment(out string error), error);

        // With id 1, both the bill list and the payment list are narrowed to vendor 1.
        obj.id = 1;
        var bills = obj.selectRestauratTotalStock(out error).Tables["Stock"];
        var payments = obj.selectRestaurentPayment(out error).Tables[0];
        Assert.Equal(new[] { "B-1", "B-2" }, Rows(bills, "Billno"));
        Assert.Equal(new[] { "Fresh Farms" }, Column(payments, "Vendorname"));
        // Owed equals bill totals less what was paid on each bill less separate payments: (100 −
        // 30) + (50 − 0) − 40 = 80.
        double remaining = bills.Rows.Cast<DataRow>().Sum(r => (double)r["Total"] - (double)r["Paidamt"])
            - payments.Rows.Cast<DataRow>().Sum(r => (double)r["Paidamt"]);
        Assert.Equal(80.0, remaining);
        // Vendor 2 has a bill but no payment, so its payment list is empty.
        obj.id = 2;
        Assert.Empty(obj.selectRestaurentPayment(out error).Tables[0].Rows);
    }
}
