/*
 * Reads and writes the database through OleDb in the Access SQL dialect (Month(), Year(),
 * true/false, # date literals). It covers employees, attendance, designations, bar stock issues,
 * bar vendor payments, restaurant vendors and month-opening bar stock totals. Every method takes
 * its inputs from instance fields such as _id, _date, _RID and _fname, so the caller must set them
 * before each call. Select methods put a new DataSet in the shared ds field and fill it through
 * the shared da adapter. Write methods build a new OleDbCommand in cmd, open con when closed and
 * close it in finally. Failures are caught, and their message goes to the shared error field,
 * which each method hands back through err.
 */
namespace BARANDRESTORENT_WPF_.Classes
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Linq;

    internal partial class ClassCommand
    {
        /// <summary>
        /// Builds one DataSet with sixteen single-value tables. The "OP" tables sum stock entry
        /// quantities and the "OS" tables sum sold quantities, one table per BUID from 1 to 8, and
        /// each table name carries the size label given to that BUID. Both count every entry paid
        /// before the month of _MDate, in its year or in an earlier one.
        /// </summary>
        public DataSet selectOpeningbalanceMonthly(out string err)
        {
           
            // One try covers all sixteen fills, so an exception stops at the failing query. The
            // catch keeps ds, and the caller gets the tables filled before that point plus the
            // message in err.
            try
            {
                ds = new DataSet();
                //Open Balance
                var liqQry = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=1 ";
                // AND binds tighter than OR, so the filter reads (month before _MDate's month and
                // same year) or (any earlier year). For _MDate in month 3 of year Y this keeps
                // months 1 and 2 of Y and everything before Y. In month 1 the first half matches
                // nothing and only earlier years count.
                da = new OleDbDataAdapter(liqQry, con);
                // Fill adds a table of one row and one column. When no entry matches, SUM yields
                // that row with a null value rather than no row, so readers must handle DBNull.
                da.Fill(ds, "1000mlOP");
                // The other seven entry queries repeat the first with only the BUID changed; the
                // pairing of each BUID with its table name is what callers read by.
                liqQry = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ")  and d.BUID=2 ";
                da = new OleDbDataAdapter(liqQry, con);
                da.Fill(ds, "750mlOP");
                liqQry = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=3 ";
                da = new OleDbDataAdapter(liqQry, con);
                da.Fill(ds, "375mlOP");
                liqQry = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=4 ";
                da = new OleDbDataAdapter(liqQry, con);
                da.Fill(ds, "180mlOP");
                 liqQry = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=5 ";
                da = new OleDbDataAdapter(liqQry, con);
                da.Fill(ds, "90mlOP");
                liqQry = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=6 ";
                da = new OleDbDataAdapter(liqQry, con);
                da.Fill(ds, "60mlOP");
                liqQry = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=7 ";
                da = new OleDbDataAdapter(liqQry, con);
                da.Fill(ds, "650mlOP");
                liqQry = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=8 ";
                da = new OleDbDataAdapter(liqQry, con);
                da.Fill(ds, "325mlOP");
              
                //SALE
                string liqQry2 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=1 ";
                // Sale totals use the booking tables and their QTY column with the same date
                // filter. For one BUID, its OP value minus its OS value gives entries minus sales
                // before the month, e.g. 120 - 95 = 25.
                da = new OleDbDataAdapter(liqQry2, con);
                da.Fill(ds, "1000mlOS");
                liqQry2 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=2 ";
                da = new OleDbDataAdapter(liqQry2, con);
                da.Fill(ds, "750mlOS");
                liqQry2 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ")  and d.BUID=3 ";
                da = new OleDbDataAdapter(liqQry2, con);
                da.Fill(ds, "375mlOS");
                liqQry2 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=4 ";
                da = new OleDbDataAdapter(liqQry2, con);
                da.Fill(ds, "180mlOS");
                liqQry2 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=5 ";
                da = new OleDbDataAdapter(liqQry2, con);
                da.Fill(ds, "90mlOS");
                liqQry2 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=6 ";
                da = new OleDbDataAdapter(liqQry2, con);
                da.Fill(ds, "60mlOS");
                liqQry2 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=7 ";
                da = new OleDbDataAdapter(liqQry2, con);
                da.Fill(ds, "650mlOS");
                liqQry2 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.Paiddate]) < " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=8 ";
                da = new OleDbDataAdapter(liqQry2, con);
                da.Fill(ds, "325mlOS");
            }

            catch (Exception ex)
            {
                // ds is not cleared here, unlike selectStockBarDetail and selectBarPayment, which
                // return null on failure.
                error = ex.Message;

            }
            // error is only assigned on failure, so on success err carries whatever the shared
            // field held before the call.
            err = error;
            return ds;
        }

        /// <summary>
        /// Returns the stock entries of one bar vendor (VBID = _id), each joined with the vendor's
        /// name and mobile number. Entries whose VBID has no vendor row are not returned. On
        /// failure it returns null, so callers must check before reading Tables.
        /// </summary>
        public DataSet selectStockBarDetail(out string err)
        {
            ds = new DataSet();
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("Select b.BSID,b.VBID,b.Billno,b.Paiddate,b.Total,b.Accountno,b.Bank,b.Branch,v.Vendorname,v.mobileno from TBLBarstockentry as b,TBLVendorRegistrationBar as v where b.VBID=v.VBID and b.VBID=" + _id + "", con);
                // Fill without a table name puts the rows in a table named "Table".
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Records one payment to a bar vendor, taking the vendor id from _RID and the rest from
        /// the payment fields. Returns true only when ExecuteNonQuery finished without an
        /// exception.
        /// </summary>
        public bool InsertBarPayment(out string err)
        {
            bool isDone = false;
            try
            {
                // Opening only when closed lets the call run whether or not con was left open.
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLBarPayment(VBID,Paiddate,Paidamt,Accountno,Bank,Branch,IFSC)values(@VBID,@Paiddate,@Paidamt,@Accountno,@Bank,@Branch,@IFSC)";
                cmd.Connection = con;
                // OleDb binds parameters by position, not by name, so these calls must stay in the
                // column order of the VALUES list.
                cmd.Parameters.AddWithValue("@VBID", _RID);
                cmd.Parameters.AddWithValue("@Paiddate", _Paiddate);
                cmd.Parameters.AddWithValue("@Paidamt", _paidamt);
                cmd.Parameters.AddWithValue("@Accountno", _accountno);
                cmd.Parameters.AddWithValue("@Bank", _bank);
                cmd.Parameters.AddWithValue("@Branch", _branch);
                cmd.Parameters.AddWithValue("@IFSC", _Ifsccode);

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                // Runs after both success and failure, so con is closed on return even if it was
                // open before the call.
                con.Close();
            }
            err = error;
            return isDone;
        }

        /// <summary>
        /// Lists the payments to one vendor (VBID = _id) with the vendor name. Like
        /// selectStockBarDetail, it returns null on failure.
        /// </summary>
        public DataSet selectBarPayment(out string err)
        {
            ds = new DataSet();
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("Select p.VBID,p.Paiddate,p.Paidamt,p.Accountno,p.Bank,p.Branch,p.IFSC,v.Vendorname from TBLBarPayment as p,TBLVendorRegistrationBar as v where p.VBID=v.VBID and  p.VBID=" + _id + "", con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                ds = null;
            }
            err = error;
            return ds;
        }
       
        /// <summary>
        /// Inserts an employee, or rewrites the row whose EID is _RID when table equals "Update".
        /// Any other value of table, null included, inserts.
        /// </summary>
        public bool InsertEmployee(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                var query = "";
                if (table != "Update")
                {
                    query = "Insert Into TBLEmployee(EmpID,FullName,Phoneno,EmailID,Gender,ID,Qualification,Address,EAge,Mobileno,Dateofbirth,EOrganization,EDepartment,EPosition,Eyear,Emonth,Bank,Branch,Accountno,Esalary,IFSCcode)values " +
                        "(@EmpID,@FullName,@Phoneno,@EmailID,@Gender,@ID,@Qualification,@Address,@Age,@Mobileno,@Dateofbirth,@Organization,@Department,@Position,@Eyear,@Emonth,@Bank,@Branch,@Accountno,@Salary,@IFSCcode)";
                   
                }
                else
                {
                    // The key is written into the text as a literal, so the 21 parameters below
                    // cover only the SET list, which names the columns in the same order as the
                    // insert.
                    query = "Update TBLEmployee set EmpID=@EmpID,FullName=@FullName,Phoneno=@Phoneno,EmailID=@EmailID,Gender=@Gender,ID=@ID,Qualification=@Qualification,Address=@Address,EAge=@EAge,Mobileno=@Mobileno,Dateofbirth=@Dateofbirth,EOrganization=@EOrganization,EDepartment=@EDepartment,EPosition=@EPosition,Eyear=@Eyear,Emonth=@Emonth,Bank=@Bank,Branch=@Branch,Accountno=@Accountno,Esalary=@Esalary,IFSCcode=@IFSCcode where EID=" + _RID + "";
                    
                }
                cmd.CommandText = query;
                cmd.Connection = con;
                // Both statements bind by position. Some SET placeholders have other names (@EAge,
                // @EOrganization, @Esalary and more), but they still get these values by their
                // place, so the order of these 21 calls must match both column lists.
                cmd.Parameters.AddWithValue("@EmpID", empid);
                cmd.Parameters.AddWithValue("@FullName", _fname);
                cmd.Parameters.AddWithValue("@Phoneno", _phoneno);
                cmd.Parameters.AddWithValue("@EmailID", _emailid);
                cmd.Parameters.AddWithValue("@Gender", _Gender);
                cmd.Parameters.AddWithValue("@ID", _id);
                cmd.Parameters.AddWithValue("@Qualification", _Qualification);
                cmd.Parameters.AddWithValue("@Address", _address);
                cmd.Parameters.AddWithValue("@Age", _age);
                cmd.Parameters.AddWithValue("@Mobileno", _mobileno);
                cmd.Parameters.AddWithValue("@Dateofbirth", _date);
                cmd.Parameters.AddWithValue("@Organization", _Orgnization);
                cmd.Parameters.AddWithValue("@Department", _Department);
                cmd.Parameters.AddWithValue("@Position", _Position);
                cmd.Parameters.AddWithValue("@Eyear", _year);
                cmd.Parameters.AddWithValue("@Emonth", info);
                cmd.Parameters.AddWithValue("@Bank", _bank);
                cmd.Parameters.AddWithValue("@Branch", _branch);
                cmd.Parameters.AddWithValue("@Accountno", _accountno);
                cmd.Parameters.AddWithValue("@Salary", _salary);
                cmd.Parameters.AddWithValue("@IFSCcode", _Ifsccode);
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }

        /// <summary>
        /// Removes the employee row whose EID is _id. Returns true even when no row matched, since
        /// the affected-row count is not read.
        /// </summary>
        public bool DeleteEmployee(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLEmployee where EID=" + _id + "";
                cmd.Connection = con;
                cmd.ExecuteNonQuery();
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }

        /// <summary>
        /// With _id above zero it returns that one employee; otherwise it returns all employees,
        /// each with its designation text. The inner join on e.ID = d.ID leaves out any employee
        /// whose ID has no TBLDesignation row, for example after DeleteDesignation removed it.
        /// </summary>
        public DataSet selectEmployee(out string err)
        {
            ds = new DataSet();
            try
            {
                var query = "";
                if (_id > 0)
                {
                    query = "Select e.EID,e.EmpID,e.FullName,e.Phoneno,e.EmailID,e.Gender,e.ID,e.Qualification,e.Address,e.EAge,e.Mobileno,e.Dateofbirth,e.EOrganization,e.EDepartment,e.EPosition,e.Eyear,e.Emonth,e.Bank,e.Branch,e.Accountno,e.Esalary,e.IFSCcode,d.Designation from TBLEmployee as e,TBLDesignation as d where e.ID=d.ID and EID=" + _id + "";
                  }
                else
                {
                    query = "Select e.EID,e.EmpID,e.FullName,e.Phoneno,e.EmailID,e.Gender,e.ID,e.Qualification,e.Address,e.EAge,e.Mobileno,e.Dateofbirth,e.EOrganization,e.EDepartment,e.EPosition,e.Eyear,e.Emonth,e.Bank,e.Branch,e.Accountno,e.Esalary,e.IFSCcode,d.Designation from TBLEmployee as e,TBLDesignation as d where e.ID=d.ID";
                   
                }
                da = new OleDbDataAdapter(query, con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                // On failure ds stays the empty DataSet made above, not null.
                error = ex.Message;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Takes the first branch that applies, from most to least specific: EID with first name,
        /// last name and ID; EID with first name and ID; EID with first name; EID alone; ID alone;
        /// first name alone; last name alone. If none applies, no query runs and the DataSet has no
        /// tables.
        /// </summary>
        public DataSet selectEmployeecategory(out string err)
        {
            ds = new DataSet();
            try
            {
                string query = "";

                // The null tests read fname, while the bound value comes from _fname, with "" in
                // place of null.
                if ((_id > 0 && fname!=null && _lname!=null) && _DID > 0)
                {
                    // Only the two names are parameters; EID and ID go into the text. FirstName is
                    // added before LastName to match their order in the query.
                    query = "Select * from TBLEmployee where EID=" + _id + " and FirstName=@FirstName and LastName=@LastName and ID=" + _DID + "";
                    da = new OleDbDataAdapter(query, con);
                    da.SelectCommand.Parameters.AddWithValue("@FirstName", _fname ?? "");
                    da.SelectCommand.Parameters.AddWithValue("@LastName", _lname ?? "");
                    da.Fill(ds);
                }
                else if ((_id > 0 && fname !=null) && _DID > 0)
                {
                    query = "Select * from TBLEmployee where EID=" + _id + " and FirstName=@FirstName and ID=" + _DID + "";
                    da = new OleDbDataAdapter(query, con);
                    da.SelectCommand.Parameters.AddWithValue("@FirstName", _fname ?? "");
                    da.Fill(ds);
                }
                else if ((_id > 0 && fname != null))
                {
                    query = "Select * from TBLEmployee where EID=" + _id + " and FirstName=@FirstName";
                    da = new OleDbDataAdapter(query, con);
                    da.SelectCommand.Parameters.AddWithValue("@FirstName", _fname ?? "");
                    da.Fill(ds);
                }
                else if (_id > 0 )
                {
                    // Reached with _id above zero but fname null, whatever _DID holds.
                    query = "Select * from TBLEmployee where EID=" + _id + "";
                    da = new OleDbDataAdapter(query, con);
                    da.Fill(ds);
                }
                else if (_DID > 0)
                {
                    // Reached only when _id is zero or less.
                    query = "Select * from TBLEmployee where ID=" + _DID + "";
                    da = new OleDbDataAdapter(query, con);
                    da.Fill(ds);
                }
                
               
                else if (_fname != null)
                {
                    // Name-only searches run only when both _id and _DID are zero or less; the
                    // first name wins when both names are set.
                    query = "Select * from TBLEmployee where FirstName=@FirstName";
                    da = new OleDbDataAdapter(query, con);
                    da.SelectCommand.Parameters.AddWithValue("@FirstName", _fname);
                    da.Fill(ds);
                }
                else if (_lname != null)
                {
                    query = "Select * from TBLEmployee where LastName=@LastName";
                    da = new OleDbDataAdapter(query, con);
                    da.SelectCommand.Parameters.AddWithValue("@LastName", _lname);
                    da.Fill(ds);
                }
                
              
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Proposes the next employee number. It reads the EmpID of the row with the highest EID,
        /// adds one and returns it as text, e.g. a last EmpID of 41 gives "42".
        /// </summary>
        public string getregno()
        {
            string nextNo = "1";
            string sqlStr = "Select EmpID from TBLEmployee order by EID  desc";
            OleDbCommand cmdRegno = new OleDbCommand(sqlStr, con);
            // Open sits outside the try, so an exception it raises reaches the caller instead of
            // falling back to "1".
            con.Open();
            try
            {
                // ExecuteScalar returns the first row's EmpID. An empty table gives null, which
                // Convert turns into 0, so nextNo stays "1". Text that is not a whole number, or
                // DBNull, throws, and the empty catch also leaves "1".
                int lastNo = Convert.ToInt32(cmdRegno.ExecuteScalar());
                // A last number of 0 is treated the same as no rows.
                if (lastNo != 0)
                    nextNo = (lastNo + 1).ToString();
            }
            catch
            {
            }

            finally
            {
                con.Close();
            }
            return nextNo;
        }

        /// <summary>
        /// Fills three one-row tables for one employee and the month of _date: "all" counts every
        /// non-null Status, "abs" counts false and "pre" counts true. When no Status is null, "all"
        /// equals "abs" plus "pre", for example 30 = 4 + 26.
        /// </summary>
        public DataSet selectmothlyattaindance(out string err)
        {
            // All three queries join TBLEMployee, so attendance rows whose EID has no employee row
            // are not counted. They share the employee filter from _id and the calendar-month
            // filter from _date.
            ds = new DataSet();
            try
            {
               var liqQry = "Select count(a.Status) as Status from TBLEmployeeAttaindance as a,TBLEMployee as e where e.EID=a.EID and e.EID=" + _id + " and MONTH(a.Attaindancedate)=" +_date.Month + " and Year(a.Attaindancedate)=" + _date.Year + "";
                da = new OleDbDataAdapter(liqQry, con);
                da.Fill(ds, "all");
               var liqQry1 = "Select count(a.Status) as Status from TBLEmployeeAttaindance as a,TBLEMployee as e where a.Status=false and e.EID=a.EID and e.EID=" + _id + "  and MONTH(a.Attaindancedate)=" + _date.Month + " and Year(a.Attaindancedate)=" + _date.Year + "";
                da = new OleDbDataAdapter(liqQry1, con);
                da.Fill(ds, "abs");
              var  liqQry2 = "Select count(a.Status) as Status from TBLEmployeeAttaindance as a,TBLEMployee as e where a.Status=true and e.EID=a.EID and e.EID=" + _id + " and MONTH(a.Attaindancedate)=" + _date.Month + " and Year(a.Attaindancedate)=" + _date.Year + "";
                da = new OleDbDataAdapter(liqQry2, con);
                da.Fill(ds, "pre");
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Returns two one-row tables for employee _id in _date's month: "absent", with column
        /// Status, counts false entries, and "total", with column Status1, counts all non-null
        /// entries. Unlike selectmothlyattaindance it reads the attendance table alone, without the
        /// employee join, and callers must read these exact table and column names.
        /// </summary>
        public DataSet selectabsentsattaindance(out string err)
        {
            ds = new DataSet();
            try
            {
                var liqqry = "Select Count(Status) as Status  from TBLEmployeeAttaindance where EID=" + _id + " and Status=false and Month(Attaindancedate)=" + _date.Month + " and Year(Attaindancedate)=" + _date.Year + " ";
                da = new OleDbDataAdapter(liqqry, con);
                da.Fill(ds, "absent");
                var liqqry2 = "Select Count(Status) as Status1  from TBLEmployeeAttaindance where EID=" + _id + " and Month(Attaindancedate)=" + _date.Month + " and Year(Attaindancedate)=" + _date.Year + "  ";
                da = new OleDbDataAdapter(liqqry2, con);
                da.Fill(ds, "total");
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Returns every detail row of the order whose OID is _id, in a table named "Table".
        /// </summary>
        public DataSet selectordertablelist(out string err)
        {
            ds = new DataSet();
            try
            {
                string liqQry = "Select * from TBLOrderTableDetail where OID=" + _id + " ";
                da = new OleDbDataAdapter(liqQry, con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Adds one attendance row for employee _id on _date with _Status. It does not look for an
        /// existing row; selectcheckattaindance can do that beforehand.
        /// </summary>
        public bool InsertEmployeeAttaindance(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLEmployeeAttaindance(EID,Attaindancedate,Status)values " +
                    "(@EID,@Attaindancedate,@Status)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@EID", _id);
                cmd.Parameters.AddWithValue("@Attaindancedate", _date);
                cmd.Parameters.AddWithValue("@Status", _Status);

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        /// <summary>
        /// Returns the attendance dates stored for employee _id on the day of _date. An empty table
        /// means none is stored yet.
        /// </summary>
        public DataSet selectcheckattaindance(out string err)
        {
            ds = new DataSet();
            try
            {
                // The literal carries only year, month and day, so it matches stored values at
                // midnight of that day. The / in the format string becomes the current culture's
                // date separator.
                var liqQry = "Select Attaindancedate from TBLEmployeeAttaindance where EID=" + _id + " and Attaindancedate=#" + _date.ToString("yyyy/MM/dd") + "#";
                da = new OleDbDataAdapter(liqQry, con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Records a salary payment of _salary to employee _id, dated _date, in the table named
        /// InsertEmployeeSalary.
        /// </summary>
        public bool InsertEmployeeSalary(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into InsertEmployeeSalary(EID,PaidDate,Esalary)values " +
                    "(@EID,@PaidDate,@Esalary)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@EID", _id);
                cmd.Parameters.AddWithValue("@PaidDate", _date);
                cmd.Parameters.AddWithValue("@Esalary", _salary);

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }

        /// <summary>
        /// Adds a designation whose text comes from _fname. TBLDesignation's ID is the column that
        /// employees' ID joins to in selectEmployee.
        /// </summary>
        public bool InsertDesignation(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLDesignation (Designation)values(@Designation)";
                cmd.Connection = con;

                cmd.Parameters.AddWithValue("@Designation", _fname);

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        /// <summary>
        /// Renames the designation with ID _id to _fname. selectEmployee then shows the new text
        /// for every employee holding that ID.
        /// </summary>
        public bool UpdatetDesignation(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLDesignation set Designation=@Designation where ID=" + _id + "";
                cmd.Connection = con;

                cmd.Parameters.AddWithValue("@Designation", _fname);

                cmd.ExecuteNonQuery();
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        /// <summary>
        /// Deletes the designation with ID _id. Employees still holding that ID drop out of
        /// selectEmployee's results because of its inner join.
        /// </summary>
        public bool DeleteDesignation(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLDesignation where ID=" + _id + "";
                cmd.Connection = con;
               cmd.ExecuteNonQuery();
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }

        /// <summary>
        /// Returns all designation rows in a table named "Table".
        /// </summary>
        public DataSet selectDesignation(out string err)
        {
            ds = new DataSet();
            try
            {
                var liqQry = "Select * from TBLDesignation";
                da = new OleDbDataAdapter(liqQry, con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Records stock issued to an employee: _empid goes to EID, _id to BAID, _RID to BUID and
        /// _Qty to IssueQty, dated _date. The parameter order follows the column list because
        /// binding is by position.
        /// </summary>
        public bool InsertStockIssueBar(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLStockIssueBar (EID,BAID,BUID,IssueQty,IssueDate)values(@EID,@BAID,@BUID,@IssueQty,@IssueDate)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@EID", _empid);
                cmd.Parameters.AddWithValue("@BAID", _id);
                cmd.Parameters.AddWithValue("@BUID", _RID);
                cmd.Parameters.AddWithValue("@IssueQty", _Qty);
                cmd.Parameters.AddWithValue("@IssueDate", _date);
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        /// <summary>
        /// Rewrites the issue row whose SBID is _BARID, with the same field mapping as
        /// InsertStockIssueBar. The key is a literal in the text, so the five positional parameters
        /// line up with the SET list.
        /// </summary>
        public bool UpdateStockIssueBar(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLStockIssueBar set EID=@EID,BAID=@BAID,BUID=@BUID,IssueQty=@IssueQty,IssueDate=@IssueDate where SBID=" + _BARID + "";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@EID", _empid);
                cmd.Parameters.AddWithValue("@BAID", _id);
                cmd.Parameters.AddWithValue("@BUID", _RID);
                cmd.Parameters.AddWithValue("@IssueQty", _Qty);
                cmd.Parameters.AddWithValue("@IssueDate", _date);
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }

        /// <summary>
        /// Deletes the issue row whose SBID is _BARID and reports true even when no row matched.
        /// </summary>
        public bool DeleteStockIssueBar(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLStockIssueBar  where SBID="+_BARID+"";
                cmd.Connection = con;
                cmd.ExecuteNonQuery();
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }

        /// <summary>
        /// Lists every issue with its item name, employee name and unit text. The four-way inner
        /// join leaves out issues whose BAID, EID or BUID has no matching row.
        /// </summary>
        public DataSet selectStockIssueBar(out string err)
        {
            ds = new DataSet();
            try
            {
                var liqQry = "Select s.SBID,b.FullItemName,e.FullName,s.IssueQty,s.IssueDate,u.BarItemUnit from TBLStockIssueBar as s,TBLBarAddItem as b,TBLEMployee as e,TBLBarItemUnit as u where s.BUID=u.BUID and e.EID=s.EID and b.BAID=s.BAID ";
                da = new OleDbDataAdapter(liqQry, con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
      
        /// <summary>
        /// Registers a restaurant vendor, with the name taken from _fname. The 14 parameters are
        /// added in column order because OleDb binds by position.
        /// </summary>
        public bool InsertVendorRegRestaurant(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLVendorRegRestaurant(vendorid,Vendorname,regno,phoneno,mobileno,emailid,companyname,address,website,bank,branch,Accountno,Ifsccode,licenceno)values(@vendorid,@Vendorname,@regno,@phoneno,@mobileno,@emailid,@companyname,@address,@website,@bank,@branch,@Accountno,@Ifsccode,@licenceno)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@vendorid", _vendorid);
                cmd.Parameters.AddWithValue("@Vendorname", _fname);
                cmd.Parameters.AddWithValue("@regno", _regno);
                cmd.Parameters.AddWithValue("@phoneno", _phoneno);
                cmd.Parameters.AddWithValue("@mobileno", _mobileno);
                cmd.Parameters.AddWithValue("@emailid", _emailid);
                cmd.Parameters.AddWithValue("@companyname", _companyname);
                cmd.Parameters.AddWithValue("@address", _address);
                cmd.Parameters.AddWithValue("@website", _website);
                cmd.Parameters.AddWithValue("@bank", _bank);
                cmd.Parameters.AddWithValue("@branch", _branch);
                cmd.Parameters.AddWithValue("@Accountno", _accountno);
                cmd.Parameters.AddWithValue("@Ifsccode", _Ifsccode);
                cmd.Parameters.AddWithValue("@licenceno", _licenceno);
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
    }
}
