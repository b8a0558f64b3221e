/*
 * Produces arrows that fly. Each comes from the pool with trails and collider on, the aim effect
 * off and its scale restored. Despawn returns it to the pool.
 */
using UnityEngine;

public class ArrowFactoryToFire : ArrowFactory {
    public override Transform Spawn(string arrowAssetName) {
        Transform arrow = Pools.Spawn(arrowAssetName, "scenebattle.assetbundle");
        ArrowUtil.EnableArrowTrails(arrow, true);
        ArrowUtil.ShowArrowAimEffect(arrow, false);
        ArrowUtil.EnableArrowCollider(arrow, true);
        ArrowUtil.RestoreArrowScale(arrow);
        return arrow;
    }

    public override void Despawn(Transform arrowTr) {
        Pools.Despawn(arrowTr);
    }
}
