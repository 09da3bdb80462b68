/*
 * Fills the table and waiter lists once when the page opens. On Save it checks whether the chosen
 * table and waiter already have an allotment: if not, a new allotment is inserted; otherwise that
 * allotment's id is fetched and the allotment updated. The grid of allotments is reloaded after
 * each success.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Gives a table its waiter: a new allotment, or a new waiter on the table's allotment.
    /// </summary>
    public partial class TableWaiterallocation : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;

        public TableWaiterallocation()
        {
            InitializeComponent();
            ds = obj.selectTable(out error);
            if (ds != null)
            {
                CMBTable.DisplayMemberPath = "Tablename";
                CMBTable.SelectedValuePath = "TID";
                CMBTable.ItemsSource = ds.Tables[0].DefaultView;
            }
            obj.id = 0;
            ds = obj.selectEmployee(out error);
            if (ds.Tables.Count > 0)
            {
                CMBWaiter.DisplayMemberPath = "FullName";
                CMBWaiter.SelectedValuePath = "EID";
                CMBWaiter.ItemsSource = ds.Tables[0].DefaultView;
            }
            bind();
        }

        private void bind()
        {
            ds = obj.selectTableAllotment(out error);
            if (ds != null)
                GRDAllotment.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (CMBTable.SelectedValue == null || CMBWaiter.SelectedValue == null)
            {
                MessageBox.Show("Select the table and the waiter");
                return;
            }
            // The table id goes in RID and the waiter id in id. Both stay set for the check, the
            // id lookup and the write that follow.
            obj.RID = Convert.ToInt32(CMBTable.SelectedValue);
            obj.id = Convert.ToInt32(CMBWaiter.SelectedValue);
            ds = obj.selectCheckallocation(out error);
            if (ds == null)
            {
                MessageBox.Show(error);
                return;
            }
            bool saved;
            // No row from the check means nothing is allotted yet, so a new allotment is inserted.
            if (ds.Tables[0].Rows.Count == 0)
                saved = obj.InsertTableAllotment(out error);
            else
            {
                ds = obj.selectTableAllotmentid(out error);
                // Only the first allotment row's ID is used.
                obj.OID = Convert.ToInt32(ds.Tables[0].Rows[0]["ID"]);
                saved = obj.UpdateTableAllotment(out error);
            }
            if (saved)
            {
                MessageBox.Show("Waiter allotted");
                bind();
            }
            else
                MessageBox.Show(error);
        }
    }
}
