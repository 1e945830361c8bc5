/*
 * Declares the payroll database's ObjectContext and its entity classes. Each class is an
 * EntityObject with a [Key] property, scalar columns, [ForeignKey] references to a parent and
 * [InverseProperty] collections of children. A child keeps both an id property and a navigation to
 * its parent, and the parent's collection names that navigation as its inverse, so renames must
 * touch both sides. Clonehelper and Clone read these classes by property type alone: EntityObject
 * properties are references to clear, EntityCollection<> properties are children to walk, and
 * scalar, string and byte[] properties are the values copied. The few methods here read only
 * in-memory collections and fields.
 */
namespace Ber
{
    using System;
    using System.Linq;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;

    /// <summary>
    /// A bérprogram adatbázisának környezete: egy tábla entitáskészletenként
    /// </summary>
    public class DBForintBerEntities : ObjectContext
    {
        /// <summary>
        /// The second argument is the default container name. AddObject looks up its entity set
        /// names inside this container, so it must match the model the connection string points to.
        /// </summary>
        public DBForintBerEntities(string connectionString)
            : base(connectionString, "DBForintBerEntities")
        {
        }

        /// <summary>
        /// Each set's property name equals its entity type's name, and the AddTo helpers below pass
        /// that same text to AddObject.
        /// </summary>
        public ObjectSet<VALLAL> VALLAL { get; private set; }
        public ObjectSet<SZEMELY> SZEMELY { get; private set; }
        public ObjectSet<JOGVISZONY> JOGVISZONY { get; private set; }
        public ObjectSet<SZAMFEJT> SZAMFEJT { get; private set; }
        public ObjectSet<KTGHELY> KTGHELY { get; private set; }
        public ObjectSet<BANKSZAM> BANKSZAM { get; private set; }
        public ObjectSet<BerstatisztikaBellaitas> BerstatisztikaBellaitas { get; private set; }
        public ObjectSet<CegAutoAdo> CegAutoAdo { get; private set; }
        public ObjectSet<NAPTAR> NAPTAR { get; private set; }
        public ObjectSet<NyomtatvanyKerekites> NyomtatvanyKerekites { get; private set; }
        public ObjectSet<OLMImportBeallitas> OLMImportBeallitas { get; private set; }
        public ObjectSet<OnellenorzesAdatlapAdat> OnellenorzesAdatlapAdat { get; private set; }
        public ObjectSet<KontirElemAdat> KontirElemAdat { get; private set; }
        public ObjectSet<KontirElemAdatErtek> KontirElemAdatErtek { get; private set; }
        public ObjectSet<ELTARTOTT> ELTARTOTT { get; private set; }
        public ObjectSet<EMLEKEZ> EMLEKEZ { get; private set; }
        public ObjectSet<Vegzettseg> Vegzettseg { get; private set; }
        public ObjectSet<Csatolmany> Csatolmany { get; private set; }
        public ObjectSet<SzemelySZJAAdat> SzemelySZJAAdat { get; private set; }
        public ObjectSet<SZJAAdatlapAdat> SZJAAdatlapAdat { get; private set; }
        public ObjectSet<EGBiztJarulekElozoEv> EGBiztJarulekElozoEv { get; private set; }
        public ObjectSet<ElozoEvNemRend> ElozoEvNemRend { get; private set; }
        public ObjectSet<EHAVIBER> EHAVIBER { get; private set; }
        public ObjectSet<EMUNKAIDO> EMUNKAIDO { get; private set; }
        public ObjectSet<EMUNKAKOR> EMUNKAKOR { get; private set; }
        public ObjectSet<KilepoAdatlapAdat> KilepoAdatlapAdat { get; private set; }
        public ObjectSet<JOGEltartottKedvezmeny> JOGEltartottKedvezmeny { get; private set; }
        public ObjectSet<TavolletAdatok> TavolletAdatok { get; private set; }
        public ObjectSet<ElozoTavollet> ElozoTavollet { get; private set; }
        public ObjectSet<HuzamosTavollet> HuzamosTavollet { get; private set; }
        public ObjectSet<MunkPJarulekNegyedevek> MunkPJarulekNegyedevek { get; private set; }
        public ObjectSet<JOGEJUT> JOGEJUT { get; private set; }
        public ObjectSet<JOGLEVON> JOGLEVON { get; private set; }
        public ObjectSet<JOGPOTLEK> JOGPOTLEK { get; private set; }
        public ObjectSet<JOGTBELL> JOGTBELL { get; private set; }
        public ObjectSet<JOGEltartott> JOGEltartott { get; private set; }
        public ObjectSet<NORA> NORA { get; private set; }
        public ObjectSet<SZBERPOT> SZBERPOT { get; private set; }
        public ObjectSet<SZEJUT> SZEJUT { get; private set; }
        public ObjectSet<SZLEVON> SZLEVON { get; private set; }
        public ObjectSet<SZNEMREND> SZNEMREND { get; private set; }
        public ObjectSet<SZTAVOL> SZTAVOL { get; private set; }
        public ObjectSet<SZTBEL> SZTBEL { get; private set; }
        public ObjectSet<SzamfejtFelosztas> SzamfejtFelosztas { get; private set; }
        public ObjectSet<TeljBerFelosztas> TeljBerFelosztas { get; private set; }
        public ObjectSet<SzamfejtModositottAdat> SzamfejtModositottAdat { get; private set; }
        public ObjectSet<Felhasznalo> Felhasznalo { get; private set; }
        public ObjectSet<FelhasznaloCege> FelhasznaloCege { get; private set; }
        public ObjectSet<EGYEBJUT> EGYEBJUT { get; private set; }
        public ObjectSet<Levonas> Levonas { get; private set; }
        public ObjectSet<NemRend> NemRend { get; private set; }
        public ObjectSet<POTLEK> POTLEK { get; private set; }
        public ObjectSet<TBELLATAS> TBELLATAS { get; private set; }
        public ObjectSet<FEOR> FEOR { get; private set; }
        public ObjectSet<FEOR93> FEOR93 { get; private set; }
        public ObjectSet<ORSZAG> ORSZAG { get; private set; }
        public ObjectSet<JOGCIM> JOGCIM { get; private set; }
        public ObjectSet<KOZTERULET> KOZTERULET { get; private set; }
        public ObjectSet<IRSZAM> IRSZAM { get; private set; }
        public ObjectSet<NYENYI> NYENYI { get; private set; }
        public ObjectSet<TAVOK> TAVOK { get; private set; }
        public ObjectSet<KontirElem> KontirElem { get; private set; }
        public ObjectSet<Nyilatkozatok> Nyilatkozatok { get; private set; }
        public ObjectSet<KilepoAdatlap> KilepoAdatlap { get; private set; }
        public ObjectSet<KorkJogMunk> KorkJogMunk { get; private set; }
        public ObjectSet<MEP> MEP { get; private set; }
        public ObjectSet<Nyomtatvany> Nyomtatvany { get; private set; }
        public ObjectSet<VERZIO> VERZIO { get; private set; }
        public ObjectSet<SzamfejtModosithatoMezo> SzamfejtModosithatoMezo { get; private set; }
        public ObjectSet<ParamRiportMezoTipus> ParamRiportMezoTipus { get; private set; }
        public ObjectSet<Atutalas> Atutalas { get; private set; }
        public ObjectSet<EUROArfolyam> EUROArfolyam { get; private set; }
        public ObjectSet<Biztosito> Biztosito { get; private set; }
        public ObjectSet<ParamRiport> ParamRiport { get; private set; }
        public ObjectSet<ParamRiportMezo> ParamRiportMezo { get; private set; }
        public ObjectSet<EgyediListak> EgyediListak { get; private set; }
        public ObjectSet<KozosParameter> KozosParameter { get; private set; }

        /// <summary>
        /// AddObject marks the row as Added in the named entity set. Nothing is written until
        /// SaveChanges runs on this context, and the string must match the set name exactly.
        /// </summary>
        public void AddToVALLAL(VALLAL vallal)
        {
            AddObject("VALLAL", vallal);
        }

        public void AddToFelhasznalo(Felhasznalo felhasznalo)
        {
            AddObject("Felhasznalo", felhasznalo);
        }

        /// <summary>
        /// NORA's key is also its foreign key to SZAMFEJT, so the SZAMFAZON set on the row decides
        /// which SZAMFEJT it pairs with.
        /// </summary>
        public void AddToNORA(NORA nora)
        {
            AddObject("NORA", nora);
        }
    }

