/*
 * Holds one character GameObject and its paired vehicle GameObject, keeping both unparented and
 * inactive while stored. SetPlayer stores a pair, building a vehicle through ModelManager from the
 * character's costume when none is given. It frees any previously held object that a different one
 * replaces. GetPlayer hands the pair back and reactivates both, but keeps its own references to
 * them.
 */
using UnityEngine;

// Token: 0x020009E8 RID: 2536
public class CharacterContainer
{
    // Token: 0x06003DC7 RID: 15815 RVA: 0x0027D620 File Offset: 0x0027D620
    public bool SetPlayer(GameObject _character, GameObject _vehicle)
    {
        if (_character == null)
        {
            return false;
        }
        // With no vehicle given, one is created from the skeletal model found for the character
        // and its costume's vehicle; a null result returns false before any stored object changes.
        if (_vehicle == null)
        {
            SkeletalModel skeletalModel = Singleton<ModelManager>.Instance.FindSkeletalModelBy(_character);
            VehicleModel vehicleModel = Singleton<ModelManager>.Instance.CreateVechicleModel(skeletalModel, skeletalModel.Costume.vehicle);
            if (vehicleModel == null)
            {
                return false;
            }
            _vehicle = vehicleModel.SkeletalGameObject;
        }
        // The old character is freed only when a different object replaces it, so storing the same
        // object again keeps it alive.
        if (this.character != null && this.character != _character)
        {
            Singleton<ModelManager>.Instance.FreeModel(this.character);
        }
        this.character = _character;
        this.character.transform.parent = null;
        if (this.vehicle != null && this.vehicle != _vehicle)
        {
            Singleton<ModelManager>.Instance.FreeModel(this.vehicle);
        }
        this.vehicle = _vehicle;
        this.vehicle.transform.parent = null;
        // Both stay hidden while held; GetPlayer turns them back on.
        this.character.SetActive(false);
        this.vehicle.SetActive(false);
        return true;
    }

    // Token: 0x06003DC8 RID: 15816 RVA: 0x0027D704 File Offset: 0x0027D704
    public bool GetPlayer(out GameObject _character, out GameObject _vehicle)
    {
        // Returns false with null outputs if either slot is empty, for example before any
        // successful SetPlayer.
        if (this.character == null || this.vehicle == null)
        {
            _character = null;
            _vehicle = null;
            return false;
        }
        _character = this.character;
        _vehicle = this.vehicle;
        _character.SetActive(true);
        _vehicle.SetActive(true);
        return true;
    }

    // Token: 0x1700084C RID: 2124
    // (get) Token: 0x06003DC9 RID: 15817 RVA: 0x0027D760 File Offset: 0x0027D760
    public GameObject CharacterObject
    {
        get
        {
            return this.character;
        }
    }

    // Token: 0x040047A8 RID: 18344
    private GameObject character;

    // Token: 0x040047A9 RID: 18345
    private GameObject vehicle;
}
