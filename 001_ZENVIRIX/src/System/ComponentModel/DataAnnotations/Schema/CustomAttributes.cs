using System;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Marker attributes with empty constructors. Their arguments are not stored, so reflection can
/// detect the markers but not read the values passed to them.
/// </summary>
public class KeyAttribute : Attribute
{
    public KeyAttribute()
    {

    }
}

public class TableAttribute : Attribute
{
    public TableAttribute(string s)
    {

    }
}

public class Column : Attribute
{
    public Column()
    {

    }

    public Column(string col)
    {

    }

    /// <summary>
    /// The only value kept from Column. It is settable by name in the attribute usage.
    /// </summary>
    public int Order { get; set; }
}

public class DatabaseGeneratedAttribute : Attribute
{
    public DatabaseGeneratedAttribute(DatabaseGeneratedOption option)
    {

    }
}

namespace System.ComponentModel.DataAnnotations
{
    /// <summary>
    /// The qualified spelling of the global KeyAttribute marker. An unqualified [Key] still binds
    /// to the global one, because the global namespace is searched before the using directives.
    /// </summary>
    public class KeyAttribute : global::KeyAttribute
    {
        public KeyAttribute()
        {

        }
    }
}

namespace System.ComponentModel.DataAnnotations.Schema
{
    public class NotMappedAttribute : Attribute
    {
        public NotMappedAttribute()
        {

        }
    }

    /// <summary>
    /// The qualified spellings of the global markers, derived from them so that reflection sees
    /// one kind of marker. Table is declared here only with its Attribute suffix and Column only
    /// without it, like the global ones, so an unqualified [Table] or [Column] under a using of
    /// this namespace still finds a single class.
    /// </summary>
    public class TableAttribute : global::TableAttribute
    {
        public TableAttribute(string s) : base(s)
        {

        }
    }

    public class Column : global::Column
    {
        public Column()
        {

        }
    }

    public class DatabaseGeneratedAttribute : global::DatabaseGeneratedAttribute
    {
        public DatabaseGeneratedAttribute(DatabaseGeneratedOption option)
            : base((global::DatabaseGeneratedOption)option)
        {

        }
    }

    /// <summary>
    /// Same members and values as the global DatabaseGeneratedOption.
    /// </summary>
    public enum DatabaseGeneratedOption
    {
        None,
        Identity,
        Computed
    }
}

public class ExposePropertyAttribute : Attribute
{
    /// <summary>
    /// Holds the int passed in, or 0 when the parameterless constructor is used.
    /// </summary>
    public int enumValue;

    public ExposePropertyAttribute()
    {
        enumValue = 0;
    }

    public ExposePropertyAttribute(int ev)
    {
        enumValue = ev;
    }
}
