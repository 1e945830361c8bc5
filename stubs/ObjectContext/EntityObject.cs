// Stand-in for the Entity Framework 4 entity classes (System.Data.Objects.DataClasses, System.Data.EntityState,
// System.Data.EntityKey). Mono's System.Data.Entity cannot load a model, so the program's context keeps its rows in a
// SQLite file through this small replacement (see ObjectContext.cs).
namespace System.Data
{
    public enum EntityState
    {
        Detached = 1,
        Unchanged = 2,
        Added = 4,
        Deleted = 8,
        Modified = 16
    }

    public sealed class EntityKey
    {
        public EntityKey(string entitySetName, object keyValue)
        {
            EntitySetName = entitySetName;
            KeyValue = keyValue;
        }

        public string EntitySetName { get; private set; }

        public object KeyValue { get; private set; }
    }
}

namespace System.Data.Objects.DataClasses
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    public abstract class EntityObject
    {
        internal ObjectContext Context;
        internal EntitySetData Set;
        internal EntityState State = EntityState.Detached;
        internal object[] Snapshot;

        protected EntityObject()
        {
            foreach (var gyujtemeny in EntityMeta.Of(GetType()).Collections)
            {
                gyujtemeny.Property.SetValue(this, Activator.CreateInstance(gyujtemeny.Property.PropertyType,
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { this, gyujtemeny.Inverse }, null));
            }
        }

        public EntityState EntityState
        {
            get
            {
                if (State == EntityState.Unchanged && Context.IsModified(this))
                {
                    return EntityState.Modified;
                }
                return State;
            }
        }

        public EntityKey EntityKey
        {
            get { return Set == null ? null : new EntityKey(Set.Name, Set.Meta.Key.GetValue(this)); }
        }
    }

    /// <summary>
    /// The members of a collection as they are, without loading its set.
    /// </summary>
    internal interface IRelatedItems
    {
        IList RelatedItems { get; }
    }

    public sealed class EntityCollection<TEntity> : ICollection<TEntity>, IRelatedItems where TEntity : EntityObject
    {
        private readonly EntityObject owner;
        private readonly PropertyInfo inverse;
        internal readonly List<TEntity> items = new List<TEntity>();

        internal EntityCollection(EntityObject owner, PropertyInfo inverse)
        {
            this.owner = owner;
            this.inverse = inverse;
        }

        IList IRelatedItems.RelatedItems
        {
            get { return items; }
        }

        private List<TEntity> Items
        {
            get
            {
                if (owner.Context != null)
                {
                    owner.Context.EnsureLoaded(typeof(TEntity));
                }
                return items;
            }
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(TEntity item)
        {
            if (!Items.Contains(item))
            {
                items.Add(item);
            }
            inverse.SetValue(item, owner);
            if (owner.Context != null && item.Context == null)
            {
                owner.Context.AttachGraph(item, EntityState.Added);
            }
        }

        public bool Remove(TEntity item)
        {
            if (!Items.Remove(item))
            {
                return false;
            }
            if (inverse.GetValue(item) == owner)
            {
                inverse.SetValue(item, null);
            }
            return true;
        }

        public void Clear()
        {
            foreach (var item in Items.ToList())
            {
                Remove(item);
            }
        }

        public bool Contains(TEntity item)
        {
            return Items.Contains(item);
        }

        public void CopyTo(TEntity[] array, int arrayIndex)
        {
            Items.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Enumerates a copy, so adding or removing members inside a foreach does not throw here.
        /// In Entity Framework, changing a collection during enumeration invalidates the
        /// enumerator.
        /// </summary>
        public IEnumerator<TEntity> GetEnumerator()
        {
            return Items.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
