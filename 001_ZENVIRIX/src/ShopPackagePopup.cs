/*
 * An empty dialog type that derives from BaseDialog and adds no members of its own.
 */
using UnityEngine;

public class ShopPackagePopup : BaseDialog
{
}
