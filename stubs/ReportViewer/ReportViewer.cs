// Stand-in for the ReportViewer (Microsoft.Reporting.WinForms), a renderer that is not served
// here. It holds only the members that PocketAccountingComplement calls. It reads the .rdlc at
// ReportPath (a missing file or an undeclared parameter is an error), shows the parameter values
// and the data set's fields and rows in a grid, and renders any format as plain text of the same.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        public ReportParameter(string name)
        {
            Name = name;
            Values = new StringCollection();
        }

        public string Name { get; private set; }
        public StringCollection Values { get; private set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public class LocalReport
    {
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();
        private readonly List<ReportDataSource> dataSources = new List<ReportDataSource>();

        public string ReportPath { get; set; }

        public IList<ReportDataSource> DataSources
        {
            get { return dataSources; }
        }

        private IEnumerable<XElement> declared(string elementName)
        {
            if (!File.Exists(ReportPath))
                throw new FileNotFoundException("Report definition not found: " + ReportPath, ReportPath);
            return XDocument.Load(ReportPath).Descendants().Where(e => e.Name.LocalName == elementName);
        }

        public void SetParameters(ReportParameter parameter)
        {
            if (!declared("ReportParameter").Any(p => (string)p.Attribute("Name") == parameter.Name))
                throw new ArgumentException("Parameter '" + parameter.Name + "' is not declared in " + ReportPath);
            parameters.RemoveAll(p => p.Name == parameter.Name);
            parameters.Add(parameter);
        }

        /// <summary>
        /// A line per parameter (name, values), then per data set of the .rdlc a line of its
        /// fields and a line per row of the data source of the same name.
        /// </summary>
        internal List<string[]> lines()
        {
            List<string[]> result = parameters
                .Select(p => new[] { p.Name, string.Join(" ", p.Values.Cast<string>()) }).ToList();
            foreach (XElement dataSet in declared("DataSet"))
            {
                string name = (string)dataSet.Attribute("Name");
                ReportDataSource source = dataSources.FirstOrDefault(d => d.Name == name);
                if (source == null)
                    throw new InvalidOperationException("No data source was supplied for data set '" + name + "'");
                string[] fields = dataSet.Descendants().Where(e => e.Name.LocalName == "DataField")
                    .Select(e => e.Value).ToArray();
                DataTable table = (DataTable)source.Value;
                result.Add(fields);
                foreach (DataRow row in table.Rows)
                    result.Add(fields.Select(f => table.Columns.Contains(f) ? row[f].ToString() : "#Error").ToArray());
            }
            return result;
        }

        public byte[] Render(string format)
        {
            return Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, lines().Select(l => string.Join("\t", l))));
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly DataGridView grid = new DataGridView();

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.ColumnHeadersVisible = false;
            Controls.Add(grid);
        }

        public LocalReport LocalReport { get; private set; }

        public void RefreshReport()
        {
            List<string[]> lines = LocalReport.lines();
            grid.Rows.Clear();
            grid.ColumnCount = lines.Select(l => l.Length).DefaultIfEmpty(1).Max();
            foreach (string[] line in lines)
                grid.Rows.Add(line.Cast<object>().ToArray());
        }
    }
}
