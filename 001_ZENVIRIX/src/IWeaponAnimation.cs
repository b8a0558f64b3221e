/// <summary>
/// Drives weapon animation: cast, pull, fire, reload and fire start and finish triggers, layer
/// weights by index, the weapon type, and which bow parts are shown.
/// </summary>
public interface IWeaponAnimation
{
	void TriggerCast();
	void TriggerFire(bool needReload = false);
	void TriggerPull();
	void TriggerReload();
	void TriggerFireFinish();
	void TriggerFireStart();

	float GetLayerWeight(int layerIndex);
	void SetLayerWeight(int layerIndex, float weight);

	void SetWeaponType(AnimationWeaponType type, bool needResetAni);
	void SetVisibleBow(AnimationWeaponType partsType, bool isLobby, PartsAttachment Bow, PartsAttachment CrossbowL, PartsAttachment CrossbowR);
}
