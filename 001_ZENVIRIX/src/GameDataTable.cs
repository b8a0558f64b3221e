using System.Collections.Generic;
using ZENVIRIX;
using UnityEngine;

/// <summary>
/// Base class of one gamedata which is stored by list.
/// </summary>
public class GameDataTable<T> : ScriptableObject, IGameDataTable
{
    /// <summary>
    /// SerializeField lets Unity store the list in the asset; PacketSerializeField also marks it
    /// for packet serialization.
    /// </summary>
    [SerializeField]
    [PacketSerializeField]
    protected List<T> entries = new List<T>();
    public List<T> Entries
    {
        get
        {
            return entries;
        }
        set
        {
            entries = value;
        }
    }

    public void InitCache()
    {
    }
    /// <summary>
    /// Initializing method
    /// </summary>
    public virtual void Init()
    {
    }

    /// <summary>
    /// Find a data
    /// </summary>
    /// <returns>Data if the key is valid or return null.</returns>
    public T Find(int id)
    {
        // Entries must derive from BaseData and be non-null, otherwise the Id access throws.
        // Returns default(T) when no id matches, and the first entry on duplicate ids.
        return Entries.Find(e => (e as BaseData).Id == id);
    }
}
