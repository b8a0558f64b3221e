/*
 * An abstract source of arrow transforms; subclasses decide how an arrow is produced from an asset
 * name and released again.
 */
using UnityEngine;

public abstract class ArrowFactory {
    public abstract Transform Spawn(string arrowAssetName);
    public abstract void Despawn(Transform arrowTr);
}
