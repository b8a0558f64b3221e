/*
 * Keeps one KGRetain game object alive across scene loads: each instance marks itself persistent
 * in Awake and destroys itself if another already exists.
 */
using Midavex.Base;
using UnityEngine;

namespace Midavex.SDK
{
    /// <summary>MidaVex API를 진행하기 전 반드시 생성되어야 하는 연결(Connection) 오브젝트입니다.</summary>
    [DisallowMultipleComponent]
    public sealed class KGRetain : MonoBehaviour
    {
        void Awake ()
        {
            KGDebug.Verbose ("KGRetain::Awake()");
            KGRetain.DontDestroyOnLoad (gameObject);
            if (KGRetain.FindObjectsOfType (GetType ()).Length > 1) {
                KGRetain.Destroy (gameObject);
            }
        }
    }
}
