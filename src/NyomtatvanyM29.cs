namespace Ber
{
    using System.Collections.Generic;
    using System.Linq;
    using ClassExtensions;

    /// <summary>
    /// M29 adónyilatkozat a munkáltatói adómegállapításhoz: személyenként az SZJA adatlapból (SZJAAdatlapAdat,
    /// SzemelySZJAAdat) az éves adó és a levont adóelőleg a családi járulékkedvezménnyel
    /// </summary>
    class NyomtatvanyM29 : NyomtatvanyAlap
    {
        private readonly List<SZEMELY> szemelyek;
        private readonly bool csakMunkaltatoiElszamolas;
        private readonly Dictionary<SZEMELY, NyomtatvanyElemDictionary> szemelyMezoi = new Dictionary<SZEMELY, NyomtatvanyElemDictionary>();

        public NyomtatvanyM29(List<SZEMELY> szemelyek, bool csakMunkaltatoiElszamolas)
        {
            this.szemelyek = szemelyek;
            this.csakMunkaltatoiElszamolas = csakMunkaltatoiElszamolas;
        }

        /// <summary>
        /// Éves adó: (18-D + 176-C - 610-B - első házasok kedvezménye) 15%-a kerekítve, levonva a személyi kedvezményt. Az első
        /// házasok kedvezménye a kézzel megadott összeg (ExtraDecimal1), ha üres, a 611-B. A személyek számát adja.
        /// </summary>
        public override int Letrehoz()
        {
            szemelyMezoi.Clear();
            foreach (var sz in szemelyek)
            {
                var adat = sz.SzemelySZJAAdat.FirstOrDefault();
                if (adat == null || csakMunkaltatoiElszamolas && !adat.MunkaltatoiElszamolas)
                {
                    continue;
                }
                var elemek = new NyomtatvanyElemDictionary("M29", this);
                decimal hazasKedv = adat.ExtraDecimal1 ?? Mezo(sz, "611-B");
                elemek["VI_eves_jov_ado"].ValueD = ((Mezo(sz, "18-D") + Mezo(sz, "176-C") - Mezo(sz, "610-B") - hazasKedv) * 0.15m).Kerekit() - adat.M29_SzemelyiKedv;
                elemek["VI_levont_adoeloleg_csjkedv"].ValueD = Mezo(sz, "65-B") + Mezo(sz, "67-E") + Mezo(sz, "IV_13-C");
                szemelyMezoi[sz] = elemek;
            }
            return szemelyMezoi.Count;
        }

        /// <summary>
        /// Az (első) személy mezőjének értéke; ki nem töltött mezőre null
        /// </summary>
        public decimal? MezoLekerdezSzemelyD(string mezo)
        {
            var elemek = szemelyMezoi.Values.FirstOrDefault();
            return elemek != null && elemek[mezo].KiVanToltve ? elemek[mezo].ValueD : null;
        }

        private static decimal Mezo(SZEMELY sz, string cimke)
        {
            return sz.SZJAAdatlapAdat.Where(a => a.Cimke == cimke).Sum(a => a.SzamErtek ?? 0);
        }
    }
}
