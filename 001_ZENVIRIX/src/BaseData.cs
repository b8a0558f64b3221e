/*
 * Base record holding an id and a name, each marked for Unity, database and packet serialization.
 */
using UnityEngine;

[System.Serializable()]
public class BaseData
{

    /// <summary>
    /// Flagged as a primary key that auto-increments and cannot be null.
    /// </summary>
    [DatabaseProperty(11, DBProp.PRIMARY_KEY | DBProp.AUTO_INCREMENT | DBProp.NOTNULL)]
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    protected int id;

    [SerializeField]
    [DatabaseProperty(20, DBProp.NOTNULL)]
    [ZENVIRIX.PacketSerializeField]
    protected string name;

    public BaseData(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// Leaves id at zero and name null until set through the properties.
    /// </summary>
    public BaseData()
    {
    }
    
    public int Id { get { return id; } set { id = value; } }
    public string Name { get { return name; } set { name = value; } }
}
