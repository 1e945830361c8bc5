/*
 * Applies a chain of one-time database updates, each gated by the UtolsoLekezeltUzenetSzama
 * counter on the VALLAL row whose VAzon equals PeldaCegVAzon. CegfuggetlenUzenetek calls the steps
 * in ascending order. Each step returns if that row is missing or its counter is already above the
 * step's predecessor number. Otherwise it raises the counter to its own number, changes data or
 * schema, and saves. A database whose counter is 0 can therefore pass through the whole chain in
 * one call, while a later call skips every finished step. The changes reach the whole database,
 * although only that one row's counter gates them.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows;

namespace Ber
{
    class SpecialisUzenetek
    {
        /// <summary>
        /// Used by BankSzamlaUniqueTorlese to record failed schema changes.
        /// </summary>
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static void Uzenetek()
        {
            int i = Adatbazis.DB.vallalat.UtolsoLekezeltUzenetSzama;
        }

        /// <summary>
        /// Order matters: each step's guard assumes the earlier steps have already raised the
        /// counter, so a new step belongs at the end with the next number.
        /// </summary>
        public static void CegfuggetlenUzenetek()
        {
            UjKilepoSorok();
            SzokoevNegyedevRontas();
            KisvallakozasAtiras();
            BankSzamlaUniqueTorlese();
            EVAAdonemkodValtozasa();
            KontirElemSorrendValtozas();
            BelepoTagNyilatkozat();
            NyomtatvanyUjSor1();
            JogcimUjSorok1();
            KarrierHid08as();
            UjNyilatkozatok();
        }

        /// <summary>
        /// Step 1: moves the counter from 0 to 1.
        /// </summary>
        static void UjKilepoSorok()
        {
            // When the running assembly's minor version is above 5, the step exits without
            // touching the counter; the next step's guard still passes at 0.
            if (Assembly.GetExecutingAssembly().GetName().Version.Minor > 5)
                return;

            VALLAL vallalat_adatai = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon);
            if (vallalat_adatai == null)
                return;

            if (vallalat_adatai.UtolsoLekezeltUzenetSzama > 0)
                return;
            vallalat_adatai.UtolsoLekezeltUzenetSzama = 1;
            // The counter is saved before the question is asked, so this step is not offered again
            // even if the user declines.
            Adatbazis.DB.SaveDB(true, true, false);

            NAPTAR naptar_sor = Adatbazis.DB.DbForintBer.NAPTAR.FirstOrDefault(n => n.ID == 1);
            // The MODNEV of the NAPTAR row with ID 1 is a second marker. The conversion is offered
            // only while it is not "mk", and it is set before the question, so the save below
            // records it whatever the answer.
            if (naptar_sor != null && naptar_sor.MODNEV != "mk")
            {
                naptar_sor.MODNEV = "mk";
                MsgBoxDialogResult valasz =MsgBox.Kerdes("Kilépő adatlap sorainak konvertálása?", "Kérdés", MessageBoxDefaultButton.Button1);
                if (valasz == MsgBoxDialogResult.Yes)
                {
                    // Every row of NemRend, EGYEBJUT and Levonas has its ADLAPSOR rewritten
                    // through ujKileposor.
                    foreach (NemRend nemrend_sor in Adatbazis.DB.DbForintBer.NemRend)
                    {
                        nemrend_sor.ADLAPSOR = AdatokAtveteleElozoEvForm.ujKileposor(nemrend_sor.ADLAPSOR);
                    }

                    foreach (EGYEBJUT egyebjut_sor in Adatbazis.DB.DbForintBer.EGYEBJUT)
                    {
                        egyebjut_sor.ADLAPSOR = AdatokAtveteleElozoEvForm.ujKileposor(egyebjut_sor.ADLAPSOR);
                        // Only an exact 105000 is replaced with 111000; any other amount stays.
                        if (egyebjut_sor.LevonhatoFT == 105000)
                            egyebjut_sor.LevonhatoFT = 111000;
                    }

                    foreach (Levonas levonas_sor in Adatbazis.DB.DbForintBer.Levonas)
                    {
                        levonas_sor.ADLAPSOR = AdatokAtveteleElozoEvForm.ujKileposor(levonas_sor.ADLAPSOR);
                    }
                }
                Adatbazis.DB.SaveDB(true, true, false);
            }
        }

        /// <summary>
        /// Step 2: runs while the counter is 0 or 1 and sets it to 2.
        /// </summary>
        static void SzokoevNegyedevRontas()
        {
            VALLAL vallalat_adatai = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon);
            if (vallalat_adatai == null)
                return;

            if (vallalat_adatai.UtolsoLekezeltUzenetSzama > 1)
                return;

            vallalat_adatai.UtolsoLekezeltUzenetSzama = 2;

            // Only rows for the first quarter of 2015 are touched.
            foreach (MunkPJarulekNegyedevek mpjn_sor in Adatbazis.DB.DbForintBer.MunkPJarulekNegyedevek.Where(n => n.Ev == 2015 && n.Negyed == 1))
            {
                // Exact decimal matches round up to whole months: 2.966 becomes 3, 1.966 becomes 2
                // and 0.966 becomes 1. A value such as 2.97 is left unchanged.
                if (mpjn_sor.HonapokSzama == 2.966M)
                    mpjn_sor.HonapokSzama = 3;
                else if (mpjn_sor.HonapokSzama == 1.966M)
                    mpjn_sor.HonapokSzama = 2;
                else if (mpjn_sor.HonapokSzama == 0.966M)
                    mpjn_sor.HonapokSzama = 1;
            }

            Adatbazis.DB.SaveDB(true, true, false);
        }

        /// <summary>
        /// Step 3: sets the counter to 3.
        /// </summary>
        static void KisvallakozasAtiras()
        {
            VALLAL vallalat_adatai = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon);
            if (vallalat_adatai == null)
                return;

            if (vallalat_adatai.UtolsoLekezeltUzenetSzama > 2)
                return;

            vallalat_adatai.UtolsoLekezeltUzenetSzama = 3;

            // Covers every company row, not just the one holding the counter; only nulls are
            // filled, and set values are kept.
            foreach (VALLAL vallalat_sor in Adatbazis.DB.DbForintBer.VALLAL)
            {
                if (vallalat_sor.NemFotevGyakorlatiKepz == null)
                    vallalat_sor.NemFotevGyakorlatiKepz = false;

                if (vallalat_sor.KKVnakMinosul == null)
                    vallalat_sor.KKVnakMinosul = true;

                if (vallalat_sor.NonprofitTars == null)
                    vallalat_sor.NonprofitTars = false;
            }

            Adatbazis.DB.SaveDB(true, true, false);

        }

        /// <summary>
        /// Step 4: sets the counter to 4 and removes two unique indexes from BANKSZAM.
        /// </summary>
        static void BankSzamlaUniqueTorlese()
        {
            VALLAL vallalat_adatai = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon);
            if (vallalat_adatai == null)
                return;

            if (vallalat_adatai.UtolsoLekezeltUzenetSzama > 3)
                return;

            vallalat_adatai.UtolsoLekezeltUzenetSzama = 4;
            // The counter is saved before the schema change, so a later call does not retry the
            // drops even if both attempts below fail.
            Adatbazis.DB.SaveDB(true, true, false);

            // First attempt: drops both as indexes and returns after the commit.
            using (System.Data.Common.DbTransaction transaction = Adatbazis.DB.DbForintBer.Connection.BeginTransaction(Adatbazis.DB.TransactionIsolationLevel))
            {
                try
                {
                    Adatbazis.DB.DbForintBer.ExecuteStoreCommand("DROP INDEX[BANKSZAM].[UQ__BANKSZAM__0000000000000BC2]");
                    Adatbazis.DB.SaveDB(true, true, false);
                    Adatbazis.DB.DbForintBer.ExecuteStoreCommand("DROP INDEX[BANKSZAM].[UQ__BANKSZAM__0000000000000BBD]");
                    Adatbazis.DB.SaveDB(true, true, false);
                    transaction.Commit();
                    return;
                }
                catch (Exception ex)
                {
                    // After the rollback, AdatbazisContextReset replaces the context, then the
                    // error is logged and the second attempt runs.
                    transaction.Rollback();
                    Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer);
                    log.Error(ex);
                }
            }

            // Second attempt: drops the first name as an index but the second as a table
            // constraint. A failure here is only logged.
            using (System.Data.Common.DbTransaction transaction = Adatbazis.DB.DbForintBer.Connection.BeginTransaction(Adatbazis.DB.TransactionIsolationLevel))
            {
                try
                {
                    Adatbazis.DB.DbForintBer.ExecuteStoreCommand("DROP INDEX[BANKSZAM].[UQ__BANKSZAM__0000000000000BC2]");
                    Adatbazis.DB.SaveDB(true, true, false);
                    Adatbazis.DB.DbForintBer.ExecuteStoreCommand("ALTER TABLE[BANKSZAM] DROP CONSTRAINT [UQ__BANKSZAM__0000000000000BBD]");
                    Adatbazis.DB.SaveDB(true, true, false);
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer);
                    log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Not part of the CegfuggetlenUzenetek chain; it runs only while the counter is at most 4,
        /// and it raises the counter to 5.
        /// </summary>
        public static void GyakorlatiKepzesAtiras()
        {
            VALLAL vallalat_adatai = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon);
            if (vallalat_adatai == null)
                return;

            if (vallalat_adatai.UtolsoLekezeltUzenetSzama > 4)
                return;

            vallalat_adatai.UtolsoLekezeltUzenetSzama = 5;

            // The counter change is saved even when the user answers no, so the question is not
            // asked again.
            if (MsgBox.Kerdes("A 1608 módosított kitöltési útmutatója szerint a gyakorlati képzést nem folytatóknak a 1608A-01-02 lapon "+
                    "a \"nem főtevékenységként gyakorlati képzést folytató hozzájárulásra kötelezett\" kérdésre I jelölést kell tegyenek, "+
                    "az eddigi N helyett. Minden ügyfélnél cseréli az N jelölést I - re ?", "Kérdés", MessageBoxDefaultButton.Button1) == MsgBoxDialogResult.Yes)
            {
                foreach (VALLAL vallalat_sor in Adatbazis.DB.DbForintBer.VALLAL)
                {
                    // Only an explicit false is flipped; null stays null.
                    if (vallalat_sor.NemFotevGyakorlatiKepz == false)
                        vallalat_sor.NemFotevGyakorlatiKepz = true;
                }
            }

            Adatbazis.DB.SaveDB(true, true, false);
        }

        /// <summary>
        /// Step 6: sets the counter to 6.
        /// </summary>
        static void EVAAdonemkodValtozasa()
        {
            VALLAL vallalat_adatai = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon);
            if (vallalat_adatai == null)
                return;

            if (vallalat_adatai.UtolsoLekezeltUzenetSzama > 5)
                return;

            vallalat_adatai.UtolsoLekezeltUzenetSzama = 6;
            // ExecuteStoreCommand runs the SQL directly against the store; SaveDB then persists
            // the counter change.
            Adatbazis.DB.DbForintBer.ExecuteStoreCommand("UPDATE [KontirElem] SET [AdonemKod] = N'115' WHERE [AdonemKod] = N'105'");
            Adatbazis.DB.SaveDB(true, true, false);
        }

        /// <summary>
        /// Step 7: sets the counter to 7.
        /// </summary>
        static void KontirElemSorrendValtozas()
        {
            VALLAL vallalat_adatai = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon);
            if (vallalat_adatai == null)
                return;

            if (vallalat_adatai.UtolsoLekezeltUzenetSzama > 6)
                return;

            vallalat_adatai.UtolsoLekezeltUzenetSzama = 7;
            // Gives the two KontirElem rows fixed screen-order keys, 119a and 119b, so they sort
            // next to each other.
            Adatbazis.DB.DbForintBer.ExecuteStoreCommand("UPDATE [KontirElem]  SET [KepernyoSorrend] = N'119a' WHERE [Azonosito] = N'g_tbellat'");
            Adatbazis.DB.DbForintBer.ExecuteStoreCommand("UPDATE [KontirElem]  SET [KepernyoSorrend] = N'119b' WHERE [Azonosito] = N'g_tb1ktg';");
            Adatbazis.DB.SaveDB(true, true, false);
        }

        /// <summary>
        /// Step 8: sets the counter to 8.
        /// </summary>
        static void BelepoTagNyilatkozat()
        {
            VALLAL vallalat_adatai = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon);
            if (vallalat_adatai == null)
                return;

            if (vallalat_adatai.UtolsoLekezeltUzenetSzama > 7)
                return;

            vallalat_adatai.UtolsoLekezeltUzenetSzama = 8;
            // The insert has no existence check, so only the counter keeps the row from being
            // added twice.
            Adatbazis.DB.DbForintBer.ExecuteStoreCommand("INSERT INTO [Nyilatkozatok] ([Megnevezes],[FileNev],[Szerkesztheto]) VALUES (N'Nyilatkozat belépő munkavállaló (tag) igazolásairól',N'NYILATX_Belepo_igazolasai.rtf',0)");
            Adatbazis.DB.SaveDB(true, true, false);
        }

        /// <summary>
        /// Step 9: sets the counter to 9.
        /// </summary>
        static void NyomtatvanyUjSor1()
        {
            VALLAL vallalat_adatai = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon);
            if (vallalat_adatai == null)
                return;

            if (vallalat_adatai.UtolsoLekezeltUzenetSzama > 8)
                return;

            vallalat_adatai.UtolsoLekezeltUzenetSzama = 9;
            // Matches a single Nyomtatvany row by form, code and tax identifier, and replaces its
            // action identifier.
            Adatbazis.DB.DbForintBer.ExecuteStoreCommand("UPDATE [Nyomtatvany] SET [AkcioAzon] = N'pbeli_egbizt_osszeg_09_elmarad_oka' WHERE [Nyomtatvany] = N'1608M' AND [Kod] = N'20830' AND [Adoazon] = N'A569'");
            Adatbazis.DB.SaveDB(true, true, false);
        }

        /// <summary>
        /// Step 10: sets the counter to 10.
        /// </summary>
        static void JogcimUjSorok1()
        {
            VALLAL vallalat_adatai = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon);
            if (vallalat_adatai == null)
                return;

            if (vallalat_adatai.UtolsoLekezeltUzenetSzama > 9)
                return;

            vallalat_adatai.UtolsoLekezeltUzenetSzama = 10;
            // Adds title 1206 and renames title 1103. The insert is kept from repeating only by
            // the counter.
            Adatbazis.DB.DbForintBer.ExecuteStoreCommand("INSERT INTO[JOGCIM] ([JOGCIMAZON],[JOGCIMMEGN]) VALUES(N'1206', N'állami projektértékelői jogviszony')");
            Adatbazis.DB.DbForintBer.ExecuteStoreCommand("UPDATE [JOGCIM]  SET [JOGCIMMEGN] = N'közszolgálati, állami szolgálati jogviszony' WHERE [JOGCIMAZON] = N'1103'");
            Adatbazis.DB.SaveDB(true, true, false);
        }

        /// <summary>
        /// Step 11: sets the counter to 11.
        /// </summary>
        static void KarrierHid08as()
        {
            VALLAL vallalat_adatai = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon);
            if (vallalat_adatai == null)
                return;

            if (vallalat_adatai.UtolsoLekezeltUzenetSzama > 10)
                return;

            vallalat_adatai.UtolsoLekezeltUzenetSzama = 11;
            // Adds one field definition to form 1608A on sheet 1608A-02-02, at row 107, column 3.
            Adatbazis.DB.DbForintBer.ExecuteStoreCommand("INSERT INTO [Nyomtatvany] ([Nyomtatvany],[Kod],[Adoazon],[Adattipus],[MaxHossz],[Lap],[Sor],[Oszlop],[Dinamikus],[EAzon],[AkcioAzon],[Kotelezo]) VALUES (N'1608A',N'24483',N'___24483',N'N',20,N'1608A-02-02',107,3,N'F',N'0E0001C50002A',N'SzochoKedvOsszeg_KarrierHid_osszesUj',0)");
            Adatbazis.DB.SaveDB(true, true, false);
        }

        /// <summary>
        /// Step 12: sets the counter to 12 and adds two declaration templates.
        /// </summary>
        static void UjNyilatkozatok()
        {
            VALLAL vallalat_adatai = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon);
            if (vallalat_adatai == null)
                return;

            if (vallalat_adatai.UtolsoLekezeltUzenetSzama > 11)
                return;

            vallalat_adatai.UtolsoLekezeltUzenetSzama = 12;
            Adatbazis.DB.DbForintBer.ExecuteStoreCommand("INSERT INTO [Nyilatkozatok] ([Megnevezes],[FileNev],[Szerkesztheto]) VALUES (N'Nyilatkozat egyedülállóságról',N'NYILAT_egyedulallosag.rtf',0)");
            Adatbazis.DB.DbForintBer.ExecuteStoreCommand("INSERT INTO [Nyilatkozatok] ([Megnevezes],[FileNev],[Szerkesztheto]) VALUES (N'Nyilatkozat szabadság igénylésről',N'NYILAT_szabadsagigenyles.rtf',0)");
            Adatbazis.DB.SaveDB(true, true, false);
        }
    }
}
