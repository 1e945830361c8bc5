/*
 * Fills the form's selection controls and writes the form's values back onto the `jogviszony`
 * record held by the form. `ListakBeallitasa` binds each list control to a fixed constant set or a
 * database query. It also picks the choices of the individual SZJA list from the `vallalat`
 * field's `AdofizetesModja`. `AdatokMentese` reads those controls' `KivalasztottAzon` selections
 * and the text boxes, copies them field by field onto `jogviszony`, lets `eltartottPanel` save its
 * part, then commits through `Adatbazis.DB.SaveDB`. It returns false, after showing a message,
 * when the demo limit blocks the save or any step throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.Objects.DataClasses;

namespace Ber
{
	public partial class JogviszonyTorzsForm : OsForm
	{
		/// <summary>
		/// Binds every selection control to its data source. Fixed constant sets come from
		/// `Allando`; the FEOR, old FEOR, JOGCIM, NYENYI and cost-centre lists come from live
		/// queries. The two quarter-based lists are built here in code.
		/// </summary>
		private void ListakBeallitasa()
		{
			foglJellListaControl.ListaMegadas(new Allando.FoglalkoztatasJellege());
			foglModListaControl.ListaMegadas(new Allando.FoglalkoztatasModja());
			// Setting `AzonositoLatszik` to false turns off the identifier display for this list.
			// It is done here before the list is filled, the same as for the exit-reason and
			// payment-method lists below.
			kltsElszNyilatUserControl.AzonositoLatszik = false;
			kltsElszNyilatUserControl.ListaMegadas(new Allando.KoltsegelszamolasiNyilatkozat());
			adoLevonListaControl.ListaMegadas(new Allando.SZJAFizetesModja());
			berFormListaControl.ListaMegadas(new Allando.BerezesiForma());
			munkaidoListaControl.ListaMegadas(new Allando.MunkaidoTipus());
			kilepOkListaControl.AzonositoLatszik = false;
			kilepOkListaControl.ListaMegadas(new Allando.KilepesOk());
			berfizListaControl.AzonositoLatszik = false;
			berfizListaControl.ListaMegadas(new Allando.BerfizetesModja());
			szakmTanJarFizModListaControl.ListaMegadas(new Allando.SzakmunkasTanJarulekFiz());
			szakmTanKepzesiIdoListaControl.ListaMegadas(new Allando.SzakmunkasTanKikepIdeje());
			tavDijVaneListaUserControl.ListaMegadas(new Allando.TavolletiDijSzamMod());
            minJarAlapTagSzochoLista.ListaMegadas(new Allando.MinJarulekAlapTagSzocho());
            minJarAlapTextBoxListaUserControl.ListaMegadas(new Allando.MinJarulekAlap());
            KotelezoenFizBerLista.ListaMegadas(new Allando.KotelezoenFizetendoBer());
            // Database-backed lists take a query followed by the names of its identifier column
            // and its display-text column. Here `FEORSZAM` becomes the `KivalasztottAzon` that
            // `AdatokMentese` stores, and `FEORNEV` is the visible text.
            fEORListaControl.ListaMegadas(Adatbazis.DB.DbForintBer.FEOR.AsQueryable(), "FEORSZAM", "FEORNEV");
			regiFEORListaControl.ListaMegadas(Adatbazis.DB.DbForintBer.FEOR93.AsQueryable(), "FEORSZAM", "FEORNEV");
			jogcimListaControl.ListaMegadas(Adatbazis.DB.DbForintBer.JOGCIM.OrderBy(jogc => jogc.JOGCIMAZON).AsQueryable(), "JOGCIMAZON", "JOGCIMMEGN");
			nyenyiListaControl.ListaMegadas(Adatbazis.DB.DbForintBer.NYENYI.OrderBy(n => n.NYENYIAZ), "NYENYIAZ", "NYENYINEV");
			// Only the cost centres whose `VAzon` equals `Globalis.AktualisVAzon` are offered,
			// ordered by `Kod`. `AdatokMentese` later looks the chosen `Kod` up again in
			// `vallalat.KTGHELY`.
			kltsHelyListaControl.ListaMegadas(Adatbazis.DB.vallalat.KTGHELY.Where(k => k.VAzon == Globalis.AktualisVAzon).OrderBy(k => k.Kod).AsQueryable(), "Kod", "KTGNEV");
			// The individual SZJA choices depend on the company's tax-payment mode, compared as a
			// string. `SZJA2` offers two options, `EVA3` and `KATA4` offer only their matching
			// option, and any other value offers the whole `EgyeniSZJAFizetesModja` set.
			if (vallalat.AdofizetesModja.ToString()== Allando.AdofizetesModja.SZJA2)
            {
                List<ListBoxDataSource> szjaListaSZJA = new List<ListBoxDataSource>();
                szjaListaSZJA.Add(Allando.EgyeniSZJAFizetesModja.VallalSZJA1);
                szjaListaSZJA.Add(Allando.EgyeniSZJAFizetesModja.Atalanyado2);
                egyeniSZJAListaControl.ListaMegadas(szjaListaSZJA);
            }
            else if (vallalat.AdofizetesModja.ToString() == Allando.AdofizetesModja.EVA3)
            {
                List<ListBoxDataSource> szjaListaSZJA = new List<ListBoxDataSource>();
                szjaListaSZJA.Add(Allando.EgyeniSZJAFizetesModja.EVA3);
                egyeniSZJAListaControl.ListaMegadas(szjaListaSZJA);
            }
            else if (vallalat.AdofizetesModja.ToString() == Allando.AdofizetesModja.KATA4)
            {
                List<ListBoxDataSource> szjaListaSZJA = new List<ListBoxDataSource>();
                szjaListaSZJA.Add(Allando.EgyeniSZJAFizetesModja.KATA4);
                egyeniSZJAListaControl.ListaMegadas(szjaListaSZJA);
            }
            else
            {
                egyeniSZJAListaControl.ListaMegadas(new Allando.EgyeniSZJAFizetesModja());
            }
            // Quarter choices with identifiers "1" to "4". `AdatokMentese` turns the chosen
            // identifier back into an int with `int.Parse`, so these identifiers must stay
            // numeric.
            List<ListBoxDataSource> ostermMagasabbLista = new List<ListBoxDataSource>();
            ostermMagasabbLista.Add(new ListBoxDataSource("1", "1. negyedévtől"));
            ostermMagasabbLista.Add(new ListBoxDataSource("2", "2. negyedévtől"));
            ostermMagasabbLista.Add(new ListBoxDataSource("3", "3. negyedévtől"));
            ostermMagasabbLista.Add(new ListBoxDataSource("4", "4. negyedévtől"));
            OstermMagasabbLista.ListaMegadas(ostermMagasabbLista);
            OstermMagasabbLista.AzonositoLatszik= false;
        }

        /// <summary>
        /// Elmenti a form elemeinek értékeit az aktuális jogviszony rekordba
        /// </summary>
        private bool AdatokMentese()
		{
			// A local reference to the entity context, used only by the demo-limit query below.
			DBForintBerEntities dbForintBer = Adatbazis.DB.DbForintBer;
			// In demo mode a save is refused when any other record already has the same
			// `FoglalkozasJellege`. The record being edited is excluded from the check by its
			// `JOGAZON`, so re-saving it does not count against itself.
			if (Globalis.Tulajdonos.Demo)
			{
				string foglalkozasJellege = foglJellListaControl.KivalasztottAzon;
				int? ezaJogvisznyAzon = jogviszony == null ? null : (int?) jogviszony.JOGAZON;
				if (dbForintBer.JOGVISZONY.FirstOrDefault(j => j.FoglalkozasJellege == foglalkozasJellege && j.JOGAZON != ezaJogvisznyAzon) != null)
				{
					Ber.MsgBox.Show("Demó verzióban minden jellegű jogviszonyból csak egyet lehet felvinni!", "Információ", MsgButtons.OK, MsgBoxIcon.Warning, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);
					return false;
				}
			}

			// Every assignment and the final database save run inside this block. A parse failure,
			// such as `Int16.Parse` on an empty box, aborts the rest. Fields assigned before the
			// failure stay changed on the entity object, but `SaveDB` is not reached.
			try
			{
				jogviszony.FoglalkozasJellege = foglJellListaControl.KivalasztottAzon;
				jogviszony.FOGMOD = foglModListaControl.KivalasztottAzon;
				jogviszony.BELEPES = OsForm.DatumDBFormara(belepDatumTextBox.Text);
				jogviszony.KILEPES = OsForm.DatumDBFormara(kilepDatumTextBox.Text);
				int kilepOkAzon;
				// `TryParse` leaves 0 when the selection is empty or not a number, and 0 is stored
				// as null. For example, "" becomes 0 and then null, while "5" is stored as 5.
				int.TryParse(kilepOkListaControl.KivalasztottAzon, out kilepOkAzon);
				jogviszony.KILEPOK = kilepOkAzon == 0 ? null : (int?) kilepOkAzon;
				jogviszony.UTMUNKNAP = OsForm.DatumDBFormara(utolsoMnapTextBox.Text);
				jogviszony.MUNKAKOR = munkaKorTextBox.Text;
				jogviszony.MUNKATR = munkaidoListaControl.KivalasztottAzon;
				jogviszony.HETIMIDO = hetiMunkaidoTextBox.ValueDecimal;
				// The colon is stripped before storing, so a start time typed as 08:30 is stored
				// as "0830". The end time on the next line is handled the same way.
				jogviszony.NAPKEZD = mIdoKezdTextBox.Text.Replace(":", "");
				jogviszony.NAPVEG = mIdoVegTextBox.Text.Replace(":", "");
				// Check-style boxes are compared against a fixed letter. Only the exact text (here
				// "X", elsewhere "I") gives true, and anything else, including empty, gives false.
				jogviszony.ELTERO = eltMunkrnTextBox.Text == "X";
				// `Int16.Parse` throws if the box is empty, not a whole number, or outside
				// -32768..32767. The exception is caught below and reported as a save error.
				jogviszony.KERETHO = Int16.Parse(eltKeretTextBox.Value);
				// ".01" is appended so that a month-only entry gets a day part, the first of the
				// month, before date conversion.
				jogviszony.MunkKeretKezdete = OsForm.DatumDBFormara(MunkKeretKezdetTextBox.Text+".01");
				jogviszony.BeosztasNelkOrakKezelese = BeosztasNelkOrakKezeleseChBox.Text=="I";
				// Resolves the chosen cost-centre code to the company's `KTGHELY` entity.
				// `FirstOrDefault` yields null when no code matches, for example when nothing is
				// selected.
				jogviszony.KTGHELY1 = vallalat.KTGHELY.FirstOrDefault(k => k.Kod == kltsHelyListaControl.KivalasztottAzon);
				// A zero value is stored as an empty string rather than "0". Any other value is
				// stored as the box's text.
				jogviszony.KIFNAP = kifNapTextBox.ValueDecimal == 0m ? "" : kifNapTextBox.Value;
				jogviszony.BERFORM = berFormListaControl.KivalasztottAzon;
				jogviszony.HAVIBER = haviberTextBox.ValueDecimal;
				jogviszony.ORABER = oraBerTextBox.ValueDecimal;
				jogviszony.SZAKKEPZKOT = szakkepzhozChooseBox.Text == "I";
				jogviszony.BERFIZMOD = berfizListaControl.KivalasztottAzon;

				jogviszony.UtalasKozlemeny = KozlemenyTextBox.Text;
				jogviszony.EgyszKotelezoenFizBer = KotelezoenFizBerLista.KivalasztottAzon;
				jogviszony.OSTERMIG = ostermIgszTextBox.Text;
				jogviszony.CSALGAZD = ostermCsalGazdSzamTextBox.Text;
				jogviszony.REGSZAM = ostermRegszTextBox.Text;
				jogviszony.MGADOSZ = ostermAdoTextBox.Text;
				jogviszony.MEGJ = ostermMegjTextBox.Text;
				jogviszony.OSTNEMH = elozo8millTextBox.Text == "I";
				jogviszony.OSTMAGAS = magJarAlapTextBox.Text == "I";
				jogviszony.OSTHAVI = ostermHavJarAlapTextBox.ValueDecimal;
				// The quarter is optional: with nothing selected it is stored as null.
				jogviszony.OstermeloMagasJarNegyedev = OstermMagasabbLista.KivalasztottAzon == "" ? (int?)null : int.Parse(OstermMagasabbLista.KivalasztottAzon);
				// Note the mixed markers: this field is true only for "X", while the neighbouring
				// flags use "I".
				jogviszony.NincsSzochoEsEgyeniJarulek = NincsSzochoJarulekChBox.Text == "X";
				jogviszony.KozfoglMunkszunDijazas = KozfoglMunkaSzNapChBox.Text == "I";
				jogviszony.MinimumJarulekAlap = minJarAlapTextBoxListaUserControl.KivalasztottAzon;
				jogviszony.MinimumJarulekAlapTagSzocho = minJarAlapTagSzochoLista.KivalasztottAzon;
                jogviszony.ELLEVONMOD = adoLevonListaControl.KivalasztottAzon;
				jogviszony.MASHOLTAG = masholTagTextBox.Text == "I";
				jogviszony.MASHOLASZ = masikVallAdoTextBox.Text;
				jogviszony.MASHOLNEV = masikVallNevTextBox.Text;
				jogviszony.MASHOL36 = mas36TextBox.Text == "I";
				jogviszony.MVISZONY = munkPiacJarTextBox.Text == "I";
				jogviszony.ONALLSZAZ = onTevKltsgTextBox.ValueDecimal;
				jogviszony.EVSZJAMOD = egyeniSZJAListaControl.KivalasztottAzon;
				jogviszony.EVATBALAP = evaEgyTBAlapTextBox.ValueDecimal;
				jogviszony.SZAKMTEBE = szakmTanJarFizModListaControl.KivalasztottAzon;
				jogviszony.SzakmunkasTanuloKepzseiIdeje = szakmTanKepzesiIdoListaControl.KivalasztottAzon;
				jogviszony.BESZKOVET = kovetelBeszamolTextBox.Text == "I";
				jogviszony.JarSzemelyiKedv = fogyatKedvTextBox.Text == "I";
				jogviszony.SzemelyiKedvKezdete = OsForm.DatumDBFormara(fogyKedvKezdTextBox.Text);
				jogviszony.SzemelyiKedvVege = OsForm.DatumDBFormara(fogyKedvVegTextBox.Text);

				jogviszony.JarHazasKedvezmeny = hazasKedvTextBox.Text == "I";
				jogviszony.HazasKedvKezdete = OsForm.DatumDBFormara(hazasKedvKezdTextBox.Text);
				jogviszony.HazasKedvVege = OsForm.DatumDBFormara(hazasKedvVegTextBox.Text);
				jogviszony.HazasKedvMaxOsszeg = hazasOsszegKedvTextBox.ValueDecimal;

				jogviszony.HozottEHO = HozottEHOTextBox.Text == "I";
				// These four fields are reset to empty, false and null on every save, whatever the
				// form shows.
				jogviszony.KorkJogositoMunkakor = "";
				jogviszony.KorkMentesulFizetes = false;
				jogviszony.KorkMentesKezdete = null;
				jogviszony.KorkMenetesHatarozatSz = "";

		
			// The EKHO and KATA fields are mapped here. The EKHO flag uses "X", while the two KATA
			// choices use "I".
			jogviszony.NemEKHOSzerintAdozoOsszeg =nemEKHOSzerintAdozoCalcBox.ValueDecimal;
			jogviszony.EKHOsKozteherTeljesites = EKHOsKozteherTeljTextBox.Text == "X";
			jogviszony.KATAValasztasa =  KATAValasztasaChBox.Text == "I";
			jogviszony.KATAMagasabbAdoValasztasa = KATAMagasabbAdoChBox.Text == "I";
							
				// List selections are stored as their identifier strings, exactly as
				// `KivalasztottAzon` returns them.
				jogviszony.KTGELSZ = kltsElszNyilatUserControl.KivalasztottAzon;
				jogviszony.FEORSZAM = fEORListaControl.KivalasztottAzon;
				jogviszony.FEORREGI = regiFEORListaControl.KivalasztottAzon;
				jogviszony.JOGCIMAZON = jogcimListaControl.KivalasztottAzon;
				jogviszony.JOGCIMDAT = OsForm.DatumDBFormara(jogcDatumTextBox.Text);
				jogviszony.ALKMINAZON = nyenyiListaControl.KivalasztottAzon;
                jogviszony.MunkakepessegCsokkenesSzazalek = this.MunkakepessegCsokkenesCalcBox.ValueDecimal;

				// Each GYED and GYES flag is paired with its own from and to date. Every date box
				// is converted with `OsForm.DatumDBFormara`.
				jogviszony.GYEDMelletiMunkavegzes = this.GYEDMelletiMunkavegzesTextBox.Text == "X";
				jogviszony.GYEDMelletiMunkavegzesDatumTol = OsForm.DatumDBFormara(GYEDMelletiMunkavegzesDatumTolTextBox.Text);
				jogviszony.GYEDMelletiMunkavegzesDatumIg = OsForm.DatumDBFormara(GYEDMelletiMunkavegzesDatumIgTextBox.Text);

				jogviszony.GYESMelletiMunkavegzes = this.GYESMelletiMunkavegzesTextBox.Text == "X";
				jogviszony.GYESMelletiMunkavegzesDatumTol = OsForm.DatumDBFormara(GYESMelletiMunkavegzesDatumTolTextBox.Text);
				jogviszony.GYESMelletiMunkavegzesDatumIg = OsForm.DatumDBFormara(GYESMelletiMunkavegzesDatumIgTextBox.Text);
				jogviszony.RendszeresJovedelem = RendszeresEgyebJovedelemChBox.Text == "I";
				jogviszony.IALAPSZAB = szabAlapaSzerkTextBox.Text == "I";
				// All six leave-day fields go through `Int16.Parse`, so any one empty or
				// non-numeric box aborts the whole save through the catch.
				jogviszony.ALAPSZAB = Int16.Parse(szabAlapTextBox.Value);
				jogviszony.SZABELEV = Int16.Parse(szabElozoTextBox.Value);
				jogviszony.SZABGYER = Int16.Parse(szabGyerTextBox.Value);
				jogviszony.SzabadsagEgyebAranyositando = Int16.Parse(szabTanTextBox.Value);
				jogviszony.SZABEGY = Int16.Parse(szabEgyebTextBox.Value);
				jogviszony.SZABTENYL = Int16.Parse(szabIdoAranyBox.Value);
				jogviszony.TavolletiDijSzamitasiMod = tavDijVaneListaUserControl.KivalasztottAzon;
				jogviszony.TAVDIJNAP = tavdijEgyNapTextBox.ValueDecimal;
				jogviszony.TAVDIJORA = tavdijEgyOraTextBox.ValueDecimal;

				jogviszony.REHAB = rehabChooseBox.Text == "I";
				jogviszony.REHABTOL = OsForm.DatumDBFormara(rehabtolTextBox.Text);
				jogviszony.REHABIG = OsForm.DatumDBFormara(rehabigTextBox.Text);

                jogviszony.EKHOValasztasa = EKHOValasztasaChBox.Text == "I";

				jogviszony.KULFDOLG = egyebKulfTextBox.Text == "I";
				jogviszony.KULFDOLGTOL = OsForm.DatumDBFormara(egyebKulfTolTextBox.Text);
				jogviszony.KULFDOLGIG = OsForm.DatumDBFormara(egyebKulfIgTextBox.Text);

				jogviszony.ISKSZOVTAG = egyebIskSzovTextBox.Text == "I";
				jogviszony.OSZTONDIJAS = egyebOsztDijTextBox.Text == "I";
				jogviszony.EGYHAZISZEM = egyebEgyhaziSzemlTextBox.Text == "I";
				jogviszony.HallgatoiMunkaszerzodes = hallgatoiMunkTextBox.Text == "I";
				jogviszony.ALLASKERJAR = egyebAllaskTextBox.Text == "I";
				jogviszony.ALLASKERFT = egyebAllaskMaxTextBox.ValueDecimalUres;

				jogviszony.RESZMUNKKEDV = egyebReszMunkaidosKedvTextBox.Text == "I";
				jogviszony.RESZMUNKDATE = OsForm.DatumDBFormara(egyebReszMDateTextBox.Text);

				jogviszony.KOZCELUFOGL = egyebKozcFoglTextBox.Text == "I";
				
				// These three fields are always cleared to null on save, regardless of the form.
				jogviszony.SzakkepzettsegetNemIgenyloMunkakor = null;
				jogviszony.Alatt25Felett55Kedv = null;
				jogviszony.Alatt25Felett55KedvDatumtol = null;
                jogviszony.FEOR9VEletkoerAlapjanTiltas = FEOREletkortiltasChBox.Text == "X";

				// Each allowance below is stored as an "I" flag together with a start date, and
				// some also have an end date. The flag and its dates are saved independently, so a
				// date is kept even when its flag is false.
				jogviszony.Alatt25PalyakezdoKedv = Alatt25PalyakezdoChBox.Text == "I";
				jogviszony.Alatt25PalyakezdoKedvDatumtol = OsForm.DatumDBFormara(Alatt25PalyakezdoMTextBox.Text);

				jogviszony.TartosAllaskeresoKedv = TartosAllaskeresoChBox.Text == "I";
				jogviszony.TartosAllaskeresoKedvDatumtol = OsForm.DatumDBFormara(TartosAllaskeresoMTextBox.Text);

				jogviszony.GyedetKovetoKedv = GyedetKovetoenChBox.Text == "I";
				jogviszony.GyedetKovetoKedvDatumtol = OsForm.DatumDBFormara(GyedetKovetoenTolTextBox.Text);
				jogviszony.GyedetKovetoKedvDatumig = OsForm.DatumDBFormara(GyedetKovetoenIgTextBox.Text);

				jogviszony.GyedetKoveto3GYKedv = GyedetKovetoen3GYChBox.Text == "I";
				jogviszony.GyedetKoveto3GYKedvDatumtol = OsForm.DatumDBFormara(GyedetKovetoen3GYTolTextBox.Text);
				jogviszony.GyedetKoveto3GYKedvDatumig = OsForm.DatumDBFormara(GyedetKovetoen3GYIgTextBox.Text);

				jogviszony.SzabadValZonaKedv = SzabadValZonaChBox.Text == "I";
				jogviszony.SzabadValZonaKedvDatumtol = OsForm.DatumDBFormara(SzabadValZonaMTextBox.Text);

				jogviszony.KutatokUtaniKedv = KutatoKedvChBox.Text == "I";
				jogviszony.KutatokUtaniKedvDatumtol = OsForm.DatumDBFormara(KutatoKedvMTextBox.Text);

				jogviszony.MegvaltozottMunkakepesseg = MegvaltozottMunkakepessegChBox.Text == "I";

				jogviszony.KozutiArufuvarozo = this.KozutiFuvarozoChBox.Text == "I";
				
				jogviszony.DoktorjeloltUtaniKedv = this.doktorjeloltekUtaniKedvTextBox.Text == "I";
				jogviszony.DoktorjeloltUtaniKedvDatumtol = OsForm.DatumDBFormara(doktorjeloltekUtaniKedvMDateTextBox.Text);

				jogviszony.MegvaltozottMunkakepessegDatumtol = OsForm.DatumDBFormara(MegvaltozottMunkakepessegTolTextBox.Text);
				jogviszony.MegvaltozottMunkakepessegDatumig = OsForm.DatumDBFormara(MegvaltozottMunkakepessegIGTextBox.Text);

				jogviszony.SzocSzovetkezetTagja = szocSzovTextBox.Text == "I";
				jogviszony.SzocSzovetkezetTagjaDatumtol = OsForm.DatumDBFormara(szocSzovTolTextBox.Text);

				jogviszony.KARRIERHID = KarrierhidChBox.Text == "I";
				jogviszony.KARRIERHIDTOL = OsForm.DatumDBFormara(KarrierhidTolTextBox.Text);
				jogviszony.KARRIERHIDIG = OsForm.DatumDBFormara(KarrierhidIgTextBox.Text);
				
				jogviszony.MasikTagallambanBiztositott = masikTagallBiztChooseBox.Text == "I";


				// Records who changed the record and when, just before it is saved.
				jogviszony.MODDATE = DateTime.Now;
				jogviszony.MODNEV = Globalis.Felhasznalo.Nev;

				// The panel's own save runs after all of this form's fields are set and before the
				// database commit. If it throws, the catch reports it and `SaveDB` is not called.
				eltartottPanel.AdatokMentese();

				Adatbazis.DB.SaveDB(true, true, false);
			}
			catch (Exception exc)
			{
				// The message shows the exception text, followed in parentheses by the inner
				// exception's text, or by empty parentheses when there is none.
				MsgBox.Show(string.Format("Hiba a mentés közben: {0}({1})", exc.Message, exc.InnerException != null ? exc.InnerException.Message : ""), "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);
				return false;
			}

			// True is reached only when the demo check passed and every assignment and both saves
			// completed without an exception.
			return true;
		}
	}
}
