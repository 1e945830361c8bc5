/*
 * Reflection helpers that prepare EntityObject rows for another data context. Properties typed
 * EntityCollection<> count as child lists. Properties typed EntityObject count as single
 * references.
 */
namespace Ber
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Sorok másolása egy másik adatbázis környezetbe
    /// </summary>
    static class Clonehelper
    {
        /// <summary>
        /// A sor összes gyerek gyűjteményének betöltése
        /// </summary>
        public static void LoadAllChild(EntityObject sor)
        {
            // Each child collection is enumerated once through Count(). The count is discarded, so
            // only the enumeration has any effect.
            foreach (PropertyInfo p in Gyujtemenyek(sor))
            {
                ((IEnumerable)p.GetValue(sor)).Cast<object>().Count();
            }
        }

        /// <summary>
        /// A sor hivatkozásainak törlése, hogy másik környezetbe kerülhessen; hierarchiával a gyerekeié is
        /// </summary>
        public static void ClearEntityReference(EntityObject sor, bool hierarchia)
        {
            // Only navigation references are nulled. Id properties such as VAzon or SZEMELYAZ keep
            // their values, and so do the collections themselves.
            foreach (PropertyInfo p in sor.GetType().GetProperties().Where(p => typeof(EntityObject).IsAssignableFrom(p.PropertyType)))
            {
                p.SetValue(sor, null);
            }
            if (hierarchia)
            {
                // References are cleared before the children are visited. Recursion then reaches
                // grandchildren, for example from VALLAL to KontirElemAdat to KontirElemAdatErtek.
                foreach (PropertyInfo p in Gyujtemenyek(sor))
                {
                    // ToList copies the children first, so the loop walks a fixed list even if
                    // clearing a child's references changes this collection.
                    foreach (EntityObject gyerek in ((IEnumerable)p.GetValue(sor)).Cast<EntityObject>().ToList())
                    {
                        ClearEntityReference(gyerek, true);
                    }
                }
            }
        }

        static IEnumerable<PropertyInfo> Gyujtemenyek(EntityObject sor)
        {
            // The match is on the open generic type, so EntityCollection of any entity type
            // qualifies. Plain List<> or IEnumerable<> properties would be ignored.
            return sor.GetType().GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(EntityCollection<>));
        }
    }
}
