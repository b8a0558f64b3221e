/*
 * Carries what a shot aims at and how it resolved: target players, collider data, the hit result,
 * the missed-aim position and the fired skills. It also holds a callback raised when the arrow
 * arrives.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class ArrowTargetInfo {
    public List<TheBasePlayer> ListTargetPlayer;
    public List<int> ListSpecialOptionID;
    public byte ColliderIndex;
    public Vector3 TargetOffsetPos;
    public Transform CharColliderTransform = null;
    public Transform CharAnimationColliderTransform = null;
    public int RemainSecondToDelete = 0;
    /// <summary>
    /// The hit result is held in a HitPointSecure wrapper and kept out of serialization and the
    /// inspector.
    /// </summary>
    [NonSerializedAttribute]
    [HideInInspector]    
    public HitPointSecure HitPointResult = new HitPointSecure("HitPointResult");
    public Vector3 HitNormal;
    public bool IsSummonClone;
    public List<c_BattleFiredSkill> FiredSkillList = null;
    public Vector3 MissedAimPosition;


    public ArrowTargetInfo() {
        this.IsSummonClone = false;
        this.ListSpecialOptionID = new List<int>();
    }

    /// <summary>
    /// Valid only for single-target shots; any other count, including zero, throws.
    /// </summary>
    public TheBasePlayer TargetPlayer {
        get {
            if (this.ListTargetPlayer.Count == 1) {
                return this.ListTargetPlayer[0];
            }
            else 
                throw new Hwal2ClientException(string.Format("Exception: ListTArgetPlayer is not One. Count={0}", this.ListTargetPlayer.Count));
        }
    }

    public bool ContainsTargetPlayer(long playerId)
    {
        // Returns true when any target has the given player id, and false for an empty list.
        return this.ListTargetPlayer.Any(x => x.PLAYERID == playerId);
    }

    /// <summary>
    /// Arrival callback, receiving the skill, this info, the hit position and direction, the arrow
    /// id, the hit color and the shooter type.
    /// </summary>
    public delegate void OnArrowArrivedDelegate(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitDir, ShooterType shooterType);
    public OnArrowArrivedDelegate OnArrowArrived;
}
