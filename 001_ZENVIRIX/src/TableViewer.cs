
/*
 * MonoBehaviour component whose per-frame Update method runs no statements.
 */
using UnityEngine;

public class TableViewer : MonoBehaviour
{

    void Update()
    {
        
    }
}
