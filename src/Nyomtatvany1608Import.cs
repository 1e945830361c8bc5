/*
 * Imports a 1608 tax return from an XML file. Megnyit deserializes the file and selects the sheet
 * identified as 1608A. AdozoLista lists the persons found on the 1608M sheets. Atvesz turns the A
 * sheet into a new VALLAL and each chosen M sheet into a SZEMELY with its JOGVISZONY, ELTARTOTT
 * and monthly allowance rows. The inherited field readers are called right after
 * AktualisNyomtatvany is pointed at a sheet, so that pointer is the state linking the steps.
 * Megnyit must succeed before the other public methods have sheets to work on, and hibaLista is
 * cleared at the start of each Atvesz while Hibauzenet records points the user should check.
 */
using Ber.Konstans;
using ClassExtensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Ber
{
	internal class Nyomtatvany1608Import : NyomtatvanyImportAlap
	{
		/// <summary>
		/// The company built by the current Atvesz call. AtveszVallalat replaces it, AtveszSzemely
		/// adds persons to it and AtveszJogviszony may change its TBKIFHELY, so it is only
		/// meaningful after AtveszVallalat has run.
		/// </summary>
		private VALLAL vallalat;

		/// <summary>
		/// Starts with an empty container so Nyomtatvanyok is not null before Megnyit loads the
		/// file. FileNev is only read when Megnyit opens it.
		/// </summary>
		public Nyomtatvany1608Import(string fileNev)
		{
			Nyomtatvanyok = new nyomtatvanyok();
			FileNev = fileNev;
		}

		/// <summary>
		/// One static logger for the class, named after its declaring type.
		/// </summary>
		static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Returns true with the A sheet's taxpayer name, and its tax number and tax ID joined by a
		/// space. Any failure, from a missing file or bad XML to a file without an A sheet, is
		/// logged and shown to the user; both outputs then become empty and false is returned.
		/// </summary>
		public override bool Megnyit(out string CegNev, out string Azonosito)
		{
			try
			{
				XmlSerializer documentSerializer = new XmlSerializer(typeof(nyomtatvanyok));
				using(var stream = new FileStream(FileNev, FileMode.Open))
				{
					// A null result is turned into an exception below, so it takes the same catch
					// path as every other failure.
					Nyomtatvanyok = documentSerializer.Deserialize(stream) as nyomtatvanyok;
				}
				if(Nyomtatvanyok == null)
				{
					throw new Exception("Nem nyitható meg az állomány!");
				}

				// Throws when there is no 1608A sheet, so the name and IDs below are always read
				// from the A sheet.
				KijelolAsNyomtatvany();

				CegNev = AktualisNyomtatvany.nyomtatvanyinformacio.adozo.nev;
				Azonosito = AktualisNyomtatvany.nyomtatvanyinformacio.adozo.adoszam + " " + AktualisNyomtatvany.nyomtatvanyinformacio.adozo.adoazonosito;
			}
			catch(Exception exc)
			{
				log.Error("Hiba a 08as import közben", exc);
				// The inner exception message is appended because XmlSerializer puts the position
				// of the error in its outer message and the actual cause in the inner one.
				MsgBox.Show($"Hiba a nyomtatvány betöltése közben!: {exc.Message}({(exc.InnerException != null ? exc.InnerException.Message : "")})", "Hiba", MsgButtons.OK, MsgBoxIcon.Error);
				CegNev = Azonosito = "";
				return false;
			}

			return true;
		}

		/// <summary>
		/// Points AktualisNyomtatvany at the first sheet identified as 1608A, so the caller's
		/// following field reads come from that sheet. Throws when no such sheet exists.
		/// </summary>
		private void KijelolAsNyomtatvany()
		{
			AktualisNyomtatvany = Nyomtatvanyok.nyomtatvany.FirstOrDefault(n => n.nyomtatvanyinformacio.nyomtatvanyazonosito == "1608A");
			if(AktualisNyomtatvany == null)
			{
				throw new Exception("Az állomány nem tartalmaz A-s lapot!");
			}
		}

		/// <summary>
		/// Builds one Adozo per 1608M sheet in file order, so a person on several sheets appears
		/// more than once. The name is family and given name joined by a space, and the birth date
		/// is converted and reformatted as text. AktualisNyomtatvany is left on the last M sheet;
		/// Atvesz moves it back itself.
		/// </summary>
		public override List<Adozo> AdozoLista()
		{
			var adozoLista = new List<Adozo>();
			var nyomtatvanyok = Nyomtatvanyok.nyomtatvany.Where(n => n.nyomtatvanyinformacio.nyomtatvanyazonosito == "1608M");
			foreach(nyomtatvany nyu in nyomtatvanyok)
			{
				// Every field read in this iteration comes from this sheet.
				AktualisNyomtatvany = nyu;
				var adozo = new Adozo();
				adozo.Nev = StringErtek("csaladi_vnev") + " " + StringErtek("csaladi_knev");
				adozo.Adoazonosito = StringErtek("szemely_adoazon_jel");
				adozo.TAJ = StringErtek("tajszam");
				adozo.SzuletesiIdo = KonvertalDatum(StringErtek("szuletesi_ido")).toStringSpecHu();
				adozoLista.Add(adozo);
			}
			return adozoLista;
		}

		/// <summary>
		/// Builds the company from the A sheet, then takes each M sheet whose tax ID is in
		/// szemelyek, with VAzon as the new company's key. Exceptions, such as a missing A sheet,
		/// are not caught here. The returned VALLAL has already been passed to AddToVALLAL.
		/// </summary>
		public override VALLAL Atvesz(List<string> szemelyek, string VAzon)
		{
			// Clearing first keeps the warnings of an earlier import out of this one.
			hibaLista.Clear();
			// Must run before the loop, because it creates vallalat, which the duplicate check and
			// AtveszSzemely both use.
			AtveszVallalat(VAzon);
			var nyomtatvanyok = Nyomtatvanyok.nyomtatvany.Where(n => n.nyomtatvanyinformacio.nyomtatvanyazonosito == "1608M");

			// The bar is shown only while persons are taken and is hidden again before the company
			// is returned.
			Program.foForm.progressBar.Value = 0;
			Program.foForm.progressBar.Visible = true;
			// The bar maximum is the number of chosen persons; a tax number appearing on more
			// sheets is taken from its first sheet only.
			Program.foForm.progressBar.Maximum = szemelyek.Count();

			foreach(nyomtatvany nyu in nyomtatvanyok)
			{
				AktualisNyomtatvany = nyu;
				string adoazon = StringErtek("szemely_adoazon_jel");
				// Persons are matched by tax ID, so unselected sheets, and the further sheets of a
				// person already taken, are skipped without progress.
				if(szemelyek.Contains(adoazon) && !vallalat.SZEMELY.Any(sz => sz.ADOAZON == adoazon))
				{
					// Adds the person and all of its relations to vallalat, so the Any check above
					// sees it on later sheets with the same tax ID.
					AtveszSzemely();
					Program.foForm.progressBar.Value++;
				}
			}

			Program.foForm.progressBar.Visible = false;
			return vallalat;
		}

		/// <summary>
		/// Creates a new VALLAL from the A sheet's fields and fills the remaining columns with
		/// fixed defaults. It passes the company to AddToVALLAL and then has the example company's
		/// NAPTAR and KontirElemAdat rows cloned for the new VAzon.
		/// </summary>
		private void AtveszVallalat(string VAzon)
		{
			vallalat = new VALLAL();
			// Points the readers back at the A sheet, because AdozoLista or an earlier Atvesz may
			// have left them on an M sheet.
			KijelolAsNyomtatvany();

			vallalat.VAzon = VAzon;
			vallalat.VNEV = StringErtek("vallalat_nev");
			// Without a company name, the individual's name is used: an optional title plus a
			// space, then family and given name. For example, title T with names V and K gives "T
			// V K"; no title gives "V K".
			if(vallalat.VNEV == "")
			{
				vallalat.VNEV =
					(StringErtek("egyv_csaladi_titulus") != "" ? StringErtek("egyv_csaladi_titulus") + " " : "") +
					StringErtek("egyv_csaladi_vnev") + " " +
					StringErtek("egyv_csaladi_knev");
			}
			// An empty adoazonosito_jel gives Tarsas1 and any value gives Egyeni2. Likewise an
			// empty kiva selects TAO1 and any value KIVA5, each parsed from its string constant to
			// int.
			vallalat.VTIPUS = StringErtek("adoazonosito_jel") == "" ? Allando.VallalkozasTipusa.Tarsas1 : Allando.VallalkozasTipusa.Egyeni2;
			vallalat.MEP = "01";
			vallalat.AdofizetesModja = StringErtek("kiva") == "" ? int.Parse(Allando.AdofizetesModja.TAO1) : int.Parse(Allando.AdofizetesModja.KIVA5);
			vallalat.VKEPV = "";

			vallalat.IRSZAM = StringErtek("szekhely_iranyitoszam");
			vallalat.HELYSEG = StringErtek("szekhely_varos");
			vallalat.UTCA = StringErtek("szekhely_kozter_nev");
			vallalat.KOZTER = StringErtek("szekhely_kozter_jelleg");
			vallalat.HAZSZAM = StringErtek("szekhely_hazszam");
			vallalat.EPULET = StringErtek("szekhely_epulet");
			vallalat.LEPCSO = StringErtek("szekhely_lepcsohaz");
			vallalat.EMELET = StringErtek("szekhely_emelet");
			vallalat.AJTO = StringErtek("szekhely_ajto");
			// A mailing address counts as present exactly when its postal code is filled.
			vallalat.VANLEVCIM = StringErtek("levelezesi_iranyitoszam") != "";
			vallalat.LIRSZAM = StringErtek("levelezesi_iranyitoszam");
			vallalat.LHELYSEG = StringErtek("levelezesi_varos");
			vallalat.LUTCA = StringErtek("levelezesi_kozter_nev");
			vallalat.LKOZTER = StringErtek("levelezesi_kozter_jelleg");
			vallalat.LHAZSZAM = StringErtek("levelezesi_hazszam");
			vallalat.LEPULET = StringErtek("levelezesi_epulet");
			vallalat.LLEPCSO = StringErtek("levelezesi_lepcsohaz");
			vallalat.LEMELET = StringErtek("levelezesi_emelet");
			vallalat.LAJTO = StringErtek("levelezesi_ajto");
			vallalat.ADOSZAM = StringErtek("adoszam");
			vallalat.TBTORZSSZ = "";
			vallalat.KSHSZAM = "";
			vallalat.TELEFON = StringErtek("ugyintezo_telefonszama");
			vallalat.UGYINT = StringErtek("ugyintezo_neve");
			// Starting value only. AtveszJogviszony sets it again for each relation whose
			// character is of the employee type.
			vallalat.TBKIFHELY = Allando.TBKifizetoHely.NemN;
			vallalat.KELLKTG = "1";
			vallalat.TBFOLYO = "";
			vallalat.BETSZABSZ = 70;
			vallalat.ALAKUL = null;
			vallalat.NAPTARKUL = 1;
			vallalat.MAXTORA = 250;
			vallalat.EBNYILV = "";
			vallalat.FELVEG = "";
			vallalat.FELSZKOD = null;
			vallalat.CEGVEGE = null;
			vallalat.EMAIL = "";
			vallalat.MJNEV = "";
			vallalat.MJBEOSZT = "";
			vallalat.LEZARTHO = null;
			vallalat.TBj56ATipus = "";
			vallalat.TBj56AAzonosito = "";
			vallalat.TBj56AAllam = "";
			// A countersigner counts as present whenever its name is filled.
			vallalat.VanBevEllenjegyz = StringErtek("ellenjegyzo_neve") != "";
			vallalat.BevEllenjegyzNev = StringErtek("ellenjegyzo_neve");
			vallalat.BevEllenjegyzAdoszm = StringErtek("ellenjegyzo_adoazonosito");
			vallalat.BevEllenjegyzIgszam = StringErtek("ellenjegyzo_igazolvany");


			vallalat.SzakkepzesiAlapAranya = 1;
			if(StringErtek("nem_főtevékenység") == "I")
			{
				vallalat.NemFotevGyakorlatiKepz = true;
			}
			else if(StringErtek("nem_főtevékenység") == "N")
			{
				vallalat.NemFotevGyakorlatiKepz = false;
			}

			if(StringErtek("középvállalkozás") == "I")
			{
				vallalat.KKVnakMinosul = true;
			}
			else if(StringErtek("középvállalkozás") == "N")
			{
				vallalat.KKVnakMinosul = false;
			}

			if(StringErtek("nonprofit_társ") == "I")
			{
				vallalat.NonprofitTars = true;
			}
			else if(StringErtek("nonprofit_társ") == "N")
			{
				vallalat.NonprofitTars = false;
			}

			// Default code, replaced only when the file holds a non-empty value.
			vallalat.SzakkepHjVisszFeltKod = Allando.SzakkephjVisszaigenyFeltKod.Egyiksem0;
			if(StringErtek("visszaig_jogkód").NotNullOrEmpty())
			{
				vallalat.SzakkepHjVisszFeltKod = StringErtek("visszaig_jogkód");
			}

			vallalat.MODDATE = DateTime.Now;
			vallalat.MODNEV = Globalis.Felhasznalo.Nev;
			// After AddToVALLAL, the example company's NAPTAR and KontirElemAdat rows go to
			// SorokKlonozasa with the new key and the key column's name, which is spelled VAzon in
			// one table and Vazon in the other.
			Adatbazis.DB.DbForintBer.AddToVALLAL(vallalat);
			Adatbazis.DB.SorokKlonozasa(Adatbazis.DB.DbForintBer.NAPTAR.Where(t => t.VAzon == Adatbazis.DB.PeldaCegVAzon), vallalat.VAzon, "VAzon");
			Adatbazis.DB.SorokKlonozasa(Adatbazis.DB.DbForintBer.KontirElemAdat.Where(t => t.Vazon == Adatbazis.DB.PeldaCegVAzon), vallalat.VAzon, "Vazon");
		}

		/// <summary>
		/// Builds a SZEMELY from the current M sheet. Identity and birth data come from the file,
		/// while addresses and most other personal data start blank. The person is then added to
		/// vallalat, and its relations are read last.
		/// </summary>
		private void AtveszSzemely()
		{
			var szemely = new SZEMELY();
			szemely.VEZNEV = StringErtek("csaladi_vnev");
			szemely.UTONEV = StringErtek("csaladi_knev");
			szemely.TITULUS = StringErtek("csaladi_titulus");
			szemely.TAJ = StringErtek("tajszam");
			szemely.EVEZNEV = StringErtek("elozo_vnev");
			szemely.EUTONEV = StringErtek("elozo_knev");
			szemely.ETITULUS = StringErtek("elozo_titulus");
			szemely.NEVVALTDATUM = null;
			szemely.ADOAZON = StringErtek("szemely_adoazon_jel");
			szemely.LVEZNEV = StringErtek("szuletesi_vnev");
			szemely.LUTONEV = StringErtek("szuletesi_knev");
			szemely.AVEZNEV = StringErtek("anyja_szuletesi_vnev");
			szemely.AUTONEV = StringErtek("anyja_szuletesi_knev");
			szemely.SZULHELY = StringErtek("szuletesi_hely");
			szemely.SZULIDO = DatumErtek("szuletesi_ido");
			// Gender is true only for the value 1; any other or empty value gives false.
			szemely.NEME = StringErtek("neme") == "1";

			szemely.IRSZAM = "";
			szemely.HELYSEG = "";
			szemely.KOZTNEV = "";
			// Addresses are not read from the sheet; only the public-area type gets utca as its
			// default.
			szemely.KOZTER = "utca";
			szemely.HAZSZAM = "";
			szemely.EPULET = "";
			szemely.LEPCSO = "";
			szemely.EMELET = "";
			szemely.AJTO = "";
			szemely.LEVVAN = false;
			szemely.LIRSZAM = "";
			szemely.LHELYSEG = "";
			szemely.LUTCA = "";
			szemely.LKOZTNEV = "";
			szemely.LKOZTER = "utca";
			szemely.LHAZSZAM = "";
			szemely.LEPULET = "";
			szemely.LLEPCSO = "";
			szemely.LEMELET = "";
			szemely.LAJTO = "";

			szemely.NYUGTSZ = "";
			szemely.NYUGDKOD = Allando.NyugdijKod08.NemReszesul0;
			szemely.NyugdijasIdoszakKezdet = null;
			szemely.NyugdijasIdoszakVeg = null;
			szemely.NyugdijasIdoszakSzuneteltetes = null;
			szemely.NyugdijasIdoszakSzunetKezdet = null;
			szemely.NyugdijasIdoszakSzunetVeg = null;
			string allampolg = StringErtek("allampolgarsag");
			// Citizenship is looked up by its ISO 3166 code in the ORSZAG table. An unknown or
			// empty code falls back to the fixed ORSZAGAZON 348.
			var orszag = Adatbazis.DB.DbForintBer.ORSZAG.FirstOrDefault(o => o.ISO3166 == allampolg);
			if(orszag != null)
			{
				szemely.ALLAMPOLG = orszag.ORSZAGAZON;
			}
			else
			{
				szemely.ALLAMPOLG = "348";
			}
			szemely.ISKVEGZ = Allando.IskolaiVegzettseg.Ismeretlen;
			szemely.TELEFON = "";
			szemely.EMAIL = "";
			szemely.BANKSZ = "";
			szemely.Diak = false;
			string ekho = StringErtek("ekho_ertekhatar_10");
			// Value 1 gives an EKHO cap of 60000000, value 2 gives 125000000, and anything else
			// leaves no cap. AtveszJogviszony later sets EKHOValasztasa on each relation from
			// whether this cap has a value.
			if(ekho == "1")
			{
				szemely.EKHOMaximum = 60000000;
			}
			else if(ekho == "2")
			{
				szemely.EKHOMaximum = 125000000;
			}
			else
			{
				szemely.EKHOMaximum = null;
			}

			szemely.EGTTagallambanBiztositott = StringErtek("EKHO_EGT_jovedelem") != "";
			szemely.HozottEKHO = null;
			szemely.MODDATE = DateTime.Now;
			szemely.MODNEV = Globalis.Felhasznalo.Nev;
			// Each spouse-name field is split into surname and given names by the Segedeszkoz
			// helpers. When both fields are filled, the second one overwrites the first.
			string nev = StringErtek("elsohazas_kedv_tars_nev");
			if(nev.NotNullOrEmpty())
			{
				szemely.HazasTVezeteknev = Segedeszkoz.Nev1(nev);
				szemely.HazasTUtonev = Segedeszkoz.Utonevek(nev);
			}
			nev = StringErtek("csaladik_hazast_nev");
			if(nev.NotNullOrEmpty())
			{
				szemely.HazasTVezeteknev = Segedeszkoz.Nev1(nev);
				szemely.HazasTUtonev = Segedeszkoz.Utonevek(nev);
			}

			// The spouse type is set only when a surname was found; otherwise it keeps its
			// default.
			if(szemely.HazasTVezeteknev.NotNullOrEmpty())
			{
				szemely.HazasTTipus = Allando.HazastarsTipus.Hazastars1;
			}

			// For the tax ID the precedence is reversed: the first field is kept, and the second
			// is read only when the first is empty.
			szemely.HazasTAdoazonosito = StringErtek("elsohazas_kedv_tars_adoazon");
			if(szemely.HazasTAdoazonosito.NullOrEmpty())
			{
				szemely.HazasTAdoazonosito = StringErtek("csaladik_hazast_adoazon");
			}
			szemely.HazasTValtozasDatum = DatumErtek("elsohazas_kedv_valtozas_datum");

			// The person joins vallalat before its relations are read. The processed name and tax
			// ID are also switched to this person before AtveszJogviszonyok runs.
			vallalat.SZEMELY.Add(szemely);
			FeldolgozottSzemelyNev = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
			FeldolgozottSzemelyAdoszam = szemely.ADOAZON;

			AtveszJogviszonyok(szemely);
		}

		/// <summary>
		/// Scans 99 numbered relation slots on the sheet. A slot with a code in the suffix-8 field
		/// becomes an ordinary relation. A slot without one is taken from the suffix-9 field as an
		/// apprentice relation, but only when that code is 46. Empty slots do not stop the scan.
		/// </summary>
		private void AtveszJogviszonyok(SZEMELY szemely)
		{
			for(int i = 1; i <= 99; i++)
			{
				var jogviszonyAzon = StringErtek("alk_minosege_azonosito8", i);
				if(jogviszonyAzon == "")
				{
					jogviszonyAzon = StringErtek("alk_minosege_azonosito9", i);
					if(jogviszonyAzon == "46")
					{
						AtveszJogviszony(i, szemely, false, true);
					}
				}
				else
				{
					AtveszJogviszony(i, szemely, false, false);
				}
			}

			// A positive separately taxed total adds one more relation of the other kind, built
			// from slot 1's fields. A null value compares as false and adds nothing.
			var osszeg = DecimalErtek("kulon_adozo_osszeg_osszesen");
			if(osszeg > 0)
			{
				AtveszJogviszony(1, szemely, true, false);
			}
		}

		/// <summary>
		/// Builds one JOGVISZONY from slot jogviszonySzam of the current sheet and attaches it to
		/// the person. szakmunkas switches the suffixed fields from 8 to 9 and applies fixed
		/// apprentice defaults. egyebJogviszony skips the code mapping and forces the other
		/// character with side-job mode.
		/// </summary>
		private void AtveszJogviszony(int jogviszonySzam, SZEMELY szemely, bool egyebJogviszony, bool szakmunkas)
		{
			var jogviszony = new JOGVISZONY();
			string utotag = "8";
			if(szakmunkas)
			{
				utotag = "9";
			}
			jogviszony.ALKMINAZON = StringErtek("alk_minosege_azonosito" + utotag, jogviszonySzam);
			string fogjel, fogmod;
			if(!egyebJogviszony)
			{
				// Maps the relation code to character and mode; a code not listed keeps employee
				// and main job.
				AlkminbolFogjelMod(jogviszony.ALKMINAZON, out fogjel, out fogmod);

				jogviszony.FoglalkozasJellege = fogjel;
				jogviszony.FOGMOD = fogmod;
			}
			else
			{
				jogviszony.FoglalkozasJellege = Allando.FoglalkoztatasJellege.Egyeb5;
				jogviszony.FOGMOD = Allando.FoglalkoztatasModja.MellekFoglalkozas2;
			}

			// nyugdijkód (utólag módosítjuk)
			szemely.NYUGDKOD = StringErtek("nyugdijkod" + utotag, jogviszonySzam);
			// Each relation overwrites the person's pension code, so the last one processed
			// decides. A code other than NemReszesul0 also switches this relation's mode to
			// pensioner and adds a warning.
			if(szemely.NYUGDKOD != Allando.NyugdijKod08.NemReszesul0)
			{
				jogviszony.FOGMOD = Allando.FoglalkoztatasModja.Nyugdijas3;
				Hibauzenet("Ellenőrizze a nyugdíjjal kapcsolatos beállításokat!");
			}

			// Checked after the pension code, so a foreign-residency mark wins over the pensioner
			// mode.
			if(StringErtek("kulfoldi_illetekessegu", jogviszonySzam) != "")
			{
				jogviszony.FOGMOD = Allando.FoglalkoztatasModja.KulfoldiSZMentes4;
			}

			// Only relations of an employee-type character touch the company's TB payment place: 1
			// or 2 gives AltalanosI and anything else NemN. A later relation overwrites an earlier
			// one.
			if(Szamfejtes.JellegekTipusbol(Szamfejtes.Tipus.Alkalmazott).Contains(jogviszony.FoglalkozasJellege))
			{
				if(StringErtek("kifizetohely_0901", jogviszonySzam) == "1")
				{
					vallalat.TBKIFHELY = Allando.TBKifizetoHely.AltalanosI;
				}
				else if(StringErtek("kifizetohely_0901", jogviszonySzam) == "2")
				{
					vallalat.TBKIFHELY = Allando.TBKifizetoHely.AltalanosI;
				}
				else
				{
					vallalat.TBKIFHELY = Allando.TBKifizetoHely.NemN;
				}
			}

			jogviszony.JOGCIMAZON = "";
			jogviszony.JOGCIMDAT = null;
			// The short start date begins with a two-digit year. Below 50 it is prefixed with 20,
			// otherwise with 19, so a leading 23 becomes 2023 and a leading 87 becomes 1987.
			if(Segedeszkoz.toDecimal(StringErtek("jogviszony_tol_rovid_fejlec" + utotag, jogviszonySzam).Left(2)) < 50)
			{
				jogviszony.BELEPES = KonvertalDatum("20" + StringErtek("jogviszony_tol_rovid_fejlec" + utotag, jogviszonySzam));
			}
			else
			{
				jogviszony.BELEPES = KonvertalDatum("19" + StringErtek("jogviszony_tol_rovid_fejlec" + utotag, jogviszonySzam));
			}
			// A start date that cannot be converted is replaced by Segedeszkoz.HonapEleje(1), and
			// a warning tells the user.
			if(jogviszony.BELEPES == null)
			{
				Hibauzenet("Nincs belépés dátum, az alapértelmezettként az év eleje lett beállítva!");
				jogviszony.BELEPES = Segedeszkoz.HonapEleje(1);
			}

			// Apprentices get no leave date, a 40-hour full-time week and a monthly wage from
			// term_egbizt_alap_09, or 0 when that is missing.
			if(szakmunkas)
			{
				jogviszony.KILEPES = null;
				jogviszony.UTMUNKNAP = null;
				jogviszony.FEORREGI = "";
				jogviszony.MUNKAKOR = "";
				jogviszony.FEORSZAM = "";
				jogviszony.MUNKATR = Allando.MunkaidoTipus.TeljesT;
				jogviszony.HETIMIDO = 40;
				jogviszony.ELTERO = true;
				jogviszony.ORABER = null;
				jogviszony.HAVIBER = DecimalErtek("term_egbizt_alap_09", jogviszonySzam) ?? 0;
				jogviszony.SZAKMTEBE = Allando.SzakmunkasTanJarulekFiz.MasodikFelevtol2;
				jogviszony.KTGELSZ = Allando.KoltsegelszamolasiNyilatkozat.NincsNyil0;
				jogviszony.KERETHO = 1;
			}
			else
			{
				// A relation that ended before Allando.EvElsoNapja returns here before it is
				// attached, so it leaves no relation and no dependants; only the warnings raised
				// above remain.
				jogviszony.KILEPES = KonvertalDatum(StringErtek("mukaviszony_megszunes_datum", jogviszonySzam));
				if(jogviszony.KILEPES != null && jogviszony.KILEPES < Allando.EvElsoNapja)
				{
					return; // mar kilépett
				}


				// Public employment without a leave date, and any relation that has one, each add
				// a warning for the user.
				if(jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4)
				{
					if(jogviszony.KILEPES == null)
					{
						Hibauzenet("Közfoglalkoztatás határozott időre jöhet létre, a kilépés dátuma nincs kitöltve.");
					}
				}

				if(jogviszony.KILEPES != null)
				{
					Hibauzenet("Töltse ki a kilépés okát és ellenőrizze az utolsó munkanapot!");
				}

				jogviszony.KILEPOK = null;
				jogviszony.UTMUNKNAP = jogviszony.KILEPES;

				string FEOR3kod = StringErtek("FEOR3kod", jogviszonySzam);
				string FEOR2kod = StringErtek("FEOR2kod", jogviszonySzam);
				string FEOR1kod = StringErtek("FEOR1kod", jogviszonySzam);
				// The first filled FEOR code wins, checked from FEOR3kod down to FEOR1kod.
				if(FEOR3kod != "")
				{
					jogviszony.FEORSZAM = FEOR3kod;
				}
				else if(FEOR2kod != "")
				{
					jogviszony.FEORSZAM = FEOR2kod;
				}
				else if(FEOR1kod != "")
				{
					jogviszony.FEORSZAM = FEOR1kod;
				}

				jogviszony.FEORREGI = "";
				jogviszony.MUNKAKOR = "";

				// A code in the first unpaid-absence field only raises a warning.
				if(StringErtek("nem_fizetett_kod_1", jogviszonySzam) != "")
				{
					Hibauzenet("Ellenőrizze a huzamos távollét beállításait!");
				}

				var munkaidoTeljes = DecimalErtek("heti_munkaido_teljes", jogviszonySzam);
				var munkaidoTeljesIg = DatumErtek("heti_munkaido_teljes_ig", jogviszonySzam);
				var munkaidoResz = DecimalErtek("heti_munkaido_resz", jogviszonySzam);
				var munkaidoReszIg = DatumErtek("heti_munkaido_resz_ig", jogviszonySzam);
				// Chooses between full-time and part-time weekly hours by their end dates. With
				// both dates, the one ending later wins, and a tie goes to part-time. A part-time
				// date alone selects part-time. A full-time date alone, or no date, selects
				// full-time. For example, full time until March and part time until June gives
				// ReszR with heti_munkaido_resz.
				bool teljesKesobb = true;
				if(munkaidoTeljesIg != null && munkaidoReszIg != null)
				{
					teljesKesobb = munkaidoTeljesIg > munkaidoReszIg;
				}
				else if(munkaidoReszIg != null)
				{
					teljesKesobb = false;
				}
				if(teljesKesobb)
				{
					jogviszony.MUNKATR = Allando.MunkaidoTipus.TeljesT;
					jogviszony.HETIMIDO = munkaidoTeljes ?? 0;
				}
				else
				{
					jogviszony.MUNKATR = Allando.MunkaidoTipus.ReszR;
					jogviszony.HETIMIDO = munkaidoResz ?? 0;
				}

				// ha hiányzik a normaóra akkor automatikusan beilleszti
				if(jogviszony.HETIMIDO == 0 && jogviszony.FoglalkozasJellege != Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
				{
					jogviszony.HETIMIDO = 40;
				}

				jogviszony.ELTERO = false;

				// The wage source depends on the character: Ostermelo_Vallakozo1 reads
				// kilepo5_nemonnallo_ber_D and the others read the combined tax-base wage, both 0
				// when missing.
				if(jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
				{
					jogviszony.HAVIBER = DecimalErtek("kilepo5_nemonnallo_ber_D", jogviszonySzam) ?? 0;
				}
				else
				{
					jogviszony.HAVIBER = DecimalErtek("osszevont_adoalap_berjovedelem", jogviszonySzam) ?? 0;
				}

				jogviszony.ORABER = null;
				if(jogviszony.HAVIBER == null && jogviszony.ORABER == null)
				{
					jogviszony.HAVIBER = 0;
				}
				string kilepo2_koltsegter = StringErtek("kilepo2_koltsegter_A", jogviszonySzam);
				string kilepo6_nemonnallo_kolts = StringErtek("kilepo6_nemonnallo_kolts_A", jogviszonySzam);
				string kilepo7_onnallo_tev_A = StringErtek("kilepo7_onnallo_tev_A", jogviszonySzam);
				string kilepo3_kulszolg_A = StringErtek("kilepo3_kulszolg_A", jogviszonySzam);
				// The cost statement comes from the first filled of four fields, in the order
				// kilepo2, kilepo6, kilepo7, kilepo3, and otherwise defaults to NincsNyil0.
				if(kilepo2_koltsegter != "")
				{
					jogviszony.KTGELSZ = kilepo2_koltsegter;
				}
				else if(kilepo6_nemonnallo_kolts != "")
				{
					jogviszony.KTGELSZ = kilepo6_nemonnallo_kolts;
				}
				else if(kilepo7_onnallo_tev_A != "")
				{
					jogviszony.KTGELSZ = kilepo7_onnallo_tev_A;
				}
				else if(kilepo3_kulszolg_A != "")
				{
					jogviszony.KTGELSZ = kilepo3_kulszolg_A;
				}
				else
				{
					jogviszony.KTGELSZ = Allando.KoltsegelszamolasiNyilatkozat.NincsNyil0;
				}
				jogviszony.KERETHO = 0;
			}

			// The fields from here on are set for every kind of relation.
			jogviszony.NAPKEZD = "";
			jogviszony.NAPVEG = "";
			jogviszony.BeosztasNelkOrakKezelese = true;
			jogviszony.KTGHELY = null;
			jogviszony.KIFNAP = "";
			jogviszony.BERFORM = Allando.BerezesiForma.Ido1;
			jogviszony.ELLEVONMOD = Allando.SZJAFizetesModja.IgenI;
			jogviszony.MASHOLTAG = null;
			jogviszony.MASHOLASZ = "";
			jogviszony.MASHOLNEV = "";
			jogviszony.MASHOL36 = null;
			jogviszony.MVISZONY = null;

			jogviszony.ONALLSZAZ = null;
			jogviszony.EVSZJAMOD = "";
			jogviszony.EVATBALAP = null;
			jogviszony.OSTNEMH = null;
			jogviszony.OSTMAGAS = null;
			jogviszony.OstermeloMagasJarNegyedev = null;
			jogviszony.OSTHAVI = null;
			jogviszony.TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT;
			// Each social contribution allowance code turns on one allowance, mostly dated from
			// the entry date. A code not checked below turns none on.
			string szocho_adokedvezmeny = StringErtek("szocho_adokedvezmeny", jogviszonySzam);
			if(szocho_adokedvezmeny == "01")
			{
				jogviszony.RESZMUNKKEDV = true;
				jogviszony.RESZMUNKDATE = jogviszony.BELEPES;
			}
			if(szocho_adokedvezmeny == "02")
			{
				jogviszony.KOZCELUFOGL = true;
			}
			jogviszony.KULFDOLG = null;
			jogviszony.KULFDOLGTOL = null;
			jogviszony.KULFDOLGIG = null;
			jogviszony.ISKSZOVTAG = null;
			jogviszony.OSZTONDIJAS = null;
			// Set only for relation code 91.
			jogviszony.EGYHAZISZEM = jogviszony.ALKMINAZON == "91";
			if(szocho_adokedvezmeny == "03")
			{
				jogviszony.REHAB = true;
				jogviszony.REHABTOL = jogviszony.BELEPES;
				jogviszony.REHABIG = jogviszony.BELEPES;
			}
			// These resets run before the code-16 check below, which is what lets that check set
			// the career-bridge fields.
			jogviszony.KARRIERHID = null;
			jogviszony.KARRIERHIDTOL = null;
			jogviszony.KARRIERHIDIG = null;
			jogviszony.SZAKKEPZKOT = true;
			jogviszony.TAVDIJNAP = 0;
			jogviszony.TAVDIJORA = 0;
			jogviszony.IALAPSZAB = false;
			// The base leave depends on the person's birth date set by AtveszSzemely. The
			// pro-rated leave uses the entry and leave dates set earlier in this method, and both
			// results are cast to short.
			jogviszony.ALAPSZAB = (short)Segedeszkoz.SzabadsagSzamitas(szemely.SZULIDO, jogviszony.FoglalkozasJellege);
			jogviszony.SZABELEV = 0;
			jogviszony.SZABGYER = 0;
			jogviszony.SZABEGY = 0;
			jogviszony.SZABTENYL = (short)Segedeszkoz.IdoaranyosSzabadsag(jogviszony, jogviszony.ALAPSZAB, jogviszony.SZABGYER, jogviszony.SzabadsagEgyebAranyositando, jogviszony.SZABELEV, jogviszony.SZABEGY, jogviszony.BELEPES, jogviszony.KILEPES);
			jogviszony.OSTERMIG = StringErtek("ostermelo_igszam", jogviszonySzam);
			jogviszony.REGSZAM = "";
			jogviszony.MGADOSZ = StringErtek("mg_adoszama", jogviszonySzam);
			jogviszony.MEGJ = "";
			jogviszony.BERFIZMOD = Allando.BerfizetesModja.Keszpenz1;
			jogviszony.SZAKMTEBE = Allando.SzakmunkasTanJarulekFiz.NemBiztositott3;
			jogviszony.BESZKOVET = true;
			jogviszony.MunkKeretKezdete = null;
			jogviszony.HozottEHO = false;
			jogviszony.JarSzemelyiKedv = StringErtek("szemelyi_kedvezemny", jogviszonySzam) != "";
			jogviszony.SzemelyiKedvKezdete = null;
			jogviszony.SzemelyiKedvVege = null;
			// A numeric value in the first-marriage field only raises a warning. Any non-empty
			// text also turns the allowance on, with a fixed maximum, from HonapEleje(1) to
			// HonapVege(12) one year later.
			var elsoHazasok = DecimalErtek("elsohazas_kedvezmeny", jogviszonySzam);
			if(elsoHazasok != null)
			{
				Hibauzenet("Ellenőrizze az első házasok kedvezményének beállításait!");
			}
			jogviszony.JarHazasKedvezmeny = StringErtek("elsohazas_kedvezmeny", jogviszonySzam) != "";
			if(jogviszony.JarHazasKedvezmeny)
			{
				jogviszony.HazasKedvMaxOsszeg = 33335;
				jogviszony.HazasKedvKezdete = Segedeszkoz.HonapEleje(1);
				jogviszony.HazasKedvVege = Segedeszkoz.HonapVege(12).AddYears(1);
			}

			jogviszony.KorkMentesulFizetes = null;
			jogviszony.KorkMentesKezdete = null;
			jogviszony.KorkMenetesHatarozatSz = null;
			jogviszony.SzakkepzettsegetNemIgenyloMunkakor = null;

			if(szocho_adokedvezmeny == "09")
			{
				jogviszony.TartosAllaskeresoKedv = true;
				jogviszony.TartosAllaskeresoKedvDatumtol = jogviszony.BELEPES;
			}
			if(szocho_adokedvezmeny == "10")
			{
				jogviszony.GyedetKovetoKedv = true;
				jogviszony.GyedetKovetoKedvDatumtol = jogviszony.BELEPES;
			}
			if(szocho_adokedvezmeny == "11")
			{
				jogviszony.SzabadValZonaKedv = true;
				jogviszony.SzabadValZonaKedvDatumtol = jogviszony.BELEPES;
			}
			if(szocho_adokedvezmeny == "12")
			{
				jogviszony.KutatokUtaniKedv = true;
				jogviszony.KutatokUtaniKedvDatumtol = jogviszony.BELEPES;
			}
			if(szocho_adokedvezmeny == "06")
			{
				jogviszony.Alatt25PalyakezdoKedv = true;
				jogviszony.Alatt25PalyakezdoKedvDatumtol = jogviszony.BELEPES;
			}
			if(szocho_adokedvezmeny == "16")
			{
				jogviszony.KARRIERHID = true;
				// Starts at the later of two dates: the entry date (or HonapEleje(1) when there is
				// none) and a fixed cut-off date. It runs to HonapVege(12).
				jogviszony.KARRIERHIDTOL = Segedeszkoz.Kesobbi(jogviszony.BELEPES ?? Segedeszkoz.HonapEleje(1), new DateTime(2016, 08, 01));
				jogviszony.KARRIERHIDIG = Segedeszkoz.HonapVege(12);
			}
			jogviszony.NemEKHOSzerintAdozoOsszeg = null;
			jogviszony.MinimumJarulekAlap = Allando.MinJarulekAlap.MinimalberM;
			if(szocho_adokedvezmeny == "04")
			{
				jogviszony.MegvaltozottMunkakepesseg = true;
				jogviszony.MegvaltozottMunkakepessegDatumtol = jogviszony.BELEPES;
				jogviszony.MegvaltozottMunkakepessegDatumig = null;
				jogviszony.MunkakepessegCsokkenesSzazalek = 0;
			}
			jogviszony.KATAValasztasa = null;
			// Relies on EKHOMaximum, which AtveszSzemely sets before the relations are read.
			jogviszony.EKHOValasztasa = szemely.EKHOMaximum.HasValue;
			jogviszony.MasikTagallambanBiztositott = StringErtek("cegyszfog_masik_allamban_biztositott", jogviszonySzam) == "1";
			jogviszony.HozottElozolegKivettBetegszabadsagNapok = 0;
			jogviszony.HozottEddigiEgyszFoglNapok = 0;
			jogviszony.ALLASKERJAR = null;
			jogviszony.ALLASKERFT = null;
			jogviszony.UtolsoBiztBejelentesDatum = null;
			jogviszony.HallgatoiMunkaszerzodes = false;
			// Any value in this field, zero included, marks social cooperative membership from the
			// entry date.
			var euCsatlakozas = DecimalErtek("eu_szolgaltatasi_jarulek_kedv", jogviszonySzam);
			if(euCsatlakozas != null)
			{
				jogviszony.SzocSzovetkezetTagja = true;
				jogviszony.SzocSzovetkezetTagjaDatumtol = jogviszony.BELEPES;
			}
			jogviszony.Alatt25Felett55Kedv = null;
			jogviszony.Alatt25Felett55KedvDatumtol = null;
			jogviszony.MinimumJarulekAlapTagSzocho = Allando.MinJarulekAlapTagSzocho.NincsN;

			jogviszony.MODDATE = DateTime.Now;
			jogviszony.MODNEV = Globalis.Felhasznalo.Nev;
			// The relation is attached only now, after all its fields are set; the early return
			// for past leavers skips this.
			szemely.JOGVISZONY.Add(jogviszony);

			// GyermekekAtvesz is the left operand of ||, so it always runs and links the
			// dependants even when csaladi_kedvezmeny is also set.
			if(GyermekekAtvesz(szemely, jogviszony) || DecimalErtek("csaladi_kedvezmeny", jogviszonySzam) != null)
			{
				Hibauzenet("Ellenőrizze a családi kedvezmény beállításait(eltartottak, magzatok, megosztás)!");
			}

			// FEOR -> munkakör szöveg
			FEOR FEORInfo = CSVReader.FEOR.FirstOrDefault(f => f.FEORSZAM == jogviszony.FEORSZAM);
			// The job title is taken from the FEOR list and cut to 50 characters; an unknown code
			// leaves MUNKAKOR empty, as set above.
			if(FEORInfo != null)
			{
				jogviszony.MUNKAKOR = FEORInfo.FEORNEV.Left(50);
			}
		}

		/// <summary>
		/// Reads the sheet's dependants into the person and links each one to the relation with 12
		/// monthly JOGEltartott rows. Returns whether any dependant was found. Relations of the
		/// other character get none and return false.
		/// </summary>
		private bool GyermekekAtvesz(SZEMELY szemely, JOGVISZONY jogviszony)
		{
			if(jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Egyeb5)
			{
				return false;
			}

			bool van = false;
			// Every relation of the sheet reads the same dependants: a later relation links the
			// ones that an earlier relation has already added to the person, in the same order.
			var korabbiEltartottak = szemely.ELTARTOTT.ToList();
			int eltartottSorszam = 0;
			for(int j = 1; j <= 99; j++)
			{
				// Each row j holds up to three dependants. The first slot with neither a code nor
				// a legal title ends only that row, and the scan continues with the next row.
				for(int i = 1; i <= 3; i++)
				{
					string eltkod = StringErtek(i.ToString() + "_csaladik_gyer_eltkod", j);
					string jogcim = StringErtek(i.ToString() + "_csaladik_gyer_jogcim", j);
					if(eltkod.NullOrEmpty() && jogcim.NullOrEmpty())
					{
						break;
					}
					van = true;
					var eltartott = new ELTARTOTT();
					eltartott.ADOAZON = StringErtek(i.ToString() + "_csaladik_gyer_adoazon", j);
					string nev = StringErtek(i.ToString() + "_csaladik_gyer_nev", j);
					eltartott.VNEV = Segedeszkoz.Nev1(nev);
					eltartott.KNEV = Segedeszkoz.Utonevek(nev);
					eltartott.SZULIDO = DatumErtek(i.ToString() + "_csaladik_gyer_szulido", j);
					eltartott.SZULHELY = StringErtek(i.ToString() + "_csaladik_gyer_szulhely", j);
					string anyja = StringErtek(i.ToString() + "_csaladik_gyer_anyja_neve", j);
					eltartott.ACSNEV = Segedeszkoz.Nev1(anyja);
					eltartott.AUTONEV1 = Segedeszkoz.Nev2(anyja);
					eltartott.AUTONEV2 = Segedeszkoz.Nev3(anyja);
					eltartott.IRSZAM = StringErtek(i.ToString() + "_csaladik_gyer_irszam", j);
					eltartott.HELYSEG = StringErtek(i.ToString() + "_csaladik_gyer_varos", j);
					eltartott.KOZTER = StringErtek(i.ToString() + "_csaladik_gyer_koztnev", j);
					eltartott.KOZTJEL = StringErtek(i.ToString() + "_csaladik_gyer_koztjelleg", j);
					eltartott.HAZSZAM = StringErtek(i.ToString() + "_csaladik_gyer_hazszam", j);
					eltartott.EPULET = StringErtek(i.ToString() + "_csaladik_gyer_epulet", j);
					eltartott.LEPCSO = StringErtek(i.ToString() + "_csaladik_gyer_lepcso", j);
					eltartott.EMELET = StringErtek(i.ToString() + "_csaladik_gyer_emelet", j);
					eltartott.AJTO = StringErtek(i.ToString() + "_csaladik_gyer_ajto", j);
					eltartott.ELTKOD = eltkod;
					eltartott.JogosultsagJogcim = jogcim;
					eltartott.MODDATE = DateTime.Now;
					eltartott.MODNEV = Globalis.Felhasznalo.Nev;
					if(eltartottSorszam < korabbiEltartottak.Count)
						eltartott = korabbiEltartottak[eltartottSorszam];
					else
						szemely.ELTARTOTT.Add(eltartott);
					eltartottSorszam++;

					// One link per month, each typed with the code just read. When an earlier
					// relation's dependant is reused, the object just filled from the file is
					// dropped, so that dependant's stored fields are not refreshed.
					for(int m = 1; m <= 12; m++)
					{
						var kedv = new JOGEltartott();
						kedv.Honap = m;
						kedv.ELTARTOTT = eltartott;
						jogviszony.JOGEltartott.Add(kedv);
						kedv.Tipus = eltkod;
						kedv.MODDATE = DateTime.Now;
						kedv.MODNEV = Globalis.Felhasznalo.Nev;
					}
				}
			}

			// Monthly allowance settings are added only when a dependant was found. They read
			// unnumbered fields, so every relation on the sheet gets the same values.
			if(van)
			{
				for(int m = 1; m <= 12; m++)
				{
					var caf = new JOGEltartottKedvezmeny();
					caf.Honap = m;
					jogviszony.JOGEltartottKedvezmeny.Add(caf);
					// Contributions are used when the field is I, and also when it is N but
					// bernek_minosulo_osszeg is positive; a missing amount counts as not positive.
					caf.CsaladiKedvJarulekokbol = StringErtek("csalad_jarkedv_igenybevetele_09") == "I";
					if(StringErtek("csalad_jarkedv_igenybevetele_09") == "N" && DecimalErtek("bernek_minosulo_osszeg") > 0)
					{
						caf.CsaladiKedvJarulekokbol = true;
					}
					// The split value is read only for the Osszeg2 mode, 0 when missing; other
					// modes leave it unset.
					caf.KedvMegosztasMod = StringErtek("csaladi_kedvezemny_megosztas");
					if(caf.KedvMegosztasMod == Allando.EltartottMegosztasMod.Osszeg2)
					{ // osszeg
						caf.KedvMegosztasErteke = DecimalErtek("csaladik_erv_osszeg") ?? 0;
					}
					caf.MODDATE = DateTime.Now;
					caf.MODNEV = Globalis.Felhasznalo.Nev;
				}
			}

			return van;
		}

		/// <summary>
		/// Maps a relation code to character and employment mode, defaulting to Alkalmazott2 and
		/// FoFoglalkozas1. Only codes 34, 35, 37 and 39 change the mode to side job and add a
		/// warning, and 53 sets the pensioner mode.
		/// </summary>
		private void AlkminbolFogjelMod(string alkmin, out string fogjel, out string fogmod)
		{
			fogjel = Allando.FoglalkoztatasJellege.Alkalmazott2;
			fogmod = Allando.FoglalkoztatasModja.FoFoglalkozas1;

			if(alkmin == "16" || alkmin == "17" || alkmin == "30")
			{
				fogjel = Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1;
			}
			else if(alkmin == "35" || alkmin == "37" || alkmin == "39" || alkmin == "34")
			{
				fogjel = Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1;
				fogmod = Allando.FoglalkoztatasModja.MellekFoglalkozas2;
				Hibauzenet("Ellenőrizze a mellékfoglalkozással kapcsolatos beállításokat!");
			}
			else if(alkmin == "53")
			{
				fogjel = Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1;
				fogmod = Allando.FoglalkoztatasModja.Nyugdijas3;
			}
			else if(alkmin == "46")
			{
				fogjel = Allando.FoglalkoztatasJellege.SzakmunkasTanulo3;
			}
			else if(alkmin == "23")
			{
				fogjel = Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4;
			}
			else if(alkmin == "41" || alkmin == "65" || alkmin == "75" || alkmin == "76" || alkmin == "77" || alkmin == "24")
			{
				fogjel = Allando.FoglalkoztatasJellege.Egyeb5;
			}
			else if(alkmin == "60")
			{
				fogjel = Allando.FoglalkoztatasJellege.Egyeb5;
			}
			else if(alkmin == "47")
			{
				fogjel = Allando.FoglalkoztatasJellege.Bedolgozo7;
			}
		}
	}
}
