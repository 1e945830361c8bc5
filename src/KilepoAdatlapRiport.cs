namespace Ber
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Kilépő adatlap: a jogviszonyok évi jövedelme, levont adóelőlege és kedvezményei az M30 igazolás soraiként
    /// </summary>
    public class KilepoAdatlapRiport : RTFRiportAlap
    {
        private static readonly string[] mezoNevek =
        {
            "1-D", "2-B", "2-C", "2-D", "3-B", "3-C", "3-D", "4-D", "5-D", "6-B", "6-C", "6-D", "7-B", "7-C", "7-D", "8-B", "8-C", "8-D",
            "14-B", "14-C", "14-D", "16-B", "16-C", "16-D", "17-B", "17-C", "17-D", "49-B", "55-B", "56-A", "56-B", "57-B", "65-D", "67-E",
            "165-B", "165-C", "165-D", "165-E", "167-B", "167-C", "167-D", "167-E", "168-B", "168-C", "168-D", "168-E",
            "173-B", "173-C", "173-D", "173-E", "175-A", "175-B", "175-C", "175-D", "175-E", "176-B", "176-C", "176-D", "176-E", "610-B", "611-B"
        };

        private readonly List<int> jogazonok;

        public KilepoAdatlapRiport(List<int> jogazonok)
        {
            this.jogazonok = jogazonok;
        }

        /// <summary>
        /// A jogviszonyok aktuális, nem hóközi számfejtéseiből: 1-D bérjövedelem, 49-B személyi kedvezmény, 65-D levont
        /// adóelőleg, 610-B családi és 611-B első házasok kedvezménye; hozottNelkul nélkül hozzá a korábbi munkáltatótól
        /// hozott sorok (KilepoAdatlapAdat). A nem számolt mező üres.
        /// </summary>
        public void Szamol(bool hozottNelkul)
        {
            MezoErtekek.dict.Clear();
            foreach (var nev in mezoNevek)
            {
                Mezok[nev] = "";
            }
            var jogviszonyok = Adatbazis.DB.DbForintBer.JOGVISZONY.Where(j => jogazonok.Contains(j.JOGAZON)).ToList();
            var szamfejtesek = jogviszonyok.SelectMany(j => j.SZAMFEJT).Where(s => s.AKTUALIS && !s.HOKOZI).ToList();
            MezoErtekek["1-D"] = szamfejtesek.Sum(s => s.OsszevontAdoAlap);
            MezoErtekek["49-B"] = szamfejtesek.Sum(s => s.SzemelyiKedvMerteke);
            MezoErtekek["65-D"] = szamfejtesek.Sum(s => s.SZJAMerteke);
            MezoErtekek["610-B"] = szamfejtesek.Sum(s => s.EltartottKedvezmenyErteke);
            MezoErtekek["611-B"] = szamfejtesek.Sum(s => s.HazasKedvezmenyErteke);
            if (!hozottNelkul)
            {
                foreach (var hozott in jogviszonyok.SelectMany(j => j.KilepoAdatlapAdat).Where(h => mezoNevek.Contains(h.Cimke)))
                {
                    MezoErtekek[hozott.Cimke] += hozott.SzamErtek ?? 0;
                }
            }
        }

        /// <summary>
        /// A számok egész forintra, tagolás nélkül kerülnek a mezőkbe; a 0 üres
        /// </summary>
        public override void Letrehoz()
        {
            OsszegekDokumentumba(0, false, false);
        }
    }
}
