/*
 * Per-user settings that remember the last used paths and bank button. Each property reads and
 * writes the settings store under its own name, and a change persists only after the inherited
 * Save is called.
 */
namespace Ber.Properties
{
    using System.Configuration;

    /// <summary>
    /// A felhasználó beállításai (a legutóbb használt útvonalak), a felhasználó saját beállításfájljában
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single shared instance so that access from several threads is
        /// serialised.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Empty-string default, so a never-set path reads as empty text rather than null.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UtolsoEvzarUtvonal
        {
            get { return (string)this["UtolsoEvzarUtvonal"]; }
            set { this["UtolsoEvzarUtvonal"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UtolsoEUtalasUtvonal
        {
            get { return (string)this["UtolsoEUtalasUtvonal"]; }
            set { this["UtolsoEUtalasUtvonal"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UtolsoHasznaltEBankGomb
        {
            get { return (string)this["UtolsoHasznaltEBankGomb"]; }
            set { this["UtolsoHasznaltEBankGomb"] = value; }
        }
    }
}