    /// <summary>
    /// Many tables point here through a string VAzon. The collections below list only some of them:
    /// EGYEBJUT, Levonas, NemRend and POTLEK also refer to VALLAL but have no collection on this
    /// side.
    /// </summary>
    public class VALLAL : EntityObject
    {
        /// <summary>
        /// The key is text, so every child's VAzon holds the same text. KontirElemAdat spells its
        /// column Vazon, and its [ForeignKey] uses that spelling.
        /// </summary>
        [Key] public string VAzon { get; set; }
        public string VNEV { get; set; }
        /// <summary>
        /// Non-nullable ints read as 0 on a new, unfilled row.
        /// </summary>
        public int AdofizetesModja { get; set; }
        public int UtolsoLekezeltUzenetSzama { get; set; }
        /// <summary>
        /// These three flags are bool?, so code reading them must handle null separately from
        /// false.
        /// </summary>
        public bool? NemFotevGyakorlatiKepz { get; set; }
        public bool? KKVnakMinosul { get; set; }
        public bool? NonprofitTars { get; set; }
        public string ADOSZAM { get; set; }
        public string KSHSZAM { get; set; }
        public string TBTORZSSZ { get; set; }
        public string TELEFON { get; set; }
        public string UGYINT { get; set; }
        public string TBKIFHELY { get; set; }
        /// <summary>
        /// One address block. The L-prefixed fields further down repeat the same parts for a second
        /// address.
        /// </summary>
        public string IRSZAM { get; set; }
        public string HELYSEG { get; set; }
        public string UTCA { get; set; }
        public string KOZTER { get; set; }
        public string HAZSZAM { get; set; }
        public string EPULET { get; set; }
        public string LEPCSO { get; set; }
        public string EMELET { get; set; }
        public string AJTO { get; set; }
        /// <summary>
        /// Each collection names VALLAL as its inverse, meaning the VALLAL navigation on the child
        /// type, which carries the matching [ForeignKey]. These are the collections Clonehelper
        /// walks from a VALLAL row.
        /// </summary>
        [InverseProperty("VALLAL")] public EntityCollection<SZEMELY> SZEMELY { get; set; }
        [InverseProperty("VALLAL")] public EntityCollection<KTGHELY> KTGHELY { get; set; }
        [InverseProperty("VALLAL")] public EntityCollection<BANKSZAM> BANKSZAM { get; set; }
        [InverseProperty("VALLAL")] public EntityCollection<BerstatisztikaBellaitas> BerstatisztikaBellaitas { get; set; }
        [InverseProperty("VALLAL")] public EntityCollection<CegAutoAdo> CegAutoAdo { get; set; }
        [InverseProperty("VALLAL")] public EntityCollection<NAPTAR> NAPTAR { get; set; }
        [InverseProperty("VALLAL")] public EntityCollection<NyomtatvanyKerekites> NyomtatvanyKerekites { get; set; }
        [InverseProperty("VALLAL")] public EntityCollection<OLMImportBeallitas> OLMImportBeallitas { get; set; }
        [InverseProperty("VALLAL")] public EntityCollection<OnellenorzesAdatlapAdat> OnellenorzesAdatlapAdat { get; set; }
        [InverseProperty("VALLAL")] public EntityCollection<KontirElemAdat> KontirElemAdat { get; set; }
        public string VTIPUS { get; set; }
        public string ADOAZON { get; set; }
        public string MJNEV { get; set; }
        public string MEP { get; set; }
        public string VKEPV { get; set; }
        /// <summary>
        /// VANLEVCIM is a plain flag next to the L-prefixed address fields. Nothing in this class
        /// ties the flag to whether those fields are filled.
        /// </summary>
        public bool VANLEVCIM { get; set; }
        public string LIRSZAM { get; set; }
        public string LHELYSEG { get; set; }
        public string LUTCA { get; set; }
        public string LKOZTER { get; set; }
        public string LHAZSZAM { get; set; }
        public string LEPULET { get; set; }
        public string LLEPCSO { get; set; }
        public string LEMELET { get; set; }
        public string LAJTO { get; set; }
        public string KELLKTG { get; set; }
        public string TBFOLYO { get; set; }
        /// <summary>
        /// Nullable number and date settings. A caller must choose its own value for null.
        /// </summary>
        public decimal? BETSZABSZ { get; set; }
        public DateTime? ALAKUL { get; set; }
        public int? NAPTARKUL { get; set; }
        public decimal? MAXTORA { get; set; }
        public string EBNYILV { get; set; }
        public string FELVEG { get; set; }
        public string FELSZKOD { get; set; }
        public DateTime? CEGVEGE { get; set; }
        public string EMAIL { get; set; }
        public string MJBEOSZT { get; set; }
        public int? LEZARTHO { get; set; }
        public string TBj56ATipus { get; set; }
        public string TBj56AAzonosito { get; set; }
        public string TBj56AAllam { get; set; }
        /// <summary>
        /// A non-nullable flag stored separately from the three text fields that follow it. Nothing
        /// here keeps the two in step.
        /// </summary>
        public bool VanBevEllenjegyz { get; set; }
        public string BevEllenjegyzNev { get; set; }
        public string BevEllenjegyzAdoszm { get; set; }
        public string BevEllenjegyzIgszam { get; set; }
        /// <summary>
        /// A plain decimal rather than decimal?, so an unset value reads as 0.
        /// </summary>
        public decimal SzakkepzesiAlapAranya { get; set; }
        public string SzakkepHjVisszFeltKod { get; set; }
        /// <summary>
        /// MODDATE and MODNEV appear as a pair on several tables. No code in this file sets them.
        /// </summary>
        public DateTime? MODDATE { get; set; }
        public string MODNEV { get; set; }
    }

    /// <summary>
    /// Keyed by the int SZEMELYAZ. Belongs to one VALLAL through VAzon and owns seven child
    /// collections, each linking back through its own SZEMELYAZ.
    /// </summary>
    public class SZEMELY : EntityObject
    {
        [Key] public int SZEMELYAZ { get; set; }
        public string VAzon { get; set; }
        /// <summary>
        /// The id and the navigation describe the same link. ClearEntityReference nulls only the
        /// navigation and leaves VAzon as it was.
        /// </summary>
        [ForeignKey("VAzon")] public VALLAL VALLAL { get; set; }
        /// <summary>
        /// Three name sets: an unprefixed one with TITULUS, then E-prefixed and A-prefixed surname
        /// and given-name pairs.
        /// </summary>
        public string VEZNEV { get; set; }
        public string UTONEV { get; set; }
        public string TITULUS { get; set; }
        public string ETITULUS { get; set; }
        public string EVEZNEV { get; set; }
        public string EUTONEV { get; set; }
        public string AVEZNEV { get; set; }
        public string AUTONEV { get; set; }
        public string IRSZAM { get; set; }
        public string HELYSEG { get; set; }
        public string KOZTNEV { get; set; }
        public string KOZTER { get; set; }
        public string HAZSZAM { get; set; }
        public string EPULET { get; set; }
        public string LEPCSO { get; set; }
        public string EMELET { get; set; }
        public string AJTO { get; set; }
        /// <summary>
        /// Second address block, the same parts with an L prefix. LUTCA appears further down, apart
        /// from the block.
        /// </summary>
        public string LIRSZAM { get; set; }
        public string LHELYSEG { get; set; }
        public string LKOZTNEV { get; set; }
        public string LKOZTER { get; set; }
        public string LHAZSZAM { get; set; }
        public string LEPULET { get; set; }
        public string LLEPCSO { get; set; }
        public string LEMELET { get; set; }
        public string LAJTO { get; set; }
        public string EMAIL { get; set; }
        public string HazasTTipus { get; set; }
        public string HazasTVezeteknev { get; set; }
        public string HazasTUtonev { get; set; }
        public string HazasTAdoazonosito { get; set; }
        public DateTime? HazasTValtozasDatum { get; set; }
        /// <summary>
        /// Each inverse is the SZEMELY navigation on the child type. LoadAllChild and
        /// ClearEntityReference with hierarchia work through these seven collections.
        /// </summary>
        [InverseProperty("SZEMELY")] public EntityCollection<JOGVISZONY> JOGVISZONY { get; set; }
        [InverseProperty("SZEMELY")] public EntityCollection<ELTARTOTT> ELTARTOTT { get; set; }
        [InverseProperty("SZEMELY")] public EntityCollection<EMLEKEZ> EMLEKEZ { get; set; }
        [InverseProperty("SZEMELY")] public EntityCollection<Vegzettseg> Vegzettseg { get; set; }
        [InverseProperty("SZEMELY")] public EntityCollection<Csatolmany> Csatolmany { get; set; }
        [InverseProperty("SZEMELY")] public EntityCollection<SzemelySZJAAdat> SzemelySZJAAdat { get; set; }
        [InverseProperty("SZEMELY")] public EntityCollection<SZJAAdatlapAdat> SZJAAdatlapAdat { get; set; }
        public string TAJ { get; set; }
        public string ADOAZON { get; set; }
        public string ALLAMPOLG { get; set; }
        public string TELEFON { get; set; }
        public string ISKVEGZ { get; set; }
        public string NYUGDKOD { get; set; }
        public string NYUGTSZ { get; set; }
        public decimal? HozottEKHO { get; set; }
        public bool? LEVVAN { get; set; }
        public bool? NyugdijasIdoszakSzuneteltetes { get; set; }
        public DateTime? NEVVALTDATUM { get; set; }
        public DateTime? NyugdijasIdoszakKezdet { get; set; }
        public DateTime? NyugdijasIdoszakVeg { get; set; }
        public DateTime? NyugdijasIdoszakSzunetKezdet { get; set; }
        public DateTime? NyugdijasIdoszakSzunetVeg { get; set; }
        /// <summary>
        /// A single account string kept on the person row itself, separate from the BANKSZAM rows
        /// on the VALLAL side.
        /// </summary>
        public string BANKSZ { get; set; }
        public string SzamlavezetoBankNeve { get; set; }
        public string LVEZNEV { get; set; }
        public string LUTONEV { get; set; }
        public DateTime? SZULIDO { get; set; }
        public string SZULHELY { get; set; }
        /// <summary>
        /// Nullable, so three states must be handled.
        /// </summary>
        public bool? NEME { get; set; }
        public bool MunkaltatoiAdomegallapitasValasztott { get; set; }
        public int? ElozoEviAdomegallapitasHonapja { get; set; }
        public decimal? ElozoEviSZJAOsszege { get; set; }
        public decimal? ElozoEviLevontSZJAOsszege { get; set; }
        /// <summary>
        /// The Levont and Meghajtando monthly series exist only for suffixes 02 through 08, seven
        /// fields each. Other months have no field.
        /// </summary>
        public decimal? ElozoEviSZJALevontHaviOsszeg02 { get; set; }
        public decimal? ElozoEviSZJALevontHaviOsszeg03 { get; set; }
        public decimal? ElozoEviSZJALevontHaviOsszeg04 { get; set; }
        public decimal? ElozoEviSZJALevontHaviOsszeg05 { get; set; }
        public decimal? ElozoEviSZJALevontHaviOsszeg06 { get; set; }
        public decimal? ElozoEviSZJALevontHaviOsszeg07 { get; set; }
        public decimal? ElozoEviSZJALevontHaviOsszeg08 { get; set; }
        public decimal? ElozoEviSZJAMeghajtandoHaviOsszeg02 { get; set; }
        public decimal? ElozoEviSZJAMeghajtandoHaviOsszeg03 { get; set; }
        public decimal? ElozoEviSZJAMeghajtandoHaviOsszeg04 { get; set; }
        public decimal? ElozoEviSZJAMeghajtandoHaviOsszeg05 { get; set; }
        public decimal? ElozoEviSZJAMeghajtandoHaviOsszeg06 { get; set; }
        public decimal? ElozoEviSZJAMeghajtandoHaviOsszeg07 { get; set; }
        public decimal? ElozoEviSZJAMeghajtandoHaviOsszeg08 { get; set; }
        public string LUTCA { get; set; }
        public bool Diak { get; set; }
        public decimal? EKHOMaximum { get; set; }
        public bool EGTTagallambanBiztositott { get; set; }
        public DateTime? MODDATE { get; set; }
        public string MODNEV { get; set; }
    }

