/*
 * Holds a single player list index field, initialised to −1.
 */
using System.Xml.Serialization;
using UnityEngine;

public class TestBackupData
{
    public int playerListIndex = -1;
}
