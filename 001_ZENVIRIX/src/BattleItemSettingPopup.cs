/*
 * Adds nothing to BaseDialog, so it keeps the base Type of MAX.
 */
using UnityEngine;

public class BattleItemSettingPopup : BaseDialog
{
}
