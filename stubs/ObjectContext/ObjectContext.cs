// Stand-in for the Entity Framework 4 object context (System.Data.Objects), the members the program calls.
// Why: Mono's System.Data.Entity ships without its schema resources, so no EF model loads; EF6's only SQLite provider
// needs a native library that is not served for this machine; SQL Server Compact is Windows-only.
// It keeps the rows in a SQLite file through Mono.Data.Sqlite: one table per entity set, one column per scalar property.
// A set's rows are read when it is first used and tracked; LINQ runs over them in memory; SaveChanges writes the changes.
namespace System.Data.Objects
{
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Common;
    using System.Data.Objects.DataClasses;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using Mono.Data.Sqlite;

    internal class EntityMeta
    {
        internal class Reference
        {
            public PropertyInfo Property;
            public PropertyInfo ForeignKey;
        }

        internal class Collection
        {
            public PropertyInfo Property;
            public Type ElementType;
            public PropertyInfo Inverse;
        }

        private static readonly Dictionary<Type, EntityMeta> cache = new Dictionary<Type, EntityMeta>();

        public Type Type;
        public PropertyInfo Key;
        public List<PropertyInfo> Scalars = new List<PropertyInfo>();
        public List<Reference> References = new List<Reference>();
        public List<Collection> Collections = new List<Collection>();

        public bool GeneratedKey
        {
            get { return Key.PropertyType == typeof(int) || Key.PropertyType == typeof(long) || Key.PropertyType == typeof(short); }
        }

        public static EntityMeta Of(Type type)
        {
            lock (cache)
            {
                EntityMeta meta;
                if (!cache.TryGetValue(type, out meta))
                {
                    meta = new EntityMeta(type);
                    cache[type] = meta;
                }
                return meta;
            }
        }

        private EntityMeta(Type type)
        {
            Type = type;
            foreach (var p in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (p.IsDefined(typeof(NotMappedAttribute), true) || p.DeclaringType == typeof(EntityObject))
                {
                    continue;
                }
                if (p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(EntityCollection<>))
                {
                    var elem = p.PropertyType.GetGenericArguments()[0];
                    var inverse = (InversePropertyAttribute)p.GetCustomAttribute(typeof(InversePropertyAttribute));
                    Collections.Add(new Collection { Property = p, ElementType = elem, Inverse = elem.GetProperty(inverse.Property) });
                }
                else if (typeof(EntityObject).IsAssignableFrom(p.PropertyType))
                {
                    var fk = (ForeignKeyAttribute)p.GetCustomAttribute(typeof(ForeignKeyAttribute));
                    References.Add(new Reference { Property = p, ForeignKey = type.GetProperty(fk.Name) });
                }
                else if (p.CanWrite && ColumnType(p.PropertyType) != null)
                {
                    Scalars.Add(p);
                    if (p.IsDefined(typeof(KeyAttribute), true))
                    {
                        Key = p;
                    }
                }
            }
            if (Key == null)
            {
                throw new InvalidOperationException("No [Key] on " + type.Name);
            }
        }

