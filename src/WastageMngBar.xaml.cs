/*
 * Records bar wastage. The employee, brand and size combos and the grid are filled when the page
 * opens, and fill checks the inputs and copies them onto obj. Save, Update and Delete each call
 * one ClassCommand method and reload the list on success. Choosing a grid row sets WBID and,
 * because the row holds names, selects the combos by matching text.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Records broken or spoilt bottles (TBLWastageBar).
    /// </summary>
    public partial class WastageMngBar : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        int WBID;

        public WastageMngBar()
        {
            InitializeComponent();
            obj.id = 0;
            ds = obj.selectEmployee(out error);
            if (ds.Tables.Count > 0) CMBEmployee.ItemsSource = ds.Tables[0].DefaultView;
            ds = obj.selectBarAddItem(out error);
            if (ds != null) CMBBrand.ItemsSource = ds.Tables[0].DefaultView;
            ds = obj.selectBarItemUnit(out error);
            if (ds != null) CMBUnit.ItemsSource = ds.Tables[0].DefaultView;
            bind();
        }

        private void bind()
        {
            // Cleared on each reload, so Update and Delete need a fresh selection afterwards.
            WBID = 0;
            ds = obj.selectWastagBar(out error);
            if (ds.Tables.Count > 0) GRDList.ItemsSource = ds.Tables[0].DefaultView;
        }

        private bool fill()
        {
            float qty;
            // All five inputs must be given and the quantity must parse as a number, or nothing is
            // sent.
            if (CMBEmployee.SelectedValue == null || CMBBrand.SelectedValue == null || CMBUnit.SelectedValue == null || DTPDate.SelectedDate == null || !float.TryParse(txtqty.Text, out qty))
            { MessageBox.Show("Please select employee, brand, size, date and enter the quantity"); return false; }
            obj.empid = Convert.ToInt32(CMBEmployee.SelectedValue);
            // The brand goes in id and the size in BARID; the wastage row id later goes in RID.
            obj.id = Convert.ToInt32(CMBBrand.SelectedValue);
            obj.BARID = Convert.ToInt32(CMBUnit.SelectedValue);
            obj.Qty = qty;
            // .Date drops the time of day.
            obj.date = DTPDate.SelectedDate.Value.Date;
            return true;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (!fill()) return;
            if (obj.InsertWastageBar(out error)) { MessageBox.Show("Wastage saved"); bind(); }
            else MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            if (WBID == 0) { MessageBox.Show("Please select a wastage entry"); return; }
            if (!fill()) return;
            obj.RID = WBID;
            if (obj.UpdateWastageBar(out error)) { MessageBox.Show("Wastage updated"); bind(); }
            else MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            if (WBID == 0) { MessageBox.Show("Please select a wastage entry"); return; }
            obj.RID = WBID;
            if (obj.DeleteWastageBar(out error)) { MessageBox.Show("Wastage deleted"); bind(); }
            else MessageBox.Show(error);
        }

        /// <summary>
        /// Walks every item without stopping at a match, so when two items share the text, the last
        /// one is chosen. With no match, the selection is left as it was.
        /// </summary>
        private void pick(ComboBox c, string col, object v)
        {
            foreach (DataRowView r in c.Items)
                if (r[col].ToString() == v.ToString()) c.SelectedItem = r;
        }

        /// <summary>
        /// The list carries names, not ids, so the combos are chosen by their text.
        /// </summary>
        private void GRDList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView r = GRDList.SelectedItem as DataRowView;
            if (r == null) return;
            WBID = Convert.ToInt32(r["WBID"]);
            pick(CMBEmployee, "FullName", r["FullName"]);
            pick(CMBBrand, "FullItemName", r["FullItemName"]);
            pick(CMBUnit, "BarItemUnit", r["BarItemUnit"]);
            txtqty.Text = r["WastageQty"].ToString();
            // The as cast turns a DBNull cell into no date, which clears the picker instead of
            // throwing.
            DTPDate.SelectedDate = r["WastageDate"] as DateTime?;
        }
    }
}
