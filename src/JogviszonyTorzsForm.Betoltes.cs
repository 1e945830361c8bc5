/*
 * Loads one employment record into the edit form and handles its OK and cancel buttons. The
 * constructor fills the selection lists first and only then copies the record into the controls,
 * because choosing a list item by its id needs the list contents; the dependants panel loads from
 * the same record afterwards. Flags become I/N or X/empty text, nullable amounts become blank or a
 * number, and OK closes the form only after validation passes and saving reports success.
 */
namespace Ber
{
    using System;
    using System.Windows.Forms;
    using ClassExtensions;

    public partial class JogviszonyTorzsForm
    {
        /// <summary>
        /// Kept for the form's lifetime; AdatokBetoltese copies its fields into the controls.
        /// </summary>
        private readonly JOGVISZONY jogviszony;

        /// <summary>
        /// Captured from Adatbazis.DB.vallalat at construction; reassigning that property later
        /// does not change this field.
        /// </summary>
        private readonly VALLAL vallalat;

        public JogviszonyTorzsForm(JOGVISZONY jogviszony)
        {
            // Must run first so every control referenced below exists.
            InitializeComponent();
            // Hands key handling to the base form and gives it the cancel button as EscGomb and
            // the OK button as CtrlEnterGomb.
            BillentyukezelesOsFormon = true;
            EscGomb = megseButton;
            CtrlEnterGomb = okButton;
            this.jogviszony = jogviszony;
            vallalat = Adatbazis.DB.vallalat;
            // The window title uses the person's name of type NevTipus.Mostani.
            Text = "Jogviszony: " + Segedeszkoz.TeljesNev(jogviszony.SZEMELY, Segedeszkoz.NevTipus.Mostani);
            ListakBeallitasa();
            AdatokBetoltese();
            // The dependants panel reads the same record itself and is not filled by
            // AdatokBetoltese.
            eltartottPanel.Betoltes(jogviszony);
        }

        /// <summary>
        /// Only true gives I; both false and null give N, so an unset flag looks the same as a
        /// cleared one.
        /// </summary>
        private static string IgenNem(bool? ertek)
        {
            return ertek == true ? "I" : "N";
        }

        /// <summary>
        /// For non-nullable flags: X when set, empty text otherwise.
        /// </summary>
        private static string Jelolt(bool ertek)
        {
            return ertek ? "X" : "";
        }

        /// <summary>
        /// A null amount clears the box instead of showing zero; callers that pass a value with ??
        /// 0 choose to show 0 for a missing amount instead.
        /// </summary>
        private static void Ertek(CalcBox box, decimal? ertek)
        {
            if (ertek == null)
            {
                box.Text = "";
            }
            else
            {
                box.ValueDecimal = ertek.Value;
            }
        }

