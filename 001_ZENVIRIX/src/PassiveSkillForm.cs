/*
 * Unity component whose Start and Update callbacks both have empty bodies.
 */
using UnityEngine;


public class PassiveSkillForm : MonoBehaviour
{
    #region Implementation

    private void Start()
    {

    }

    private void Update()
    {

    }

    #endregion
}
