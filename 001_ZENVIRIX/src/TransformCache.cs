/*
 * Looks up one transform under a model root once, at construction, and keeps it for later reads.
 * Each subclass here supplies the search by wrapping one SkeletalModelUtil finder, so the cached
 * result depends only on the root given to the constructor.
 */
using System;
using UnityEngine;

public abstract class TransformCache
{
    private Transform cachedTransform;

    public Transform CachedTransform
    {
       get { return cachedTransform; }
    }

    /// <summary>
    /// FindTransform is called from the base constructor, before any subclass constructor body
    /// runs, so overrides must not rely on subclass fields. A failed search is logged rather than
    /// thrown, and CachedTransform then stays null, since nothing searches again.
    /// </summary>
    public TransformCache(Transform rootTr)
    {
        cachedTransform = FindTransform(rootTr);
        if (cachedTransform == null)
        {
            BattleLog.LogError("Failed to FindTransform(). Root:{0}, Type:{1}", rootTr, GetType());
        }
    }
        
    protected abstract Transform FindTransform(Transform rootTr);
}

public class HumanSpineTransformCache : TransformCache
{
    public HumanSpineTransformCache(Transform rootTr)
        : base(rootTr)
    {
    }

    protected override Transform FindTransform(Transform rootTr)
    {
        return SkeletalModelUtil.FindHumanSpine(rootTr);
    }
}

public class BTypeSpineTransformCache : TransformCache
{
	public BTypeSpineTransformCache(Transform rootTr)
              : base(rootTr)
    {
    }

    protected override Transform FindTransform(Transform rootTr)
    {
        return SkeletalModelUtil.FindBTypeSpine(rootTr);
    }
}

public class CTypeSpineTransformCache : TransformCache
{
    public CTypeSpineTransformCache(Transform rootTr)
              : base(rootTr)
    {
    }

    protected override Transform FindTransform(Transform rootTr)
    {
        return SkeletalModelUtil.FindCTypeSpine(rootTr);
    }
}

public class DTypeSpineTransformCache : TransformCache
{
    public DTypeSpineTransformCache(Transform rootTr)
              : base(rootTr)
    {
    }

    protected override Transform FindTransform(Transform rootTr)
    {
        return SkeletalModelUtil.FindDTypeSpine(rootTr);
    }
}

public class WeaponTransformCache : TransformCache
{
    public WeaponTransformCache(Transform rootTr)
        : base(rootTr)
    {
    }

    protected override Transform FindTransform(Transform rootTr)
    {
        return SkeletalModelUtil.FindWeapon(rootTr);
    }
}

public class VehicleHeadTransformCache : TransformCache
{
    public VehicleHeadTransformCache(Transform rootTr)
        : base(rootTr)
    {
    }

    protected override Transform FindTransform(Transform rootTr)
    {
        return SkeletalModelUtil.FindVehicleHead(rootTr);
    }
}

public class HumanFaceTransformCache : TransformCache
{
    public HumanFaceTransformCache(Transform rootTr)
        : base(rootTr)
    {
    }

    protected override Transform FindTransform(Transform rootTr)
    {
        return SkeletalModelUtil.FindFace(rootTr);
    }
}