        /// <summary>
        /// A jogviszony értékei a form elemeibe; a listák már fel vannak töltve
        /// </summary>
        private void AdatokBetoltese()
        {
            foglJellListaControl.KivalasztottAzon = jogviszony.FoglalkozasJellege;
            foglModListaControl.KivalasztottAzon = jogviszony.FOGMOD;
            // Dates go through the toStringSpecHu extension from ClassExtensions, so all date
            // boxes on this form share that one text format.
            belepDatumTextBox.Text = jogviszony.BELEPES.toStringSpecHu();
            kilepDatumTextBox.Text = jogviszony.KILEPES.toStringSpecHu();
            // KILEPOK is turned into text because the list controls are selected by string ids.
            kilepOkListaControl.KivalasztottAzon = jogviszony.KILEPOK.ToString();
            utolsoMnapTextBox.Text = jogviszony.UTMUNKNAP.toStringSpecHu();
            munkaKorTextBox.Text = jogviszony.MUNKAKOR;
            munkaidoListaControl.KivalasztottAzon = jogviszony.MUNKATR;
            Ertek(hetiMunkaidoTextBox, jogviszony.HETIMIDO);
            // Start and end times may be null and are shown as empty text.
            mIdoKezdTextBox.Text = jogviszony.NAPKEZD ?? "";
            mIdoVegTextBox.Text = jogviszony.NAPVEG ?? "";
            eltMunkrnTextBox.Text = Jelolt(jogviszony.ELTERO);
            // Unlike HETIMIDO just above, a missing KERETHO shows as 0 rather than a blank box.
            Ertek(eltKeretTextBox, jogviszony.KERETHO ?? 0);
            // Shows only year and month separated by a dot, with the day dropped; null gives an
            // empty box.
            MunkKeretKezdetTextBox.Text = jogviszony.MunkKeretKezdete == null ? "" : jogviszony.MunkKeretKezdete.Value.ToString("yyyy.MM");
            BeosztasNelkOrakKezeleseChBox.Text = IgenNem(jogviszony.BeosztasNelkOrakKezelese);
            // A missing cost centre entity selects the empty id; otherwise its Kod is the id.
            kltsHelyListaControl.KivalasztottAzon = jogviszony.KTGHELY1 == null ? "" : jogviszony.KTGHELY1.Kod;
            kifNapTextBox.Text = jogviszony.KIFNAP;
            berFormListaControl.KivalasztottAzon = jogviszony.BERFORM;
            Ertek(haviberTextBox, jogviszony.HAVIBER);
            Ertek(oraBerTextBox, jogviszony.ORABER);
            szakkepzhozChooseBox.Text = IgenNem(jogviszony.SZAKKEPZKOT);
            berfizListaControl.KivalasztottAzon = jogviszony.BERFIZMOD;
            KozlemenyTextBox.Text = jogviszony.UtalasKozlemeny;
            KotelezoenFizBerLista.KivalasztottAzon = jogviszony.EgyszKotelezoenFizBer;
            ostermIgszTextBox.Text = jogviszony.OSTERMIG;
            ostermCsalGazdSzamTextBox.Text = jogviszony.CSALGAZD;
            ostermRegszTextBox.Text = jogviszony.REGSZAM;
            ostermAdoTextBox.Text = jogviszony.MGADOSZ;
            ostermMegjTextBox.Text = jogviszony.MEGJ;
            elozo8millTextBox.Text = IgenNem(jogviszony.OSTNEMH);
            magJarAlapTextBox.Text = IgenNem(jogviszony.OSTMAGAS);
            Ertek(ostermHavJarAlapTextBox, jogviszony.OSTHAVI);
            // Convert.ToString gives an empty string for a null value, which then becomes the
            // selected id.
            OstermMagasabbLista.KivalasztottAzon = Convert.ToString(jogviszony.OstermeloMagasJarNegyedev);
            NincsSzochoJarulekChBox.Text = Jelolt(jogviszony.NincsSzochoEsEgyeniJarulek);
            KozfoglMunkaSzNapChBox.Text = IgenNem(jogviszony.KozfoglMunkszunDijazas);
            minJarAlapTextBoxListaUserControl.KivalasztottAzon = jogviszony.MinimumJarulekAlap;
            minJarAlapTagSzochoLista.KivalasztottAzon = jogviszony.MinimumJarulekAlapTagSzocho;
            adoLevonListaControl.KivalasztottAzon = jogviszony.ELLEVONMOD;
            masholTagTextBox.Text = IgenNem(jogviszony.MASHOLTAG);
            masikVallAdoTextBox.Text = jogviszony.MASHOLASZ;
            masikVallNevTextBox.Text = jogviszony.MASHOLNEV;
            mas36TextBox.Text = IgenNem(jogviszony.MASHOL36);
            munkPiacJarTextBox.Text = IgenNem(jogviszony.MVISZONY);
            Ertek(onTevKltsgTextBox, jogviszony.ONALLSZAZ);
            egyeniSZJAListaControl.KivalasztottAzon = jogviszony.EVSZJAMOD;
            Ertek(evaEgyTBAlapTextBox, jogviszony.EVATBALAP);
            szakmTanJarFizModListaControl.KivalasztottAzon = jogviszony.SZAKMTEBE;
            szakmTanKepzesiIdoListaControl.KivalasztottAzon = jogviszony.SzakmunkasTanuloKepzseiIdeje;
            kovetelBeszamolTextBox.Text = IgenNem(jogviszony.BESZKOVET);
            fogyatKedvTextBox.Text = IgenNem(jogviszony.JarSzemelyiKedv);
            fogyKedvKezdTextBox.Text = jogviszony.SzemelyiKedvKezdete.toStringSpecHu();
            fogyKedvVegTextBox.Text = jogviszony.SzemelyiKedvVege.toStringSpecHu();
            hazasKedvTextBox.Text = IgenNem(jogviszony.JarHazasKedvezmeny);
            hazasKedvKezdTextBox.Text = jogviszony.HazasKedvKezdete.toStringSpecHu();
            hazasKedvVegTextBox.Text = jogviszony.HazasKedvVege.toStringSpecHu();
            Ertek(hazasOsszegKedvTextBox, jogviszony.HazasKedvMaxOsszeg);
            HozottEHOTextBox.Text = IgenNem(jogviszony.HozottEHO);
            Ertek(nemEKHOSzerintAdozoCalcBox, jogviszony.NemEKHOSzerintAdozoOsszeg);
            EKHOsKozteherTeljTextBox.Text = Jelolt(jogviszony.EKHOsKozteherTeljesites);
            KATAValasztasaChBox.Text = IgenNem(jogviszony.KATAValasztasa);
            KATAMagasabbAdoChBox.Text = IgenNem(jogviszony.KATAMagasabbAdoValasztasa);
            kltsElszNyilatUserControl.KivalasztottAzon = jogviszony.KTGELSZ;
            fEORListaControl.KivalasztottAzon = jogviszony.FEORSZAM;
            regiFEORListaControl.KivalasztottAzon = jogviszony.FEORREGI;
            jogcimListaControl.KivalasztottAzon = jogviszony.JOGCIMAZON;
            jogcDatumTextBox.Text = jogviszony.JOGCIMDAT.toStringSpecHu();
            nyenyiListaControl.KivalasztottAzon = jogviszony.ALKMINAZON;
            Ertek(MunkakepessegCsokkenesCalcBox, jogviszony.MunkakepessegCsokkenesSzazalek);
            GYEDMelletiMunkavegzesTextBox.Text = Jelolt(jogviszony.GYEDMelletiMunkavegzes);
            GYEDMelletiMunkavegzesDatumTolTextBox.Text = jogviszony.GYEDMelletiMunkavegzesDatumTol.toStringSpecHu();
            GYEDMelletiMunkavegzesDatumIgTextBox.Text = jogviszony.GYEDMelletiMunkavegzesDatumIg.toStringSpecHu();
            GYESMelletiMunkavegzesTextBox.Text = Jelolt(jogviszony.GYESMelletiMunkavegzes);
            GYESMelletiMunkavegzesDatumTolTextBox.Text = jogviszony.GYESMelletiMunkavegzesDatumTol.toStringSpecHu();
            GYESMelletiMunkavegzesDatumIgTextBox.Text = jogviszony.GYESMelletiMunkavegzesDatumIg.toStringSpecHu();
            RendszeresEgyebJovedelemChBox.Text = IgenNem(jogviszony.RendszeresJovedelem);
            szabAlapaSzerkTextBox.Text = IgenNem(jogviszony.IALAPSZAB);
            // The counts in this group use ?? 0, so these boxes show 0 rather than blank when the
            // record has no value.
            Ertek(szabAlapTextBox, jogviszony.ALAPSZAB ?? 0);
            Ertek(szabElozoTextBox, jogviszony.SZABELEV ?? 0);
            Ertek(szabGyerTextBox, jogviszony.SZABGYER ?? 0);
            Ertek(szabTanTextBox, jogviszony.SzabadsagEgyebAranyositando ?? 0);
            Ertek(szabEgyebTextBox, jogviszony.SZABEGY ?? 0);
            Ertek(szabIdoAranyBox, jogviszony.SZABTENYL ?? 0);
            tavDijVaneListaUserControl.KivalasztottAzon = jogviszony.TavolletiDijSzamitasiMod;
            Ertek(tavdijEgyNapTextBox, jogviszony.TAVDIJNAP);
            Ertek(tavdijEgyOraTextBox, jogviszony.TAVDIJORA);
            rehabChooseBox.Text = IgenNem(jogviszony.REHAB);
            rehabtolTextBox.Text = jogviszony.REHABTOL.toStringSpecHu();
            rehabigTextBox.Text = jogviszony.REHABIG.toStringSpecHu();
            EKHOValasztasaChBox.Text = IgenNem(jogviszony.EKHOValasztasa);
            egyebKulfTextBox.Text = IgenNem(jogviszony.KULFDOLG);
            egyebKulfTolTextBox.Text = jogviszony.KULFDOLGTOL.toStringSpecHu();
            egyebKulfIgTextBox.Text = jogviszony.KULFDOLGIG.toStringSpecHu();
            egyebIskSzovTextBox.Text = IgenNem(jogviszony.ISKSZOVTAG);
            egyebOsztDijTextBox.Text = IgenNem(jogviszony.OSZTONDIJAS);
            egyebEgyhaziSzemlTextBox.Text = IgenNem(jogviszony.EGYHAZISZEM);
            hallgatoiMunkTextBox.Text = IgenNem(jogviszony.HallgatoiMunkaszerzodes);
            egyebAllaskTextBox.Text = IgenNem(jogviszony.ALLASKERJAR);
            Ertek(egyebAllaskMaxTextBox, jogviszony.ALLASKERFT);
            egyebReszMunkaidosKedvTextBox.Text = IgenNem(jogviszony.RESZMUNKKEDV);
            egyebReszMDateTextBox.Text = jogviszony.RESZMUNKDATE.toStringSpecHu();
            egyebKozcFoglTextBox.Text = IgenNem(jogviszony.KOZCELUFOGL);
            FEOREletkortiltasChBox.Text = Jelolt(jogviszony.FEOR9VEletkoerAlapjanTiltas);
            Alatt25PalyakezdoChBox.Text = IgenNem(jogviszony.Alatt25PalyakezdoKedv);
            Alatt25PalyakezdoMTextBox.Text = jogviszony.Alatt25PalyakezdoKedvDatumtol.toStringSpecHu();
            TartosAllaskeresoChBox.Text = IgenNem(jogviszony.TartosAllaskeresoKedv);
            TartosAllaskeresoMTextBox.Text = jogviszony.TartosAllaskeresoKedvDatumtol.toStringSpecHu();
            GyedetKovetoenChBox.Text = IgenNem(jogviszony.GyedetKovetoKedv);
            GyedetKovetoenTolTextBox.Text = jogviszony.GyedetKovetoKedvDatumtol.toStringSpecHu();
            GyedetKovetoenIgTextBox.Text = jogviszony.GyedetKovetoKedvDatumig.toStringSpecHu();
            GyedetKovetoen3GYChBox.Text = IgenNem(jogviszony.GyedetKoveto3GYKedv);
            GyedetKovetoen3GYTolTextBox.Text = jogviszony.GyedetKoveto3GYKedvDatumtol.toStringSpecHu();
            GyedetKovetoen3GYIgTextBox.Text = jogviszony.GyedetKoveto3GYKedvDatumig.toStringSpecHu();
            SzabadValZonaChBox.Text = IgenNem(jogviszony.SzabadValZonaKedv);
            SzabadValZonaMTextBox.Text = jogviszony.SzabadValZonaKedvDatumtol.toStringSpecHu();
            KutatoKedvChBox.Text = IgenNem(jogviszony.KutatokUtaniKedv);
            KutatoKedvMTextBox.Text = jogviszony.KutatokUtaniKedvDatumtol.toStringSpecHu();
            MegvaltozottMunkakepessegChBox.Text = IgenNem(jogviszony.MegvaltozottMunkakepesseg);
            MegvaltozottMunkakepessegTolTextBox.Text = jogviszony.MegvaltozottMunkakepessegDatumtol.toStringSpecHu();
            MegvaltozottMunkakepessegIGTextBox.Text = jogviszony.MegvaltozottMunkakepessegDatumig.toStringSpecHu();
            KozutiFuvarozoChBox.Text = IgenNem(jogviszony.KozutiArufuvarozo);
            doktorjeloltekUtaniKedvTextBox.Text = IgenNem(jogviszony.DoktorjeloltUtaniKedv);
            doktorjeloltekUtaniKedvMDateTextBox.Text = jogviszony.DoktorjeloltUtaniKedvDatumtol.toStringSpecHu();
            szocSzovTextBox.Text = IgenNem(jogviszony.SzocSzovetkezetTagja);
            szocSzovTolTextBox.Text = jogviszony.SzocSzovetkezetTagjaDatumtol.toStringSpecHu();
            KarrierhidChBox.Text = IgenNem(jogviszony.KARRIERHID);
            KarrierhidTolTextBox.Text = jogviszony.KARRIERHIDTOL.toStringSpecHu();
            KarrierhidIgTextBox.Text = jogviszony.KARRIERHIDIG.toStringSpecHu();
            // Last field copied; a control added to the form needs its own line here to show the
            // record's value on load.
            masikTagallBiztChooseBox.Text = IgenNem(jogviszony.MasikTagallambanBiztositott);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The dependants panel's message from Hiba() is put on the shared error provider
            // before the form-wide check, which receives that same provider.
            errorProviderAll.SetError(eltartottPanel, eltartottPanel.Hiba());
            Control hibas;
            // On failure, hibas is the control NincsHiba reports; HibasKontrolKezeles gets it and
            // nothing is saved.
            if (!NincsHiba(this, errorProviderAll, out hibas))
            {
                HibasKontrolKezeles(hibas);
                return;
            }
            // The form closes only when AdatokMentese returns true; otherwise it stays open with
            // the entered values.
            if (AdatokMentese())
            {
                Close();
            }
        }

        private void megseButton_Click(object sender, EventArgs e)
        {
            // Closes without validating or calling AdatokMentese.
            Close();
        }
    }
}
