/*
 * Gives the bar and restaurant screens one object for reading and writing an OLE DB database.
 * Callers set the instance's properties first, then call a method that reads the backing fields,
 * runs one SQL statement against one table and reports the outcome. The Insert, Update and Delete
 * methods open the shared connection if it is closed, run the statement through a fresh command,
 * close the connection in a finally block, and return a success flag with the error message
 * through an out parameter. The select methods fill a new DataSet through a data adapter and
 * return null when filling throws. All methods reuse the same connection, command, adapter and
 * DataSet fields, so one instance should not run two calls at once.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows;

namespace BARANDRESTORENT_WPF_.Classes
{
    partial class ClassCommand
    {
        /// <summary>
        /// The one connection every method uses. It is created in the constructor, and each write
        /// method closes it before returning.
        /// </summary>
        OleDbConnection con;
        /// <summary>
        /// Each write method replaces this with a new command, so parameters added in an earlier
        /// call never carry over into the next statement.
        /// </summary>
        OleDbCommand cmd;
        /// <summary>
        /// This field is static, so every instance shares it, and each new ClassCommand replaces
        /// it. In this class only the constructor reads it.
        /// </summary>
        public static ClassConnection cons;
        DateTime _date;
        DateTime _Paiddate;
        DateTime _MDate;
        DateTime _YDate;
        bool _gender, _paymentstatus;
        bool _Status;
        int _UserID;
        string _Username, _password;
        string _Qualification, _lname, _Gender, _age, _year, _Orgnization, _Department, _Position, _info;
        string _fname;
        /// <summary>
        /// Holds the message of the most recent caught exception. Every method copies the current
        /// value into its out parameter before returning.
        /// </summary>
        string error;
        decimal _amount;
        float _total, _Subtotal, _tax, _discount, _paidamt, _rate,_balance, _salary, _Qty, _ML;
        string _billno, _table;
        /// <summary>
        /// Separate from ds, which the select methods use for their results.
        /// </summary>
        DataTable dt;
        byte[] Bytearray;
        /// <summary>
        /// _id picks the row for every Update and Delete and the category for selectResAddItemid.
        /// _RID carries the category key that the item insert and update methods write.
        /// </summary>
        int _id, _OID, _RID, _vendorid, _empid, _DID, _BARID;
        int _1000ml, _750ml, _375ml, _180ml, _90ml, _60ml, _650ml, _325ml;
        OleDbTransaction Trans;
        string _Strength, _IMEL, _size, _mfg, _batchno, _category, _itemname, _FullItemName;
        /// <summary>
        /// The adapter for the select methods. Each select call builds a new one here.
        /// </summary>
        OleDbDataAdapter da;
        string _licenceno, _location;
        string _regno, _mobileno, _phoneno;
        string _website;
        string _accountno, _bank, _branch, _Ifsccode;
        string _address, _companyname, _emailid;
        /// <summary>
        /// Each select call assigns a new DataSet here, so a DataSet returned by an earlier call is
        /// not changed by a later one.
        /// </summary>
        DataSet ds;

        /// <summary>
        /// Builds the connection from the string that ClassConnection.Connection() returns but does
        /// not open it. Later calls open it when they need it.
        /// </summary>
        public ClassCommand()
        {
            cons = new ClassConnection();
            con = new OleDbConnection(cons.Connection());
        }

        /// <summary>
        /// This property and the ones after it are plain get/set wrappers with no checks. A value
        /// stays on the instance until overwritten, so a later call reuses whatever an earlier
        /// caller left set.
        /// </summary>
        public int UserID
        {
            set { _UserID = value; }
            get { return _UserID; }
        }

        public string Username
        {
            set { _Username = value; }
            get { return _Username; }
        }
        public string password
        {
            set { _password = value; }
            get { return _password; }
        }

        /// <summary>
        /// Each bottle-size property wraps one integer field and applies no range check.
        /// </summary>
        public int A1000ml
        {
            set { _1000ml = value; }
            get { return _1000ml; }
        }
        public int A750ml
        {
            set { _750ml = value; }
            get { return _750ml; }
        }
        public int A375ml
        {
            set { _375ml = value; }
            get { return _375ml; }
        }
        public int A180ml
        {
            set { _180ml = value; }
            get { return _180ml; }
        }
        public int A90ml
        {
            set { _90ml = value; }
            get { return _90ml; }
        }
        public int A60ml
        {
            set { _60ml = value; }
            get { return _60ml; }
        }
        public int A650ml
        {
            set { _650ml = value; }
            get { return _650ml; }
        }
        public int A325ml
        {
            set { _325ml = value; }
            get { return _325ml; }
        }

        public string lname
        {
            set { _lname = value; }
            get { return _lname; }
        }



        public int OID
        {
            set { _OID = value; }
            get { return _OID; }
        }

        public int BARID
        {
            set { _BARID = value; }
            get { return _BARID; }
        }
        public int DID
        {
            set { _DID = value; }
            get { return _DID; }
        }
        /// <summary>
        /// A plain flag. InsertTable does not read it; it writes its own status text.
        /// </summary>
        public bool Status
        {
            set { _Status = value; }
            get { return _Status; }
        }
        public int empid
        {
            set { _empid = value; }
            get { return _empid; }
        }
        public float salary
        {
            set { _salary = value; }
            get { return _salary; }
        }
        public string year
        {
            set { _year = value; }
            get { return _year; }
        }
        public string info
        {
            set { _info = value; }
            get { return _info; }
        }
        public string Position
        {
            set { _Position = value; }
            get { return _Position; }
        }
        public string Department
        {
            set { _Department = value; }
            get { return _Department; }
        }
        public string Orgnization
        {
            set { _Orgnization = value; }
            get { return _Orgnization; }
        }
        public string age
        {
            set { _age = value; }
            get { return _age; }
        }
        public string Gender
        {
            set { _Gender = value; }
            get { return _Gender; }
        }
        public string Qualification
        {
            set { _Qualification = value; }
            get { return _Qualification; }
        }
        public string Strength
        {
            set { _Strength = value; }
            get { return _Strength; }
        }
        public string IMEL
        {
            set { _IMEL = value; }
            get { return _IMEL; }
        }

        public float balance
        {
            set { _balance = value; }
            get { return _balance; }
        }
        
        public float total
        {
            set { _total = value; }
            get { return _total; }
        }
        public float Subtotal
        {
            set { _Subtotal = value; }
            get { return _Subtotal; }
        }
        /// <summary>
        /// The value that InsertTax and UpdateTax store in TBLTax.Tax. It is passed as a float
        /// parameter.
        /// </summary>
        public float tax
        {
            set { _tax = value; }
            get { return _tax; }
        }
        public float discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        public float paidamt
        {
            set { _paidamt = value; }
            get { return _paidamt; }
        }
        public float rate
        {
            set { _rate = value; }
            get { return _rate; }
        }
        public string size
        {
            set { _size = value; }
            get { return _size; }
        }
        public string mfg
        {
            set { _mfg = value; }
            get { return _mfg; }
        }
        public string batchno
        {
            set { _batchno = value; }
            get { return _batchno; }
        }
        
        /// <summary>
        /// The DateTime properties return DateTime.MinValue until a caller assigns them, because
        /// that is the default value of the backing fields.
        /// </summary>
        public DateTime date
        {
            set { _date = value; }
            get { return _date; }
        }
        public DateTime Paiddate
        {
            set { _Paiddate = value; }
            get { return _Paiddate; }
        }
        public DateTime MDate
        {
            set { _MDate = value; }
            get { return _MDate; }
        }
        public DateTime YDate
        {
            set { _YDate = value; }
            get { return _YDate; }
        }

        

       

        public float Qty
        {
            set { _Qty = value; }
            get { return _Qty; }
        }
        public float ML
        {
            set { _ML = value; }
            get { return _ML; }
        }
        public int vendorid
        {
            set { _vendorid = value; }
            get { return _vendorid; }
        }

        /// <summary>
        /// Hands out and stores the same array reference. A caller that changes the returned
        /// array's contents changes what this instance holds.
        /// </summary>
        public byte[] ImageLoader
        {
            set { Bytearray = value; }
            get { return Bytearray; }
        }
        public string billno
        {
            set { _billno = value; }
            get { return _billno; }
        }
        /// <summary>
        /// Written next to itemname and location by the restaurant and bar item insert and update
        /// methods.
        /// </summary>
        public string FullItemName
        {
            set { _FullItemName = value; }
            get { return _FullItemName; }
        }
        public string accountno
        {
            set { _accountno = value; }
            get { return _accountno; }
        }
        public string licenceno
        {
            set { _licenceno = value; }
            get { return _licenceno; }
        }

        public string regno
        {
            set { _regno = value; }
            get { return _regno; }
        }
        public string emailid
        {
            set { _emailid = value; }
            get { return _emailid; }
        }
        public string companyname
        {
            set { _companyname = value; }
            get { return _companyname; }
        }
        public string address
        {
            set { _address = value; }
            get { return _address; }
        }
        public string Ifsccode
        {
            set { _Ifsccode = value; }
            get { return _Ifsccode; }
        }
        public string branch
        {
            set { _branch = value; }
            get { return _branch; }
        }
        public string bank
        {
            set { _bank = value; }
            get { return _bank; }
        }

        public string website
        {
            set { _website = value; }
            get { return _website; }
        }
        public string phoneno
        {
            set { _phoneno = value; }
            get { return _phoneno; }
        }
        public string mobileno
        {
            set { _mobileno = value; }
            get { return _mobileno; }
        }
        public string location
        {
            set { _location = value; }
            get { return _location; }
        }
        public string itemname
        {
            set { _itemname = value; }
            get { return _itemname; }
        }

        /// <summary>
        /// The unit methods read this field as the unit text. Set it before calling InsertUnit,
        /// UpdateUnit, InsertBarItemUnit or UpdateBarItem.
        /// </summary>
        public string fname
        {
            set { _fname = value; }
            get { return _fname; }
        }
        /// <summary>
        /// Read as the category name by the restaurant and bar category insert and update methods.
        /// </summary>
        public string category
        {
            set { _category = value; }
            get { return _category; }
        }
        /// <summary>
        /// The table name that InsertTable and UpdateTable write into TBLTable.Tablename.
        /// </summary>
        public string table
        {
            set { _table = value; }
            get { return _table; }
        }

        /// <summary>
        /// The row key for every Update and Delete here. Its integer value is written into the SQL
        /// text, so with id 7, UpdateUnit runs "... where ID=7".
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// A category key. The restaurant item methods write it to RID, the bar item methods write
        /// it to BID, and selectBarItemUnitid filters on it.
        /// </summary>
        public int RID
        {
            set { _RID = value; }
            get { return _RID; }
        }

      
        /// <summary>
        /// Adds one TBLUnit row holding fname. OLE DB binds parameters by position, not name, so
        /// the one AddWithValue call fills the one placeholder. If Open itself throws, the catch
        /// records the message and the finally still runs Close.
        /// </summary>
        public bool InsertUnit(out string err)
        {
            bool isDone = false;
            try
            {
                // Opens only when closed, because calling Open on a connection that is already
                // open throws.
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLUnit(ItemUnit)values(@ItemUnit)";
               
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@ItemUnit", _fname);
                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null;  }
            finally { con.Close(); }
            // isDone is true only when ExecuteNonQuery returned without throwing. Any exception
            // leaves it false.
            err = error; return isDone;
        }
        /// <summary>
        /// Renames the TBLUnit row whose ID equals id to fname. The key goes into the text and the
        /// name goes through a parameter. If no row has that ID, nothing changes, no exception is
        /// raised, and the method still returns true.
        /// </summary>
        public bool UpdateUnit(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLUnit set ItemUnit=@ItemUnit where ID=" + _id + "";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@ItemUnit", _fname);

                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Deletes the TBLUnit row with ID equal to id. A missing ID deletes nothing and still
        /// reports success.
        /// </summary>
        public bool DeleteUnit(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLUnit where ID=" + _id;

                cmd.Connection = con;
                cmd.ExecuteNonQuery();
                 
                identifer = null;
                isDone = true;

            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }

        /// <summary>
        /// Returns every TBLUnit row, or null with err set if Fill throws. Fill opens the
        /// connection when it is closed and closes it again afterwards, so this method has no
        /// explicit Open or Close.
        /// </summary>
        public DataSet selectUnit(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter("Select * from TBLUnit ", con);
                // Fill names the result table "Table", so callers read it as ds.Tables[0].
                da.Fill(ds);
            }
            catch (Exception ex) { error = ex.Message; ds = null; }
            err = error;
            return ds;
        }

        /// <summary>
        /// Same flow as InsertUnit, but the fname text goes into TBLBarItemUnit.BarItemUnit.
        /// </summary>
        public bool InsertBarItemUnit(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLBarItemUnit(BarItemUnit)values(@BarItemUnit)";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BarItemUnit", _fname);
                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Renames a bar item unit. The row is matched on BUID from id, not on ID as in UpdateUnit.
        /// </summary>
        public bool UpdateBarItem(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLBarItemUnit set BarItemUnit=@BarItemUnit where BUID=" + _id + "";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BarItemUnit", _fname);

                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Deletes from TBLBarItemUnit the row whose BUID equals id.
        /// </summary>
        public bool DeleteBarItemUnit(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLBarItemUnit where BUID=" + _id;

                cmd.Connection = con;
                cmd.ExecuteNonQuery();
              
                identifer = null;
                isDone = true;

            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }

        /// <summary>
        /// Returns every bar item unit, or null with err set on failure.
        /// </summary>
        public DataSet selectBarItemUnit(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter("Select * from TBLBarItemUnit", con);
                da.Fill(ds);
            }
            catch (Exception ex) { error = ex.Message; ds = null; }
            err = error;
            return ds;
        }

        /// <summary>
        /// Reads the key from RID, not id. With RID 4 the query is "... where BUID=4", which gives
        /// zero or one matching rows in table 0.
        /// </summary>
        public DataSet selectBarItemUnitid(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter("Select * from TBLBarItemUnit where BUID=" + RID, con);
                da.Fill(ds);
            }
            catch (Exception ex) { error = ex.Message; ds = null; }
            err = error;
            return ds;
        }

        /// <summary>
        /// Inserts one TBLTax row holding the tax value.
        /// </summary>
        public bool InsertTax(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLTax(Tax)values(@Tax)";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@Tax", _tax);
                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }

        public bool UpdateTax(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLTax set Tax=@Tax where TID=@ID";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@Tax", _tax);
                cmd.Parameters.AddWithValue("@ID", _id);

                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }

        /// <summary>
        /// Returns every TBLTax row, or null on failure.
        /// </summary>
        public DataSet selectTax(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter("Select * from TBLTax ", con);
                da.Fill(ds);
            }
            catch (Exception ex) { error = ex.Message; ds = null; }
            err = error;
            return ds;
        }

        /// <summary>
        /// Adds a TBLTable row named from table with a fixed status text. Every new table starts
        /// with that same status.
        /// </summary>
        public bool InsertTable(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLTable(Tablename,Status)values(@Tablename,@Status)";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@Tablename", _table);
                // The status comes from this literal, not from the Status property.
                cmd.Parameters.AddWithValue("@Status", "Availble");
                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null;  }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Renames the TBLTable row whose TID equals id and leaves its Status column as it was.
        /// </summary>
        public bool UpdateTable(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLTable set Tablename=@Tablename where TID=" + _id + "";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@Tablename", _table);

                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Deletes the TBLTable row whose TID equals id.
        /// </summary>
        public bool DeleteTable(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLTable where TID=" + _id;

                cmd.Connection = con;
                cmd.ExecuteNonQuery();

                identifer = null;
                isDone = true;

            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }

        /// <summary>
        /// Returns all table rows with every column, or null on failure.
        /// </summary>
        public DataSet selectTable(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter("Select * from TBLTable ", con);
                da.Fill(ds);
            }
            catch (Exception ex) { error = ex.Message; ds = null; }
            err = error;
            return ds;
        }

        /// <summary>
        /// Returns at most ten rows, holding only TID, TableName and Status. The query has no ORDER
        /// BY, so the database decides which ten come back and in what order.
        /// </summary>
        public DataSet selectTabletop5(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter("Select TOP 10 TID,TableName,Status from TBLTable ", con);
                da.Fill(ds);
            }
            catch (Exception ex) { error = ex.Message; ds = null; }
            err = error;
            return ds;
        }

        /// <summary>
        /// Inserts the category text into TBLResCategory.
        /// </summary>
        public bool InsertResCategory(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLResCategory(ResCategory)values(@ResCategory)";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@ResCategory", _category);
                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Renames the restaurant category whose RID equals id. Here the key comes from id, not
        /// from the RID property.
        /// </summary>
        public bool UpdateResCategory(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLResCategory set ResCategory=@ResCategory where RID=" + _id + "";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@ResCategory", _category);

                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Deletes the restaurant category whose RID equals id. This statement does not touch
        /// TBLResAddItem rows pointing at that category, but selectResAddItem joins on RID and so
        /// stops listing them.
        /// </summary>
        public bool DeleteResCategory(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLResCategory where RID=" + _id;

                cmd.Connection = con;
                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;

            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Returns every restaurant category, or null on failure.
        /// </summary>
        public DataSet selectResCategory(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter("Select * from TBLResCategory ", con);
                da.Fill(ds);
            }
            catch (Exception ex) { error = ex.Message; ds = null; }
            err = error;
            return ds;
        }

        /// <summary>
        /// Inserts a restaurant item from RID (its category), itemname, location and FullItemName.
        /// The four AddWithValue calls follow the column order because OLE DB binds parameters by
        /// position.
        /// </summary>
        public bool InsertResAddItem(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLResAddItem(RID,ItemName,location,FullItemName)values(@RID,@ItemName,@location,@FullItemName)";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@RID", _RID);
                cmd.Parameters.AddWithValue("@ItemName", _itemname);
                cmd.Parameters.AddWithValue("@location", _location);
                cmd.Parameters.AddWithValue("@FullItemName", _FullItemName);
                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Rewrites all four columns of the item whose RAID equals id, including its category. Any
        /// of the four properties the caller did not set is written as it currently stands on the
        /// instance.
        /// </summary>
        public bool UpdateResAddItem(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLResAddItem set RID=@RID,ItemName=@ItemName,location=@location,FullItemName=@FullItemName where RAID=" + _id + "";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@RID", _RID);
                cmd.Parameters.AddWithValue("@ItemName", _itemname);
                cmd.Parameters.AddWithValue("@location", _location);
                cmd.Parameters.AddWithValue("@FullItemName", _FullItemName);

                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Deletes the TBLResAddItem row whose RAID equals id.
        /// </summary>
        public bool DeleteResAddItem(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLResAddItem where RAID=" + _id;

                cmd.Connection = con;
                cmd.ExecuteNonQuery();

                identifer = null;
                isDone = true;

            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }

        /// <summary>
        /// Lists items with their category name. The comma join with a.RID=c.RID acts as an inner
        /// join, so an item whose RID matches no category is left out. Columns come back as RAID,
        /// ResCategory, ItemName, location, FullItemName, RID.
        /// </summary>
        public DataSet selectResAddItem(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();               
                da = new OleDbDataAdapter("Select a.RAID,c.ResCategory,a.ItemName,a.location,a.FullItemName,a.RID from TBLResAddItem as a,TBLResCategory as c where a.RID=c.RID ", con);
                da.Fill(ds);
            }
            catch (Exception ex) { error = ex.Message; ds = null; }
            err = error;
            return ds;
        }

        /// <summary>
        /// Filters on the item's category column a.RID, not on RAID, so id is a category key here.
        /// With id 3 it returns every item in category 3. FullItemName is not among the selected
        /// columns.
        /// </summary>
        public DataSet selectResAddItemid(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter("Select a.RAID,a.RID,a.ItemName,a.location,c.ResCategory from TBLResAddItem as a,TBLResCategory as c where a.RID=c.RID and a.RID=" + _id + " ", con);
                da.Fill(ds);
            }
            catch (Exception ex) { error = ex.Message; ds = null; }
            err = error;
            return ds;
        }



        /// <summary>
        /// Inserts the category text into TBLBarCategory.
        /// </summary>
        public bool InsertBarCategory(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLBarCategory(BarCategory)values(@BarCategory)";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BarCategory", _category);
                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Renames the TBLBarCategory row whose BID equals id.
        /// </summary>
        public bool UpdateBarCategory(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLBarCategory set BarCategory=@BarCategory where BID=" + _id + "";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BarCategory", _category);

                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Deletes the bar category whose BID equals id. Bar items that pointed at it no longer
        /// appear in selectBarAddItem, which joins on BID.
        /// </summary>
        public bool DeleteBarCategory(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLBarCategory where BID=" + _id;

                cmd.Connection = con;
                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;

            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Returns every bar category, or null on failure.
        /// </summary>
        public DataSet selectBarCategory(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter("Select * from TBLBarCategory ", con);
                da.Fill(ds);
            }
            catch (Exception ex) { error = ex.Message; ds = null; }
            err = error;
            return ds;
        }




        /// <summary>
        /// Mirrors InsertResAddItem for the bar. The category key still comes from RID but is
        /// stored in BID, so callers set RID to the chosen bar category. FullItemName is read
        /// through its property, which returns the same field.
        /// </summary>
        public bool InsertBarAddItem(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLBarAddItem(BID,ItemName,location,FullItemName)values(@BID,@ItemName,@location,@FullItemName)";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BID", _RID);
                cmd.Parameters.AddWithValue("@ItemName", _itemname);
                cmd.Parameters.AddWithValue("@location", _location);
                cmd.Parameters.AddWithValue("@FullItemName", FullItemName);
                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Rewrites BID, ItemName, location and FullItemName of the bar item whose BAID equals id.
        /// BID again comes from RID.
        /// </summary>
        public bool UpdateBarAddItem(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLBarAddItem set BID=@BID,ItemName=@ItemName,location=@location,FullItemName=@FullItemName where BAID=" + _id + "";

                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BID", _RID);
                cmd.Parameters.AddWithValue("@ItemName", _itemname);
                cmd.Parameters.AddWithValue("@location", _location);
                cmd.Parameters.AddWithValue("@FullItemName", FullItemName);

                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Deletes the TBLBarAddItem row whose BAID equals id.
        /// </summary>
        public bool DeleteBarAddItem(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLBarAddItem where BAID=" + _id;

                cmd.Connection = con;
                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;

            }
            catch (Exception ex) { error = ex.Message; identifer = null; }
            finally { con.Close(); }
            err = error; return isDone;
        }
        /// <summary>
        /// Lists bar items joined to their category on BID. The column order is BAID, BarCategory,
        /// ItemName, location, BID, FullItemName, which differs from selectResAddItem, so code
        /// reading columns by index must follow this order.
        /// </summary>
        public DataSet selectBarAddItem(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter("Select a.BAID,c.BarCategory,a.ItemName,a.location,a.BID,a.FullItemName from TBLBarAddItem as a,TBLBarCategory as c where a.BID=c.BID ", con);
                da.Fill(ds);
            }
            catch (Exception ex) { error = ex.Message; ds = null; }
            err = error;
            return ds;
        }

    }
}
