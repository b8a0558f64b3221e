/*
 * Builds arrow installers for characters that have no HUD, and toggles arrow effects, trails,
 * colliders and scale on arrow transforms. Both InitNonHudArrowInstaller overloads choose the
 * installer by weapon category. Bow types get a single installer on the bow link point, Crossbow
 * and RepeatCrossbow get a single installer on the crossbow link point, and other categories get
 * an alternating installer over the right and left crossbow points. The overloads differ only in
 * where link points come from and in the arrow asset: player slot 0 or the category default.
 */
using UnityEngine;
using System.Linq;

public static class ArrowUtil
{
    /// <summary>
    /// Link points come from the character; default arrows are named after this player's slot 0.
    /// </summary>
    public static ArrowInstaller InitNonHudArrowInstaller(long playerId,
        TheCharacter character, BodyType bodyType,
        ItemSubCategory weaponCategory)
    {
        ArrowInstaller arrowInstaller = null;
        
        // CalcArrowScale runs before the branch and throws for any category that is neither
        // crossbow type nor bow type, so the alternating branch below only serves crossbow-type
        // categories other than Crossbow and RepeatCrossbow.
        var arrowFactor = new ArrowFactoryToInstall( CalcArrowScale(weaponCategory,bodyType));
        
        if (weaponCategory.IsBowType())
        {
            var installer = new SingleArrowInstaller(arrowFactor);
            installer.SetLinkPoint(character.LinkPointArrow);
            // The adaptor lets a single installer be returned as an ArrowInstaller.
            arrowInstaller = new SingleArrowInstallerAdaptor(installer);
        }
        else if (weaponCategory == ItemSubCategory.Crossbow || weaponCategory == ItemSubCategory.RepeatCrossbow )
        {
            var installer = new SingleArrowInstaller(arrowFactor);
            installer.SetLinkPoint(character.LinkPointCbArrow);
            arrowInstaller = new SingleArrowInstallerAdaptor(installer);
        }
        else
        {
            var alternatingArrowInstaller = new AlternatingArrowInstaller(arrowFactor);
            alternatingArrowInstaller.SetLinkPoints(character.LinkPointCbArrow, character.LinkPointCbArrowL);
            arrowInstaller = alternatingArrowInstaller;
        }
        string arrowAssetName = ProjectileUtil.GetArrowAssetNameFromSlotId(weaponCategory, playerId, 0);
        arrowInstaller.InstallDefaultArrows(arrowAssetName);

        return arrowInstaller;
    }

    /// <summary>
    /// Same selection as the overload above, but link points come from a PlayerLinkPoint and arrows
    /// use the category's default asset instead of a player slot.
    /// </summary>
    public static ArrowInstaller InitNonHudArrowInstaller(long playerId,
        PlayerLinkPoint linkPoint, BodyType bodyType,
        ItemSubCategory weaponCategory)
    {
        ArrowInstaller arrowInstaller = null;
        
        var arrowFactor = new ArrowFactoryToInstall( CalcArrowScale(weaponCategory,bodyType));
        
        if (weaponCategory.IsBowType())
        {
            var installer = new SingleArrowInstaller(arrowFactor);
            installer.SetLinkPoint(linkPoint.linkPointArrow);
            arrowInstaller = new SingleArrowInstallerAdaptor(installer);
        }
        else if (weaponCategory == ItemSubCategory.Crossbow || weaponCategory == ItemSubCategory.RepeatCrossbow )
        {
            var installer = new SingleArrowInstaller(arrowFactor);
            installer.SetLinkPoint(linkPoint.linkPointCbArrow);
            arrowInstaller = new SingleArrowInstallerAdaptor(installer);
        }
        else
        {
            var alternatingArrowInstaller = new AlternatingArrowInstaller(arrowFactor);
            alternatingArrowInstaller.SetLinkPoints(linkPoint.linkPointCbArrow, linkPoint.linkPointCbArrowL);
            arrowInstaller = alternatingArrowInstaller;
        }
        string arrowAssetName = ProjectileUtil.GetDefaultArrowAssetName(weaponCategory);
        arrowInstaller.InstallDefaultArrows(arrowAssetName);

        return arrowInstaller;
    }


    
    /// <summary>
    /// When the arrow has no "FX_Aim" child, the call does nothing.
    /// </summary>
    public static void ShowArrowAimEffect(Transform arrowTr, bool show)
    {
         Transform  arrowAimEffect=   arrowTr.FindChild("FX_Aim");
         if (null != arrowAimEffect)
         {arrowAimEffect.gameObject.SetActive(show);}
    }

    public static void EnableArrowTrails(Transform arrowTr, bool enable)
    {
        Transform arrowLineTrail = arrowTr.FindChild("ArrowLineTrail");
        if (null != arrowLineTrail)
        {arrowLineTrail.gameObject.SetActive(enable);}
    }

    /// <summary>
    /// A missing collider is logged but does not throw, so callers carry on with the arrow
    /// unchanged.
    /// </summary>
    public static void EnableArrowCollider(Transform arrowTr, bool enable)
    {
        var arrowCollider = arrowTr.GetComponent<Collider>( );
        if (null == arrowCollider)
        {BattleLog.LogError("Failed to GetComponent<Collider>() from Arrow:{0}", arrowTr);}
        else
        {
            arrowCollider.enabled = enable;
        }
    }

    /// <summary>
    /// Resets every axis to 1, undoing SetArrowScale.
    /// </summary>
    public static void RestoreArrowScale(Transform arrowTr )
    {
        arrowTr.localScale = Vector3.one;
    }

    /// <summary>
    /// Only the z axis, the arrow's length along its forward axis, is scaled.
    /// </summary>
    public static void SetArrowScale(Transform arrowTr, float scale)
    {
        arrowTr.localScale = new Vector3(1f, 1f, scale);
    }

    /// <summary>
    /// The crossbow check comes first, so crossbow types get 1 for any body type. Bows get 0.8 for
    /// Normal and Small bodies and 1 for Big. Any other body type or weapon category throws.
    /// </summary>
    public static float CalcArrowScale(ItemSubCategory weaponCategory, BodyType bodyType)
    {
        if (weaponCategory.IsCrossbowType())
        {
          
            return 1f;
        
        }
        if (weaponCategory.IsBowType())
        {

            switch (bodyType)
            {
                case BodyType.Normal:
                    {
                        return 0.8f;
                     }
                case BodyType.Small:
                    {
                        return 0.8f;
                    }
                case BodyType.Big:
                    {
                        return 1f;
                    }
                default:
                    throw new Hwal2ClientException(YYY.With("Invalid BodyType:{0}",bodyType),null);
            }
        }
        throw new Hwal2ClientException(YYY.With("Invalid Weapon:{0}",weaponCategory),null);
    }
}
