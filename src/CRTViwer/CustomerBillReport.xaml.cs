/*
 * Shows a customer bill in a Crystal Reports viewer on a WPF page. Clicking the show button parses
 * the typed bill number and fills a typed dataset with the bill's item rows and the company detail
 * rows, using the connection created in the constructor. The main report then gets the whole
 * dataset, and its subreport gets the company table. If either fill fails, a message is shown and
 * the viewer is left unchanged.
 */
using BARANDRESTORENT_WPF_.Classes;
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Interaction logic for CustomerBillReport.xaml
    /// </summary>
    public partial class CustomerBillReport : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        bool execute;
        int BID;
        OleDbConnection con;
        OleDbCommand cmd;
        ClassConnection cons;
        public CustomerBillReport()
        {
            InitializeComponent();
            cons = new ClassConnection();
            con = new OleDbConnection(cons.Connection());
        }

        private void btnshow_Click(object sender, RoutedEventArgs e)
        {
            int billNo;
            // The text must be non-empty and parse as an int; otherwise the else branch asks for a
            // bill number.
            if (txtbillno.Text != "" && int.TryParse(txtbillno.Text, out billNo))
            {
                CRT.Dataset.DataSet1 ds = new CRT.Dataset.DataSet1();
                // Each row pairs the bill header with one detail line matched on BookID, so a bill
                // with three items gives three rows that repeat the header columns.
                string Ssql = "Select o.TID,o.Billno,o.PaidDate,o.CustomerName,o.Mobileno,o.Subtotal,o.Total,o.Paidamt,o.Balance,d.FullItemName,d.Price,d.QTY  from TBLBookTable as o,TBLBookTableDetail as d Where d.BookID=o.BookID and  o.Billno=" + billNo + "";
                OleDbDataAdapter da = new OleDbDataAdapter(Ssql, con);
                try { da.Fill(ds, "TBLBookTable");}
                catch(Exception ex) { MessageBox.Show(ex.Message); return; }
                string Ssql2 = "Select * from TBLCompanydetail";
                OleDbDataAdapter da1 = new OleDbDataAdapter(Ssql2, con);
                try { da1.Fill(ds, "TBLCompanydetail"); }
                catch(Exception ex) { MessageBox.Show(ex.Message); return; }
                CRT.PrintBillCustomer report = new CRT.PrintBillCustomer();
                report.SetDataSource(ds);
                // The subreport is found by its file name and is bound only to the company table.
                report.OpenSubreport("Subreport.rpt").SetDataSource(ds.Tables["TBLCompanydetail"]);
                crystalReportsViewer1.ViewerCore.ReportSource = report;
                
            }
            else
            {
                MessageBox.Show("Please Add Bill No");
            }
        }
    }
}
