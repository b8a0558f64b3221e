/*
 * Stores a HitPoint in a Zenrobex secure int and exposes typed access, plus predicates that
 * delegate to HitPointHelper. Values pass through byte in both directions. The implicit conversion
 * lets an instance be compared directly with HitPoint values, as ArrowManager does for CloneHit.
 */
using System;
using UnityEngine;

[Serializable]
public class HitPointSecure : Zenrobex.FLSecureIntEnum {
    public HitPointSecure(string a_fieldName = "") {
        // Starts at 0, so a fresh instance reads as the HitPoint whose underlying value is 0.
        this.secure = new Zenrobex.FLSecureInt(0, a_fieldName);
    }

    public HitPoint Value {
        get {
            return (HitPoint)((byte)this.secure.Value);
        }

        set {
            this.secure.Value = (byte)value;
        }
    }

    public bool IsPvpWeak() {
        return HitPointHelper.IsPvpWeak(this.Value);
    }

    public bool IsDestroyParts() {
        return HitPointHelper.IsDestroyParts(this.Value);
    }

    public bool IsMissed() {
        return HitPointHelper.IsMissed(this.Value);
    }

    public bool IsVehicleHit() {
        return HitPointHelper.IsVehicleHit(this.Value);
    }

    public HitType ToHitType() {
        return this.Value.ToHitType();
    }

    public static implicit operator HitPoint(HitPointSecure d) {
        return d.Value;
    }
}
