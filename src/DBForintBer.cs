namespace Ber
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;

    /// <summary>
    /// A bérprogram adatbázisának környezete: egy tábla entitáskészletenként
    /// </summary>
    public class DBForintBerEntities : ObjectContext
    {
        public DBForintBerEntities(string connectionString)
            : base(connectionString, "DBForintBerEntities")
        {
        }

        public ObjectSet<VALLAL> VALLAL { get; private set; }
        public ObjectSet<SZEMELY> SZEMELY { get; private set; }
        public ObjectSet<JOGVISZONY> JOGVISZONY { get; private set; }
        public ObjectSet<SZAMFEJT> SZAMFEJT { get; private set; }
        public ObjectSet<FEOR> FEOR { get; private set; }
        public ObjectSet<ORSZAG> ORSZAG { get; private set; }
        public ObjectSet<JOGCIM> JOGCIM { get; private set; }
        public ObjectSet<KOZTERULET> KOZTERULET { get; private set; }
        public ObjectSet<IRSZAM> IRSZAM { get; private set; }
    }

    public class VALLAL : EntityObject
    {
        [Key] public string VAzon { get; set; }
        public string VNEV { get; set; }
        [InverseProperty("VALLAL")] public EntityCollection<SZEMELY> SZEMELY { get; set; }
    }

    public class SZEMELY : EntityObject
    {
        [Key] public int SZEMELYAZ { get; set; }
        public string VAzon { get; set; }
        [ForeignKey("VAzon")] public VALLAL VALLAL { get; set; }
        [InverseProperty("SZEMELY")] public EntityCollection<JOGVISZONY> JOGVISZONY { get; set; }
    }

    public class JOGVISZONY : EntityObject
    {
        [Key] public int JOGAZON { get; set; }
        public int SZEMELYAZ { get; set; }
        [ForeignKey("SZEMELYAZ")] public SZEMELY SZEMELY { get; set; }
        public DateTime? BELEPES { get; set; }
        public DateTime? KILEPES { get; set; }
        public string FoglalkozasJellege { get; set; }
        [InverseProperty("JOGVISZONY")] public EntityCollection<SZAMFEJT> SZAMFEJT { get; set; }
    }

    public class SZAMFEJT : EntityObject
    {
        [Key] public int SZAMFAZON { get; set; }
        public int JOGAZON { get; set; }
        [ForeignKey("JOGAZON")] public JOGVISZONY JOGVISZONY { get; set; }
        public short IDOSZAK { get; set; }
        public string GyorsVAzon { get; set; }
    }

    public class FEOR : EntityObject
    {
        [Key] public string FEORSZAM { get; set; }
        public string FEORNEV { get; set; }
    }

    public class ORSZAG : EntityObject
    {
        [Key] public string ORSZAGAZON { get; set; }
        public string ALLAMMEGN { get; set; }
        public string ISO3166 { get; set; }
    }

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

    public class IRSZAM : EntityObject
    {
        [Key] public int ID { get; set; }
        public string Szam { get; set; }
        public string Varos { get; set; }
        public int MegyeKod { get; set; }
    }
}
