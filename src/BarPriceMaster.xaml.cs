/*
 * Maintains selling prices per brand and bottle size. The constructor fills the brand and size
 * combo boxes and then the price grid. Selecting a price row keeps its PID and loads the brand,
 * size and price into the form. fill validates the form and copies it into the shared
 * ClassCommand, and every successful change reloads the grid and resets PID to 0.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Selling price per brand and bottle size (TBLBarPrice).
    /// </summary>
    public partial class BarPriceMaster : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        int PID;

        public BarPriceMaster()
        {
            InitializeComponent();
            ds = obj.selectBarAddItem(out error);
            if (ds != null) CMBBrand.ItemsSource = ds.Tables[0].DefaultView;
            ds = obj.selectBarItemUnit(out error);
            if (ds != null) CMBUnit.ItemsSource = ds.Tables[0].DefaultView;
            bind();
        }

        private void bind()
        {
            PID = 0;
            ds = obj.selectBarPrice(out error);
            if (ds != null) GRDPrice.ItemsSource = ds.Tables[0].DefaultView;
        }

        /// <summary>
        /// Returns false after a message when the brand or size is unselected or the price is not a
        /// float. Otherwise it puts the brand in obj.id, the size in obj.RID and the price in
        /// obj.rate.
        /// </summary>
        private bool fill()
        {
            float price;
            if (CMBBrand.SelectedValue == null || CMBUnit.SelectedValue == null || !float.TryParse(txtprice.Text, out price))
            { MessageBox.Show("Please select brand and size and enter the price"); return false; }
            obj.id = Convert.ToInt32(CMBBrand.SelectedValue);
            obj.RID = Convert.ToInt32(CMBUnit.SelectedValue);
            obj.rate = price;
            return true;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (!fill()) return;
            if (obj.InsertBarPrice(out error)) { MessageBox.Show("Price saved"); bind(); }
            else MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            // Checked before fill, so nothing is copied into obj without a selected price.
            if (PID == 0) { MessageBox.Show("Please select a price"); return; }
            if (!fill()) return;
            // The price key goes in obj.OID because fill has already put the brand in obj.id.
            obj.OID = PID;
            if (obj.UpdateBarPrice(out error)) { MessageBox.Show("Price updated"); bind(); }
            else MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            if (PID == 0) { MessageBox.Show("Please select a price"); return; }
            // Delete sends the price key in obj.id instead.
            obj.id = PID;
            if (obj.DeleteBarPrice(out error)) { MessageBox.Show("Price deleted"); bind(); }
            else MessageBox.Show(error);
        }

        private void GRDPrice_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView r = GRDPrice.SelectedItem as DataRowView;
            if (r == null) return;
            PID = Convert.ToInt32(r["PID"]);
            // The brand is chosen by its key.
            CMBBrand.SelectedValue = r["BAID"];
            // The size is chosen by comparing BarItemUnit text between each combo row and the grid
            // row. When nothing matches, the combo keeps its earlier selection, and when several
            // match, the last one wins.
            foreach (DataRowView u in CMBUnit.Items)
                if (u["BarItemUnit"].ToString() == r["BarItemUnit"].ToString()) CMBUnit.SelectedItem = u;
            txtprice.Text = r["BarPrice"].ToString();
        }
    }
}
