/*
 * Empty serializable class with only a parameterless constructor.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;

[System.Serializable]
public class LobbyCache
{
    public LobbyCache()
    {
    }
}
