/*
 * Logs sealed bottles opened at the counter and lists them. The constructor fills the brand and
 * size combo boxes and then the grid. bind shows every opened bottle while no brand is chosen and
 * only the chosen brand's bottles otherwise. It runs again whenever the brand changes or a save
 * succeeds.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Opens sealed bottles at the counter for sale by the peg (TBLAddopenbottle). An opened
    /// bottle leaves the counter stock.
    /// </summary>
    public partial class Addsealedbottle : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;

        public Addsealedbottle()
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
            // With no brand chosen, the unfiltered list is shown.
            if (CMBBrand.SelectedValue == null)
                ds = obj.selectAddopenbottle(out error);
            else
            {
                // The filtered query receives the brand key in obj.id.
                obj.id = Convert.ToInt32(CMBBrand.SelectedValue);
                ds = obj.selectAddopenbottlebaid(out error);
            }
            if (ds.Tables.Count > 0) GRDOpen.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void CMBBrand_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bind();
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            float qty;
            // Brand, size and date must all be chosen, and a quantity that does not parse as a
            // float also stops the save.
            if (CMBBrand.SelectedValue == null || CMBUnit.SelectedValue == null || DTPDate.SelectedDate == null || !float.TryParse(txtqty.Text, out qty))
            { MessageBox.Show("Please select brand, size, date and enter the quantity"); return; }
            // For this insert the brand key goes in obj.DID and the size key in obj.BARID.
            obj.DID = Convert.ToInt32(CMBBrand.SelectedValue);
            obj.BARID = Convert.ToInt32(CMBUnit.SelectedValue);
            obj.Qty = qty;
            // Only the date part is kept.
            obj.date = DTPDate.SelectedDate.Value.Date;
            if (obj.InsertAddopenbottle(out error)) { MessageBox.Show("Bottle opened"); bind(); }
            else MessageBox.Show(error);
        }
    }
}
