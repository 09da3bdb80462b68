// Stand-in for the Crystal Reports runtime (CrystalDecisions.CrystalReports.Engine, .Shared, .ReportSource), with only the
// members the program calls. A report keeps the data and parameter values it is given; it lays out and prints nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        internal readonly List<DataTable> Tables = new List<DataTable>();
        internal readonly Dictionary<string, ReportDocument> Subreports = new Dictionary<string, ReportDocument>();

        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        public DataDefinition DataDefinition { get; } = new DataDefinition();

        public void SetDataSource(DataSet dataSet)
        {
            Tables.Clear();
            foreach (DataTable table in dataSet.Tables) Tables.Add(table);
        }

        public void SetDataSource(DataTable dataTable)
        {
            Tables.Clear();
            Tables.Add(dataTable);
        }

        /// <summary>
        /// An unknown name adds a new parameter in this stub, whereas Crystal Reports throws for a
        /// parameter the report does not define.
        /// </summary>
        public void SetParameterValue(string name, object value)
        {
            ParameterFieldDefinition field = DataDefinition.ParameterFields.Find(p => p.Name == name);
            if (field == null) DataDefinition.ParameterFields.Add(field = new ParameterFieldDefinition { Name = name });
            field.Value = value;
        }

        /// <summary>
        /// An unknown name gets a new empty subreport in this stub, whereas Crystal Reports throws
        /// for a subreport the report does not contain.
        /// </summary>
        public ReportDocument OpenSubreport(string subreportName)
        {
            ReportDocument subreport;
            if (!Subreports.TryGetValue(subreportName, out subreport)) Subreports[subreportName] = subreport = new ReportDocument();
            return subreport;
        }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }

    public class ReportDefinition
    {
        public List<Section> Sections { get; } = new List<Section>();
    }

    public class Section
    {
    }

    public class DataDefinition
    {
        public List<ParameterFieldDefinition> ParameterFields { get; } = new List<ParameterFieldDefinition>();
    }

    public class ParameterFieldDefinition : IParameterField
    {
        public string Name { get; internal set; }
        public object Value { get; internal set; }
    }
}

namespace CrystalDecisions.Shared
{
    public interface IParameterField
    {
        string Name { get; }
        object Value { get; }
    }

    public class RequestContext
    {
    }

    public class ExportOptions
    {
    }
}

namespace CrystalDecisions.ReportSource
{
    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }
}
