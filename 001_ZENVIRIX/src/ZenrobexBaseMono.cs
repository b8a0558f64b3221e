/*
 * MonoBehaviour base with a hidden serialized __xxx_MyCode; __xxx_verify hands itself to
 * cflSecureMem.
 */
using UnityEngine;
using Zenrobex;

public class ZenrobexBaseMono : MonoBehaviour {

    [HideInInspector]
    [SerializeField]
    public int __xxx_MyCode = 0;


    public void __xxx_verify() {
        cflSecureMem.Instance.MonoVerify(this);
    }
}
