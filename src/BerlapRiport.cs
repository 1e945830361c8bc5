/*
 * Builds the data for one payslip report from a single payroll record. The constructor stores the
 * record key and the Szamfejtes.Tipus and picks the RDLC definition file for that type. AdatForras
 * loads the SZAMFEJT record and returns thirteen named ReportDataSource objects. One holds a
 * single header row of pay, rounding, leave and preformatted text values; the others list the
 * record's SZTAVOL, SZBERPOT, SZNEMREND, SZTBEL, SZEJUT and SZLEVON rows, plus the tables built by
 * the private helpers. The helpers take the record AdatForras has already loaded. The public
 * Latszik flags are read while rows are built, so callers must set them before calling AdatForras.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using System.Data;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Report model for one payslip: RiportAlap receives the definition and data source names from
    /// the constructor and the row data from the AdatForras override.
    /// </summary>
    public class BerlapRiport : RiportAlap
    {
        /// <summary>
        /// Key of the SZAMFEJT record to report on; AdatForras looks the record up by matching it
        /// against SZAMFEJT.SZAMFAZON.
        /// </summary>
        int SzamfAzon;
        /// <summary>
        /// Chooses the RDLC file in the constructor and switches type-specific rows: the
        /// working-time frame text only for Alkalmazott, and the extra SZJA row and SZJA percentage
        /// label only for Egyeb.
        /// </summary>
        Szamfejtes.Tipus Tipus;
        public string SzemelyNev { get; set; }
        public string KoltseghelyKod { get; set; }
        public string KoltseghelyNev { get; set; }
        public string Adoazonosito { get; set; }
        public string Alapber { get; set; }
        public string Teljesitmenyber { get; set; }
        public decimal LedolgozottNap { get; set; }
        public decimal LedolgozottOra { get; set; }
        public decimal LeodlgozottBer { get; set; }
        public decimal MunkaberBerOsszes { get; set; }
        public decimal Kifizetendo { get; set; }
        public decimal KerekitesiKulonbozet { get; set; }
        public string Szamlaszam { get; set; }
        public int OsszesSzabadsag { get; set; }
        public decimal KivettSzabadsag { get; set; }
        public decimal KivehetoSzabadsag { get; set; }
        public string Datum { get; set; }
        /// <summary>
        /// Copied into the header row as a visibility switch for the report; the constructor sets
        /// it to true.
        /// </summary>
        public bool LatszikSzabadsag { get; set; }
        /// <summary>
        /// Only gates the working-time frame text built in AdatForras. It is never set in this
        /// class, so it stays false unless the caller sets it, and then that text stays empty.
        /// </summary>
        public bool LatszikMKeret { get; set; }
        /// <summary>
        /// When false, MunkaltatoiJarulekok omits the whole block of rows computed from
        /// SzocHoAdoAlap, the concession and the SzakkepzesiJarulek rows. It defaults to false,
        /// because no code in this class sets it.
        /// </summary>
        public bool LatszikSzocho { get; set; }
        /// <summary>
        /// Passed straight into the header row and defaults to false; only the caller sets it.
        /// </summary>
        public bool LatszikAtvettemSzoveg { get; set; }
        public string SzemelyCim { get; set; }
        public string Kelt { get; set; }
        public string SzamfejtesIdotartam { get; set; }
        public string JogivszonyIdotartam { get; set; }
        /// <summary>
        /// Copied into the header row under the field name LatszikLedogIdo; the constructor sets it
        /// to true.
        /// </summary>
        public bool LatszikLedolgIdo { get; set; }
        public string Munkaidokeretszoveg { get; set; }

        /// <summary>
        /// The two leave and working-time flags start true, and the remaining Latszik flags keep
        /// their default false. If tipus matches none of the four branches, DefinicioNev is not
        /// assigned here.
        /// </summary>
        public BerlapRiport(int szamfAzon, Szamfejtes.Tipus tipus)
        {
            SzamfAzon = szamfAzon;
            Tipus = tipus;
            LatszikSzabadsag = true;
            LatszikLedolgIdo = true;
            if (Tipus == Szamfejtes.Tipus.Alkalmazott)
                DefinicioNev = "BerlapAlkalmazottakReport.rdlc";
            else if (Tipus == Szamfejtes.Tipus.Vallalkozo)
                DefinicioNev = "BerlapVallalkozokReport.rdlc";
            else if (Tipus == Szamfejtes.Tipus.Egyeb)
                DefinicioNev = "BerlapEgyebReport.rdlc";
            else if (Tipus == Szamfejtes.Tipus.Egyszerusitett)
                DefinicioNev = "BerlapEgyszerusitettReport.rdlc";
            // Must equal the Name given to the main source in AdatForras ("DataSet"); otherwise
            // the definition's main dataset finds no data.
            AdatForrasNev = "DataSet";
        }

        /// <summary>
        /// Returns every source even when its list is empty, so each dataset in the RDLC always
        /// gets a value. The report engine binds fields by property name, so renaming a property of
        /// an anonymous row breaks the RDLC fields that refer to it.
        /// </summary>
        public override List<ReportDataSource> AdatForras()
        {
            // Precondition: SzamfAzon must match an existing record. sz is used on the next line
            // and throughout without a null check, so an unknown key throws here.
            SZAMFEJT sz = Adatbazis.DB.DbForintBer.SZAMFEJT.FirstOrDefault(s => s.SZAMFAZON == SzamfAzon);
            Adatbazis.DB.Ujratolt(sz);
            ReportDataSource adatforras = new ReportDataSource();
            adatforras.Name = "DataSet";
            // Leave totals cover the whole employment, not just this period: every AKTUALIS
            // payroll record of the same JOGVISZONY with IDOSZAK up to this one contributes. Here
            // only SZTAVOL rows of the Fiz_szabadsag_Penzben17 kind are summed, and the decimal?
            // cast turns an empty sum into 0.
            decimal FizetettSzabadsag = sz.JOGVISZONY.SZAMFEJT.Where(r => r.AKTUALIS && r.IDOSZAK <= sz.IDOSZAK).SelectMany(szt => szt.SZTAVOL).Where(t => t.TAVOKAZ == (int)Allando.Tavollet.Fiz_szabadsag_Penzben17).Sum(t => (decimal?)t.NapokSzama) ?? 0;
            // Same per-employment scope as the line above, but it sums NAPOK of SZNEMREND rows of
            // the SzabadsagMegv5 kind. The next line uses the TulvettSzabadsag7 kind, and a
            // missing total becomes 0 in both.
            decimal MegvaltottSzabadsag = sz.JOGVISZONY.SZAMFEJT.Where(r => r.AKTUALIS && r.IDOSZAK <= sz.IDOSZAK).SelectMany(szt => szt.SZNEMREND).Where(nr => nr.NEMRJELL == Allando.NemRendszJelleg.SzabadsagMegv5).Sum(nr => nr.NAPOK) ?? 0;
            decimal TulvettSzabadsag = sz.JOGVISZONY.SZAMFEJT.Where(r => r.AKTUALIS && r.IDOSZAK <= sz.IDOSZAK).SelectMany(szt => szt.SZNEMREND).Where(nr => nr.NEMRJELL == Allando.NemRendszJelleg.TulvettSzabadsag7).Sum(nr => nr.NAPOK) ?? 0;
            // Starts from the stored amount, with null treated as 0. The rounding difference stays
            // 0 unless the payment mode is Keszpenz1.
            decimal KifizetendoOsszeg = sz.KifizetedoOsszeg ?? 0;
            decimal KerekitesiKulonb = 0;
            if (sz.BERFIZMOD == Allando.BerfizetesModja.Keszpenz1)
            {
                // Only Keszpenz1 payments get the amount returned by Kerekites5Ft. The difference
                // it reports through the out parameter goes into the KerekitesiKulonbozet field of
                // the report.
                KifizetendoOsszeg = Segedeszkoz.Kerekites5Ft(sz.KifizetedoOsszeg ?? 0, out KerekitesiKulonb);
            }
            // Sum of all SZTBEL ELLATAS amounts, with none giving 0. It is added into
            // MunkaberBerOssz below and also listed item by item in the TBellatas source.
            decimal ellatas = sz.SZTBEL.Sum(tb => (decimal?)tb.ELLATAS) ?? 0;
            string teljesitmenyberSzoveg = "";
            // The Teljesítménybér text is built only for the IdoesTelj2 and Teljesitmeny3 forms:
            // IdoesTelj2 adds the percentage in brackets, and any other form leaves the text
            // empty.
            if (sz.BerezesiForma == Allando.BerezesiForma.IdoesTelj2)
                teljesitmenyberSzoveg = "Teljesítménybér: " + sz.TeljesitmenyBer.toStringHu(0) + " Ft (" + sz.TeljesitmenySzazalek.toStringHu(0) + " %)";
            else if (sz.BerezesiForma == Allando.BerezesiForma.Teljesitmeny3)
                teljesitmenyberSzoveg = "Teljesítménybér: " + sz.TeljesitmenyBer.toStringHu(0) + " Ft";
            string mkszoveg = "";
            if (Tipus == Szamfejtes.Tipus.Alkalmazott)
            {
                int? keretHo = sz.KERETHO;
                // The frame text appears only when all of these hold: KERETHO is set and positive,
                // ELTEROMUNK is true, the caller has set LatszikMKeret, and the record is not
                // HOKOZI.
                if (keretHo != null && keretHo > 0 && (sz.ELTEROMUNK == true && LatszikMKeret && !sz.HOKOZI))
                {
                    decimal osszesTeljesitendo, eddigTeljesitett, hatralevo;
                    // Falls back to Allando.EvElsoNapja when no frame start is found. The end is
                    // the start plus KERETHO months minus one day: a start of 1 March with KERETHO
                    // 4 gives 1 July, then 30 June.
                    DateTime kezd = SzamfejtesAlkalmazott.MunkaidokeretKezdete(sz) ?? Allando.EvElsoNapja;
                    DateTime veg = kezd.AddMonths(sz.KERETHO ?? 0);
                    veg = veg.AddDays(-1);
                    // If the exit date falls within the frame, the frame is cut to end on that
                    // date, so the hours below are counted only up to the exit.
                    if (sz.Kilepes != null && ((DateTime)sz.Kilepes).In(kezd, veg))
                        veg = (DateTime)sz.Kilepes;
                    // Fills the total and completed hours for the frame by out parameters. The
                    // remaining hours shown in the text are computed as total minus completed.
                    SzamfejtesAlkalmazott.TulorakSzama(kezd, veg, out osszesTeljesitendo, out eddigTeljesitett, out hatralevo, false, sz);
                    // A frame that began before the year start is labelled with year and month at
                    // both ends. Otherwise the label uses Globalis.SzamfejtesiEvInt with the start
                    // and end months only.
                    if (kezd < Allando.EvElsoNapja)
                        mkszoveg = "Munkaidőkeret (" + kezd.Year + "." + kezd.Month.ToString("D2") + "-" + veg.Year + "." + veg.Month.ToString("D2") + ". hó) órái: összes teljesítendő " + osszesTeljesitendo.toStringHu(0, 2)
                                   + "; eddig teljesített " + eddigTeljesitett.toStringHu(0, 2) + "; még teljesítendő " + (osszesTeljesitendo - eddigTeljesitett).toStringHu(0, 2) + ".";
                    else
                        mkszoveg = "Munkaidőkeret (" + Globalis.SzamfejtesiEvInt + "." + kezd.Month.ToString("D2") + "-" + veg.Month.ToString("D2") + ". hó) órái: összes teljesítendő " + osszesTeljesitendo.toStringHu(0, 2)
                                   + "; eddig teljesített " + eddigTeljesitett.toStringHu(0, 2) + "; még teljesítendő " + (osszesTeljesitendo - eddigTeljesitett).toStringHu(0, 2) + ".";
                }
            }
            string alapber = "";
            // HOKOZI records get no Alapbér text at all. alapber then starts with the space added
            // at the append below.
            if (!sz.HOKOZI)
            {
                // For Teljesitmeny3, one rate is shown: the hourly or monthly value valid at
                // SzamfejtesVeg, chosen by JOGVISZONY.Oraberes.
                if (sz.BerezesiForma == Allando.BerezesiForma.Teljesitmeny3)
                {
                    if (sz.JOGVISZONY.Oraberes)
                        alapber = "Alapbér: " + sz.JOGVISZONY.OraberIdopontban(sz.SzamfejtesVeg).toStringHu(0) + " Ft/óra";
                    else
                        alapber = "Alapbér: " + sz.JOGVISZONY.HaviberIdopontban(sz.SzamfejtesVeg).toStringHu(0) + " Ft/hó";
                }
                else
                {
                    // Otherwise the base pay history is merged over the payroll period. When it
                    // has several entries, only the last two are shown, as "until the end of the
                    // first, value A, afterwards value B", and earlier entries are dropped.
                    List<Segedeszkoz.OsszefuzottHistory> oh = Segedeszkoz.OsszefuzBer(sz.JOGVISZONY, sz.SzamfejtesKezdet, sz.SzamfejtesVeg, sz.JOGVISZONY.Oraberes);
                    if (oh.Count > 1)
                    {
                        Segedeszkoz.OsszefuzottHistory elso = oh[oh.Count - 2];
                        Segedeszkoz.OsszefuzottHistory masodik = oh[oh.Count - 1];
                        if (sz.JOGVISZONY.Oraberes)
                            alapber = "Alapbér: " + elso.Veg.toStringSpecHu() + "-ig " + elso.Ertek.toStringHu(0) + " Ft/óra, utána " + masodik.Ertek.toStringHu(0) + " Ft/óra";
                        else
                            alapber = "Alapbér: " + elso.Veg.toStringSpecHu() + "-ig " + elso.Ertek.toStringHu(0) + " Ft/hó, utána " + masodik.Ertek.toStringHu(0) + " Ft/hó";
                    }
                    else
                        alapber = "Alapbér: " + ((sz.HaviBer == 0 ? sz.OraBer.toStringHu(0) + " Ft/óra" : sz.HaviBer.toStringHu(0) + " Ft/hó"));
                }
            }
            // The performance text is appended to the base pay text, so it appears both here and
            // in the separate Teljesitmenyber field.
            alapber += " " + teljesitmenyberSzoveg;
            List<object> ujdef = new List<object>();
            // The single header row. Each Kezi value, when not null, overrides the computed value
            // next to it (days, hours, base pay).
            ujdef.Add(new
            {
                ToloTeljesNev = Segedeszkoz.TeljesNev(sz),
                Azonosito = sz.Adoazonosito,
                Koltsghelykod = sz.KTGHELY != null ? sz.KTGHELY.Kod : "",
                Koltshelyneve = sz.KTGHELY != null ? sz.KTGHELY.KTGNEV : "",
                AlapberezesTeljerezes = alapber,
                Teljesitmenyber = teljesitmenyberSzoveg,
                LedolgozottNap = sz.KeziLedolgozottNapokSzama ?? sz.LedolgozottNapokSzama,
                LedolgozottOra = sz.KeziLedolgozottOrakSzama ?? sz.LedolgozottOrakSzama,
                LedolgozottBer = sz.KeziAlapBer ?? sz.AlapBer,
                MunkaberBerOssz = sz.OsszesBer + sz.NemRendszeresJovedelemDija + sz.BetegSzabEllatasDija + sz.BetegszabadsagKorrekcioPenz + ellatas,
                Kifizetendo = KifizetendoOsszeg,
                KerekitesiKulonbozet = KerekitesiKulonb,
                Beszamla = Bankszamla(sz),
                OsszesSzabadsag = (int)sz.OsszesLehetsegesSzabadsag,
                KivettSzabadsag = FizetettSzabadsag + MegvaltottSzabadsag - TulvettSzabadsag,
                KivehetoSzabadsag = sz.OsszesLehetsegesSzabadsag - FizetettSzabadsag - MegvaltottSzabadsag + TulvettSzabadsag,
                LatszikSzabadsag = LatszikSzabadsag,
                LatszikLedogIdo = LatszikLedolgIdo,
                LatszikAtvettemSzoveg = LatszikAtvettemSzoveg,
                Datum = Globalis.AktualisSzamfejtesiDatum.toStringSpecHu(),
                Cim = Segedeszkoz.TeljesCim(sz.JOGVISZONY.SZEMELY),
                Kelt = (Adatbazis.DB.vallalat.HELYSEG != "" ? Adatbazis.DB.vallalat.HELYSEG + ", " : "") + Globalis.AktualisSzamfejtesiDatum.toStringSpecHu(),
                SzamfejtesIdotartam = sz.SzamfejtesKezdet.toStringSpecHu() + " - " + sz.SzamfejtesVeg.toStringSpecHu(),
                JogiviszonyIdotartam = sz.JOGVISZONY.BELEPES.toStringSpecHu() + " - " + sz.JOGVISZONY.KILEPES.toStringSpecHu(),
                Munkaidokeretszoveg = mkszoveg
            });
            adatforras.Value = ujdef;
            ReportDataSource munkaNapOra = TavolletiDijakReszletezes(sz);
            ReportDataSource Munkavallalodef = ReszletekMunkavallaloi(sz);
            ReportDataSource Egyenidef = EgyeniJarulekok(sz);
            ReportDataSource Munkaltatodef = MunkaltatoiJarulekok(sz);
            //Tavollet
            ReportDataSource tavollet = new ReportDataSource();
            tavollet.Name = "Tavollet";
            List<object> tav = new List<object>();
            // Keeps rows whose TOL is non-zero, null ones included, and orders them by TOL. A null
            // TOL or IG is written as 0 in the row.
            foreach (var item in sz.SZTAVOL.Where(t => t.TOL != 0 || t.TOL == null).OrderBy(t => t.TOL))
            {
                tav.Add(new
                {
                    Nev = item.TAVOK.NEV,
                    Tol = item.TOL ?? 0,
                    Ig = item.IG ?? 0,
                });
            }
            tavollet.Value = tav;
            //Berpotlekok
            ReportDataSource berpotlek = new ReportDataSource();
            berpotlek.Name = "Berpotlek";
            List<object> pot = new List<object>();
            foreach (var potlek in sz.SZBERPOT)
            {
                pot.Add(new
                {
                    Nev = potlek.POTLEK.POTNEV,
                    Ora = potlek.ORA ?? 0,
                    Oraber = potlek.KeziOraber ?? potlek.ORABER ?? 0,
                    Osszeg = potlek.KeziOsszeg ?? potlek.Osszeg ?? 0,
                });
            }
            berpotlek.Value = pot;
            //Nemrendszeres
            ReportDataSource nemrendszeres = new ReportDataSource();
            nemrendszeres.Name = "Nemrendszeres";
            List<object> nem = new List<object>();
            foreach (var nemrendfelv in sz.SZNEMREND)
            {
                nem.Add(new
                {
                    Nev = nemrendfelv.NemRend.NEMRNEV,
                    Osszeg = nemrendfelv.KeziOsszeg ?? nemrendfelv.OSSZEG,
                    NapHonap = nemrendfelv.NAPOK,
                });
            }
            nemrendszeres.Value = nem;
            //TBellatas
            ReportDataSource tbellatas = new ReportDataSource();
            tbellatas.Name = "TBellatas";
            List<object> ellat = new List<object>();
            foreach (var t in sz.SZTBEL)
            {
                ellat.Add(new
                {
                    Nev = t.TBELLATAS.ELLNEV,
                    Osszeg = t.ELLATAS,
                });
            }
            tbellatas.Value = ellat;
            //Egyebjuttatas
            ReportDataSource egyebjuttatas = new ReportDataSource();
            egyebjuttatas.Name = "Egyebjuttatas";
            List<object> jutt = new List<object>();
            // The note is built in two ways. With a non-zero EURO value it gives count, unit, EUR
            // amount and rate, each with two decimals in the current culture's format. Otherwise,
            // with a non-zero NAP, it gives only count and unit. The unit is "óra" when Oraszam is
            // set, else "nap".
            foreach (var item in sz.SZEJUT)
            {
                string megj = "";
                if (item.EURO.HasValue && item.EURO != 0)
                    megj = "(" + (item.NAP ?? 0) + (item.Oraszam == null ? " nap,  " : " óra,  ") + (item.EURO ?? 0).ToString("F2") + " EUR  ,  " + (item.ARFOLYAM ?? 0).ToString("F2") + " Ft/EUR)";
                else if (item.NAP != null && (item.NAP ?? 0) != 0)
                    megj = "(" + (item.NAP ?? 0) + (item.Oraszam == null ? " nap)" : " óra)");
                jutt.Add(new
                {
                    Nev = item.EGYEBJUT.EGYEBNEV,
                    Osszeg = item.KeziOsszeg ?? item.OSSZEG,
                    Alap = item.KeziAdoAlap ?? item.AdoAlap,
                    Berenkivuli = item.KeziBerenKivuliOsszeg ?? item.BerenKivuliOsszeg,
                    Megjegyzes = megj,
                });
            }
            egyebjuttatas.Value = jutt;
            //Levonas
            ReportDataSource levonas = new ReportDataSource();
            levonas.Name = "Levonas";
            List<object> lev = new List<object>();
            foreach (var item in sz.SZLEVON)
            {
                lev.Add(new
                {
                    Nev = item.Levonas.LEVNEV,
                    Osszeg = item.TENYLEV ?? 0,
                });
            }
            levonas.Value = lev;
            //EGYEBSPECI
            ReportDataSource egyebspeci = new ReportDataSource();
            egyebspeci.Name = "EgyebSpecialis";
            List<object> egS = new List<object>();
            EgyebSpecialis egyebSpecialis = new EgyebSpecialis();
            // Only the first SZEJUT item feeds this source, so it holds at most one row and is
            // empty when the record has no SZEJUT items.
            SZEJUT ej = sz.SZEJUT.FirstOrDefault();
            if (ej != null)
            {
                egyebSpecialis.KifJogcim = ej.EGYEBJUT.EGYEBNEV;
                egyebSpecialis.Megnevezes = sz.EgyebJogviszonyMegnevezese;
                egyebSpecialis.BruttoOsszeg = ej.KeziOsszeg ?? ej.OSSZEG ?? 0;
                egyebSpecialis.Jovedelem = ej.KeziAdoAlap ?? ej.AdoAlap;
                int szerzodesTipusa = sz.EgyebSzerzodesTipusa ?? 0;
                // The contract type is compared as text, because the Allando constant is a string.
                if (szerzodesTipusa.ToString() == Allando.SzerzodesTipusaEgyebSzamf.Felhasznalasi2)
                {
                    // The gross is split by FelhasznalioSzerzodesDijarany as a percentage: 100000
                    // gross at 30 gives 30000 SzerzoiDij and 70000 FelhasznaloiDij. For other
                    // contract types both stay 0.
                    egyebSpecialis.SzerzoiDij = egyebSpecialis.BruttoOsszeg * sz.FelhasznalioSzerzodesDijarany / 100;
                    egyebSpecialis.FelhasznaloiDij = egyebSpecialis.BruttoOsszeg - egyebSpecialis.SzerzoiDij;
                }
                egS.Add(egyebSpecialis);
            }
            egyebspeci.Value = egS;
            //EGYSZERUSITETT
            ReportDataSource egyszerusitett = new ReportDataSource();
            egyszerusitett.Name = "Egyszerusitett";
            List<object> eg = new List<object>();
            // This source gets its one row only for the EgyszerusitettFoglalkoztatas6 kind;
            // otherwise it stays empty.
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztatas6)
            {
                Egyszerusitett egyszerusitettSor = new Egyszerusitett();
                Allando.FoglalkoztatasModja foglalkoztatasModja = new Allando.FoglalkoztatasModja();
                egyszerusitettSor.Tipus = foglalkoztatasModja.KeresSzoveg(sz.FOGMOD);
                // The per-day figure is közteher divided by the worked days (manual days when
                // set), guarded against division by zero: 3000 over 2 days gives 1500. With 0 days
                // FtNaponta stays 0.
                if ((sz.KeziLedolgozottNapokSzama ?? sz.LedolgozottNapokSzama) != 0)
                    egyszerusitettSor.FtNaponta = sz.EgyszerusitettKozteher / (sz.KeziLedolgozottNapokSzama ?? sz.LedolgozottNapokSzama);
                egyszerusitettSor.Nap = sz.KeziLedolgozottNapokSzama ?? sz.LedolgozottNapokSzama;
                egyszerusitettSor.Osszeg = sz.EgyszerusitettKozteher;
                eg.Add(egyszerusitettSor);
            }
            egyszerusitett.Value = eg;
            // Thirteen sources. Each one carries its own Name, and every name must match a dataset
            // in the selected RDLC definition.
            return new List<ReportDataSource> { adatforras, Munkavallalodef, munkaNapOra, tavollet, berpotlek, nemrendszeres, egyebjuttatas, levonas, Egyenidef, Munkaltatodef, egyebspeci, egyszerusitett, tbellatas };
        }

        /// <summary>
        /// Builds the employer-side table. The LatszikSzocho block comes first, then the fixed
        /// SZJA, EHO, EKHO and other rows, which are always added; the KATA row is added only when
        /// KATASzerintAdozik holds.
        /// </summary>
        private ReportDataSource MunkaltatoiJarulekok(SZAMFEJT sz)
        {
            ReportDataSource Munkaltatodef = new ReportDataSource() { Name = "Munkaltatoi" };
            List<object> g = new List<object>();
            if (LatszikSzocho)
            {
                // The amount is computed here as 27% of SzocHoAdoAlap instead of being read from
                // the record: a base of 200000 gives 54000.
                g.Add(new { Nev = "Szociális hozzájárulási adó:", Megjegyzes = "27,0%", MSzocHoAdoAlap = sz.SzocHoAdoAlap, MSzocHoAdoOsszeg = sz.SzocHoAdoAlap * 27 / 100 });

                var kedvNev = String.Empty;
                // Base of the concession row: the sum of the five SzochoKedv bases, with each null
                // counting as 0.
                decimal sum = (sz.SzochoKedv000SzazAlap ?? 0) + (sz.SzochoKedv100SzazAlap ?? 0) + (sz.SzochoKedv125SzazAlap ?? 0) + (sz.SzochoKedv135SzazAlap ?? 0) + (sz.SzochoKedv200SzazAlap ?? 0);
                //Akkor jelenit meg a nev mezo ertekeket, ha nem null az adott osszegmezo

                if (sz.SzakkepzNemIgenyloMunkKedvOsszeg != null)
                    kedvNev = "Szakképz. nem igénylő munkakörben fogl. munkaváll. utáni szhj. kedv.:";
                if (sz.MGazdasagbanFoglKedvOsszeg != null)
                    kedvNev = "Mezőgazdasági munkakörben foglalkoztatottak utáni szhj. kedvezmény:";
                if (sz.SzocHoAlatt25KedvOsszeg != null || sz.SzocHoFelett55KedvOsszeg != null)
                    kedvNev = "25 év alatti/55 év feletti munkaváll. utáni szhj. kedv.:";
                if (sz.TartosAllaskeresoKedvOsszeg != null)
                    kedvNev = "Tartósan álláskereső személyek után érvényesíthető szhj. kedvezmény:";
                if (sz.GyedetKovetoKedvOsszeg != null)
                    kedvNev = "GYED, GYES, GYET folyósítását köv. fogl. munkaváll. utáni szhj. kedv.:";
                if (sz.GyedetKoveto3GYKedvOsszeg != null)
                    kedvNev = "GYED, GYES, GYET foly.köv.fogl. m.váll. (min.3 gyermek) utáni szhj. kedv.:";
                if (sz.SzabadValZonaKedvOsszeg != null)
                    kedvNev = "Szabad vállalkozási zónákban működő vállalkozások szhj. kedvezménye:";
                if (sz.KutatokUtaniKedvOsszeg != null)
                    kedvNev = "Kutatók foglalkoztatása után járó szhj. kedvezmény:";
                if (sz.DoktorjeloltUtaniKedvOsszeg != null)
                    kedvNev = "Doktorjelöltek foglalkoztatása után járó szhj. kedvezmény:";
                if (sz.ReszmunkaidosKedvOsszeg != null)
                    kedvNev = "Részmunkaidős foglalkoztatáshoz kapcsolódó szhj. kedvezmény:";
                if (sz.RehabilitaciosKartyaKedvOsszeg != null)
                    kedvNev = "Rehabilitációs kártya szhj. kedvezménye:";
                if (sz.MegvaltozottMunkakepessegKedvOsszeg != null)
                    kedvNev = "Megvált. munkakép. váll. kedv.:";
                if (sz.Alatt25PalyakezdoKedvOsszeg != null)
                    kedvNev = "25 év alatti pályakezdő szhj. kedvezménye:";
                if (sz.SzochoKedv_KozfoglalkoztatasiKedvOsszeg != null)
                    kedvNev = "Önkormányzati, országos közfoglalkoztatás szhj. kedvezménye:";
                if (sz.KarrierHidKedvOsszeg != null)
                    kedvNev = "Karrier Híd szhj. kedvezménye:";

                // The amount is the record's SzocHoKedvezmeny total and does not depend on which
                // concession supplied the label.
                g.Add(new { Nev = kedvNev, Megjegyzes = "", MSzocHoAdoAlap = sum, MSzocHoAdoOsszeg = sz.SzocHoKedvezmeny });
                g.Add(new { Nev = "Fizetendő szociális hozzájárulási adó:", Megjegyzes = "", MSzocHoAdoAlap = 0, MSzocHoAdoOsszeg = sz.SzocHoOsszeg });
                g.Add(new { Nev = "Fizetendő szakképzési hozzájárulás:", Megjegyzes = "", MSzocHoAdoAlap = sz.SzakkepzesiJarulekAlap ?? 0 , MSzocHoAdoOsszeg = sz.SzakkepzesiJarulekOsszeg ?? 0  });
            }
            g.Add(new { Nev = "SZJA béren kívüli juttatás után", Megjegyzes = "", MSzocHoAdoAlap = 0, MSzocHoAdoOsszeg = sz.SZJAMunkaltatoBerenKivuli });
            g.Add(new { Nev = "SZJA béren kívülinek nem minősülő juttatás után", Megjegyzes = "", MSzocHoAdoAlap = 0, MSzocHoAdoOsszeg = sz.SZJAMunkaltatoNemBerenKivuli });
            g.Add(new { Nev = "EHO béren kívüli juttatás után", Megjegyzes = "14,0%", MSzocHoAdoAlap = 0, MSzocHoAdoOsszeg = sz.EHO14MunkaltatoBerenKivuli });
            g.Add(new { Nev = "EHO béren kívülinek nem minősülő juttatás után", Megjegyzes = "27,0%", MSzocHoAdoAlap = 0, MSzocHoAdoOsszeg = sz.EHO27MunkaltatoNemBerenKivuli });
            g.Add(new { Nev = "EHO szakmunkástanuló után", Megjegyzes = "27,0%", MSzocHoAdoAlap = 0, MSzocHoAdoOsszeg = sz.EHO27SzakmunkasTanuloOsszeg });
            g.Add(new { Nev = "EHO hallgatói munkaszerződéssel fogl.után", Megjegyzes = "27,0%", MSzocHoAdoAlap = 0, MSzocHoAdoOsszeg = sz.EHO27HallgatoiSzerzOsszeg });
            g.Add(new { Nev = "27%-os EHO", Megjegyzes = "27,0%", MSzocHoAdoAlap = 0, MSzocHoAdoOsszeg = sz.EHO27MunkaltatoOsszevonando });

            // EKHO figures combine the record-level value with the sum over its SZEJUT items, with
            // none counting as 0.
            decimal EKHOsJovedelem = sz.SZEJUT.Sum(j => (decimal?)j.EKHOsJovedelem) ?? 0;
            decimal EKHOMunkaadoOsszeg = sz.SZEJUT.Sum(j => (decimal?)j.EKHOMunkaadoOsszeg) ?? 0;
            g.Add(new { Nev = "EKHO", Megjegyzes = "20,0%", MSzocHoAdoAlap = sz.EKHOsJovedelem + EKHOsJovedelem, MSzocHoAdoOsszeg = sz.EKHOMunkaadoOsszeg + EKHOMunkaadoOsszeg });

            g.Add(new { Nev = "Egészségügyi szolgáltatási járulék", Megjegyzes = "", MSzocHoAdoAlap = 0, MSzocHoAdoOsszeg = sz.EUSzolgaltatasiJarulekOsszeg ?? 0 });
            g.Add(new { Nev = "Felszolgálási díj nyugdíjjáruléka", Megjegyzes = "", MSzocHoAdoAlap = sz.NugdijJarulekAlapFelszDij, MSzocHoAdoOsszeg = sz.NugdijJarulekOsszegFelszDij });
            g.Add(new { Nev = "Kokedvezmény-biztosítási járulék:", Megjegyzes = "13,0%", MSzocHoAdoAlap = sz.KorkedvezmenyBiztositasiJarulekAlap ?? 0 , MSzocHoAdoOsszeg = sz.KorkedvezmenyBiztositasiJarulekOsszeg ?? 0 });

            if (Szamfejtes.KATASzerintAdozik(sz))
                g.Add(new { Nev = "Kisadózó vállalkozások tételes adója:", Megjegyzes = "", MSzocHoAdoAlap = 0, MSzocHoAdoOsszeg = sz.KATAOsszeg });
            Munkaltatodef.Value = g;
            return Munkaltatodef;
        }

        /// <summary>
        /// Builds the employee deduction table. The fixed rows carry their rate as label text only;
        /// amounts and bases are read from the record, not computed here.
        /// </summary>
        private ReportDataSource EgyeniJarulekok(SZAMFEJT sz)
        {
            ReportDataSource Egyenidef = new ReportDataSource() { Name = "Egyenijarulek" };
            List<object> e = new List<object>();
            e.Add(new { Nev = "Nyugdíjjárulék:", Megjegyzes = "10,0%", Alap = sz.NyugdijJarulekAlap, Osszeg = sz.NyugdijjJarulekOsszeg, Kedvezmeny = sz.CsaladiKedvNyugdijjarOsszeg });
            e.Add(new { Nev = "Term. egészségbizt. járulék:", Megjegyzes = "4,0%", Alap = sz.TermEgeszsegBiztJarulekAlap, Osszeg = sz.TermEgeszsegBiztJarulekOsszeg, Kedvezmeny = sz.CsaladiKedvTermbenijarOsszeg });
            e.Add(new { Nev = "Pénzbeli egészségbizt. járulék:", Megjegyzes = "3,0%", Alap = sz.PenzbeliEgeszsegBiztJarulekAlap, Osszeg = sz.PenzbeliEgeszsegBiztJarulekOsszeg, Kedvezmeny = sz.CsaladiKedvPenzbenijarOsszeg });
            e.Add(new { Nev = "Munkaerő-piaci járulék:", Megjegyzes = "1,5%", Alap = sz.MunkaeroPiaciJarulekAlap, Osszeg = sz.MunkaeroPiaciJarulekOsszeg, Kedvezmeny = 0 });
            e.Add(new { Nev = "EHO:", Megjegyzes = "14,0%", Alap = sz.EHOMunkavallalo14Alap ?? 0, Osszeg = sz.EHOMunkavallaloOsszeg, Kedvezmeny = 0 });

            // Only the Egyeb type gets this extra SZJA row based on SZJAAlap, before the second
            // SZJA row below.
            if (Tipus == Szamfejtes.Tipus.Egyeb)
                e.Add(new { Nev = "SZJA:", Megjegyzes = "15,0%", Alap = sz.SZJAAlap, Osszeg = sz.SZJAMerteke, Kedvezmeny = 0 });

            // The label of the second SZJA row defaults to "15,0%". For Egyeb it is replaced by
            // the first SZEJUT item's SZJAMerteke when that is set.
            string szazalek = "15,0%";
            if (Tipus == Szamfejtes.Tipus.Egyeb)
            {
                SZEJUT szejut = sz.SZEJUT.FirstOrDefault();
                if (szejut != null)
                {
                    if (szejut.SZJAMerteke != null)
                        szazalek = szejut.SZJAMerteke.toStringHu(4, 1) + "%";
                }
            }
            e.Add(new { Nev = "SZJA:", Megjegyzes = szazalek, Alap = sz.NemOsszevonandoAdoalap, Osszeg = sz.NemOsszevonandoSZJA_, Kedvezmeny = 0 });
            // The Le nem vont SZJA row appears only when that amount is non-zero. Its base adds
            // NemOsszevonandoAdoalap and SZJAAlap.
            if (sz.SZJALenemvonhatoOsszeg != 0)
                e.Add(new { Nev = "Le nem vont SZJA:", Megjegyzes = "15,0%", Alap = sz.NemOsszevonandoAdoalap + sz.SZJAAlap, Osszeg = sz.SZJALenemvonhatoOsszeg, Kedvezmeny = 0 });

            // Like the employer table, each EKHO row adds record-level values to the totals of the
            // SZEJUT items. All the EKHO rows share the same combined base.
            decimal EKHOsJovedelem = sz.SZEJUT.Sum(j => (decimal?)j.EKHOsJovedelem) ?? 0;
            decimal EKHOSZJAMaganszemelyOszeg = sz.SZEJUT.Sum(j => (decimal?)j.EKHOSZJAMaganszemelyOszeg) ?? 0;
            e.Add(new { Nev = "EKHO SZJA:", Megjegyzes = "9,5%", Alap = sz.EKHOsJovedelem + EKHOsJovedelem, Osszeg = sz.EKHOSZJAMaganszemelyOszeg + EKHOSZJAMaganszemelyOszeg, Kedvezmeny = 0 });

            decimal EKHONyugdijjarulekMaganszemelyOsszeg = sz.SZEJUT.Sum(j => (decimal?)j.EKHONyugdijjarulekMaganszemelyOsszeg) ?? 0;
            decimal EKHOTermEgbiztJarulekMaganszemelyOsszeg = sz.SZEJUT.Sum(j => (decimal?)j.EKHOTermEgbiztJarulekMaganszemelyOsszeg) ?? 0;
            decimal EKHOEGTOsszeg = sz.SZEJUT.Sum(j => (decimal?)j.EKHOEGTOsszeg) ?? 0;
            decimal EKHONyugdijasOssszeg = sz.SZEJUT.Sum(j => (decimal?)j.EKHONyugdijasOssszeg) ?? 0;
            e.Add(new { Nev = "EKHO nyugdíjjárulék:", Megjegyzes = "3,9%", Alap = sz.EKHOsJovedelem + EKHOsJovedelem, Osszeg = sz.EKHONyugdijjarulekMaganszemelyOsszeg + EKHONyugdijjarulekMaganszemelyOsszeg, Kedvezmeny = 0 });
            e.Add(new { Nev = "EKHO term. egészségbizt. járulék:", Megjegyzes = "1,6%", Alap = sz.EKHOsJovedelem + EKHOsJovedelem, Osszeg = sz.EKHOTermEgbiztJarulekMaganszemelyOsszeg + EKHOTermEgbiztJarulekMaganszemelyOsszeg, Kedvezmeny = 0 });

            e.Add(new { Nev = "EKHO EGT tagállam:", Megjegyzes = "9,5%", Alap = sz.EKHOsJovedelem + EKHOsJovedelem, Osszeg = sz.EKHOEGTOsszeg + EKHOEGTOsszeg, Kedvezmeny = 0 });
            e.Add(new { Nev = "EKHO nyugdíjas:", Megjegyzes = "11,1%", Alap = sz.EKHOsJovedelem + EKHOsJovedelem, Osszeg = sz.EKHONyugdijasOssszeg + EKHONyugdijasOssszeg, Kedvezmeny = 0 });
            Egyenidef.Value = e;
            return Egyenidef;
        }



        /// <summary>
        /// Builds the SZJA breakdown rows. Most are read from the record, but Számított SZJA is
        /// computed here as SZJAAlap × 0.15: a base of 300000 gives 45000.
        /// </summary>
        private ReportDataSource ReszletekMunkavallaloi(SZAMFEJT sz)
        {
            ReportDataSource Munkavallalodef = new ReportDataSource() { Name = "Reszletek" };
            List<object> r = new List<object>();
            r.Add(new { Nev = "Összevonandó adóalap:", Ertek = sz.OsszevontAdoAlap, Megj = "" });
            r.Add(new { Nev = "  - Családi kedvezmény:", Ertek = sz.EltartottKedvezmenyErteke, Megj = "" });
            r.Add(new { Nev = "  - Első házasok kedvezménye:", Ertek = sz.HazasKedvezmenyErteke, Megj = "" });
            r.Add(new { Nev = "SZJA alap:", Ertek = sz.SZJAAlap, Megj = "" });
            r.Add(new { Nev = "Számított SZJA:", Ertek = sz.SZJAAlap * 0.15M, Megj = "" });
            r.Add(new { Nev = "  - Személyi kedvezmény:", Ertek = sz.SzemelyiKedvMerteke, Megj = "" });
            r.Add(new { Nev = "Levont SZJA:", Ertek = sz.SZJAMerteke, Megj = "" });
            Munkavallalodef.Value = r;
            return Munkavallalodef;
        }

        public struct Reszletek
        {
            public string Nev { get; set; }
            public int Ertek { get; set; }
            public string Megj { get; set; }
        }

        /// <summary>
        /// Row type for the MunkaNapOra source. NapErtek is a string because day counts are
        /// formatted before they are stored.
        /// </summary>
        public struct MunkaNapOra
        {
            public string Nev { get; set; }
            public string NapErtek { get; set; }
            public decimal OraErtek { get; set; }
            public string ErtekNev { get; set; }
            public decimal Ertek { get; set; }
        }
        private ReportDataSource TavolletiDijakReszletezes(SZAMFEJT sz)
        {
            ReportDataSource Munkanapora = new ReportDataSource() { Name = "MunkaNapOra" };
            List<MunkaNapOra> munkaNapOrak = new List<MunkaNapOra>();

            // Groups the paid SZTAVOL rows by kind. Each group gives its count and its summed
            // days, hours and amount, where each row's KeziOsszeg overrides its OSSZEG; empty sums
            // become 0.
            var fizetettTavolletek = sz.SZTAVOL
                .Where(t => t.FIZETETT == true)
                .GroupBy(tav => tav.TAVOKAZ, (TAVOKAZ, t) =>
                    new
                    {
                        Key = TAVOKAZ,
                        DB = t.Count(),
                        Napok = t.Sum(tav => (decimal?)tav.NapokSzama) ?? 0,
                        Orak = t.Sum(tav => (decimal?)tav.OrakSzama) ?? 0,
                        Osszeg = t.Sum(tav => (decimal?)tav.KeziOsszeg ?? (decimal?)tav.OSSZEG) ?? 0,
                    });

            var fizszab = fizetettTavolletek.FirstOrDefault(s => s.Key == (int)Allando.Tavollet.Fiz_szabadsag_Penzben17);
            // A row is added only when its group has non-zero hours. The hours shown come from the
            // record's Kezi or computed field, not from the group, and they fall back to 0.
            if ((fizszab != null) && (fizszab.Orak != 0))
                munkaNapOrak.Add(new MunkaNapOra { Nev = "Fizetett szabadság", NapErtek = fizszab.Napok.toStringHu(0, 2), OraErtek = sz.KeziFizSzabadsagOra ?? sz.FizSzabadsagOra ?? 0, 
                    ErtekNev = "díj", Ertek = fizszab.Osszeg });

            var betegszab = fizetettTavolletek.FirstOrDefault(s => s.Key == (int)Allando.Tavollet.Beteg_szabadsag_Penzben16);
            if ((betegszab != null) && (betegszab.Orak != 0))
            {
                MunkaNapOra beteg = new MunkaNapOra { Nev = "Betegszabadság", NapErtek = betegszab.Napok.toStringHu(0, 2), OraErtek = sz.KeziBetegSzabadsagOra ?? sz.BetegSzabadsagOra ?? 0, ErtekNev = "díj", Ertek = betegszab.Osszeg };
                // Only for Betegszabadság do the group's hours replace a record-level hour value
                // of 0.
                if (beteg.OraErtek == 0 && betegszab.Orak != 0)
                    beteg.OraErtek = betegszab.Orak;
                munkaNapOrak.Add(beteg);
            }

            // The correction row depends only on a non-zero correction amount, not on any SZTAVOL
            // group.
            if(sz.BetegszabadsagKorrekcioPenz != 0)
                munkaNapOrak.Add(new MunkaNapOra { Nev = "Betegszabadság korrekció", NapErtek = sz.BetegszabadsagKorrekcioNap.ToString(), OraErtek = 0, ErtekNev = "összeg", Ertek = sz.BetegszabadsagKorrekcioPenz });

            var unnap = fizetettTavolletek.FirstOrDefault(s => s.Key == (int)Allando.Tavollet.Unnepnap_es_munkaszuneti_nap_ledolg18);
            if ((unnap != null) && (unnap.Orak != 0))
                munkaNapOrak.Add(new MunkaNapOra { Nev = "Munkaszüneti nap", NapErtek = unnap.Napok.toStringHu(), OraErtek = sz.KeziFizUnnOra ?? sz.FizUnnOra ?? 0, ErtekNev = "díj", Ertek = unnap.Osszeg });

            var igtav = fizetettTavolletek.FirstOrDefault(s => s.Key == (int)Allando.Tavollet.Igazolt_tavollet19);
            if ((igtav != null) && (igtav.Orak != 0))
                munkaNapOrak.Add(new MunkaNapOra { Nev = "Igazolt távollét", NapErtek = igtav.Napok.toStringHu(), OraErtek = sz.KeziFizIgazolTavolOra ?? sz.FizIgazoltTavolOra ?? 0, ErtekNev = "díj", Ertek = igtav.Osszeg });

            var apak = fizetettTavolletek.FirstOrDefault(s => s.Key == (int)Allando.Tavollet.Apak_munkaido_kedvezmenye21);
            if ((apak != null) && (apak.Orak != 0))
                munkaNapOrak.Add(new MunkaNapOra { Nev = "Apák munkaidő kedvezménye", NapErtek = apak.Napok.toStringHu(), OraErtek = sz.KeziFizApakMunkKedvOra ?? sz.FizApakMunkKedvOra ?? 0, ErtekNev = "díj", Ertek = apak.Osszeg });
                
            var allasido = fizetettTavolletek.FirstOrDefault(s => s.Key == (int)Allando.Tavollet.Allasido22);
            if ((allasido != null) && (allasido.Orak != 0))
                munkaNapOrak.Add(new MunkaNapOra { Nev = "Állásidő", NapErtek = allasido.Napok.toStringHu(), OraErtek = sz.KeziFizAllasidoOra ?? sz.FizAllasidoOra ?? 0, ErtekNev = "díj", Ertek = allasido.Osszeg });

            var ker = fizetettTavolletek.FirstOrDefault(s => s.Key == (int)Allando.Tavollet.Keresokepes_tavollet_unnep23);
            if ((ker != null) && (ker.Orak != 0))
                munkaNapOrak.Add(new MunkaNapOra { Nev = "Keresőképt.munkaszüneti napon", NapErtek = ker.Napok.toStringHu(), OraErtek = sz.KeziFizKereseptelenTavolOra ?? sz.FizKereseptelenTavolOra ?? 0, ErtekNev = "díj", Ertek = ker.Osszeg });

            // Felmentési kinds can add two rows. The current-month row uses the group's own hours
            // and has no amount. The total row needs only a non-zero FelmentesiIdoOsszesNapok,
            // even when the group's hours are 0, and carries the group's amount.
            var felm = fizetettTavolletek.FirstOrDefault(s => s.Key == (int)Allando.Tavollet.Felmentesi2_tavollet20);
            if (felm != null)
            {
                if ((felm.Orak != 0))
                    munkaNapOrak.Add(new MunkaNapOra { Nev = "Felmentési idő tárgyhó", NapErtek = felm.Napok.toStringHu(), OraErtek = felm.Orak, ErtekNev = "", Ertek = 0 });
                if (sz.FelmentesiIdoOsszesNapok != 0)
                    munkaNapOrak.Add(new MunkaNapOra { Nev = "Felmentési idő összesen:", NapErtek = sz.FelmentesiIdoOsszesNapok.ToString(), OraErtek = 0, ErtekNev = "díj", Ertek = felm.Osszeg });
            }
            Munkanapora.Value = munkaNapOrak;
            return Munkanapora;
        }
        public struct Tavollet
        {
            public string Nev { get; set; }
            public int Tol { get; set; }
            public int Ig { get; set; }
        }





        public struct Berpotlekok
        {
            public string Nev { get; set; }
            public decimal Ora { get; set; }
            public decimal Oraber { get; set; }
            public decimal Osszeg { get; set; }
        }

        public struct NemRendszeres
        {
            public string Nev { get; set; }
            public decimal Osszeg { get; set; }
            public int NapHonap { get; set; }
        }

        public struct TBEllatas
        {
            public string Nev { get; set; }
            public decimal Osszeg { get; set; }
        }

        public struct EgyebJuttatas
        {
            public string Nev { get; set; }
            public decimal Osszeg { get; set; }
            public decimal Alap { get; set; }
            public decimal Berenkivuli { get; set; }
            public string Megjegyzes { get; set; }
        }

        public struct Levonas
        {
            public string Nev { get; set; }
            public decimal Osszeg { get; set; }
        }

        public struct Egyenijarulek
        {
            public string Nev { get; set; }
            public string Megjegyzes { get; set; }
            public decimal Alap { get; set; }
            public decimal Osszeg { get; set; }
            public decimal Kedvezmeny { get; set; }
        }

        public struct Munkaltatoi
        {
            public string Nev { get; set; }
            public string Megjegyzes { get; set; }
            public decimal Alap { get; set; }
            public decimal Osszeg { get; set; }
        }

        public struct EgyebSpecialis
        {
            public string KifJogcim { get; set; }
            public string Megnevezes { get; set; }
            public decimal BruttoOsszeg { get; set; }
            public decimal Jovedelem { get; set; }
            public decimal SzerzoiDij { get; set; }
            public decimal FelhasznaloiDij { get; set; }
        }

        public struct Egyszerusitett
        {
            public string Tipus { get; set; }
            public decimal FtNaponta { get; set; }
            public decimal Nap { get; set; }
            public decimal Osszeg { get; set; }
        }

        /// <summary>
        /// Returns an empty string unless JOGVISZONY.BERFIZMOD is Atutalas2. This check reads the
        /// mode from JOGVISZONY, while the cash rounding in AdatForras reads sz.BERFIZMOD.
        /// </summary>
        private string Bankszamla(SZAMFEJT sz)
        {
            if (sz.JOGVISZONY.BERFIZMOD != Allando.BerfizetesModja.Atutalas2) return "";
            return Segedeszkoz.BankszamlaszamFormazas(sz.JOGVISZONY.SZEMELY.BANKSZ, false);
        }
    }
}
