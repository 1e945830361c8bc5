namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A számfejtések típusai és a típusokon átívelő szabályok
    /// </summary>
    public static class Szamfejtes
    {
        public enum Tipus
        {
            Alkalmazott,
            Vallalkozo,
            Egyeb,
            Egyszerusitett
        }

        /// <summary>
        /// A típusba tartozó foglalkoztatási jellegek kódjai
        /// </summary>
        public static List<string> JellegekTipusbol(Tipus tipus)
        {
            switch (tipus)
            {
                case Tipus.Alkalmazott:
                    return new List<string> { Allando.FoglalkoztatasJellege.Alkalmazott2, Allando.FoglalkoztatasJellege.SzakmunkasTanulo3, Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4, Allando.FoglalkoztatasJellege.Bedolgozo7 };
                case Tipus.Vallalkozo:
                    return new List<string> { Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 };
                case Tipus.Egyeb:
                    return new List<string> { Allando.FoglalkoztatasJellege.Egyeb5 };
                default:
                    return new List<string> { Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztatas6 };
            }
        }

        /// <summary>
        /// A számfejtésben szociális hozzájárulási adó kedvezményt vettek igénybe
        /// </summary>
        public static bool VaneIgenybevettSzochoKedv(SZAMFEJT sz)
        {
            return sz.SzocHoKedvezmeny != 0;
        }

        /// <summary>
        /// A jogviszonyban a kiválasztott hónapban érvényesíthető családi kedvezmény (adóalap-csökkentés): a
        /// kedvezményezett eltartottak száma szorozva az eltartottak számától függő havi összeggel
        /// </summary>
        public static void CsaladiKedvezmenyMaximuma(out decimal osszeg, JOGVISZONY jogviszony)
        {
            var kodok = jogviszony.SZEMELY.ELTARTOTT.Select(el => el.ELTKODHonap(Globalis.AktualisHonapInt, jogviszony.JOGAZON)).ToList();
            int eltartottak = kodok.Count(k => k == Allando.EltartottTipus.Kedvezmenyezett1 || k == Allando.EltartottTipus.Eltartott2);
            int kedvezmenyezettek = kodok.Count(k => k == Allando.EltartottTipus.Kedvezmenyezett1);
            osszeg = kedvezmenyezettek * (eltartottak == 0 ? 0m : eltartottak == 1 ? 66670m : eltartottak == 2 ? 116670m : 220000m);
        }

        /// <summary>
        /// A jogviszonyban a kisadózók tételes adóját választották
        /// </summary>
        public static bool KATASzerintAdozik(SZAMFEJT sz)
        {
            return sz.JOGVISZONY.KATAValasztasa == true;
        }
    }

    /// <summary>
    /// Az alkalmazottak számfejtésének munkaidőkeret-szabályai
    /// </summary>
    public static class SzamfejtesAlkalmazott
    {
        /// <summary>
        /// Annak a keretnek az első napja, amelybe a számfejtés kezdete esik; a keretek a jogviszony keretkezdetétől
        /// KERETHO hónaponként követik egymást. Keretkezdet nélkül null.
        /// </summary>
        public static DateTime? MunkaidokeretKezdete(SZAMFEJT sz)
        {
            DateTime? kezdet = sz.JOGVISZONY.MunkKeretKezdete;
            int honapok = sz.KERETHO ?? 0;
            if (kezdet == null || honapok <= 0)
            {
                return null;
            }
            DateTime keret = (DateTime)kezdet;
            while (keret.AddMonths(honapok) <= sz.SzamfejtesKezdet)
            {
                keret = keret.AddMonths(honapok);
            }
            return keret;
        }

        /// <summary>
        /// A keret órái: a munkanapok (hétfőtől péntekig) napi 8 órája, a jogviszony keretbe eső aktuális számfejtéseinek
        /// ledolgozott órái (a számfejtésé nélkül, ha csakElozoek), és a még teljesítendő órák
        /// </summary>
        public static void TulorakSzama(DateTime kezd, DateTime veg, out decimal osszesTeljesitendo, out decimal eddigTeljesitett, out decimal hatralevo, bool csakElozoek, SZAMFEJT sz)
        {
            osszesTeljesitendo = 0;
            for (DateTime nap = kezd; nap <= veg; nap = nap.AddDays(1))
            {
                if (nap.DayOfWeek != DayOfWeek.Saturday && nap.DayOfWeek != DayOfWeek.Sunday)
                {
                    osszesTeljesitendo += 8;
                }
            }
            eddigTeljesitett = sz.JOGVISZONY.SZAMFEJT
                .Where(r => r.AKTUALIS && r.SzamfejtesKezdet >= kezd && r.SzamfejtesKezdet <= sz.SzamfejtesKezdet && !(csakElozoek && r == sz))
                .Sum(r => r.KeziLedolgozottOrakSzama ?? r.LedolgozottOrakSzama);
            hatralevo = osszesTeljesitendo - eddigTeljesitett;
        }
    }

    /// <summary>
    /// Az egyszerűsített foglalkoztatás szabályai
    /// </summary>
    public static class SzamfejtesEgyszerusitett
    {
        /// <summary>
        /// A jogviszony foglalkoztatási módja az egyszerűsített foglalkoztatás jellegének kódja (1 mezőgazdasági
        /// idénymunka, 2 turisztikai idénymunka, 3 alkalmi munka)
        /// </summary>
        public static string FoglModbolEgyszFoglJellegKod(string fogmod)
        {
            return fogmod ?? "";
        }
    }
}