    /// <summary>
    /// Keyed by JOGAZON and a child of SZEMELY through SZEMELYAZ. Owns seventeen child collections,
    /// and the methods below read three of them: EHAVIBER, JOGEltartottKedvezmeny and, from
    /// ELTARTOTT's side, JOGEltartott.
    /// </summary>
    public class JOGVISZONY : EntityObject
    {
        [Key] public int JOGAZON { get; set; }
        public int SZEMELYAZ { get; set; }
        [ForeignKey("SZEMELYAZ")] public SZEMELY SZEMELY { get; set; }
        /// <summary>
        /// A plain string column named KTGHELY. The link to the KTGHELY table is KTGHELY1 through
        /// KTGAZON further down, and the two are not kept in step.
        /// </summary>
        public string KTGHELY { get; set; }
        public int HozottElozolegKivettBetegszabadsagNapok { get; set; }
        public int HozottEddigiEgyszFoglNapok { get; set; }
        /// <summary>
        /// Nullable dates. A null means no value, and the comparison helpers In on DateTime? return
        /// false for it.
        /// </summary>
        public DateTime? UtolsoBiztBejelentesDatum { get; set; }
        public DateTime? BELEPES { get; set; }
        public DateTime? KILEPES { get; set; }
        public string FoglalkozasJellege { get; set; }
        public string FOGMOD { get; set; }
        public string MUNKAKOR { get; set; }
        public string NAPKEZD { get; set; }
        public string NAPVEG { get; set; }
        public string KIFNAP { get; set; }
        public string BERFORM { get; set; }
        public string UtalasKozlemeny { get; set; }
        public string EgyszKotelezoenFizBer { get; set; }
        public string OSTERMIG { get; set; }
        public string CSALGAZD { get; set; }
        public string REGSZAM { get; set; }
        public string MGADOSZ { get; set; }
        public string MEGJ { get; set; }
        public string MinimumJarulekAlap { get; set; }
        public string MinimumJarulekAlapTagSzocho { get; set; }
        public string ELLEVONMOD { get; set; }
        public string MASHOLASZ { get; set; }
        public string MASHOLNEV { get; set; }
        public string EVSZJAMOD { get; set; }
        public string SZAKMTEBE { get; set; }
        public string SzakmunkasTanuloKepzseiIdeje { get; set; }
        public string KorkJogositoMunkakor { get; set; }
        public string KorkMenetesHatarozatSz { get; set; }
        public string KTGELSZ { get; set; }
        public string FEORSZAM { get; set; }
        public string FEORREGI { get; set; }
        public string JOGCIMAZON { get; set; }
        public string ALKMINAZON { get; set; }
        public string TavolletiDijSzamitasiMod { get; set; }
        public string MODNEV { get; set; }
        public DateTime? UTMUNKNAP { get; set; }
        public DateTime? SzemelyiKedvKezdete { get; set; }
        public DateTime? SzemelyiKedvVege { get; set; }
        public DateTime? HazasKedvKezdete { get; set; }
        public DateTime? HazasKedvVege { get; set; }
        /// <summary>
        /// Single dates and paired dates ending in Tol/Ig, DatumTol/DatumIg or Kezdete/Vege are
        /// separate nullable fields. Nothing here requires both ends to be set or in order.
        /// </summary>
        public DateTime? KorkMentesKezdete { get; set; }
        public DateTime? JOGCIMDAT { get; set; }
        public DateTime? GYEDMelletiMunkavegzesDatumTol { get; set; }
        public DateTime? GYEDMelletiMunkavegzesDatumIg { get; set; }
        public DateTime? GYESMelletiMunkavegzesDatumTol { get; set; }
        public DateTime? GYESMelletiMunkavegzesDatumIg { get; set; }
        public DateTime? REHABTOL { get; set; }
        public DateTime? REHABIG { get; set; }
        public DateTime? KULFDOLGTOL { get; set; }
        public DateTime? KULFDOLGIG { get; set; }
        public DateTime? RESZMUNKDATE { get; set; }
        /// <summary>
        /// Several of these have only a Datumtol field with no matching end. The Gyedet and
        /// Megvaltozott pairs have both ends.
        /// </summary>
        public DateTime? Alatt25Felett55KedvDatumtol { get; set; }
        public DateTime? Alatt25PalyakezdoKedvDatumtol { get; set; }
        public DateTime? TartosAllaskeresoKedvDatumtol { get; set; }
        public DateTime? GyedetKovetoKedvDatumtol { get; set; }
        public DateTime? GyedetKovetoKedvDatumig { get; set; }
        public DateTime? GyedetKoveto3GYKedvDatumtol { get; set; }
        public DateTime? GyedetKoveto3GYKedvDatumig { get; set; }
        public DateTime? SzabadValZonaKedvDatumtol { get; set; }
        public DateTime? KutatokUtaniKedvDatumtol { get; set; }
        public DateTime? DoktorjeloltUtaniKedvDatumtol { get; set; }
        public DateTime? MegvaltozottMunkakepessegDatumtol { get; set; }
        public DateTime? MegvaltozottMunkakepessegDatumig { get; set; }
        public DateTime? SzocSzovetkezetTagjaDatumtol { get; set; }
        public DateTime? KARRIERHIDTOL { get; set; }
        public DateTime? KARRIERHIDIG { get; set; }
        public DateTime? MODDATE { get; set; }
        public int? KILEPOK { get; set; }
        public int? OstermeloMagasJarNegyedev { get; set; }
        public decimal? OSTHAVI { get; set; }
        public decimal? ONALLSZAZ { get; set; }
        public decimal? EVATBALAP { get; set; }
        public decimal? HazasKedvMaxOsszeg { get; set; }
        public decimal? NemEKHOSzerintAdozoOsszeg { get; set; }
        public decimal? MunkakepessegCsokkenesSzazalek { get; set; }
        public decimal? TAVDIJNAP { get; set; }
        public decimal? TAVDIJORA { get; set; }
        public decimal? ALLASKERFT { get; set; }
        public short? KERETHO { get; set; }
        public short? SZABTENYL { get; set; }
        /// <summary>
        /// The flags here mix bool and bool?. Those that share a stem with date fields above, such
        /// as REHAB, GYEDMelletiMunkavegzes and KULFDOLG, are stored separately from those dates.
        /// </summary>
        public bool ELTERO { get; set; }
        public bool BeosztasNelkOrakKezelese { get; set; }
        public bool SZAKKEPZKOT { get; set; }
        public bool? OSTNEMH { get; set; }
        public bool? OSTMAGAS { get; set; }
        public bool NincsSzochoEsEgyeniJarulek { get; set; }
        public bool KozfoglMunkszunDijazas { get; set; }
        public bool? MASHOLTAG { get; set; }
        public bool? MASHOL36 { get; set; }
        public bool? MVISZONY { get; set; }
        public bool BESZKOVET { get; set; }
        public bool JarSzemelyiKedv { get; set; }
        public bool JarHazasKedvezmeny { get; set; }
        public bool HozottEHO { get; set; }
        public bool? KorkMentesulFizetes { get; set; }
        public bool EKHOsKozteherTeljesites { get; set; }
        public bool KATAMagasabbAdoValasztasa { get; set; }
        public bool GYEDMelletiMunkavegzes { get; set; }
        public bool GYESMelletiMunkavegzes { get; set; }
        public bool RendszeresJovedelem { get; set; }
        public bool IALAPSZAB { get; set; }
        public bool REHAB { get; set; }
        public bool EKHOValasztasa { get; set; }
        public bool? KULFDOLG { get; set; }
        public bool? ISKSZOVTAG { get; set; }
        public bool? OSZTONDIJAS { get; set; }
        public bool EGYHAZISZEM { get; set; }
        public bool HallgatoiMunkaszerzodes { get; set; }
        public bool? ALLASKERJAR { get; set; }
        public bool RESZMUNKKEDV { get; set; }
        public bool KOZCELUFOGL { get; set; }
        public bool FEOR9VEletkoerAlapjanTiltas { get; set; }
        public bool Alatt25PalyakezdoKedv { get; set; }
        public bool TartosAllaskeresoKedv { get; set; }
        public bool GyedetKovetoKedv { get; set; }
        public bool GyedetKoveto3GYKedv { get; set; }
        public bool SzabadValZonaKedv { get; set; }
        public bool KutatokUtaniKedv { get; set; }
        public bool MegvaltozottMunkakepesseg { get; set; }
        public bool KozutiArufuvarozo { get; set; }
        public bool DoktorjeloltUtaniKedv { get; set; }
        public bool SzocSzovetkezetTagja { get; set; }
        public bool? KARRIERHID { get; set; }
        public bool MasikTagallambanBiztositott { get; set; }
        public bool? SzakkepzettsegetNemIgenyloMunkakor { get; set; }
        public bool? Alatt25Felett55Kedv { get; set; }
        /// <summary>
        /// Inverse names match the JOGVISZONY navigation on each child type. JOGEltartott is also
        /// reachable from ELTARTOTT, so the same rows appear under two parents.
        /// </summary>
        [InverseProperty("JOGVISZONY")] public EntityCollection<EGBiztJarulekElozoEv> EGBiztJarulekElozoEv { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<ElozoEvNemRend> ElozoEvNemRend { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<EHAVIBER> EHAVIBER { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<EMUNKAIDO> EMUNKAIDO { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<EMUNKAKOR> EMUNKAKOR { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<JOGEJUT> JOGEJUT { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<JOGLEVON> JOGLEVON { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<JOGPOTLEK> JOGPOTLEK { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<JOGTBELL> JOGTBELL { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<KilepoAdatlapAdat> KilepoAdatlapAdat { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<MunkPJarulekNegyedevek> MunkPJarulekNegyedevek { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<JOGEltartott> JOGEltartott { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<JOGEltartottKedvezmeny> JOGEltartottKedvezmeny { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<TavolletAdatok> TavolletAdatok { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<ElozoTavollet> ElozoTavollet { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<HuzamosTavollet> HuzamosTavollet { get; set; }
        /// <summary>
        /// The current working-time values. EMUNKAIDO rows store the same two fields with a
        /// DATUMIG, but no helper here picks among them by date the way ElozoBer does for pay.
        /// </summary>
        public string MUNKATR { get; set; }
        public decimal HETIMIDO { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<SZAMFEJT> SZAMFEJT { get; set; }
        /// <summary>
        /// The current pay. Oraberes tests these two, and the Idopontban methods fall back to them
        /// when no EHAVIBER row matches.
        /// </summary>
        public decimal? HAVIBER { get; set; }
        public decimal? ORABER { get; set; }
        public string BERFIZMOD { get; set; }
        public int? KTGAZON { get; set; }
        /// <summary>
        /// KTGAZON is nullable, so the cost-centre link is optional. A null gives no KTGHELY1 row.
        /// </summary>
        [ForeignKey("KTGAZON")] public KTGHELY KTGHELY1 { get; set; }
        public short? SZABELEV { get; set; }
        public short? ALAPSZAB { get; set; }
        public short? SZABGYER { get; set; }
        public short? SZABEGY { get; set; }
        public int? SzabadsagEgyebAranyositando { get; set; }
        public DateTime? MunkKeretKezdete { get; set; }
        public bool? KATAValasztasa { get; set; }
        public bool CsaladiKedvJarulekokbol { get; set; }
        public short? EltartottakSzama { get; set; }
        public short? KedvezEltartottakSzama { get; set; }
        /// <summary>
        /// A short here, whereas EltartottKedvMegosztasModH returns the string KedvMegosztasMod of
        /// the monthly rows. The two are not converted into each other in this class.
        /// </summary>
        public short EltartottKedvMegosztasMod { get; set; }
        public decimal? EltartottKedvMegosztasErteke { get; set; }

        /// <summary>
        /// A családi kedvezmény megosztásának módja a hónapban; megadás nélkül nincs megosztás
        /// </summary>
        public string EltartottKedvMegosztasModH(int honap)
        {
            // This is LINQ to Objects over the collection's contents and matches on Honap alone.
            // With two rows for one month, the first in collection order wins. A missing row, or a
            // row whose mode is null, gives the constant, and the short field above is not
            // consulted.
            var kedv = JOGEltartottKedvezmeny.FirstOrDefault(k => k.Honap == honap);
            return kedv == null || kedv.KedvMegosztasMod == null ? Allando.EltartottMegosztasMod.Nincs1 : kedv.KedvMegosztasMod;
        }

        /// <summary>
        /// Órabéres, ha havibére nincs
        /// </summary>
        public bool Oraberes
        {
            // Null counts as 0. With HAVIBER null and ORABER 1500 the result is true. With HAVIBER
            // 300000 and ORABER 1500 it is false. With both null it is false.
            get { return (HAVIBER ?? 0) == 0 && (ORABER ?? 0) != 0; }
        }

        /// <summary>
        /// A napon érvényes havibér: az előző bérek (EHAVIBER) közül az első, amely a napon még érvényes, különben a mostani
        /// </summary>
        public decimal? HaviberIdopontban(DateTime datum)
        {
            // Once a row is found, its HAVIBER is returned even if null. A stored null is
            // therefore not replaced by the current HAVIBER.
            var elozo = ElozoBer(datum);
            return elozo == null ? HAVIBER : elozo.HAVIBER;
        }

        public decimal? OraberIdopontban(DateTime datum)
        {
            // Uses the same ElozoBer row as HaviberIdopontban for the same date, so the hourly and
            // monthly values come from one period.
            var elozo = ElozoBer(datum);
            return elozo == null ? ORABER : elozo.ORABER;
        }

        private EHAVIBER ElozoBer(DateTime datum)
        {
            // Rows are matched by end only. With rows ending at A and at a later B, a date up to A
            // gets A's row, a date after A up to B gets B's, and a later date gets null, so the
            // current values apply. The comparison includes the time of day. Equal DATUMIG values
            // keep collection order because OrderBy is stable.
            return EHAVIBER.Where(e => e.DATUMIG >= datum).OrderBy(e => e.DATUMIG).FirstOrDefault();
        }
        /// <summary>
        /// Two sets of three nullable fields, numbered 1 and 2: a count and a start and end date.
        /// </summary>
        public int? Magzat1Szam { get; set; }
        public DateTime? Magzat1Kezdet { get; set; }
        public DateTime? Magzat1Veg { get; set; }
        public int? Magzat2Szam { get; set; }
        public DateTime? Magzat2Kezdet { get; set; }
        public DateTime? Magzat2Veg { get; set; }
        public DateTime? EltartottKedvNyilatDatum { get; set; }
        public DateTime? EltartottKedvNyilatBekovDatum { get; set; }
    }

    /// <summary>
    /// Keyed by SZAMFAZON and a child of JOGVISZONY through JOGAZON. Shares its key with NORA and
    /// owns nine child collections that point back through SZAMFAZON.
    /// </summary>
    public class SZAMFEJT : EntityObject
    {
        [Key] public int SZAMFAZON { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        /// <summary>
        /// The [ForeignKey] names this class's own key, and NORA declares the same attribute back.
        /// Both rows carry the same SZAMFAZON, forming a one-to-one pair.
        /// </summary>
        [ForeignKey("SZAMFAZON")] public NORA NORA { get; set; }
        public short IDOSZAK { get; set; }
        public string GyorsVAzon { get; set; }
        public int? ONELLSZAMF { get; set; }
        [InverseProperty("SZAMFEJT")] public EntityCollection<SZBERPOT> SZBERPOT { get; set; }
        [InverseProperty("SZAMFEJT")] public EntityCollection<SZEJUT> SZEJUT { get; set; }
        [InverseProperty("SZAMFEJT")] public EntityCollection<SZLEVON> SZLEVON { get; set; }
        [InverseProperty("SZAMFEJT")] public EntityCollection<SZNEMREND> SZNEMREND { get; set; }
        [InverseProperty("SZAMFEJT")] public EntityCollection<SZTAVOL> SZTAVOL { get; set; }
        [InverseProperty("SZAMFEJT")] public EntityCollection<SZTBEL> SZTBEL { get; set; }
        [InverseProperty("SZAMFEJT")] public EntityCollection<SzamfejtFelosztas> SzamfejtFelosztas { get; set; }
        [InverseProperty("SZAMFEJT")] public EntityCollection<TeljBerFelosztas> TeljBerFelosztas { get; set; }
        [InverseProperty("SZAMFEJT")] public EntityCollection<SzamfejtModositottAdat> SzamfejtModositottAdat { get; set; }
        public bool AKTUALIS { get; set; }
        public bool HOKOZI { get; set; }
        public int? KTGAZON { get; set; }
        /// <summary>
        /// Nullable KTGAZON makes the cost-centre link optional. KTGHELY declares no collection of
        /// SZAMFEJT, so the link is navigable only from here.
        /// </summary>
        [ForeignKey("KTGAZON")] public KTGHELY KTGHELY { get; set; }
        /// <summary>
        /// Name parts copied onto the row. TeljesNev builds its text from these, not from the
        /// SZEMELY row.
        /// </summary>
        public string NevTitulus { get; set; }
        public string NevVezeteknev { get; set; }
        public string NevUtonev { get; set; }
        public string Adoazonosito { get; set; }
        public DateTime? Kilepes { get; set; }
        /// <summary>
        /// Non-nullable DateTime fields read as DateTime.MinValue when never set.
        /// </summary>
        public DateTime SzamfejtesKezdet { get; set; }
        public DateTime SzamfejtesVeg { get; set; }
        public string FOGJEL { get; set; }
        public string FOGMOD { get; set; }
        public string BERFIZMOD { get; set; }
        public string BerezesiForma { get; set; }
        public string EgyszKotelezoenFizBer { get; set; }
        public int? EgyebSzerzodesTipusa { get; set; }
        public string EgyebJogviszonyMegnevezese { get; set; }
        public short? KERETHO { get; set; }
        public bool? ELTEROMUNK { get; set; }
        public decimal HaviBer { get; set; }
        public decimal OraBer { get; set; }
        public decimal TeljesitmenyBer { get; set; }
        public decimal TeljesitmenySzazalek { get; set; }
        public decimal LedolgozottNapokSzama { get; set; }
        /// <summary>
        /// Each Kezi field is a nullable companion of a non-nullable field with the rest of the
        /// same name. Nothing in this class chooses between the two.
        /// </summary>
        public decimal? KeziLedolgozottNapokSzama { get; set; }
        public decimal LedolgozottOrakSzama { get; set; }
        public decimal? KeziLedolgozottOrakSzama { get; set; }
        public decimal AlapBer { get; set; }
        public decimal? KeziAlapBer { get; set; }
        public decimal OsszesBer { get; set; }
        public decimal NemRendszeresJovedelemDija { get; set; }
        public decimal EgyebJuttatasokDijaAdoAlap { get; set; }
        public decimal BetegSzabEllatasDija { get; set; }
        public decimal BetegszabadsagKorrekcioPenz { get; set; }
        public decimal BetegszabadsagKorrekcioNap { get; set; }
        public decimal FelmentesiIdoOsszesNapok { get; set; }
        public decimal? KifizetedoOsszeg { get; set; }
        public decimal OsszesLehetsegesSzabadsag { get; set; }
        public decimal EgyszerusitettKozteher { get; set; }
        public decimal FelhasznalioSzerzodesDijarany { get; set; }
        /// <summary>
        /// In these hour pairs both sides are nullable. The Kezi field before FizIgazoltTavolOra is
        /// spelled KeziFizIgazolTavolOra, so it cannot be matched by dropping the Kezi prefix
        /// alone.
        /// </summary>
        public decimal? KeziFizSzabadsagOra { get; set; }
        public decimal? FizSzabadsagOra { get; set; }
        public decimal? KeziBetegSzabadsagOra { get; set; }
        public decimal? BetegSzabadsagOra { get; set; }
        public decimal? KeziFizUnnOra { get; set; }
        public decimal? FizUnnOra { get; set; }
        public decimal? KeziFizIgazolTavolOra { get; set; }
        public decimal? FizIgazoltTavolOra { get; set; }
        public decimal? KeziFizApakMunkKedvOra { get; set; }
        public decimal? FizApakMunkKedvOra { get; set; }
        public decimal? KeziFizAllasidoOra { get; set; }
        public decimal? FizAllasidoOra { get; set; }
        public decimal? KeziFizKereseptelenTavolOra { get; set; }
        public decimal? FizKereseptelenTavolOra { get; set; }
        /// <summary>
        /// Base and amount fields come in pairs. Here both are non-nullable and read 0 when unset.
        /// </summary>
        public decimal NyugdijJarulekAlap { get; set; }
        public decimal NyugdijjJarulekOsszeg { get; set; }
        public decimal CsaladiKedvNyugdijjarOsszeg { get; set; }
        public decimal TermEgeszsegBiztJarulekAlap { get; set; }
        public decimal TermEgeszsegBiztJarulekOsszeg { get; set; }
        public decimal CsaladiKedvTermbenijarOsszeg { get; set; }
        public decimal PenzbeliEgeszsegBiztJarulekAlap { get; set; }
        public decimal PenzbeliEgeszsegBiztJarulekOsszeg { get; set; }
        public decimal CsaladiKedvPenzbenijarOsszeg { get; set; }
        public decimal MunkaeroPiaciJarulekAlap { get; set; }
        public decimal MunkaeroPiaciJarulekOsszeg { get; set; }
        /// <summary>
        /// The base is nullable while the amount on the next line is not.
        /// </summary>
        public decimal? EHOMunkavallalo14Alap { get; set; }
        public decimal EHOMunkavallaloOsszeg { get; set; }
        public decimal SZJAAlap { get; set; }
        public decimal SZJAMerteke { get; set; }
        public decimal NemOsszevonandoAdoalap { get; set; }
        public decimal NemOsszevonandoSZJA_ { get; set; }
        public decimal SZJALenemvonhatoOsszeg { get; set; }
        public decimal OsszevontAdoAlap { get; set; }
        public decimal EltartottKedvezmenyErteke { get; set; }
        public decimal HazasKedvezmenyErteke { get; set; }
        public decimal SzemelyiKedvMerteke { get; set; }
        public decimal EKHOsJovedelem { get; set; }
        public decimal EKHOSZJAMaganszemelyOszeg { get; set; }
        public decimal EKHONyugdijjarulekMaganszemelyOsszeg { get; set; }
        public decimal EKHOTermEgbiztJarulekMaganszemelyOsszeg { get; set; }
        public decimal EKHOEGTOsszeg { get; set; }
        public decimal EKHONyugdijasOssszeg { get; set; }
        public decimal EKHOMunkaadoOsszeg { get; set; }
        public decimal SzocHoAdoAlap { get; set; }
        /// <summary>
        /// The Szocho base fields and the following KedvOsszeg fields are nullable.
        /// SzocHoKedvezmeny and SzocHoOsszeg below are not.
        /// </summary>
        public decimal? SzochoKedv000SzazAlap { get; set; }
        public decimal? SzochoKedv100SzazAlap { get; set; }
        public decimal? SzochoKedv125SzazAlap { get; set; }
        public decimal? SzochoKedv135SzazAlap { get; set; }
        public decimal? SzochoKedv200SzazAlap { get; set; }
        public decimal? SzakkepzNemIgenyloMunkKedvOsszeg { get; set; }
        public decimal? MGazdasagbanFoglKedvOsszeg { get; set; }
        public decimal? SzocHoAlatt25KedvOsszeg { get; set; }
        public decimal? SzocHoFelett55KedvOsszeg { get; set; }
        public decimal? TartosAllaskeresoKedvOsszeg { get; set; }
        public decimal? GyedetKovetoKedvOsszeg { get; set; }
        public decimal? GyedetKoveto3GYKedvOsszeg { get; set; }
        public decimal? SzabadValZonaKedvOsszeg { get; set; }
        public decimal? KutatokUtaniKedvOsszeg { get; set; }
        public decimal? DoktorjeloltUtaniKedvOsszeg { get; set; }
        public decimal? ReszmunkaidosKedvOsszeg { get; set; }
        public decimal? RehabilitaciosKartyaKedvOsszeg { get; set; }
        public decimal? MegvaltozottMunkakepessegKedvOsszeg { get; set; }
        public decimal? Alatt25PalyakezdoKedvOsszeg { get; set; }
        public decimal? SzochoKedv_KozfoglalkoztatasiKedvOsszeg { get; set; }
        public decimal? KarrierHidKedvOsszeg { get; set; }
        public decimal SzocHoKedvezmeny { get; set; }
        public decimal SzocHoOsszeg { get; set; }
        public decimal? SzakkepzesiJarulekAlap { get; set; }
        public decimal? SzakkepzesiJarulekOsszeg { get; set; }
        public decimal SZJAMunkaltatoBerenKivuli { get; set; }
        public decimal SZJAMunkaltatoNemBerenKivuli { get; set; }
        public decimal EHO14MunkaltatoBerenKivuli { get; set; }
        public decimal EHO27MunkaltatoNemBerenKivuli { get; set; }
        public decimal EHO27SzakmunkasTanuloOsszeg { get; set; }
        public decimal EHO27HallgatoiSzerzOsszeg { get; set; }
        public decimal EHO27MunkaltatoOsszevonando { get; set; }
        public decimal? EUSzolgaltatasiJarulekOsszeg { get; set; }
        public decimal NugdijJarulekAlapFelszDij { get; set; }
        public decimal NugdijJarulekOsszegFelszDij { get; set; }
        public decimal? KorkedvezmenyBiztositasiJarulekAlap { get; set; }
        public decimal? KorkedvezmenyBiztositasiJarulekOsszeg { get; set; }
        public decimal KATAOsszeg { get; set; }
        /// <summary>
        /// The KIVA group is nullable throughout, so a sum over it must treat null as missing
        /// rather than as 0.
        /// </summary>
        public decimal? KIVAAlap { get; set; }
        public decimal? KIVAKedvAlap { get; set; }
        public decimal? KIVAAdoOsszeg { get; set; }
        public decimal? KIVAAlatt25PalyakezdoKedvOsszeg { get; set; }
        public decimal? KIVATartosAllaskereso1Ev2EvKedvOsszeg { get; set; }
        public decimal? KIVATartosAllaskereso3EvKedvOsszeg { get; set; }
        public decimal? KIVAGyedetKoveto1Ev2EvKedvOsszeg { get; set; }
        public decimal? KIVAGyedetKoveto3EvKedvOsszeg { get; set; }
        public decimal? KIVAGyedetKoveto3GY2EvKedvOsszeg { get; set; }
        public decimal? KIVAGyedetKoveto3GY3EvKedvOsszeg { get; set; }
        public decimal? KIVAAlatt25KedvOsszeg { get; set; }
        public decimal? KIVAFelett55KedvOsszeg { get; set; }
        public decimal? KIVASzakkepzNemIgenyloMunkKedvOsszeg_ { get; set; }

        /// <summary>
        /// A számfejtéskori név: titulus, vezetéknév, utónév
        /// </summary>
        public string TeljesNev()
        {
            // A null part counts as empty. With no title, surname A and given name B the text " A
            // B" trims to "A B". Trim removes only outer spaces, so with a title and no surname
            // two spaces stay between title and given name.
            return ((NevTitulus ?? "") + " " + NevVezeteknev + " " + NevUtonev).Trim();
        }
        /// <summary>
        /// Required here although SZEMELY.SZULIDO and JOGVISZONY.BELEPES are nullable, so copying
        /// into them needs a value.
        /// </summary>
        public DateTime SzuletesiIdo { get; set; }
        public DateTime Belepes { get; set; }
        public DateTime? UtolsoMunkanap { get; set; }
        public decimal HETIMIDO { get; set; }
        public string EltartottKedvMegosztasMod { get; set; }
        public decimal? EltartottKedvMegosztasErteke { get; set; }
        public string SzakmTanJarulekFizMod { get; set; }
        public string SZJALenemvonhatoKod { get; set; }
        /// <summary>
        /// A nullable percentage stored next to non-nullable flags and amounts.
        /// </summary>
        public decimal? HonapbanLejaroRehabkartyaAranySzaz { get; set; }
        public bool KulfoldonDolgozik { get; set; }
        public decimal? KulfoldonDolgozikAdomentesOsszeg { get; set; }
        public decimal FizTavolletNapokSzama { get; set; }
        public string AlkMinNyugdijKod { get; set; }
        public decimal NemOsszevonandoOsztalekElolegOsszeg { get; set; }
        public decimal NemOsszevonandoOsztalekElolegSZJA { get; set; }
        public decimal EgyebOsztalekElolegAdoja { get; set; }
        public decimal MunkaEsUnnepnapokSzamaCeges { get; set; }
        public bool HallgatoiMunkaszerzodes { get; set; }
        public decimal EHO27SzakmunkasTanuloAlap { get; set; }
        public decimal EHO27HallgatoiSzerzAlap { get; set; }
        public decimal EHO27MunkaltatoOsszevonandoAlap { get; set; }
    }

    /// <summary>
    /// Cost-centre rows keyed by int ID. VALLAL lists them, while JOGVISZONY.KTGHELY1 and
    /// SZAMFEJT.KTGHELY reach them through KTGAZON.
    /// </summary>
    public class KTGHELY : EntityObject
    {
        [Key] public int ID { get; set; }
        public string VAzon { get; set; }
        [ForeignKey("VAzon")] public VALLAL VALLAL { get; set; }
        public string Kod { get; set; }
        public string KTGNEV { get; set; }
    }

    /// <summary>
    /// BANKSZ holds the account text. Several rows may share one VAzon, and the key is ID, not the
    /// account.
    /// </summary>
    public class BANKSZAM : EntityObject
    {
        [Key] public int ID { get; set; }
        public string VAzon { get; set; }
        public string BANKSZ { get; set; }
        [ForeignKey("VAzon")] public VALLAL VALLAL { get; set; }
    }

    /// <summary>
    /// Only the key and the VALLAL link are mapped, so Clone copies just ID and VAzon.
    /// </summary>
    public class BerstatisztikaBellaitas : EntityObject
    {
        [Key] public int ID { get; set; }
        public string VAzon { get; set; }
        [ForeignKey("VAzon")] public VALLAL VALLAL { get; set; }
    }

    /// <summary>
    /// Key and VALLAL link only.
    /// </summary>
    public class CegAutoAdo : EntityObject
    {
        [Key] public int ID { get; set; }
        public string VAzon { get; set; }
        [ForeignKey("VAzon")] public VALLAL VALLAL { get; set; }
    }

    /// <summary>
    /// Key, VALLAL link and MODNEV. There is no MODDATE next to it here.
    /// </summary>
    public class NAPTAR : EntityObject
    {
        [Key] public int ID { get; set; }
        public string VAzon { get; set; }
        [ForeignKey("VAzon")] public VALLAL VALLAL { get; set; }
        public string MODNEV { get; set; }
    }

    public class NyomtatvanyKerekites : EntityObject
    {
        [Key] public int ID { get; set; }
        public string VAzon { get; set; }
        [ForeignKey("VAzon")] public VALLAL VALLAL { get; set; }
    }

    public class OLMImportBeallitas : EntityObject
    {
        [Key] public int ID { get; set; }
        public string VAzon { get; set; }
        [ForeignKey("VAzon")] public VALLAL VALLAL { get; set; }
    }

    public class OnellenorzesAdatlapAdat : EntityObject
    {
        [Key] public int ID { get; set; }
        public string VAzon { get; set; }
        [ForeignKey("VAzon")] public VALLAL VALLAL { get; set; }
    }

    /// <summary>
    /// The foreign key column is spelled Vazon, and the attribute must keep that spelling. Its own
    /// child collection makes a second level below VALLAL, which ClearEntityReference reaches with
    /// hierarchia.
    /// </summary>
    public class KontirElemAdat : EntityObject
    {
        [Key] public int ID { get; set; }
        public string Vazon { get; set; }
        [ForeignKey("Vazon")] public VALLAL VALLAL { get; set; }
        [InverseProperty("KontirElemAdat")] public EntityCollection<KontirElemAdatErtek> KontirElemAdatErtek { get; set; }
    }

    /// <summary>
    /// Points to KontirElemAdat through the int KontirElemAdatID.
    /// </summary>
    public class KontirElemAdatErtek : EntityObject
    {
        [Key] public int ID { get; set; }
        public int KontirElemAdatID { get; set; }
        [ForeignKey("KontirElemAdatID")] public KontirElemAdat KontirElemAdat { get; set; }
    }

    /// <summary>
    /// Keyed by ELTARTAZ under SZEMELY. Its JOGEltartott rows hold a type per jogazon and month,
    /// which ELTKODHonap reads.
    /// </summary>
    public class ELTARTOTT : EntityObject
    {
        [Key] public int ELTARTAZ { get; set; }
        public int SZEMELYAZ { get; set; }
        public string VNEV { get; set; }
        public string KNEV { get; set; }
        [ForeignKey("SZEMELYAZ")] public SZEMELY SZEMELY { get; set; }
        public string ACSNEV { get; set; }
        public string AUTONEV1 { get; set; }
        public string AUTONEV2 { get; set; }
        public string ADOAZON { get; set; }
        public DateTime? SZULIDO { get; set; }
        public string SZULHELY { get; set; }
        public string IRSZAM { get; set; }
        public string HELYSEG { get; set; }
        public string KOZTER { get; set; }
        public string KOZTJEL { get; set; }
        public string HAZSZAM { get; set; }
        public string EPULET { get; set; }
        public string LEPCSO { get; set; }
        public string EMELET { get; set; }
        public string AJTO { get; set; }
        public string JogosultsagJogcim { get; set; }
        public string ELTKOD { get; set; }
        [InverseProperty("ELTARTOTT")] public EntityCollection<JOGEltartott> JOGEltartott { get; set; }
        /// <summary>
        /// Az eltartott kódja (Allando.EltartottTipus) a jogviszonyban a hónapban; nyilvántartás nélkül 0
        /// </summary>
        public string ELTKODHonap(int honap, int jogazon)
        {
            // Both the jogazon and the month must match. The first match in collection order wins,
            // and no match gives the constant.
            var kod = JOGEltartott.FirstOrDefault(j => j.JOGAZON == jogazon && j.Honap == honap);
            return kod == null ? Allando.EltartottTipus.NemSzamit0 : kod.Tipus;
        }

        public string ELTKODHonap(int honap, JOGVISZONY jogviszony)
        {
            // Passes the row's JOGAZON to the int overload, so both overloads give the same answer
            // for the same relation.
            return ELTKODHonap(honap, jogviszony.JOGAZON);
        }

        /// <summary>
        /// Twelve text fields, suffixes 01 to 12, stored beside the monthly JOGEltartott rows.
        /// Nothing here keeps the two in step.
        /// </summary>
        public string CsaladiKedv01 { get; set; }
        public string CsaladiKedv02 { get; set; }
        public string CsaladiKedv03 { get; set; }
        public string CsaladiKedv04 { get; set; }
        public string CsaladiKedv05 { get; set; }
        public string CsaladiKedv06 { get; set; }
        public string CsaladiKedv07 { get; set; }
        public string CsaladiKedv08 { get; set; }
        public string CsaladiKedv09 { get; set; }
        public string CsaladiKedv10 { get; set; }
        public string CsaladiKedv11 { get; set; }
        public string CsaladiKedv12 { get; set; }
        public DateTime? MODDATE { get; set; }
        public string MODNEV { get; set; }
    }

    /// <summary>
    /// A child of SZEMELY with an optional date and a text.
    /// </summary>
    public class EMLEKEZ : EntityObject
    {
        [Key] public int ID { get; set; }
        public int SZEMELYAZ { get; set; }
        public DateTime? EMLEKD { get; set; }
        public string EMLEKSZ { get; set; }
        [ForeignKey("SZEMELYAZ")] public SZEMELY SZEMELY { get; set; }
    }

    public class Vegzettseg : EntityObject
    {
        [Key] public int ID { get; set; }
        public int SZEMELYAZ { get; set; }
        [ForeignKey("SZEMELYAZ")] public SZEMELY SZEMELY { get; set; }
        public string Megnevezes { get; set; }
        public string IntezmenyNev { get; set; }
        public string OkiratSzam { get; set; }
    }

    /// <summary>
    /// Stores a file name only, not file contents.
    /// </summary>
    public class Csatolmany : EntityObject
    {
        [Key] public int ID { get; set; }
        public int SZEMELYAZ { get; set; }
        [ForeignKey("SZEMELYAZ")] public SZEMELY SZEMELY { get; set; }
        public string FileNev { get; set; }
    }

    /// <summary>
    /// A child of SZEMELY with many typed fields. The key is ID, so one person may have several
    /// rows.
    /// </summary>
    public class SzemelySZJAAdat : EntityObject
    {
        [Key] public int ID { get; set; }
        public int SZEMELYAZ { get; set; }
        [ForeignKey("SZEMELYAZ")] public SZEMELY SZEMELY { get; set; }
        public string IgazolasTipus { get; set; }
        public string Jelleg { get; set; }
        /// <summary>
        /// Two parallel sets numbered 1 and 2, each with an Adoazon, a Nev and the Koz and Megoszt
        /// flags further down.
        /// </summary>
        public string CsKedvMegoszt1Adoazon { get; set; }
        public string CsKedvMegoszt1Nev { get; set; }
        public string CsKedvMegoszt2Adoazon { get; set; }
        public string CsKedvMegoszt2Nev { get; set; }
        public string M29_onk_penzterNeve { get; set; }
        public string M29_onk_penztarAdoszam { get; set; }
        public string M29_onk_penztarSzmalaszam { get; set; }
        public string M29_nyugmegsz_PenzterNeve { get; set; }
        public string M29_nyugmegsz_PenztarAdoszam { get; set; }
        public string M29_nyugmegsz_PenztarSzmalaszam { get; set; }
        public string M29_nyugszerz_penzterNeve { get; set; }
        public string M29_nyugszerz_penztarAdoszam { get; set; }
        public string M29_nyugszerz_penztarSzmalaszam { get; set; }
        public string M29_nyugszerz_SzerzSzam { get; set; }
        public string M29_nyugszerz_adozoSzmalaszam { get; set; }
        public string M29_nyugszerz_adozoBanknev { get; set; }
        public string M29_mgost_Igsz { get; set; }
        public string M29_mgost_CsalGazdSzam { get; set; }
        /// <summary>
        /// Twelve text fields, suffixes 01 to 12.
        /// </summary>
        public string M29_EHKedv01 { get; set; }
        public string M29_EHKedv02 { get; set; }
        public string M29_EHKedv03 { get; set; }
        public string M29_EHKedv04 { get; set; }
        public string M29_EHKedv05 { get; set; }
        public string M29_EHKedv06 { get; set; }
        public string M29_EHKedv07 { get; set; }
        public string M29_EHKedv08 { get; set; }
        public string M29_EHKedv09 { get; set; }
        public string M29_EHKedv10 { get; set; }
        public string M29_EHKedv11 { get; set; }
        public string M29_EHKedv12 { get; set; }
        public string HazasTarsAdozaon { get; set; }
        public string HazasTarsNev { get; set; }
        public string CSKedvMegosztasHo1 { get; set; }
        public string CSKedvMegosztasHo2 { get; set; }
        public string K71Kod1 { get; set; }
        public string K71Kod2 { get; set; }
        public string K71Kod3 { get; set; }
        public string K71Nev1 { get; set; }
        public string K71Nev2 { get; set; }
        public string K71Nev3 { get; set; }
        public string K71Kovetoen1 { get; set; }
        public string K71Kovetoen2 { get; set; }
        public string K71Kovetoen3 { get; set; }
        public string K91Jogviszony { get; set; }
        public bool VanHozottAdat { get; set; }
        public bool MunkaltatoiElszamolas { get; set; }
        public bool MunkaltatoNemVallaja { get; set; }
        public bool CsKedvMegoszt1Koz { get; set; }
        public bool CsKedvMegoszt1Megoszt { get; set; }
        public bool CsKedvMegoszt2Koz { get; set; }
        public bool CsKedvMegoszt2Megoszt { get; set; }
        public bool M29_onk_nemTagja { get; set; }
        public bool M29_nyugmegsz_nemTagja { get; set; }
        public bool M29_mgost_atalanyadozas { get; set; }
        public bool M29_VanNyugmegsz { get; set; }
        public bool M29_VanOnk { get; set; }
        public bool M29_VanNyugbiztSzerz { get; set; }
        public bool M29_MgOstermelo { get; set; }
        public bool K37Helyesbit { get; set; }
        public bool K71Helyesbit { get; set; }
        public bool K91Helyesbit { get; set; }
        public bool K71Atalakit1 { get; set; }
        public bool K71Atalakit2 { get; set; }
        public bool K71Atalakit3 { get; set; }
        public int RendelkezoNyilatkozatokSzama { get; set; }
        /// <summary>
        /// The counts are spelled Varoandos…MagazatSzam while the dates are spelled Varandos…. Code
        /// must use each name as written.
        /// </summary>
        public int Varoandos1MagazatSzam { get; set; }
        public int Varoandos2MagazatSzam { get; set; }
        public int? AdomegallapitasHonapja { get; set; }
        public DateTime? Varandos1TolDatum { get; set; }
        public DateTime? Varandos1IgDatum { get; set; }
        public DateTime? Varandos2TolDatum { get; set; }
        public DateTime? Varandos2IgDatum { get; set; }
        public decimal JoszErvCsJarKedv { get; set; }
        public decimal ErvKivantCsJarKedvOsszeg { get; set; }
        public decimal M29_LakasBerbeadCsokTetel { get; set; }
        public decimal M29_onk_befiz_20 { get; set; }
        public decimal M29_onk_egbizt_befiz_20 { get; set; }
        public decimal M29_onk_egbizt_lekot_10 { get; set; }
        public decimal M29_onk_egbizt_prev_10 { get; set; }
        public decimal M29_onk_osszevont_adoalap_osszeg { get; set; }
        public decimal M29_nyugmegsz_kifizeztes { get; set; }
        public decimal M29_nyugmegsz_osszevont_adoalap_osszeg { get; set; }
        public decimal M29_SzemelyiKedv { get; set; }
        public decimal M29_nyugszerz_befiz20 { get; set; }
        public decimal M29_nyugszerz_osszevont_adoalap { get; set; }
        public decimal M29_mgost_Bevetel { get; set; }
        public decimal M29_mgost_koltseg { get; set; }
        public decimal M29_mgost_tamogatasTerulet { get; set; }
        public decimal M29_mgost_tamogatasEgyeb { get; set; }
        public decimal M29_mgost_jarulekalap { get; set; }
        public decimal M29_mgost_15EHOAlap { get; set; }
        public decimal M29_mgost_15EHOBefiz { get; set; }
        public decimal N08EvesAdo { get; set; }
        public decimal N08LevontAdoeloleg { get; set; }
        /// <summary>
        /// Like the SZEMELY series, the N08 monthly fields exist only for suffixes 02 to 08.
        /// </summary>
        public decimal N08Levont02 { get; set; }
        public decimal N08Levont03 { get; set; }
        public decimal N08Levont04 { get; set; }
        public decimal N08Levont05 { get; set; }
        public decimal N08Levont06 { get; set; }
        public decimal N08Levont07 { get; set; }
        public decimal N08Levont08 { get; set; }
        public decimal N08Behajtando02 { get; set; }
        public decimal N08Behajtando03 { get; set; }
        public decimal N08Behajtando04 { get; set; }
        public decimal N08Behajtando05 { get; set; }
        public decimal N08Behajtando06 { get; set; }
        public decimal N08Behajtando07 { get; set; }
        public decimal N08Behajtando08 { get; set; }
        public decimal K37Osszeg { get; set; }
        public decimal K71Nevertek1 { get; set; }
        public decimal K71Nevertek2 { get; set; }
        public decimal K71Nevertek3 { get; set; }
        /// <summary>
        /// Two groups of four, N1 to N4, under the 60 and 125 stems.
        /// </summary>
        public decimal K91Hatar60N1 { get; set; }
        public decimal K91Hatar60N2 { get; set; }
        public decimal K91Hatar60N3 { get; set; }
        public decimal K91Hatar60N4 { get; set; }
        public decimal K91Hatar125N1 { get; set; }
        public decimal K91Hatar125N2 { get; set; }
        public decimal K91Hatar125N3 { get; set; }
        public decimal K91Hatar125N4 { get; set; }
        public decimal? ExtraDecimal1 { get; set; }
    }

    /// <summary>
    /// One labelled value per row, held as a number or as text. The key is ID, so nothing stops two
    /// rows with the same Cimke for one person.
    /// </summary>
    public class SZJAAdatlapAdat : EntityObject
    {
        [Key] public int ID { get; set; }
        public int SZEMELYAZ { get; set; }
        [ForeignKey("SZEMELYAZ")] public SZEMELY SZEMELY { get; set; }
        public string Cimke { get; set; }
        public decimal? SzamErtek { get; set; }
        public string StringErtek { get; set; }
    }

    public class EGBiztJarulekElozoEv : EntityObject
    {
        [Key] public int ID { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        /// <summary>
        /// Ho is a plain int with no range check here.
        /// </summary>
        public int Ho { get; set; }
        public decimal RendszeresJarulekAlap { get; set; }
        public decimal NemRendszeresJarulekAlap { get; set; }
    }

    public class ElozoEvNemRend : EntityObject
    {
        [Key] public int ID { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
    }

    /// <summary>
    /// Read by JOGVISZONY.ElozoBer. DATUMIG is required, while HAVIBER and ORABER may be null, and
    /// a null is returned as it is.
    /// </summary>
    public class EHAVIBER : EntityObject
    {
        [Key] public int ID { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        public DateTime DATUMIG { get; set; }
        public decimal? HAVIBER { get; set; }
        public decimal? ORABER { get; set; }
    }

    /// <summary>
    /// Same DATUMIG shape as EHAVIBER. No lookup in this file reads it.
    /// </summary>
    public class EMUNKAIDO : EntityObject
    {
        [Key] public int ID { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        public DateTime DATUMIG { get; set; }
        public string MUNKATR { get; set; }
        public decimal HETIMIDO { get; set; }
    }

    public class EMUNKAKOR : EntityObject
    {
        [Key] public int ID { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        public DateTime DATUMIG { get; set; }
        public string FEORSZAM { get; set; }
    }

    /// <summary>
    /// Labelled numeric values under a JOGVISZONY. As with SZJAAdatlapAdat, duplicate labels are
    /// not prevented by the key.
    /// </summary>
    public class KilepoAdatlapAdat : EntityObject
    {
        [Key] public int ID { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        public string Cimke { get; set; }
        public decimal? SzamErtek { get; set; }
    }

    public class JOGEltartottKedvezmeny : EntityObject
    {
        [Key] public int ID { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        /// <summary>
        /// Read by EltartottKedvMegosztasModH, which matches this month number and returns the mode
        /// text.
        /// </summary>
        public int Honap { get; set; }
        public bool CsaladiKedvJarulekokbol { get; set; }
        public string KedvMegosztasMod { get; set; }
        public decimal KedvMegosztasErteke { get; set; }
        public DateTime? MODDATE { get; set; }
        public string MODNEV { get; set; }
    }

    public class TavolletAdatok : EntityObject
    {
        [Key] public int ID { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        /// <summary>
        /// Idoszak is a full DateTime. Code comparing it to a month must decide how to treat the
        /// day and time.
        /// </summary>
        public DateTime Idoszak { get; set; }
        public decimal NettoBerOsszeg { get; set; }
    }

    public class ElozoTavollet : EntityObject
    {
        [Key] public int ID { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
    }

    public class HuzamosTavollet : EntityObject
    {
        [Key] public int ID { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        public DateTime DATUMTOL { get; set; }
        public DateTime? DATUMIG { get; set; }
        /// <summary>
        /// TAVOKAZ is a plain int with no navigation to TAVOK, unlike SZTAVOL, so reference
        /// clearing leaves it alone. DATUMIG may be null.
        /// </summary>
        public int TAVOKAZ { get; set; }
    }

    public class MunkPJarulekNegyedevek : EntityObject
    {
        [Key] public int ID { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        public int Ev { get; set; }
        /// <summary>
        /// Ev and Negyed together name the quarter. The key is ID, so a duplicate pair is not
        /// prevented by it.
        /// </summary>
        public int Negyed { get; set; }
        public decimal HonapokSzama { get; set; }
        public decimal JarulekAlap { get; set; }
    }

    /// <summary>
    /// Links a JOGVISZONY to an EGYEBJUT row with an optional amount. Both foreign keys are
    /// required ints.
    /// </summary>
    public class JOGEJUT : EntityObject
    {
        [Key] public int JOGEJUTAZ { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        public int EGYEBAZ { get; set; }
        public decimal? OSSZEG { get; set; }
        [ForeignKey("EGYEBAZ")] public EGYEBJUT EGYEBJUT { get; set; }
    }

    public class JOGLEVON : EntityObject
    {
        [Key] public int ID { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        public int LEVAZON { get; set; }
        /// <summary>
        /// Sorrend is nullable, so any ordering by it must place null rows somewhere itself.
        /// </summary>
        public int? Sorrend { get; set; }
        public decimal? LEVFT { get; set; }
        public decimal? LEVSZAZ { get; set; }
        public decimal? LEVSZMIN { get; set; }
        public decimal? SZAZMAX { get; set; }
        public decimal? LEVMAX { get; set; }
        public decimal? LEVTILTMER { get; set; }
        [ForeignKey("LEVAZON")] public Levonas Levonas { get; set; }
    }

    public class JOGPOTLEK : EntityObject
    {
        [Key] public int JOGPOTAZ { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        public int POTAZON { get; set; }
        public decimal? POTMERT { get; set; }
        [ForeignKey("POTAZON")] public POTLEK POTLEK { get; set; }
    }

    /// <summary>
    /// ELTARTAZ is a nullable int with no navigation, so unlike JOGEltartott it gives no way to
    /// reach the ELTARTOTT row.
    /// </summary>
    public class JOGTBELL : EntityObject
    {
        [Key] public int JOGTBELLAZ { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        public int ELLAZON { get; set; }
        [ForeignKey("ELLAZON")] public TBELLATAS TBELLATAS { get; set; }
        public decimal? ELLATAS { get; set; }
        public int? ELTARTAZ { get; set; }
    }

    /// <summary>
    /// Join row between JOGVISZONY and ELTARTOTT with a month and a type. It sits in both parents'
    /// JOGEltartott collections.
    /// </summary>
    public class JOGEltartott : EntityObject
    {
        [Key] public int ID { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        public int ELTARTAZ { get; set; }
        [ForeignKey("ELTARTAZ")] public ELTARTOTT ELTARTOTT { get; set; }
        public int Honap { get; set; }
        public string Tipus { get; set; }
        public DateTime? MODDATE { get; set; }
        public string MODNEV { get; set; }
    }

    /// <summary>
    /// Key and foreign key are the same property. See SZAMFEJT.NORA.
    /// </summary>
    public class NORA : EntityObject
    {
        [Key] public int SZAMFAZON { get; set; }
        [ForeignKey("SZAMFAZON")] public SZAMFEJT SZAMFEJT { get; set; }
    }

    /// <summary>
    /// Children of SZAMFEJT from here on point back through SZAMFAZON. This one also links to
    /// POTLEK and holds paired Kezi and computed hour rate and amount values.
    /// </summary>
    public class SZBERPOT : EntityObject
    {
        [Key] public int ID { get; set; }
        public int SZAMFAZON { get; set; }
        [ForeignKey("SZAMFAZON")] public SZAMFEJT SZAMFEJT { get; set; }
        public int POTAZON { get; set; }
        [ForeignKey("POTAZON")] public POTLEK POTLEK { get; set; }
        public decimal? ORA { get; set; }
        public decimal? ORABER { get; set; }
        public decimal? KeziOraber { get; set; }
        public decimal? KeziOsszeg { get; set; }
        public decimal? Osszeg { get; set; }
    }

    public class SZEJUT : EntityObject
    {
        [Key] public int ID { get; set; }
        public int SZAMFAZON { get; set; }
        [ForeignKey("SZAMFAZON")] public SZAMFEJT SZAMFEJT { get; set; }
        public int EGYEBAZ { get; set; }
        [ForeignKey("EGYEBAZ")] public EGYEBJUT EGYEBJUT { get; set; }
        public string SzamitasiMod { get; set; }
        public decimal? KeziOsszeg { get; set; }
        public decimal? OSSZEG { get; set; }
        public decimal? KeziAdoAlap { get; set; }
        public decimal AdoAlap { get; set; }
        public decimal? KeziBerenKivuliOsszeg { get; set; }
        public decimal BerenKivuliOsszeg { get; set; }
        public decimal? EURO { get; set; }
        public decimal? ARFOLYAM { get; set; }
        public decimal? NAP { get; set; }
        public decimal? Oraszam { get; set; }
        public decimal? SZJAMerteke { get; set; }
        /// <summary>
        /// The same EKHO amount fields as on SZAMFEJT, kept per item.
        /// </summary>
        public decimal EKHOsJovedelem { get; set; }
        public decimal EKHOSZJAMaganszemelyOszeg { get; set; }
        public decimal EKHONyugdijjarulekMaganszemelyOsszeg { get; set; }
        public decimal EKHOTermEgbiztJarulekMaganszemelyOsszeg { get; set; }
        public decimal EKHOEGTOsszeg { get; set; }
        public decimal EKHONyugdijasOssszeg { get; set; }
        public decimal EKHOMunkaadoOsszeg { get; set; }
        public string AdatlapSor { get; set; }
        public string N08Sor { get; set; }
        /// <summary>
        /// The foreign key is the int Biztosito and the navigation is Biztosito1. Both cannot be
        /// named Biztosito, and the nullable key makes the link optional.
        /// </summary>
        public int? Biztosito { get; set; }
        [ForeignKey("Biztosito")] public Biztosito Biztosito1 { get; set; }
    }

    /// <summary>
    /// Besides the Levonas link it holds its own beneficiary account, name, address and message
    /// text as copied values.
    /// </summary>
    public class SZLEVON : EntityObject
    {
        [Key] public int ID { get; set; }
        public int SZAMFAZON { get; set; }
        [ForeignKey("SZAMFAZON")] public SZAMFEJT SZAMFEJT { get; set; }
        public int LEVAZON { get; set; }
        [ForeignKey("LEVAZON")] public Levonas Levonas { get; set; }
        public decimal? TENYLEV { get; set; }
        public string KedvBankSzamlaszam { get; set; }
        public string Kedvezmenyezett { get; set; }
        public string KedvCim { get; set; }
        public string UtalasKozlemeny { get; set; }
        public string BirosagiHatarozat { get; set; }
    }

    public class SZNEMREND : EntityObject
    {
        [Key] public int ID { get; set; }
        public int SZAMFAZON { get; set; }
        [ForeignKey("SZAMFAZON")] public SZAMFEJT SZAMFEJT { get; set; }
        public int NEMRAZ { get; set; }
        [ForeignKey("NEMRAZ")] public NemRend NemRend { get; set; }
        public string NEMRJELL { get; set; }
        public decimal? NAPOK { get; set; }
        public decimal? KeziOsszeg { get; set; }
        public decimal? OSSZEG { get; set; }
    }

    /// <summary>
    /// A TAVOK link with required day, hour and amount fields. FIZETETT, TOL and IG are nullable.
    /// </summary>
    public class SZTAVOL : EntityObject
    {
        [Key] public int ID { get; set; }
        public int SZAMFAZON { get; set; }
        [ForeignKey("SZAMFAZON")] public SZAMFEJT SZAMFEJT { get; set; }
        public int TAVOKAZ { get; set; }
        [ForeignKey("TAVOKAZ")] public TAVOK TAVOK { get; set; }
        public decimal NapokSzama { get; set; }
        public decimal OrakSzama { get; set; }
        public decimal? KeziOsszeg { get; set; }
        public decimal OSSZEG { get; set; }
        public bool? FIZETETT { get; set; }
        public short? TOL { get; set; }
        public short? IG { get; set; }
    }

    public class SZTBEL : EntityObject
    {
        [Key] public int ID { get; set; }
        public int SZAMFAZON { get; set; }
        [ForeignKey("SZAMFAZON")] public SZAMFEJT SZAMFEJT { get; set; }
        public int ELLAZON { get; set; }
        [ForeignKey("ELLAZON")] public TBELLATAS TBELLATAS { get; set; }
        /// <summary>
        /// ELLATAS is required here but nullable on JOGTBELL.
        /// </summary>
        public decimal ELLATAS { get; set; }
    }

    /// <summary>
    /// These three carry only the key and the SZAMFEJT link.
    /// </summary>
    public class SzamfejtFelosztas : EntityObject
    {
        [Key] public int ID { get; set; }
        public int SZAMFAZON { get; set; }
        [ForeignKey("SZAMFAZON")] public SZAMFEJT SZAMFEJT { get; set; }
    }

    public class TeljBerFelosztas : EntityObject
    {
        [Key] public int ID { get; set; }
        public int SZAMFAZON { get; set; }
        [ForeignKey("SZAMFAZON")] public SZAMFEJT SZAMFEJT { get; set; }
    }

    public class SzamfejtModositottAdat : EntityObject
    {
        [Key] public int ID { get; set; }
        public int SZAMFAZON { get; set; }
        [ForeignKey("SZAMFAZON")] public SZAMFEJT SZAMFEJT { get; set; }
    }

    /// <summary>
    /// Owns FelhasznaloCege rows through FelhasznaloID.
    /// </summary>
    public class Felhasznalo : EntityObject
    {
        [Key] public int ID { get; set; }
        public string Nev { get; set; }
        [InverseProperty("Felhasznalo")] public EntityCollection<FelhasznaloCege> FelhasznaloCege { get; set; }
    }

    public class FelhasznaloCege : EntityObject
    {
        [Key] public int ID { get; set; }
        public int FelhasznaloID { get; set; }
        [ForeignKey("FelhasznaloID")] public Felhasznalo Felhasznalo { get; set; }
        /// <summary>
        /// VAzon is plain text with no navigation to VALLAL, so it is not checked against VALLAL by
        /// a relation here.
        /// </summary>
        public string VAzon { get; set; }
    }

    /// <summary>
    /// A catalogue row under a VALLAL, referenced by int EGYEBAZ from JOGEJUT and SZEJUT. VALLAL
    /// has no collection of it.
    /// </summary>
    public class EGYEBJUT : EntityObject
    {
        [Key] public int EGYEBAZ { get; set; }
        public string VAzon { get; set; }
        [ForeignKey("VAzon")] public VALLAL VALLAL { get; set; }
        public string ADLAPSOR { get; set; }
        public decimal? LevonhatoFT { get; set; }
        public string SzamitasiMod { get; set; }
        public string EGYEBNEV { get; set; }
    }

    /// <summary>
    /// Referenced by LEVAZON from JOGLEVON and SZLEVON. VALLAL has no collection of it.
    /// </summary>
    public class Levonas : EntityObject
    {
        [Key] public int LEVAZON { get; set; }
        public string VAzon { get; set; }
        [ForeignKey("VAzon")] public VALLAL VALLAL { get; set; }
        public string ADLAPSOR { get; set; }
        public string LEVNEV { get; set; }
    }

    /// <summary>
    /// Referenced by NEMRAZ from SZNEMREND.
    /// </summary>
    public class NemRend : EntityObject
    {
        [Key] public int NEMRAZ { get; set; }
        public string VAzon { get; set; }
        [ForeignKey("VAzon")] public VALLAL VALLAL { get; set; }
        public string ADLAPSOR { get; set; }
        public string NEMRNEV { get; set; }
    }

    /// <summary>
    /// Referenced by POTAZON from JOGPOTLEK and SZBERPOT.
    /// </summary>
    public class POTLEK : EntityObject
    {
        [Key] public int POTAZON { get; set; }
        public string VAzon { get; set; }
        [ForeignKey("VAzon")] public VALLAL VALLAL { get; set; }
        public string POTNEV { get; set; }
        public string POTLJELL { get; set; }
    }

    /// <summary>
    /// Has no VAzon, so one catalogue serves every VALLAL. JOGTBELL and SZTBEL point here by
    /// ELLAZON.
    /// </summary>
    public class TBELLATAS : EntityObject
    {
        [Key] public int ELLAZON { get; set; }
        public string BEVKOD { get; set; }
        public string ELLNEV { get; set; }
    }

    /// <summary>
    /// String-keyed code list. JOGVISZONY.FEORSZAM and FEORREGI hold such codes as plain strings
    /// with no navigation.
    /// </summary>
    public class FEOR : EntityObject
    {
        [Key] public string FEORSZAM { get; set; }
        public string FEORNEV { get; set; }
    }

    /// <summary>
    /// Same shape as FEOR with a separate table.
    /// </summary>
    public class FEOR93 : EntityObject
    {
        [Key] public string FEORSZAM { get; set; }
        public string FEORNEV { get; set; }
    }

    /// <summary>
    /// String-keyed, with an extra ISO3166 text field.
    /// </summary>
    public class ORSZAG : EntityObject
    {
        [Key] public string ORSZAGAZON { get; set; }
        public string ALLAMMEGN { get; set; }
        public string ISO3166 { get; set; }
    }

    /// <summary>
    /// JOGVISZONY.JOGCIMAZON holds this key as a plain string with no navigation.
    /// </summary>
    public class JOGCIM : EntityObject
    {
        [Key] public string JOGCIMAZON { get; set; }
        public string JOGCIMMEGN { get; set; }
    }

    public class KOZTERULET : EntityObject
    {
        [Key] public int ID { get; set; }
        public string Nev { get; set; }
    }

    /// <summary>
    /// Shares its name with the IRSZAM string columns on VALLAL and SZEMELY, which are not linked
    /// to it.
    /// </summary>
    public class IRSZAM : EntityObject
    {
        [Key] public int ID { get; set; }
        public string Szam { get; set; }
        public string Varos { get; set; }
        public int MegyeKod { get; set; }
    }

    public class NYENYI : EntityObject
    {
        [Key] public int NYENYIAZ { get; set; }
        public string NYENYINEV { get; set; }
    }

    /// <summary>
    /// Referenced by SZTAVOL.TAVOKAZ through a navigation, and by HuzamosTavollet.TAVOKAZ without
    /// one.
    /// </summary>
    public class TAVOK : EntityObject
    {
        [Key] public int TAVOKAZ { get; set; }
        public string NEV { get; set; }
    }

    /// <summary>
    /// Three text fields with no link to KontirElemAdat.
    /// </summary>
    public class KontirElem : EntityObject
    {
        [Key] public int ID { get; set; }
        public string Azonosito { get; set; }
        public string AdonemKod { get; set; }
        public string KepernyoSorrend { get; set; }
    }

    public class Nyilatkozatok : EntityObject
    {
        [Key] public int ID { get; set; }
        public string Megnevezes { get; set; }
        public string FileNev { get; set; }
        public bool Szerkesztheto { get; set; }
    }

    /// <summary>
    /// Two text columns keyed by ID, not tied to KilepoAdatlapAdat by a relation.
    /// </summary>
    public class KilepoAdatlap : EntityObject
    {
        [Key] public int ID { get; set; }
        public string Sor { get; set; }
        public string ElozoEviSor { get; set; }
    }

    /// <summary>
    /// Key only. VALLAL.MEP is an unrelated string column.
    /// </summary>
    public class KorkJogMunk : EntityObject
    {
        [Key] public int ID { get; set; }
    }

    public class MEP : EntityObject
    {
        [Key] public int ID { get; set; }
    }

    /// <summary>
    /// Egy nyomtatványmező: a programbeli kódja (AkcioAzon), lapja és ÁNYK azonosítója (EAzon)
    /// </summary>
    public class Nyomtatvany : EntityObject
    {
        [Key] public int ID { get; set; }
        /// <summary>
        /// A member cannot share its enclosing type's name, so the property is Nyomtatvany1 and
        /// [Column] maps it to the Nyomtatvany column.
        /// </summary>
        [Column("Nyomtatvany")] public string Nyomtatvany1 { get; set; }
        public string Kod { get; set; }
        public string Adoazon { get; set; }
        public string Adattipus { get; set; }
        /// <summary>
        /// MaxHossz, Sor and Oszlop are required ints and read 0 on an unfilled row.
        /// </summary>
        public int MaxHossz { get; set; }
        public string Lap { get; set; }
        public int Sor { get; set; }
        public int Oszlop { get; set; }
        public string Dinamikus { get; set; }
        public string EAzon { get; set; }
        public string AkcioAzon { get; set; }
        public bool Kotelezo { get; set; }
        public string Hibauzenet { get; set; }
    }

    /// <summary>
    /// The classes from here to the end, except Biztosito, map only their ID key, so Clone copies
    /// nothing else from them.
    /// </summary>
    public class VERZIO : EntityObject
    {
        [Key] public int ID { get; set; }
    }

    public class SzamfejtModosithatoMezo : EntityObject
    {
        [Key] public int ID { get; set; }
    }

    public class ParamRiportMezoTipus : EntityObject
    {
        [Key] public int ID { get; set; }
    }

    public class Atutalas : EntityObject
    {
        [Key] public int ID { get; set; }
    }

    public class EUROArfolyam : EntityObject
    {
        [Key] public int ID { get; set; }
    }

    /// <summary>
    /// Reached from SZEJUT.Biztosito1. It has no collection of SZEJUT rows.
    /// </summary>
    public class Biztosito : EntityObject
    {
        [Key] public int ID { get; set; }
        public string Nev { get; set; }
        public string IRSZAM { get; set; }
        public string HELYSEG { get; set; }
        public string KOZTER { get; set; }
        public string KOZTNEV { get; set; }
        public string HAZSZAM { get; set; }
        public string EPULET { get; set; }
        public string LEPCSO { get; set; }
        public string EMELET { get; set; }
        public string AJTO { get; set; }
    }

    public class ParamRiport : EntityObject
    {
        [Key] public int ID { get; set; }
    }

    public class ParamRiportMezo : EntityObject
    {
        [Key] public int ID { get; set; }
    }

    public class EgyediListak : EntityObject
    {
        [Key] public int ID { get; set; }
    }

    public class KozosParameter : EntityObject
    {
        [Key] public int ID { get; set; }
    }
}
