/*
 * Writes a list of transfer orders to a CSV file. Elkeszit builds a title line, a header line and
 * one comma-separated line per order, with text fields in quotes. It then hands the lines to Ment,
 * which writes them in ISO-8859-2 with CRLF line ends under a name built from the current company
 * and payroll date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ClassExtensions;
using Ber.CustomControls.AtutalasiMegbizasControl;

namespace Ber
{
    class TagoltUtalas
    {
        /// <summary>
        /// Holds the list reference passed to the constructor; the list itself is not copied.
        /// </summary>
        readonly List<AtutalandoElem> Atutalandok;

        public TagoltUtalas(List<AtutalandoElem> atutalandok)
        {
            Atutalandok = atutalandok;
        }

        /// <summary>
        /// Returns true without writing anything when the list is empty. Otherwise it returns
        /// Ment's result.
        /// </summary>
        public bool Elkeszit(string MentesiUtvonal)
        {
            AtutalandoElem at = Atutalandok.FirstOrDefault();
            if (at == null)
                return true;

            // Every line uses the first order's payer account. Its dashes are removed here, and
            // the account is reformatted per line.
            string FSzamlaszam = at.FizetoSzamlaszamFormazott.Replace("-", "");

            List<string> atutalasiSorok = new List<string>();
            atutalasiSorok.Add("Atutalas ,,,,,,,");
            atutalasiSorok.Add("Forrásszámla,Célszámla,Kedvezményezett neve,Összeg,Dátum,Közlemény1,Közlemény2,Közlemény3");

            foreach (var atutal in Atutalandok)
            {
                string sor = Segedeszkoz.BankszamlaszamFormazas(FSzamlaszam,false) + ",";
                // The beneficiary account keeps its formatting apart from spaces, which are
                // removed.
                sor += atutal.KedvSzamlaszamFormazott.Replace(" ", "") + ",";
                // The beneficiary name is limited to 32 characters.
                sor += "\"" + atutal.Kedvezmenyezett.Left(32) + "\",";
                // The amount is cast to int, so any fraction is dropped.
                sor += ((int)atutal.Osszeg).ToString() + ",";
                // Falls back to the current payroll date when the order has no date of its own.
                sor +=( atutal.MegbizasKelte ?? Globalis.AktualisSzamfejtesiDatum).ToString("yyyy.MM.dd") + ",";
                // The remittance text fills three 32-character fields. For example, 70 characters
                // become characters 0–31, 32–63 and 64–69, and a 20-character text leaves the
                // second and third fields as empty quotes.
                sor += "\"" + atutal.Kozlemeny.Left(32) + "\",";
                if(atutal.Kozlemeny.Length > 32)
                    sor +=  "\"" + atutal.Kozlemeny.Substring(32).Left(32) + "\",";
                else
                    sor +="\"\","; //access-nek való feltöltésnél szükség van mindegyik mezőre.
                if(atutal.Kozlemeny.Length > 64)
                    sor +=  "\"" + atutal.Kozlemeny.Substring(64).Left(32) + "\"";
                else
                    sor +="\"\"";

                atutalasiSorok.Add(sor);
            }

            // Produces atutalas_{VAzon}_{company name}_{yyyyMMdd}.csv. A file of the same name
            // written for the same company and date is overwritten.
            string fileNev = "atutalas_"+Globalis.AktualisVAzon + "_" + Adatbazis.DB.vallalat.VNEV + "_" + 
                                    Globalis.AktualisSzamfejtesiDatum.ToString("yyyyMMdd") +".csv";
            return Ment(System.IO.Path.Combine(MentesiUtvonal, fileNev), atutalasiSorok);
        }

        /// <summary>
        /// Returns false when writing fails, after showing the failure in a message box.
        /// </summary>
        bool Ment(string TeljesFileNev, List<string> sorok)
        {
            try
            {
                // Creates the target folder when it does not exist.
                if (!System.IO.File.Exists(TeljesFileNev.GetDirectoryNameEx()))
                    System.IO.Directory.CreateDirectory(TeljesFileNev.GetDirectoryNameEx());
                // FileMode.Create replaces any existing file.
                using (var fs = new System.IO.FileStream(TeljesFileNev, System.IO.FileMode.Create))
                {
                    using (var streamWriter = new System.IO.StreamWriter(fs, Encoding.GetEncoding("ISO-8859-2")))
                    {
                        foreach (string sor in sorok)
                        {
                            streamWriter.Write(sor);
                            // CR and LF are written explicitly after every line, including the
                            // last one.
                            streamWriter.Write('\r');
                            streamWriter.Write('\n');
                        }
                    }
                }
            }
            catch
            {
                MsgBox.Hiba("Hiba az elektronikus átutalási állomány előállítása közben!", "Hiba!");
                return false;
            }
            return true;
        }
    }
}
