/*
 * Makes zip backups of the payroll database in a chosen folder, and returns an empty string on
 * success or a Hungarian message to show the user otherwise. GyorsMentes closes the live Entity
 * Framework context, copies the whole .sdf file, zips the copy, deletes it and rebuilds the
 * context. Ment instead copies an empty backup.sdf template from the application folder and fills
 * it through a second context, BackupDB. It copies the constant tables, then the shared tables,
 * then each selected company in two passes, and then rewrites cross-row ids that only exist once
 * the backup has been saved. The file-name fields are set at the start of each call and are read
 * again by the cleanup code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using System.IO;
using System.Data.Objects.DataClasses;
using System.Runtime.InteropServices;
using log4net;
using System.Reflection;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Each instance is bound to one target folder and one list of company ids. SZAMFDict lives for
    /// the whole instance and gathers entries from every company copied by Ment.
    /// </summary>
    class Mentes
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Win32 error codes, compared with the low 16 bits of the HRESULT of a caught IOException
        /// to tell a full disk apart from other I/O errors.
        /// </summary>
        const long ERROR_HANDLE_DISK_FULL = 39L;
        const long ERROR_DISK_FULL = 112L;
        const long ERROR_DISK_FULL2 = 5377L;

        /// <summary>
        /// Context over the new backup file. It is only set during Ment, and it is set back to null
        /// once it has been closed before zipping, so the finally block does not close it a second
        /// time.
        /// </summary>
        DBForintBerEntities BackupDB;
        /// <summary>
        /// Maps each source SZAMFAZON to its clone in the backup. After the backup is saved, the
        /// clones carry their new keys, which Ment uses to rewrite ONELLSZAMF references.
        /// </summary>
        private Dictionary<int, SZAMFEJT> SZAMFDict = new Dictionary<int, SZAMFEJT>();

        string CelMappa;
        string FileNev;
        /// <summary>
        /// Path of the uncompressed .sdf copy. It stays in the field so that GyorsMentesHibaUtan
        /// and the finally block of Ment can delete it after a failure.
        /// </summary>
        string TeljesFileNev;
        string TeljesFileNevZip;

        /// <summary>
        /// Company ids (VAzon values) to back up. Ment uses them to choose rows, to size the
        /// progress bar and, when there is exactly one, to add a suffix to the file name.
        /// </summary>
        List<String> Vallalatok;

        public Mentes(string celMappa, List<String> vallalatok)
        {
            CelMappa = celMappa;
            Vallalatok = vallalatok;
            SZAMFDict.Clear();
        }

        // adatbázis gyors mentése
        public string GyorsMentes()
        {
            try
            {
                // The timestamp goes down to the minute, so two backups started in the same minute
                // get the same name, and the second one is refused by the existence check below.
                FileNev = "ForintBer2016_Mentes_" + DateTime.Now.ToString("yyyyMMdd_HHmm");
                TeljesFileNev = Path.Combine(CelMappa, FileNev) + ".sdf";
                TeljesFileNevZip = Path.Combine(CelMappa, FileNev) + ".zip";

                // The folder is created on demand, so a target path that does not exist yet is
                // accepted.
                if (!Directory.Exists(CelMappa))
                    Directory.CreateDirectory(CelMappa);

   
                #region Ellenőrzük, hogy létezik-e már ilyen file a mentési útvonalon - ezt már nem engedélyezzük
                // An existing zip is never overwritten. This return happens before the live
                // context is touched, so there is nothing to restore.
                if (File.Exists(TeljesFileNevZip))
                {
                    return "A mentési útvonalon már létezik egy " + TeljesFileNevZip + " !";
                }
                #endregion

                #region Bezárjuk az adatbázis kapcsolatot - ha nem tesszük meg most, akkor nem lesz másolható
                // The live context is closed and disposed so the database file can be copied. It
                // is rebuilt further down on success, and by GyorsMentesHibaUtan after an exception.
                if (Adatbazis.DB.DbForintBer != null && Adatbazis.DB.DbForintBer.Connection.State == System.Data.ConnectionState.Open)
                    Adatbazis.DB.DbForintBer.Connection.Close();
                if (Adatbazis.DB.DbForintBer != null)
                {
                    Adatbazis.DB.DbForintBer.Connection.Dispose();
                    Adatbazis.DB.DbForintBer.Dispose();
                }
                #endregion

                // The file is copied next to the zip first, and the zip is built from that copy.
                // The copy is deleted on success, and by GyorsMentesHibaUtan after a failure.
                File.Copy(Globalis.kozosApplikaciosAdatok.SQLCEDBEleresiUt, TeljesFileNev, true);
                #region Mentjük az adatbázist
                // The zip is built from the copy and not from the live file, which stays closed
                // only until the context is rebuilt.
                using (ZipFile ZipBer = new ZipFile())
                {
                    // In DotNetZip a threshold of -1 turns off parallel deflate, so the file is
                    // compressed on a single thread.
                    ZipBer.ParallelDeflateThreshold = -1;
                    // An empty directory path in the archive puts the .sdf at the root of the zip.
                    ZipBer.AddFile(TeljesFileNev, "");
                    ZipBer.Save(TeljesFileNevZip);
                }
                #endregion

                #region Töröljük a temporális adatbázis file-t
                File.Delete(TeljesFileNev);
                #endregion

                #region Létrehozzuk az adatbáziskapcsolatot újra mert mégvan szükségünk rá..:(
                // The context has to be rebuilt on the success path as well, because it was
                // disposed above and the rest of the program keeps using Adatbazis.DB.DbForintBer.
                Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
                #endregion
            }
            catch (IOException ex1)
            {
                log.Error(ex1);
                GyorsMentesHibaUtan();
                // The low word of the HRESULT is the Win32 code. For example, 0x80070070 & 0xFFFF
                // gives 0x70, which is 112 (ERROR_DISK_FULL), so the user sees the disk-full
                // message.
                long hibakod = Marshal.GetHRForException(ex1) & 0xFFFF;
                if (hibakod == ERROR_HANDLE_DISK_FULL
                  || hibakod == ERROR_DISK_FULL)
                {
                    return "Nincs elég üres hely a lemezen!";
                }
                return "Hiba a mentési folyamat alatt! A mentés nem sikeres!";
            }
            catch (Exception ex)
            {
                log.Error(ex);
                GyorsMentesHibaUtan();
                return "Hiba a mentési folyamat alatt! A mentés nem sikeres!";
            }
            // The empty string is the success signal, and every caller-visible failure is a
            // non-empty message.
            return "";
        }

        /// <summary>
        /// Sikertelen gyors mentés után a program újra megnyitja az adatbázist, és a tömörítetlen másolat nem marad a célmappában
        /// </summary>
        void GyorsMentesHibaUtan()
        {
            // The context is rebuilt whether or not the failure came before or after it was
            // disposed, so the program is left with a usable context either way.
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            // The null check covers a failure that comes before any file name was built, for
            // example when Path.Combine rejects the target folder.
            if (TeljesFileNev != null && File.Exists(TeljesFileNev))
                File.Delete(TeljesFileNev);
        }

        /// <summary>
        /// Builds a partial backup that holds only the selected companies together with the
        /// constant and shared tables. The order matters: the company rows are saved first, then
        /// the full company data, then the ONELLSZAMF references are rewritten to the backup's own
        /// keys.
        /// </summary>
        public string Ment()
        {
            // This flag is true only between the first SaveChanges after the company copy and the
            // final save. Failures in that window return the exception text to the user instead of
            // the generic message.
            bool egyVallalatMentes = false;
            try
            {
                string utotag = "";
                // With exactly one company, its displayed id is added to the name. With several,
                // the name carries only the timestamp.
                if (Vallalatok.Count() == 1)
                    utotag = "_" + Segedeszkoz.VAzonMegjelenitFormara(Vallalatok[0]);
                FileNev = "ForintBer2016_Mentes_" + DateTime.Now.ToString("yyyyMMdd_HHmm") + utotag;
                TeljesFileNev = Path.Combine(CelMappa, FileNev) + ".sdf";
                TeljesFileNevZip = Path.Combine(CelMappa, FileNev) + ".zip";
                Program.foForm.progressBar.Value = 0;
                Program.foForm.progressBar.Visible = true;

                // Visszafejtjük maximumértéknek a beolvasott rekordok számát +18
                IQueryable<JOGVISZONY> jogviszonyok = Adatbazis.DB.DbForintBer.VALLAL.Where(v => Vallalatok.Contains(v.VAzon)).SelectMany(v => v.SZEMELY).SelectMany(s => s.JOGVISZONY);
                // The +18 matches the fixed steps: 3 in Ment before the companies, 12 in
                // KozosTablakMasolasa and 3 after the company copy, plus one per legal
                // relationship in VallalatMasolasa. With 50 relationships the maximum is 68. A
                // WinForms ProgressBar throws if Value goes above Maximum, so this sum has to
                // match the increments.
                Program.foForm.progressBar.Maximum = jogviszonyok.Count() + 18;

                #region Ellenőrzések
                if (!Directory.Exists(CelMappa))
                    Directory.CreateDirectory(CelMappa);
                // The finally block still runs on this early return: it hides the progress bar and
                // deletes any file at the .sdf path.
                if (File.Exists(TeljesFileNevZip))
                {
                    return "A mentési útvonalon már létezik egy " + TeljesFileNevZip + ", távolítsa el vagy válasszon másik útvonalat!";
                }
                #endregion

                #region Backup adatbázis létrehozása
                Program.foForm.progressBar.Value++;
                // The template is copied over any .sdf of the same name, and the backup context is
                // then opened on that copy.
                File.Copy(Path.Combine(Application.StartupPath, "backup.sdf"), TeljesFileNev, true);
                Adatbazis.AdatbazisContextFelepiteseEF(ref BackupDB, TeljesFileNev);
                Program.foForm.progressBar.Value++;
                #endregion

                #region Konstans adatok mentése - csak egyszer kell elvégezni
                // Constant tables are copied once for the whole backup, with no company filter,
                // before any company data.
                KonstansTablakMasolasa();
                Program.foForm.progressBar.Value++;
                #endregion
    
                #region Vállalatfüggetlen adatok
                KozosTablakMasolasa();
                #endregion

                #region Vállalatok lementése (előszőr mindegyiket felülről, hogy ne hivatkozzanak egymásra, és csak utána az alsó mezőket.)
                // First pass: only the company rows are added, for every selected company. They
                // are saved before any dependent data, per the region title.
                foreach (string item in Vallalatok)
                {
                    VallalatMasolasa(item, true);
                }
                BackupDB.SaveChanges();

                // Second pass: the saved company row is found in the backup and all of its data is
                // cloned under it.
                foreach (string item in Vallalatok)
                {
                    VallalatMasolasa(item, false);
                }
                #endregion
                Program.foForm.progressBar.Value++;

                egyVallalatMentes = true;

                // Rendelt számlák ellenőrzés azonosítóinak cseréje a mentésbe
                Program.foForm.progressBar.Value++;
                // The save gives every cloned SZAMFEJT its backup key, which the rewrite below
                // reads through SZAMFDict.
                BackupDB.SaveChanges();

                // ONELLSZAMF still holds the source id after cloning. For example, a source value
                // of 42 whose clone got key 3 in the backup becomes 3.
                foreach (SZAMFEJT s in BackupDB.SZAMFEJT.Where(o => o.ONELLSZAMF != null))
                {
                    if (SZAMFDict.ContainsKey(s.ONELLSZAMF ?? 0))
                    {
                        s.ONELLSZAMF = SZAMFDict[s.ONELLSZAMF ?? 0].SZAMFAZON;
                    }
                    else
                    {
                        // An id missing from the map is logged and left unchanged, and the loop
                        // goes on.
                        log.Error("Mentes - nem talalt onellenorzes azonosito:" + s.ONELLSZAMF.ToString());
                    }
                }
                Program.foForm.progressBar.Value++;

                BackupDB.SaveChanges();
                egyVallalatMentes = false;

                #region Bezárjuk az adatbázis kapcsolatot - ha nem tesszük meg most, akkor nem lesz másolható
                // The backup file has to be closed before it can be zipped. Setting the field to
                // null keeps the finally block from disposing it again.
                if (BackupDB.Connection.State == System.Data.ConnectionState.Open)
                    BackupDB.Connection.Close();
                BackupDB.Connection.Dispose();
                BackupDB.Dispose();
                BackupDB = null;
                #endregion

                #region Mentjük az adatbázist
                // Unlike GyorsMentes, this leaves the zip library's default parallel deflate
                // setting.
                using (ZipFile ZipBer = new ZipFile())
                {
                    ZipBer.AddFile(TeljesFileNev, "");
                    ZipBer.Save(TeljesFileNevZip);
                }
                #endregion

                #region Töröljük a temporális adatbázis file-t
                File.Delete(TeljesFileNev);
                #endregion

            }
            catch (IOException ex1)
            {
                log.Error(ex1);
                long hibakod = Marshal.GetHRForException(ex1) & 0xFFFF;
                if (hibakod == ERROR_HANDLE_DISK_FULL
                  || hibakod == ERROR_DISK_FULL)
                {
                    return "Nincs elég üres hely a lemezen!";
                }
                return "Hiba a mentési folyamat alatt! A mentés nem sikeres!";
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // In the post-copy window the user sees the exception message and any inner
                // exception message. Earlier failures get only the generic text.
                if (egyVallalatMentes)
                    return "Hiba a mentési folyamat alatt! \n(" + ex.Message + "," + (ex.InnerException != null ? ex.InnerException.Message : "") + ")";
                return "Hiba a mentési folyamat alatt! A mentés nem sikeres!";
            }
            finally
            {
                try
                {
                    // Releases the backup context when an exception left it open, so that the .sdf
                    // copy below can be deleted.
                    if (BackupDB != null)
                    {
                        if (BackupDB.Connection.State == System.Data.ConnectionState.Open)
                            BackupDB.Connection.Close();
                        BackupDB.Connection.Dispose();
                        BackupDB.Dispose();
                    }
                    if (TeljesFileNev != null && File.Exists(TeljesFileNev))
                    {
                        File.Delete(TeljesFileNev);
                    }
                }
                catch (Exception ex2)
                {
                    log.Error(ex2);
                }
                Program.foForm.progressBar.Visible = false;
            }
            return "";
        }

        // Konstans adatok mentése
        private void KonstansTablakMasolasa()
        {
            // Every row of each reference table is copied through SorMasolasa. None of these
            // tables is filtered by company.
            foreach (FEOR tabla in Adatbazis.DB.DbForintBer.FEOR)
            {
                SorMasolasa(tabla);
            }
            foreach (FEOR93 tabla in Adatbazis.DB.DbForintBer.FEOR93)
            {
                SorMasolasa(tabla);
            }
            foreach (IRSZAM tabla in Adatbazis.DB.DbForintBer.IRSZAM)
            {
                SorMasolasa(tabla);
            }
            foreach (JOGCIM tabla in Adatbazis.DB.DbForintBer.JOGCIM)
            {
                SorMasolasa(tabla);
            }
            foreach (KilepoAdatlap tabla in Adatbazis.DB.DbForintBer.KilepoAdatlap)
            {
                SorMasolasa(tabla);
            }
            foreach (KontirElem tabla in Adatbazis.DB.DbForintBer.KontirElem)
            {
                SorMasolasa(tabla);
            }
            foreach (KorkJogMunk tabla in Adatbazis.DB.DbForintBer.KorkJogMunk)
            {
                SorMasolasa(tabla);
            }
            foreach (KOZTERULET tabla in Adatbazis.DB.DbForintBer.KOZTERULET)
            {
                SorMasolasa(tabla);
            }
            foreach (MEP tabla in Adatbazis.DB.DbForintBer.MEP)
            {
                SorMasolasa(tabla);
            }
            foreach (NYENYI tabla in Adatbazis.DB.DbForintBer.NYENYI)
            {
                SorMasolasa(tabla);
            }
            foreach (Nyilatkozatok tabla in Adatbazis.DB.DbForintBer.Nyilatkozatok)
            {
                SorMasolasa(tabla);
            }
            foreach (Nyomtatvany tabla in Adatbazis.DB.DbForintBer.Nyomtatvany)
            {
                SorMasolasa(tabla);
            }
            foreach (ORSZAG tabla in Adatbazis.DB.DbForintBer.ORSZAG)
            {
                SorMasolasa(tabla);
            }
            foreach (TAVOK tabla in Adatbazis.DB.DbForintBer.TAVOK)
            {
                SorMasolasa(tabla);
            }
            foreach (VERZIO tabla in Adatbazis.DB.DbForintBer.VERZIO)
            {
                SorMasolasa(tabla);
            }
            foreach (SzamfejtModosithatoMezo tabla in Adatbazis.DB.DbForintBer.SzamfejtModosithatoMezo)
            {
                SorMasolasa(tabla);
            }
            foreach (ParamRiportMezoTipus tabla in Adatbazis.DB.DbForintBer.ParamRiportMezoTipus)
            {
                SorMasolasa(tabla);
            }
        }

        /// <summary>
        /// Copies users together with their company links, then the shared tables. It adds one
        /// progress step per table group, 12 in all, which is part of the +18 in Ment.
        /// </summary>
        private void KozosTablakMasolasa()
        {
            foreach (Felhasznalo tabla in Adatbazis.DB.DbForintBer.Felhasznalo)
            {
                // Users are cloned directly rather than through SorMasolasa, and each
                // FelhasznaloCege child is cloned into the new user's collection.
                Felhasznalo uj = (Felhasznalo)tabla.Clone();
                BackupDB.AddToFelhasznalo(uj);
                foreach (FelhasznaloCege item in tabla.FelhasznaloCege)
                {
                    uj.FelhasznaloCege.Add((FelhasznaloCege)item.Clone());
                }
            }
            foreach (Atutalas tabla in Adatbazis.DB.DbForintBer.Atutalas)
            {
                SorMasolasa(tabla);
            }
            Program.foForm.progressBar.Value++;

            foreach (EUROArfolyam tabla in Adatbazis.DB.DbForintBer.EUROArfolyam)
            {
                SorMasolasa(tabla);
            }
            Program.foForm.progressBar.Value++;

            foreach (Biztosito tabla in Adatbazis.DB.DbForintBer.Biztosito)
            {
                SorMasolasa(tabla);
            }
            Program.foForm.progressBar.Value++;

            // Rows with no company, or with one of the selected companies, are kept. Rows of other
            // companies are left out of the backup.
            foreach (EGYEBJUT tabla in Adatbazis.DB.DbForintBer.EGYEBJUT)
            {
                if (tabla.VALLAL == null ||  Vallalatok.Contains(tabla.VALLAL.VAzon))
                {
                    SorMasolasa(tabla);
                }
            }
            Program.foForm.progressBar.Value++;

            foreach (Levonas tabla in Adatbazis.DB.DbForintBer.Levonas)
            {
                if (tabla.VALLAL == null || Vallalatok.Contains(tabla.VALLAL.VAzon))
                {
                    SorMasolasa(tabla);
                }
            }
            Program.foForm.progressBar.Value++;

            foreach (NemRend tabla in Adatbazis.DB.DbForintBer.NemRend)
            {
                if (tabla.VALLAL == null || Vallalatok.Contains(tabla.VALLAL.VAzon))
                {
                    SorMasolasa(tabla);
                }
            }
            Program.foForm.progressBar.Value++;

            foreach (POTLEK tabla in Adatbazis.DB.DbForintBer.POTLEK)
            {
                if (tabla.VALLAL == null || Vallalatok.Contains(tabla.VALLAL.VAzon))
                {
                    SorMasolasa(tabla);
                }
            }
            Program.foForm.progressBar.Value++;

            foreach (TBELLATAS tabla in Adatbazis.DB.DbForintBer.TBELLATAS)
            {
                SorMasolasa(tabla);
            }
            Program.foForm.progressBar.Value++;

            foreach (ParamRiport tabla in Adatbazis.DB.DbForintBer.ParamRiport)
            {
                SorMasolasa(tabla);
            }
            Program.foForm.progressBar.Value++;
            foreach (ParamRiportMezo tabla in Adatbazis.DB.DbForintBer.ParamRiportMezo)
            {
                SorMasolasa(tabla);
            }
            Program.foForm.progressBar.Value++;
            foreach (EgyediListak tabla in Adatbazis.DB.DbForintBer.EgyediListak)
            {
                SorMasolasa(tabla);
            }
            Program.foForm.progressBar.Value++;
            foreach (KozosParameter tabla in Adatbazis.DB.DbForintBer.KozosParameter)
            {
                SorMasolasa(tabla);
            }
            Program.foForm.progressBar.Value++;
        }

        /// <summary>
        /// With csakVallalat true, only the company row is added if it is missing. With false, all
        /// of the company's data is cloned under the saved company row. The ELTARTAZ values of
        /// JOGTBELL are rewritten at the end, after a save.
        /// </summary>
        private void VallalatMasolasa(string VAzon, bool csakVallalat)
        {
            if (!csakVallalat)
                log.Info(string.Format("Mentés({0})" ,VAzon));
            // A VAzon with no matching company leaves vallalat null, and the Clone call below then
            // throws, which ends the backup with the generic message.
            VALLAL vallalat = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == VAzon);

            #region Cég

            // In the second pass this lookup finds the row saved after the first pass, so the
            // company is not added twice.
            VALLAL backupVallalat = BackupDB.VALLAL.FirstOrDefault(v => v.VAzon == VAzon);
            if (backupVallalat == null)
            {
                // Csak egyszer kell lefuttatni
                backupVallalat = (VALLAL)vallalat.Clone();
                Clonehelper.ClearEntityReference(backupVallalat, true);
                BackupDB.AddToVALLAL(backupVallalat);
            }

            #endregion

            // The first pass stops here, before any child rows are cloned.
            if (csakVallalat) return;

            #region Cégadatok

            foreach (KTGHELY ktghely in vallalat.KTGHELY)
            {
                backupVallalat.KTGHELY.Add((KTGHELY)ktghely.Clone());
            }

            foreach (BANKSZAM banks in vallalat.BANKSZAM)
            {
                backupVallalat.BANKSZAM.Add((BANKSZAM)banks.Clone());
            }
            foreach (BerstatisztikaBellaitas tabla in vallalat.BerstatisztikaBellaitas)
            {
                backupVallalat.BerstatisztikaBellaitas.Add((BerstatisztikaBellaitas)tabla.Clone());
            }
            foreach (CegAutoAdo tabla in vallalat.CegAutoAdo)
            {
                backupVallalat.CegAutoAdo.Add((CegAutoAdo)tabla.Clone());
            }
            foreach (NAPTAR tabla in vallalat.NAPTAR)
            {
                backupVallalat.NAPTAR.Add((NAPTAR)tabla.Clone());
            }
            foreach (NyomtatvanyKerekites tabla in vallalat.NyomtatvanyKerekites)
            {
                backupVallalat.NyomtatvanyKerekites.Add((NyomtatvanyKerekites)tabla.Clone());
            }
            foreach (OLMImportBeallitas tabla in vallalat.OLMImportBeallitas)
            {
                backupVallalat.OLMImportBeallitas.Add((OLMImportBeallitas)tabla.Clone());
            }
            foreach (OnellenorzesAdatlapAdat tabla in vallalat.OnellenorzesAdatlapAdat)
            {
                backupVallalat.OnellenorzesAdatlapAdat.Add((OnellenorzesAdatlapAdat)tabla.Clone());
            }
            foreach (KontirElemAdat tabla in vallalat.KontirElemAdat)
            {
                KontirElemAdat ke = (KontirElemAdat)tabla.Clone();
                backupVallalat.KontirElemAdat.Add(ke);
                foreach (KontirElemAdatErtek kea in tabla.KontirElemAdatErtek)
                {
                    ke.KontirElemAdatErtek.Add((KontirElemAdatErtek)kea.Clone());
                }
            }

            #endregion

            // Maps each source dependant id to its clone, so that JOGTBELL.ELTARTAZ can be
            // rewritten once the clones have backup keys.
            Dictionary<int, ELTARTOTT> eltartazDict = new Dictionary<int, ELTARTOTT>();

            #region Szemelyek
            foreach (SZEMELY szemely in vallalat.SZEMELY)
            {
                SZEMELY ujSzemely = (SZEMELY)szemely.Clone();
                backupVallalat.SZEMELY.Add(ujSzemely);

                #region Új kapcsolatok

                foreach (ELTARTOTT eltartott in szemely.ELTARTOTT)
                {
                    ELTARTOTT uj = (ELTARTOTT)eltartott.Clone();
                    ujSzemely.ELTARTOTT.Add(uj);
                    // Add throws on a repeated source id, and that ends the backup with the
                    // generic message.
                    eltartazDict.Add(eltartott.ELTARTAZ, uj);
                }

                foreach (EMLEKEZ emlekez in szemely.EMLEKEZ)
                {
                    ujSzemely.EMLEKEZ.Add((EMLEKEZ)emlekez.Clone());
                }

                foreach (Vegzettseg tanulm in szemely.Vegzettseg)
                {
                    ujSzemely.Vegzettseg.Add((Vegzettseg)tanulm.Clone());
                }

                foreach (Csatolmany cs in szemely.Csatolmany)
                {
                    ujSzemely.Csatolmany.Add((Csatolmany)cs.Clone());
                }

                foreach (SzemelySZJAAdat tabla in szemely.SzemelySZJAAdat)
                {
                    ujSzemely.SzemelySZJAAdat.Add((SzemelySZJAAdat)tabla.Clone());
                }

                foreach (SZJAAdatlapAdat tabla in szemely.SZJAAdatlapAdat)
                {
                    ujSzemely.SZJAAdatlapAdat.Add((SZJAAdatlapAdat)tabla.Clone());
                }

                #endregion

                #region Jogviszonyok
                foreach (JOGVISZONY item in szemely.JOGVISZONY)
                {
                    // One progress step per legal relationship, matching the count in Ment's
                    // maximum.
                    Program.foForm.progressBar.Value++;
                    // Lets the window repaint the progress bar during a long copy.
                    Application.DoEvents();
                    JOGVISZONY uj = (JOGVISZONY)item.Clone();
                    ujSzemely.JOGVISZONY.Add(uj);

                    #region Több kapcsolatok

                    foreach (EGBiztJarulekElozoEv tabla in item.EGBiztJarulekElozoEv)
                    {
                        uj.EGBiztJarulekElozoEv.Add((EGBiztJarulekElozoEv)tabla.Clone());
                    }

                    foreach (ElozoEvNemRend tabla in item.ElozoEvNemRend)
                    {
                        uj.ElozoEvNemRend.Add((ElozoEvNemRend)tabla.Clone());
                    }

                    foreach (EHAVIBER tabla in item.EHAVIBER)
                    {
                        uj.EHAVIBER.Add((EHAVIBER)tabla.Clone());
                    }

                    foreach (EMUNKAIDO tabla in item.EMUNKAIDO)
                    {
                        uj.EMUNKAIDO.Add((EMUNKAIDO)tabla.Clone());
                    }

                    foreach (EMUNKAKOR tabla in item.EMUNKAKOR)
                    {
                        uj.EMUNKAKOR.Add((EMUNKAKOR)tabla.Clone());
                    }

                    foreach (JOGEJUT tabla in item.JOGEJUT)
                    {
                        uj.JOGEJUT.Add((JOGEJUT)tabla.Clone());
                    }

                    foreach (JOGLEVON tabla in item.JOGLEVON)
                    {
                        uj.JOGLEVON.Add((JOGLEVON)tabla.Clone());
                    }

                    foreach (JOGPOTLEK tabla in item.JOGPOTLEK)
                    {
                        uj.JOGPOTLEK.Add((JOGPOTLEK)tabla.Clone());
                    }

                    foreach (JOGTBELL tabla in item.JOGTBELL)
                    {
                        uj.JOGTBELL.Add((JOGTBELL)tabla.Clone());
                    }

                    foreach (KilepoAdatlapAdat tabla in item.KilepoAdatlapAdat)
                    {
                        uj.KilepoAdatlapAdat.Add((KilepoAdatlapAdat)tabla.Clone());
                    }

                    foreach (MunkPJarulekNegyedevek tabla in item.MunkPJarulekNegyedevek)
                    {
                        uj.MunkPJarulekNegyedevek.Add((MunkPJarulekNegyedevek)tabla.Clone());
                    }

                    // Nem szabad ellenőrizni, hogy üres szemlyának a tartottjait, mert később még hozzáadásra kerülhetnek tartottak
                    foreach (JOGEltartott tabla in item.JOGEltartott)
                    {
                        // A JOGEltartott row is copied only when its dependant belongs to the
                        // same person. One that does not is logged and skipped, and the loop goes
                        // on with the remaining rows for this legal relationship.
                        if (szemely.ELTARTOTT.Select(e => e.ELTARTAZ).Contains(tabla.ELTARTAZ))
                        {
                            uj.JOGEltartott.Add((JOGEltartott)tabla.Clone());
                        }
                        else
                        {
                            log.Error(string.Format("NOJOGELT {0}({1})/{2} - {3}", VAzon, tabla.ELTARTOTT.SZEMELY.VAzon, Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani), tabla.ELTARTAZ));
                            continue;
                        }
                    }

                    foreach (JOGEltartottKedvezmeny tabla in item.JOGEltartottKedvezmeny)
                    {
                        uj.JOGEltartottKedvezmeny.Add((JOGEltartottKedvezmeny)tabla.Clone());
                    }

                    foreach (TavolletAdatok tabla in item.TavolletAdatok)
                    {
                        uj.TavolletAdatok.Add((TavolletAdatok)tabla.Clone());
                    }

                    foreach (ElozoTavollet tabla in item.ElozoTavollet)
                    {
                        uj.ElozoTavollet.Add((ElozoTavollet)tabla.Clone());
                    }
                    foreach (HuzamosTavollet tabla in item.HuzamosTavollet)
                    {
                        uj.HuzamosTavollet.Add((HuzamosTavollet)tabla.Clone());
                    }
                    
                    #endregion

                    #region Ellső kapcsolatok

                    // Payroll rows are cloned under the new relationship. Each one is recorded in
                    // SZAMFDict, so that ONELLSZAMF references can be rewritten after saving.
                    foreach (SZAMFEJT tabla in item.SZAMFEJT)
                    {
                        SZAMFEJT uszf = (SZAMFEJT)tabla.Clone();
                        uj.SZAMFEJT.Add(uszf);
                        SZAMFDict.Add(tabla.SZAMFAZON, uszf);

                        if (tabla.NORA != null)
                        {
                            NORA nora = (NORA)tabla.NORA.Clone();
                            // The clone's SZAMFAZON is only set when the backup is saved; the
                            // reference carries that key into the NORA row then.
                            nora.SZAMFEJT = uszf;
                            // NORA is a single reference rather than a collection, so its clone is
                            // added to the context directly and linked through the navigation
                            // property.
                            BackupDB.AddToNORA(nora);
                        }

                        #region 2. szintű kapcsolatok

                        // Second-level child rows of each payroll row are cloned into the matching
                        // collections of the clone.
                        foreach (SZBERPOT item2 in tabla.SZBERPOT)
                        {
                            uszf.SZBERPOT.Add((SZBERPOT)item2.Clone());
                        }
                        foreach (SZEJUT item2 in tabla.SZEJUT)
                        {
                            uszf.SZEJUT.Add((SZEJUT)item2.Clone());
                        }
                        foreach (SZLEVON item2 in tabla.SZLEVON)
                        {
                            uszf.SZLEVON.Add((SZLEVON)item2.Clone());
                        }
                        foreach (SZNEMREND item2 in tabla.SZNEMREND)
                        {
                            uszf.SZNEMREND.Add((SZNEMREND)item2.Clone());
                        }
                        foreach (SZTAVOL item2 in tabla.SZTAVOL)
                        {
                            uszf.SZTAVOL.Add((SZTAVOL)item2.Clone());
                        }
                        foreach (SZTBEL item2 in tabla.SZTBEL)
                        {
                            uszf.SZTBEL.Add((SZTBEL)item2.Clone());
                        }
                        foreach (SzamfejtFelosztas item2 in tabla.SzamfejtFelosztas)
                        {
                            uszf.SzamfejtFelosztas.Add((SzamfejtFelosztas)item2.Clone());
                        }
                        foreach (TeljBerFelosztas item2 in tabla.TeljBerFelosztas)
                        {
                            uszf.TeljBerFelosztas.Add((TeljBerFelosztas)item2.Clone());
                        }
                        foreach (SzamfejtModositottAdat item2 in tabla.SzamfejtModositottAdat)
                        {
                            uszf.SzamfejtModositottAdat.Add((SzamfejtModositottAdat)item2.Clone());
                        }
                        #endregion

                    }
                    #endregion
                }
                #endregion

            }
            #endregion
            // The save gives the cloned dependants their backup keys, which the rewrite below
            // reads.
            BackupDB.SaveChanges();

            #region JogTBell Eltartazonosítók áírása
            // Walks the cloned relationships of this company only.
            foreach (JOGTBELL item in backupVallalat.SZEMELY.SelectMany(j => j.JOGVISZONY).SelectMany(t => t.JOGTBELL))
            {

                // A value of 17 whose clone was saved with key 5 becomes 5. A null stays null, and
                // an id with no entry in eltartazDict throws KeyNotFoundException. The new value
                // is stored by the next SaveChanges, in Ment or in the next company's call.
                item.ELTARTAZ = item.ELTARTAZ != null ? eltartazDict[(int)item.ELTARTAZ].ELTARTAZ : (int?)null;
            }
            #endregion
        }

        /// <summary>
        /// Copies one row into the backup: it loads the row's children, clones it, clears the
        /// clone's references, detaches the source from the live context and adds the clone under
        /// the source row's entity set name.
        /// </summary>
        private void SorMasolasa(EntityObject sor)
        {
            Clonehelper.LoadAllChild(sor);
            EntityObject ujTabla = sor.Clone();
            Clonehelper.ClearEntityReference(ujTabla, true);
            // The source is detached only after the clone has been made and its references
            // cleared.
            Adatbazis.DB.DbForintBer.Detach(sor);
            BackupDB.AddObject(sor.EntityKey.EntitySetName, ujTabla);
        }
    }
}
