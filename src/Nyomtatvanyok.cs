/*
 * XML serialisation model of a form import file: a root that holds one or more forms, each with
 * identifying information, the taxpayer and a flat list of filled fields. Every type uses the same
 * namespace constant, so a serialised root writes all of its elements in one namespace.
 */
namespace Ber
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Az ÁNYK import állomány gyökere: egy vagy több nyomtatvány
    /// </summary>
    [XmlRoot("nyomtatvanyok", Namespace = Nevter)]
    [XmlType(Namespace = Nevter)]
    public class nyomtatvanyok
    {
        /// <summary>
        /// Shared by the root and every nested type, so changing it moves every written element to
        /// the new namespace together.
        /// </summary>
        public const string Nevter = "http://www.apeh.hu/abev/nyomtatvanyok/2005/01";

        /// <summary>
        /// No wrapper element: each form is written as a direct nyomtatvany child of the root.
        /// </summary>
        [XmlElement("nyomtatvany")]
        public List<nyomtatvany> nyomtatvany { get; set; } = new List<nyomtatvany>();
    }

    [XmlType(Namespace = nyomtatvanyok.Nevter)]
    public class nyomtatvany
    {
        public nyomtatvanyinformacio nyomtatvanyinformacio { get; set; }

        /// <summary>
        /// Unlike the forms, the fields are wrapped in one mezok element, with one mezo element per
        /// field.
        /// </summary>
        [XmlArray("mezok"), XmlArrayItem("mezo")]
        public List<mezo> mezok { get; set; } = new List<mezo>();
    }

    [XmlType(Namespace = nyomtatvanyok.Nevter)]
    public class nyomtatvanyinformacio
    {
        public string nyomtatvanyazonosito { get; set; }
        public string nyomtatvanyverzio { get; set; }
        public adozo adozo { get; set; }
    }

    [XmlType(Namespace = nyomtatvanyok.Nevter)]
    public class adozo
    {
        public string nev { get; set; }
        public string adoszam { get; set; }
        public string adoazonosito { get; set; }
    }

    /// <summary>
    /// Egy kitöltött mező: ÁNYK azonosító és érték
    /// </summary>
    [XmlType(Namespace = nyomtatvanyok.Nevter)]
    public class mezo
    {
        /// <summary>
        /// The identifier is written as an attribute, and the value as the element's text content.
        /// </summary>
        [XmlAttribute]
        public string eazon { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
