/*
 * Records a liquor permit holder and up to eight limits, one per bottle size, and shows a chosen
 * holder's limits again. Save inserts the holder first to get its new HID. It then writes one
 * limit row per filled size box under that HID, through the same shared ClassCommand fields.
 * Selecting a holder in the grid reloads its limits into the boxes, matched by size name.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Liquor permit holders (TBLPermitHolder) and their limit per bottle size
    /// (TBLPermitLimitDetail, BUID 1..8).
    /// </summary>
    public partial class PermitholderMaster : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Kept in the same order as sizes, so limits[i] and sizes[i] always name the same bottle
        /// size.
        /// </summary>
        TextBox[] limits;
        string[] sizes = { "1000ml", "750ml", "375ml", "180ml", "90ml", "60ml", "650ml", "325ml" };

        public PermitholderMaster()
        {
            InitializeComponent();
            limits = new TextBox[] { txt1000ml, txt750ml, txt375ml, txt180ml, txt90ml, txt60ml, txt650ml, txt325ml };
            bind();
        }

        private void bind()
        {
            ds = obj.selectPermitHolderdetail(out error);
            if (ds.Tables.Count > 0) GRDHolder.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (DTPDate.SelectedDate == null) { MessageBox.Show("Please select the date"); return; }
            obj.fname = txtname.Text;
            obj.billno = txtpermitno.Text;
            obj.date = DTPDate.SelectedDate.Value.Date;
            obj.branch = txtkind.Text;
            int HID;
            if (!obj.InsertPermitHolder(out error, out HID)) { MessageBox.Show(error); return; }
            for (int i = 0; i < limits.Length; i++)
            {
                float limit;
                // A blank or non-numeric box is skipped, so no limit row is written for that size.
                // For example, a value in txt375ml (index 2) is saved with RID 3.
                if (!float.TryParse(limits[i].Text, out limit)) continue;
                obj.id = HID;
                obj.RID = i + 1;
                obj.Qty = limit;
                if (!obj.InsertPermitLimitdetail(out error)) { MessageBox.Show(error); return; }
            }
            MessageBox.Show("Permit holder saved");
            foreach (object c in grid1.Children)
                if (c is TextBox) ((TextBox)c).Clear();
            bind();
        }

        private void GRDHolder_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView r = GRDHolder.SelectedItem as DataRowView;
            if (r == null) return;
            obj.id = Convert.ToInt32(r["HID"]);
            ds = obj.selectPermitHolderLimit(out error);
            // Each size's limit is read from the table named after it, and a missing or empty
            // table leaves that box blank.
            for (int i = 0; i < limits.Length; i++)
                limits[i].Text = ds.Tables.Contains(sizes[i]) && ds.Tables[sizes[i]].Rows.Count > 0 ? ds.Tables[sizes[i]].Rows[0]["Limit"].ToString() : "";
        }
    }
}
