// Stand-in for Microsoft.Reporting.WinForms (the ReportViewer control), which is not served for Mono.
// A renderer: it reads no .rdlc layout; it shows the report's name and each data source's rows in a grid,
// one column per public property of the rows.
namespace Microsoft.Reporting.WinForms
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Has only the parameterless constructor; the library's class also offers one taking the name
    /// and the value.
    /// </summary>
    public class ReportDataSource
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class LocalReport
    {
        public LocalReport()
        {
            DataSources = new List<ReportDataSource>();
        }

        public string ReportPath { get; set; }

        public string DisplayName { get; set; }

        public IList<ReportDataSource> DataSources { get; private set; }
    }

    public class ReportViewer : UserControl
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            Controls.Add(panel);
        }

        public LocalReport LocalReport { get; private set; }

        public void RefreshReport()
        {
            panel.Controls.Clear();
            panel.Controls.Add(new Label { AutoSize = true, Font = new System.Drawing.Font(Font.FontFamily, 12), Text = LocalReport.ReportPath + (LocalReport.DisplayName == null ? "" : " – " + LocalReport.DisplayName) });
            foreach (var forras in LocalReport.DataSources)
            {
                var tabla = Tabla(forras.Value as IEnumerable);
                panel.Controls.Add(new Label { AutoSize = true, Text = forras.Name + ": " + tabla.Rows.Count + " sor" });
                var racs = new DataGridView { ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, Width = 1200 };
                foreach (DataColumn oszlop in tabla.Columns)
                {
                    var szovegek = tabla.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[oszlop])).Concat(new[] { oszlop.ColumnName });
                    racs.Columns.Add(oszlop.ColumnName, oszlop.ColumnName);
                    racs.Columns[oszlop.ColumnName].Width = szovegek.Max(t => TextRenderer.MeasureText(t, racs.Font).Width) + 12;
                }
                foreach (DataRow sor in tabla.Rows)
                {
                    racs.Rows.Add(sor.ItemArray);
                }
                racs.Height = racs.ColumnHeadersHeight + tabla.Rows.Count * racs.RowTemplate.Height + SystemInformation.HorizontalScrollBarHeight + 4;
                panel.Controls.Add(racs);
            }
        }

        /// <summary>
        /// The rows as a table: one column per public property of the first row's type, read by name from each row
        /// </summary>
        public static DataTable Tabla(IEnumerable sorok)
        {
            var tabla = new DataTable();
            var lista = (sorok ?? new object[0]).Cast<object>().ToList();
            if (lista.Count == 0)
            {
                return tabla;
            }
            var tulajdonsagok = lista[0].GetType().GetProperties();
            foreach (var t in tulajdonsagok)
            {
                tabla.Columns.Add(t.Name);
            }
            foreach (var sor in lista)
            {
                tabla.Rows.Add(tulajdonsagok.Select(t => sor.GetType().GetProperty(t.Name)).Select(t => t == null ? null : t.GetValue(sor, null)).ToArray());
            }
            return tabla;
        }
    }
}
