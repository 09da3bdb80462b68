// Stand-in for the Crystal Reports WPF viewer (SAPBusinessObjects.WPF.Viewer): it shows the report's parameter values and
// the tables of the report and its subreports plainly, one DataGrid a table, with no layout.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CrystalDecisions.CrystalReports.Engine;

namespace SAPBusinessObjects.WPF.Viewer
{
    public class CrystalReportsViewer : UserControl
    {
        public CrystalReportsViewer()
        {
            ViewerCore = new ViewerCore(this);
        }

        public ViewerCore ViewerCore { get; }

        internal void Show(ReportDocument report)
        {
            StackPanel panel = new StackPanel();
            if (report != null)
            {
                foreach (ParameterFieldDefinition field in report.DataDefinition.ParameterFields)
                    panel.Children.Add(new TextBlock { Text = field.Name + ": " + field.Value });
                foreach (DataTable table in Tables(report).Distinct())
                {
                    panel.Children.Add(new TextBlock { Text = table.TableName, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 8, 0, 2) });
                    panel.Children.Add(new DataGrid { ItemsSource = table.DefaultView, IsReadOnly = true });
                }
            }
            Content = new ScrollViewer { Content = panel };
        }

        static IEnumerable<DataTable> Tables(ReportDocument report)
        {
            return report.Tables.Concat(report.Subreports.Values.SelectMany(Tables));
        }
    }

    public class ViewerCore
    {
        readonly CrystalReportsViewer viewer;
        object reportSource;

        internal ViewerCore(CrystalReportsViewer viewer)
        {
            this.viewer = viewer;
        }

        public object ReportSource
        {
            get { return reportSource; }
            set { reportSource = value; viewer.Show(value as ReportDocument); }
        }
    }
}
