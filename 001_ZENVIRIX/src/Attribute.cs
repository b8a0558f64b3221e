/*
 * Declares three attributes carrying fixed metadata: one with no data, one holding a count given
 * at construction, and one holding a size plus a DBProp value, each exposed read-only.
 */
using System;

public class IgnoreOnDBImport : Attribute
{
}

public class ExcelParamCount : Attribute
{
    private int maxCount = 0;
    public ExcelParamCount(int maxCount)
    {
        this.maxCount = maxCount;
    }

    public int Count
    {
        get { return maxCount; }
    }
}
public class DatabaseProperty : Attribute
{
    private int size = 0;
    private DBProp property;

    public DBProp Property { get { return property; } }
    public int Size { get { return size; } }

    public DatabaseProperty(int size, DBProp property)
    {
        this.size = size;
        this.property = property;
    }
}
