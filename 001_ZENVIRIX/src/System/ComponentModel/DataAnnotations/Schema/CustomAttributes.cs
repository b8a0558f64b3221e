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

public class Table : Attribute
{
    public Table(string s)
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

namespace System.ComponentModel.DataAnnotations.Schema
{
    public class NotMappedAttribute : Attribute
    {
        public NotMappedAttribute()
        {

        }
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