        public static string ColumnType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(string) || t == typeof(Guid)) return "TEXT";
            if (t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte) || t == typeof(bool)) return "INTEGER";
            if (t == typeof(decimal)) return "NUMERIC";
            if (t == typeof(double) || t == typeof(float)) return "REAL";
            if (t == typeof(DateTime)) return "DATETIME";
            if (t == typeof(byte[])) return "BLOB";
            return null;
        }

        /// <summary>
        /// The column of a property: its [Column] name where it has one (a property cannot bear its class's name).
        /// </summary>
        public static string ColumnName(PropertyInfo p)
        {
            var column = (ColumnAttribute)p.GetCustomAttribute(typeof(ColumnAttribute));
            return column == null ? p.Name : column.Name;
        }

        public static string Column(PropertyInfo p)
        {
            return "[" + ColumnName(p) + "]";
        }

        public object[] Values(EntityObject e)
        {
            return Scalars.Select(p => p.GetValue(e)).ToArray();
        }
    }

    internal class EntitySetData
    {
        public string Name;
        public EntityMeta Meta;
        public bool Loaded;
        public List<EntityObject> Rows = new List<EntityObject>();
        public Dictionary<object, EntityObject> ByKey = new Dictionary<object, EntityObject>();
    }

    public class ObjectContext : IDisposable
    {
        private readonly SqliteConnection connection;
        private readonly Dictionary<string, EntitySetData> setsByName = new Dictionary<string, EntitySetData>();
        private readonly Dictionary<Type, EntitySetData> setsByType = new Dictionary<Type, EntitySetData>();

        /// <summary>
        /// The library's constructor takes an entity connection string and opens the store
        /// connection only when it needs it. Here the string goes straight to SqliteConnection,
        /// which is opened at once, and defaultContainerName is ignored. Each public ObjectSet
        /// property is filled in, and its table is created, or given its missing columns; the
        /// library never does this.
        /// </summary>
        public ObjectContext(string connectionString, string defaultContainerName)
        {
            connection = new SqliteConnection(connectionString);
            connection.Open();
            foreach (var p in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!p.PropertyType.IsGenericType || p.PropertyType.GetGenericTypeDefinition() != typeof(ObjectSet<>))
                {
                    continue;
                }
                var set = new EntitySetData { Name = p.Name, Meta = EntityMeta.Of(p.PropertyType.GetGenericArguments()[0]) };
                setsByName[set.Name] = set;
                setsByType[set.Meta.Type] = set;
                CreateTable(set);
                p.SetValue(this, Activator.CreateInstance(p.PropertyType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { this, set }, null));
            }
        }

        /// <summary>
        /// Gives the SqliteConnection itself, where the library gives an EntityConnection wrapping
        /// the store connection.
        /// </summary>
        public DbConnection Connection
        {
            get { return connection; }
        }

        private void CreateTable(EntitySetData set)
        {
            var columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var cmd = Command("PRAGMA table_info([" + set.Name + "])"))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    columns.Add(reader.GetString(1));
                }
            }
            var meta = set.Meta;
            if (columns.Count == 0)
            {
                var defs = meta.Scalars.Select(p => EntityMeta.Column(p) + " " + EntityMeta.ColumnType(p.PropertyType) + (p == meta.Key ? " PRIMARY KEY" : ""));
                Execute("CREATE TABLE [" + set.Name + "] (" + string.Join(", ", defs) + ")");
                return;
            }
            foreach (var p in meta.Scalars.Where(p => !columns.Contains(EntityMeta.ColumnName(p))))
            {
                Execute("ALTER TABLE [" + set.Name + "] ADD COLUMN " + EntityMeta.Column(p) + " " + EntityMeta.ColumnType(p.PropertyType));
            }
        }

        private SqliteCommand Command(string sql, IEnumerable<KeyValuePair<string, object>> parameters = null)
        {
            var cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            foreach (var par in parameters ?? Enumerable.Empty<KeyValuePair<string, object>>())
            {
                cmd.Parameters.Add(new SqliteParameter("@" + par.Key, ToStore(par.Value)));
            }
            return cmd;
        }

        private int Execute(string sql, IEnumerable<KeyValuePair<string, object>> parameters = null)
        {
            using (var cmd = Command(sql, parameters))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        private static object ToStore(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? 1L : 0L;
            if (value is decimal) return ((decimal)value).ToString(CultureInfo.InvariantCulture);
            if (value is Guid) return value.ToString();
            return value;
        }

        private static object FromStore(object value, Type type)
        {
            if (value == null || value is DBNull) return null;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsInstanceOfType(value)) return value;
            if (type == typeof(DateTime)) return DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
            if (type == typeof(Guid)) return new Guid(value.ToString());
            if (type == typeof(bool)) return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        internal void EnsureLoaded(Type type)
        {
            EntitySetData set;
            if (!setsByType.TryGetValue(type, out set) || set.Loaded)
            {
                return;
            }
            set.Loaded = true;
            var meta = set.Meta;
            var loaded = new List<EntityObject>();
            using (var cmd = Command("SELECT " + string.Join(", ", meta.Scalars.Select(EntityMeta.Column)) + " FROM [" + set.Name + "]"))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    var e = (EntityObject)Activator.CreateInstance(type);
                    ReadScalars(reader, meta, e);
                    if (set.ByKey.ContainsKey(meta.Key.GetValue(e)))
                    {
                        continue;
                    }
                    e.Context = this;
                    e.Set = set;
                    e.State = EntityState.Unchanged;
                    e.Snapshot = meta.Values(e);
                    set.Rows.Add(e);
                    set.ByKey[meta.Key.GetValue(e)] = e;
                    loaded.Add(e);
                }
            }
            foreach (var r in meta.References)
            {
                EntitySetData parents;
                if (!setsByType.TryGetValue(r.Property.PropertyType, out parents))
                {
                    continue;
                }
                EnsureLoaded(parents.Meta.Type);
                foreach (var e in loaded)
                {
                    var fk = r.ForeignKey.GetValue(e);
                    EntityObject parent;
                    if (fk != null && parents.ByKey.TryGetValue(FromStore(fk, parents.Meta.Key.PropertyType), out parent))
                    {
                        r.Property.SetValue(e, parent);
                        AddToInverse(parent, r.Property, e);
                    }
                }
            }
        }

        private static void ReadScalars(IDataRecord reader, EntityMeta meta, EntityObject e)
        {
            for (int i = 0; i < meta.Scalars.Count; i++)
            {
                var p = meta.Scalars[i];
                var value = FromStore(reader.GetValue(i), p.PropertyType);
                if (value != null || Nullable.GetUnderlyingType(p.PropertyType) != null || !p.PropertyType.IsValueType)
                {
                    p.SetValue(e, value);
                }
            }
        }

        /// <summary>
        /// The scalars of a tracked entity, or of each entity of a collection, are read again from the store; local changes are lost.
        /// </summary>
        public void Refresh(RefreshMode refreshMode, object entity)
        {
            var entities = entity is IEnumerable ? ((IEnumerable)entity).Cast<EntityObject>().ToList() : new List<EntityObject> { (EntityObject)entity };
            foreach (var e in entities.Where(e => e.Context == this && e.State != EntityState.Added))
            {
                var meta = e.Set.Meta;
                using (var cmd = Command("SELECT " + string.Join(", ", meta.Scalars.Select(EntityMeta.Column)) + " FROM [" + e.Set.Name + "] WHERE " + EntityMeta.Column(meta.Key) + " = @k",
                    new[] { new KeyValuePair<string, object>("k", meta.Key.GetValue(e)) }))
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        ReadScalars(reader, meta, e);
                        e.Snapshot = meta.Values(e);
                        e.State = EntityState.Unchanged;
                    }
                }
            }
        }

        private static IList InverseItems(EntityObject parent, PropertyInfo reference)
        {
            var c = EntityMeta.Of(parent.GetType()).Collections.FirstOrDefault(k => k.Inverse == reference);
            if (c == null)
            {
                return null;
            }
            return ((IRelatedItems)c.Property.GetValue(parent)).RelatedItems;
        }

        private static void AddToInverse(EntityObject parent, PropertyInfo reference, EntityObject child)
        {
            var items = InverseItems(parent, reference);
            if (items != null && !items.Contains(child))
            {
                items.Add(child);
            }
        }

        internal IEnumerable<T> Rows<T>(EntitySetData set)
        {
            EnsureLoaded(set.Meta.Type);
            return set.Rows.Where(e => e.State != EntityState.Added).Cast<T>().ToList();
        }

        internal void AttachGraph(EntityObject entity, EntityState state)
        {
            if (entity.Context == this)
            {
                return;
            }
            if (entity.Context != null)
            {
                throw new InvalidOperationException("An entity object cannot be referenced by multiple instances of IEntityChangeTracker.");
            }
            var set = setsByType[entity.GetType()];
            entity.Context = this;
            entity.Set = set;
            entity.State = state;
            set.Rows.Add(entity);
            AttachRelated(entity);
        }

        /// <summary>
        /// The entities that the references and collections of a tracked entity reach are attached as Added.
        /// </summary>
        private void AttachRelated(EntityObject entity)
        {
            var meta = entity.Set.Meta;
            foreach (var r in meta.References)
            {
                var parent = (EntityObject)r.Property.GetValue(entity);
                if (parent != null)
                {
                    AttachGraph(parent, EntityState.Added);
                    AddToInverse(parent, r.Property, entity);
                }
            }
            foreach (var c in meta.Collections)
            {
                foreach (EntityObject child in InverseItems(entity, c.Inverse).Cast<EntityObject>().ToList())
                {
                    c.Inverse.SetValue(child, entity);
                    AttachGraph(child, EntityState.Added);
                }
            }
        }

        internal bool IsModified(EntityObject entity)
        {
            return !entity.Set.Meta.Values(entity).SequenceEqual(entity.Snapshot);
        }

        /// <summary>
        /// entitySetName is ignored: the set is looked up by the entity's runtime type in
        /// setsByType. An entity whose type has no ObjectSet property therefore throws
        /// KeyNotFoundException, where the library goes by the name.
        /// </summary>
        public void AddObject(string entitySetName, object entity)
        {
            AttachGraph((EntityObject)entity, EntityState.Added);
        }

        public void DeleteObject(object entity)
        {
            var e = (EntityObject)entity;
            if (e.State == EntityState.Added)
            {
                Detach(e);
                return;
            }
            e.State = EntityState.Deleted;
            RemoveFromParents(e);
        }

        public void Detach(object entity)
        {
            var e = (EntityObject)entity;
            e.Set.Rows.Remove(e);
            e.Set.ByKey.Remove(e.Set.Meta.Key.GetValue(e));
            RemoveFromParents(e);
            foreach (var c in e.Set.Meta.Collections)
            {
                var items = InverseItems(e, c.Inverse);
                foreach (EntityObject child in items)
                {
                    c.Inverse.SetValue(child, null);
                }
                items.Clear();
            }
            e.Context = null;
            e.State = EntityState.Detached;
        }

        private static void RemoveFromParents(EntityObject e)
        {
            foreach (var r in EntityMeta.Of(e.GetType()).References)
            {
                var parent = (EntityObject)r.Property.GetValue(e);
                var items = parent == null ? null : InverseItems(parent, r.Property);
                if (items != null)
                {
                    items.Remove(e);
                }
            }
        }

        private List<EntityObject> Tracked()
        {
            return setsByName.Values.SelectMany(s => s.Rows).ToList();
        }

        private void DetectChanges()
        {
            foreach (var e in Tracked().Where(t => t.State != EntityState.Deleted))
            {
                AttachRelated(e);
            }
        }

        private static void SetForeignKeys(EntityObject e)
        {
            foreach (var r in e.Set.Meta.References)
            {
                var parent = (EntityObject)r.Property.GetValue(e);
                if (parent != null)
                {
                    r.ForeignKey.SetValue(e, FromStore(parent.Set.Meta.Key.GetValue(parent), r.ForeignKey.PropertyType));
                }
            }
        }

        public int SaveChanges()
        {
            DetectChanges();
            var tracked = Tracked();
            var added = tracked.Where(e => e.State == EntityState.Added).ToList();
            var deleted = tracked.Where(e => e.State == EntityState.Deleted).ToList();
            var inserted = new List<EntityObject>();
            int count = 0;
            using (var transaction = connection.BeginTransaction())
            {
                while (added.Count > 0)
                {
                    var ready = added.Where(e => e.Set.Meta.References.All(r =>
                    {
                        var parent = (EntityObject)r.Property.GetValue(e);
                        return parent == null || parent == e || parent.State != EntityState.Added || inserted.Contains(parent);
                    })).ToList();
                    if (ready.Count == 0)
                    {
                        throw new InvalidOperationException("Unable to determine a valid ordering for dependent operations.");
                    }
                    foreach (var e in ready)
                    {
                        SetForeignKeys(e);
                        Insert(e);
                        inserted.Add(e);
                        added.Remove(e);
                        count++;
                    }
                }
                foreach (var e in tracked.Where(t => t.State == EntityState.Unchanged))
                {
                    SetForeignKeys(e);
                    if (Update(e))
                    {
                        count++;
                    }
                }
                foreach (var e in deleted)
                {
                    var meta = e.Set.Meta;
                    Execute("DELETE FROM [" + e.Set.Name + "] WHERE " + EntityMeta.Column(meta.Key) + " = @k", new[] { new KeyValuePair<string, object>("k", meta.Key.GetValue(e)) });
                    count++;
                }
                transaction.Commit();
            }
            foreach (var e in inserted.Concat(tracked.Where(t => t.State == EntityState.Unchanged)))
            {
                e.State = EntityState.Unchanged;
                e.Snapshot = e.Set.Meta.Values(e);
                e.Set.ByKey[e.Set.Meta.Key.GetValue(e)] = e;
            }
            foreach (var e in deleted)
            {
                Detach(e);
            }
            return count;
        }

        private void Insert(EntityObject e)
        {
            var meta = e.Set.Meta;
            bool generate = meta.GeneratedKey && Convert.ToInt64(meta.Key.GetValue(e)) == 0;
            var columns = meta.Scalars.Where(p => !(generate && p == meta.Key)).ToList();
            Execute("INSERT INTO [" + e.Set.Name + "] (" + string.Join(", ", columns.Select(EntityMeta.Column)) + ") VALUES (" +
                string.Join(", ", columns.Select((p, i) => "@p" + i)) + ")",
                columns.Select((p, i) => new KeyValuePair<string, object>("p" + i, p.GetValue(e))));
            if (generate)
            {
                using (var cmd = Command("SELECT last_insert_rowid()"))
                {
                    meta.Key.SetValue(e, FromStore(cmd.ExecuteScalar(), meta.Key.PropertyType));
                }
            }
        }

        private bool Update(EntityObject e)
        {
            var meta = e.Set.Meta;
            var values = meta.Values(e);
            var changed = Enumerable.Range(0, values.Length).Where(i => !Equals(values[i], e.Snapshot[i])).ToList();
            if (changed.Count == 0)
            {
                return false;
            }
            var parameters = changed.Select(i => new KeyValuePair<string, object>("p" + i, values[i])).ToList();
            parameters.Add(new KeyValuePair<string, object>("k", e.Snapshot[meta.Scalars.IndexOf(meta.Key)]));
            Execute("UPDATE [" + e.Set.Name + "] SET " + string.Join(", ", changed.Select(i => EntityMeta.Column(meta.Scalars[i]) + " = @p" + i)) +
                " WHERE " + EntityMeta.Column(meta.Key) + " = @k", parameters);
            return true;
        }

        /// <summary>
        /// Runs the SQL as given; SQL Server's national string prefix (N'...') becomes a plain string literal.
        /// </summary>
        public int ExecuteStoreCommand(string commandText)
        {
            return Execute(Regex.Replace(commandText, @"(?<!\w)N('(?:[^']|'')*')|('(?:[^']|'')*')", "$1$2"));
        }

        internal List<DbDataRecord> Query(string commandText, ObjectParameterCollection parameters)
        {
            // The Entity SQL date literal DATETIME'yyyy-MM-dd HH:mm' becomes text, which compares with the stored dates.
            var sql = Regex.Replace(commandText, @"DATETIME\s*'([^']*)'", "'$1'", RegexOptions.IgnoreCase);
            using (var cmd = Command(sql, parameters.Select(p => new KeyValuePair<string, object>(p.Name, p.Value))))
            using (var reader = cmd.ExecuteReader())
            {
                var records = new List<DbDataRecord>();
                var enumerator = new DbEnumerator(reader);
                while (enumerator.MoveNext())
                {
                    records.Add((DbDataRecord)enumerator.Current);
                }
                return records;
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }

    /// <summary>
    /// Only the query side: the library's ObjectSet also has AddObject, DeleteObject, Attach and
    /// more. Each enumeration or LINQ query here runs in memory over a fresh list of the tracked
    /// rows, Added ones left out, instead of being translated to store SQL.
    /// </summary>
    public class ObjectSet<TEntity> : IQueryable<TEntity> where TEntity : EntityObject
    {
        private readonly ObjectContext context;
        private readonly EntitySetData set;

        internal ObjectSet(ObjectContext context, EntitySetData set)
        {
            this.context = context;
            this.set = set;
        }

        private IQueryable<TEntity> Rows
        {
            get { return context.Rows<TEntity>(set).AsQueryable(); }
        }

        public Type ElementType
        {
            get { return typeof(TEntity); }
        }

        public Expression Expression
        {
            get { return Rows.Expression; }
        }

        public IQueryProvider Provider
        {
            get { return Rows.Provider; }
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return Rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The library parses commandText as Entity SQL and is also IQueryable. Here the text runs as
    /// SQLite SQL with only DATETIME literals rewritten, it is enumerable only, and each row comes
    /// as a DbDataRecord cast to T.
    /// </summary>
    public class ObjectQuery<T> : IEnumerable<T>
    {
        private readonly string commandText;
        private readonly ObjectContext context;

        public ObjectQuery(string commandText, ObjectContext context)
        {
            this.commandText = commandText;
            this.context = context;
            Parameters = new ObjectParameterCollection();
        }

        public ObjectParameterCollection Parameters { get; private set; }

        public IEnumerator<T> GetEnumerator()
        {
            return context.Query(commandText, Parameters).Cast<T>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public sealed class ObjectParameter
    {
        public ObjectParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// Only StoreWins, with the library's value 1; the library's ClientWins is absent.
    /// </summary>
    public enum RefreshMode
    {
        StoreWins = 1
    }

    /// <summary>
    /// A plain List, so a second parameter with a name already present is accepted; the library's
    /// collection rejects it.
    /// </summary>
    public sealed class ObjectParameterCollection : List<ObjectParameter>
    {
    }
}
