/*
 * Base for reports shown in the local report viewer. A subclass sets the definition path, display
 * name and period, and returns its data sources from AdatForras; Megjelenit builds a viewer window
 * from these. The row classes ar and ds carry three or thirteen read-only values, and their
 * property names Ertek1 to Ertek13 are the field names a report definition refers to.
 */
namespace Ber
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Microsoft.Reporting.WinForms;

    /// <summary>
    /// A riportok alapja: a definíció és az adatforrás neve, az adatforrások, és a riport ablakban
    /// </summary>
    public abstract class RiportAlap
    {
        public enum RiportIdoszak
        {
            Havi,
            Eves
        }

        /// <summary>
        /// Monthly until a caller sets Idoszak.
        /// </summary>
        protected RiportIdoszak _riportIdoszak = RiportIdoszak.Havi;

        /// <summary>
        /// Havi vagy éves riport
        /// </summary>
        public RiportIdoszak Idoszak
        {
            get { return _riportIdoszak; }
            set { _riportIdoszak = value; }
        }

        public string DefinicioNev { get; set; }

        public string AdatForrasNev { get; set; }

        public string FileNev { get; set; }

        public abstract List<ReportDataSource> AdatForras();

        /// <summary>
        /// A riport megjelenítése egy ablakban a riportnézővel
        /// </summary>
        public Form Megjelenit()
        {
            var nezo = new ReportViewer { Dock = DockStyle.Fill };
            // DefinicioNev is used as a file path to the report definition, not as an embedded
            // resource name.
            nezo.LocalReport.ReportPath = DefinicioNev;
            nezo.LocalReport.DisplayName = FileNev;
            // AdatForras is called once per window, so each opening rebuilds the data.
            foreach (var forras in AdatForras())
            {
                nezo.LocalReport.DataSources.Add(forras);
            }
            // The title falls back to the definition name when FileNev is null.
            var ablak = new Form { Text = FileNev ?? DefinicioNev, Width = 1240, Height = 800 };
            ablak.Controls.Add(nezo);
            // Refreshed after every data source is added and the viewer is placed on the form, so
            // processing starts with all sources present.
            nezo.RefreshReport();
            ablak.Show();
            return ablak;
        }
    }
}

namespace Ber
{
    /// <summary>
    /// Riportsor három értékkel; a tulajdonságnevek a riport mezői
    /// </summary>
    public class ar<T1, T2, T3>
    {
        /// <summary>
        /// Values are set only here; the private setters keep a row unchanged once it is built.
        /// </summary>
        public ar(T1 ertek1, T2 ertek2, T3 ertek3)
        {
            Ertek1 = ertek1;
            Ertek2 = ertek2;
            Ertek3 = ertek3;
        }

        public T1 Ertek1 { get; private set; }
        public T2 Ertek2 { get; private set; }
        public T3 Ertek3 { get; private set; }
    }

    /// <summary>
    /// Riportsor tizenhárom értékkel; a tulajdonságnevek a riport mezői
    /// </summary>
    public class ds<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13>
    {
        /// <summary>
        /// Arguments map one to one, in order, to Ertek1 through Ertek13.
        /// </summary>
        public ds(T1 ertek1, T2 ertek2, T3 ertek3, T4 ertek4, T5 ertek5, T6 ertek6, T7 ertek7, T8 ertek8, T9 ertek9, T10 ertek10, T11 ertek11, T12 ertek12, T13 ertek13)
        {
            Ertek1 = ertek1;
            Ertek2 = ertek2;
            Ertek3 = ertek3;
            Ertek4 = ertek4;
            Ertek5 = ertek5;
            Ertek6 = ertek6;
            Ertek7 = ertek7;
            Ertek8 = ertek8;
            Ertek9 = ertek9;
            Ertek10 = ertek10;
            Ertek11 = ertek11;
            Ertek12 = ertek12;
            Ertek13 = ertek13;
        }

        public T1 Ertek1 { get; private set; }
        public T2 Ertek2 { get; private set; }
        public T3 Ertek3 { get; private set; }
        public T4 Ertek4 { get; private set; }
        public T5 Ertek5 { get; private set; }
        public T6 Ertek6 { get; private set; }
        public T7 Ertek7 { get; private set; }
        public T8 Ertek8 { get; private set; }
        public T9 Ertek9 { get; private set; }
        public T10 Ertek10 { get; private set; }
        public T11 Ertek11 { get; private set; }
        public T12 Ertek12 { get; private set; }
        public T13 Ertek13 { get; private set; }
    }
}
