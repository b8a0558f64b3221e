// Stand-in for the "Garlevan" SDK's test component that GameManager keeps a field of.
using UnityEngine;

public class TestGarlevanSDK : MonoBehaviour
{
}
