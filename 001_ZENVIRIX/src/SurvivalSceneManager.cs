/*
 * A scene manager subclass that adds no members and takes all its behaviour from
 * BattleSceneManager.
 */
using UnityEngine;

public class SurvivalSceneManager : BattleSceneManager
{

}
