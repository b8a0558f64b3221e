/*
 * Abstract base for text tables that load a named message file from a language folder; Initialize
 * and Reset do nothing unless a subclass overrides them.
 */
using UnityEngine;

public abstract class BaseTextTable
{
    protected const string messagePath = "UIMessage\\{0}\\";

    protected abstract bool LoadMessage(string fileFirstName);

    public virtual void Initialize()
    {

    }

    public virtual void Reset()
    {

    }
}
