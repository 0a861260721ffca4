/*
 * Builds and caches, per CLR entity type, a snapshot of how an Entity Framework Core model maps
 * that type: its table name, its properties keyed by column name, and property sets split by
 * whether the database generates their values on insert or update. Get resolves the type through
 * the session's DbContext once and then serves the result from a static concurrent cache keyed by
 * type. GetForeignKeyValue reads a foreign key either from its own property or through the
 * navigation to the principal entity. The static conversion helpers apply the property's value
 * converter in either direction. Instances compare equal by entity type alone.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    public class EntityMetadata : IEquatable<EntityMetadata>
    {
        /// <summary>
        /// Shared by every session and context and never cleared, so the model of the context that
        /// first requests a type fixes that type's metadata for all later callers.
        /// </summary>
        protected static readonly ConcurrentDictionary<Type, EntityMetadata> Cache = new();

        /// <summary>
        /// Maps each non-key foreign key property to its dependent-to-principal navigation, for the
        /// fallback lookup in GetForeignKeyValue.
        /// </summary>
        private readonly IImmutableDictionary<IProperty, INavigation> _associations;

        public readonly Type Type;

        public readonly string TableName;

        public readonly IImmutableList<IProperty> Properties;

        public readonly IImmutableList<IProperty> WritableProperties;

        public readonly IImmutableList<IProperty> InsertGeneratedProperties;

        public readonly IImmutableList<IProperty> UpdateGeneratedProperties;

        public readonly IImmutableDictionary<string, IProperty> PropertiesByColumnName;

        private EntityMetadata(Type type, DbContext dbContext)
        {
            Type = type.AgainstNull(nameof(type));
            dbContext.AgainstNull(nameof(dbContext));

            var entityType = dbContext.Model.FindEntityType(type);
            if (entityType == null)
                throw new InvalidOperationException($"Could not find {type.Name} entity metadata in {nameof(dbContext)}.");

            // Single throws unless the entity maps to exactly one table, so such entities cannot
            // get metadata here.
            var table = entityType.GetTableMappings().Single();

            TableName = table.Table.Name;

            // These sets use IPropertyComparer, so properties count as duplicates when declaring
            // entity name and property name match, not by reference.
            var properties = new HashSet<IProperty>(IPropertyComparer.Instance);
            var propertiesByColumnName = new Dictionary<string, IProperty>();
            var writableProperties = new HashSet<IProperty>(IPropertyComparer.Instance);
            var insertGeneratedProperties = new HashSet<IProperty>(IPropertyComparer.Instance);
            var updateGeneratedProperties = new HashSet<IProperty>(IPropertyComparer.Instance);
            var navigations = new HashSet<INavigation>();
            var associations = new Dictionary<IProperty, INavigation>(IPropertyComparer.Instance);

            foreach (var navigation in entityType.GetNavigations())
            {
                navigations.Add(navigation);
            }

            // Properties are visited in column name order; Add on the column dictionary throws if
            // two properties map to the same column name.
            foreach (var propAndColumnName in entityType
                .GetProperties()
                .Select(x => new { prop = x, columnName = x.GetColumnNameFromSingleMappedTableOrThrow() })
                .OrderBy(x => x.columnName))
            {
                properties.Add(propAndColumnName.prop);
                propertiesByColumnName.Add(propAndColumnName.columnName, propAndColumnName.prop);

                // Keys are treated as generated on insert and skip the checks below, so a key is
                // never writable and never recorded as an association, even when its
                // ValueGenerated is Never.
                if (propAndColumnName.prop.IsPrimaryKey())
                {
                    insertGeneratedProperties.Add(propAndColumnName.prop);

                    continue;
                }

                if (propAndColumnName.prop.IsForeignKey())
                {
                    // Only the first foreign key containing the property is used; when that key
                    // has no dependent-to-principal navigation, no association is stored.
                    var navigation = propAndColumnName.prop.GetContainingForeignKeys()
                        ?.FirstOrDefault()
                        ?.DependentToPrincipal;

                    if (navigation != null)
                        associations.Add(propAndColumnName.prop, navigation);
                }

                // Only Never makes a property writable; OnAddOrUpdate lands in both generated
                // sets, so such a column is neither written nor left out of either generated list.
                switch (propAndColumnName.prop.ValueGenerated)
                {
                    case ValueGenerated.Never:
                        writableProperties.Add(propAndColumnName.prop);
                        break;
                    case ValueGenerated.OnAddOrUpdate:
                        insertGeneratedProperties.Add(propAndColumnName.prop);
                        updateGeneratedProperties.Add(propAndColumnName.prop);
                        break;
                    case ValueGenerated.OnAdd:
                        insertGeneratedProperties.Add(propAndColumnName.prop);
                        break;
                    case ValueGenerated.OnUpdate:
                        updateGeneratedProperties.Add(propAndColumnName.prop);
                        break;
                }
            }

            Properties = properties.ToImmutableArray();
            PropertiesByColumnName = propertiesByColumnName.ToImmutableDictionary();
            WritableProperties = writableProperties.ToImmutableArray();
            InsertGeneratedProperties = insertGeneratedProperties.ToImmutableArray();
            UpdateGeneratedProperties = updateGeneratedProperties.ToImmutableArray();
            _associations = associations.ToImmutableDictionary(IPropertyComparer.Instance);
        }

        public static EntityMetadata Get<T>(IMasterServiceSession session)
        {
            session.AgainstNull(nameof(session));

            return Get(typeof(T), session);
        }

        public static EntityMetadata Get(Type type, IMasterServiceSession session)
        {
            type.AgainstNull(nameof(type));
            session.AgainstNull(nameof(session));

            // The factory, and so the session's context, is used only when the type is not yet
            // cached.
            return Cache.GetOrAdd(type, t => new EntityMetadata(t, session.Context));
        }

        /// <summary>
        /// Prefers the foreign key's own value when it is non-null and not default; otherwise tries
        /// the navigation's principal key, and falls back to the own value whenever a step is
        /// missing or default. Example: an int key holding 0 with the navigation set to a principal
        /// whose key is 7 returns 7; a key holding 5 returns 5 without touching the navigation.
        /// </summary>
        public object GetForeignKeyValue(object item, IProperty foreignKeyProperty)
        {
            item.AgainstNull(nameof(item));
            foreignKeyProperty.AgainstNull(nameof(foreignKeyProperty));
            (!foreignKeyProperty.IsForeignKey()).AgainstArgumentInvalid(nameof(foreignKeyProperty),
                $"{nameof(foreignKeyProperty)} is not a foreign key.");

            var clrProp = foreignKeyProperty.GetGetter();
            var clrPropHasDefaultValue = clrProp.HasDefaultValue(item);
            var clrPropValue = clrProp.GetClrValue(item);

            if (clrPropValue != null && !clrPropHasDefaultValue)
                return clrPropValue;

            if (!_associations.TryGetValue(foreignKeyProperty, out var navigation))
                return clrPropValue;

            var navProp = navigation.GetGetter();
            if (navProp.HasDefaultValue(item))
                return clrPropValue;

            var relatedItem = navProp.GetClrValue(item);
            if (relatedItem == null)
                return clrPropValue;

            // The principal key is read from the related object; if it is also default, the own
            // value (possibly default or null) is returned instead.
            var princClrProp = foreignKeyProperty.FindFirstPrincipal()?.GetGetter();
            if (princClrProp == null || princClrProp.HasDefaultValue(relatedItem))
                return clrPropValue;

            return princClrProp.GetClrValue(relatedItem);
        }

        /// <summary>
        /// Without a converter the model value passes through unchanged.
        /// </summary>
        public static object? ModelValueToDatabaseValue(IProperty property, object? modelValue)
        {
            var converter = GetValueConverter(property);
            return converter is null
                ? modelValue
                : converter.ConvertToProvider(modelValue);
        }

        /// <summary>
        /// DBNull is turned into null before conversion, and again when no converter is found, so
        /// callers get null rather than DBNull.
        /// </summary>
        public static object? DatabaseValueToModelValue(IProperty property, object? dbValue)
        {
            var converter = GetValueConverter(property);
            var modelValue = converter is null
                ? dbValue
                : converter.ConvertFromProvider(ReferenceEquals(dbValue, DBNull.Value) ? null : dbValue);

            return ReferenceEquals(modelValue, DBNull.Value)
                ? null
                : modelValue;
        }

        /// <summary>
        /// A converter configured on the property takes precedence over one from its type mapping;
        /// null means no conversion.
        /// </summary>
        private static ValueConverter? GetValueConverter(IProperty property)
        {
            var valueConverter = property.GetValueConverter();
            if (valueConverter == null)
            {
                var mapping = property.FindTypeMapping();
                if (mapping is null)
                    return null;

                valueConverter = mapping.Converter;
            }

            return valueConverter;
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as EntityMetadata);
        }

        /// <summary>
        /// Only Type is compared, so metadata built from different contexts for the same type
        /// compares equal.
        /// </summary>
        public bool Equals(EntityMetadata? other)
        {
            return other != default &&
                   EqualityComparer<Type>.Default.Equals(Type, other!.Type);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Type);
        }

        public static bool operator ==(EntityMetadata? left, EntityMetadata? right)
        {
            return EqualityComparer<EntityMetadata>.Default.Equals(left, right);
        }

        public static bool operator !=(EntityMetadata? left, EntityMetadata? right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Treats two properties as equal when their declaring entity type name and property name
        /// match; two nulls compare equal.
        /// </summary>
        private class IPropertyComparer : IEqualityComparer<IProperty>
        {
            public static readonly IPropertyComparer Instance = new();

            public bool Equals(IProperty? x, IProperty? y)
            {
                return GetNameForComparison(x) == GetNameForComparison(y);
            }

            public int GetHashCode(IProperty obj)
            {
                return HashCode.Combine(GetNameForComparison(obj));
            }

            private static string? GetNameForComparison(IProperty? property)
            {
                if (property == null)
                    return null;

                return $"{property.DeclaringEntityType.Name}.{property.Name}";
            }
        }
    }
}
