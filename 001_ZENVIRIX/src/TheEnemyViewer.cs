/*
 * Adds a TheEnemyViewer component to a GameObject and links it to one enemy object; each overload
 * sets just one field, leaving the other null.
 */
using UnityEngine;

public class TheEnemyViewer : MonoBehaviour
{
	public TheBasePlayer enemy;
	public TheHumanEnemy human;

	public static TheEnemyViewer Add(GameObject go, TheBasePlayer enemy)
	{
		TheEnemyViewer viewer = go.AddComponent<TheEnemyViewer>();
		viewer.enemy = enemy;
		return viewer;
	}
	
	public static TheEnemyViewer Add(GameObject go, TheHumanEnemy human)
	{
		TheEnemyViewer viewer = go.AddComponent<TheEnemyViewer>();
		viewer.human = human;
		return viewer;
	}
}
