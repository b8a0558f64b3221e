/*
 * Produces display arrows to mount on a link point. They are pooled like fired arrows, but trails,
 * aim effect and collider are all off. Their scale is set to the value given at construction,
 * which defaults to 1.
 */
using UnityEngine;

public class ArrowFactoryToInstall : ArrowFactory {
    float arrowScale = 1f;

    public ArrowFactoryToInstall(float arrowScale = 1f) {
        this.arrowScale = arrowScale;
    }

    public override Transform Spawn(string arrowAssetName) {
        Transform arrow = Pools.Spawn(arrowAssetName, "scenebattle.assetbundle");
        ArrowUtil.EnableArrowTrails(arrow, false);
        ArrowUtil.ShowArrowAimEffect(arrow, false);
        ArrowUtil.EnableArrowCollider(arrow, false);
        ArrowUtil.SetArrowScale(arrow, arrowScale);
        return arrow;
    }

    public override void Despawn(Transform arrowTr) {
        Pools.Despawn(arrowTr);
    }
}
