/*
 * Declares an empty dialog type whose behavior comes entirely from BaseDialog.
 */
using UnityEngine;

public class BuyResourcesResultPopup : BaseDialog
{

}
