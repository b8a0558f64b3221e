using UnityEngine;

public class ThePlayerViewer : MonoBehaviour
{
	/// <summary>
	/// Attaches a new viewer to go and stores the bow and crossbow references; nothing in this
	/// class reads them afterward.
	/// </summary>
	public static ThePlayerViewer Add(GameObject go, TheLocalBow bow, TheLocalCrossbow crossbow)
	{
		ThePlayerViewer viewer = go.AddComponent<ThePlayerViewer>();

		viewer.localPlayerBow = bow;
		viewer.localPlayerCrossbow = crossbow;

		return viewer;
	}

	public TheLocalBow localPlayerBow;
	public TheLocalCrossbow localPlayerCrossbow;

	bool displayDebugInfo = false;


	private void Update()
	{
		if( Input.GetKeyDown( KeyCode.I ) )
		{
			displayDebugInfo = !displayDebugInfo;
		}
	}

	private void OnGUI()
	{
		if( displayDebugInfo == false ) { return; }

		// Layout scales with the screen using integer division. On a 1080-pixel-high screen, rows
		// are 36 px apart, the font is 27 px, and the list starts at y 216.
		Vector2 startPoint = new Vector2(Screen.width/100, Screen.height/5 );
		Vector2 boxSize = new Vector2(Screen.width, Screen.height/30);
		float fontSize = Screen.height / 40;
		Color fontColor = Color.white;

		GUIStyle style = new GUIStyle(GUI.skin.label);
		style.fontSize = (int)fontSize;
		style.fontStyle = FontStyle.Bold;

		// GUI.color is saved here and restored at the end so other OnGUI drawing isn't tinted
		// white.
		Color tempColor = GUI.color;

		GUI.color = fontColor;

		Vector2 tempPoint = startPoint;

		// Buff and skill rows are drawn only when the status list is non-null.
		if( Cache.Room.BattlePlayerStatusList != null )
		{
			foreach( var item in Cache.Room.BattlePlayerStatusList )
			{
				string debugString = string.Format("ID:{0}, HP:{1}, SHIELD:{2}, vehicle speed:{3}, camera shake power:{4}, illusion per:{5}, aim accel X:{6}, aim accel Y:{7}"
				    , item.playerId, item.health, item.shield, item.speed, item.shakeCameraPowerPer, item.illusionPercent, item.aimAccelerationX, item.aimAccelerationY);
				GUI.Label(new Rect(tempPoint, boxSize), debugString, style);
				// Each label moves the next one down a row, so long lists continue past the bottom
				// of the screen.
				tempPoint.y += boxSize.y;
			}

			foreach( var item in Cache.Room.BattlePlayerBuffList )
			{
				string debugString = string.Format("ID:{0}, buffid:{1}, bufftime:{2}"
				    , item.playerId, item.buffId, item.buffTime);
				GUI.Label(new Rect(tempPoint, boxSize), debugString, style);
				tempPoint.y += boxSize.y;
			}

			foreach( var item in Cache.Room.BattlePlayerSkillList )
			{
				string debugString = string.Format("ID:{0}, slotId:{1}, skillId:{2}, coolTime:{3}"
					, item.playerId, item.slotId, item.skillId, item.coolTime);
				GUI.Label(new Rect(tempPoint, boxSize), debugString, style);
				tempPoint.y += boxSize.y;
			}
		}

		GUI.color = tempColor;
	}
}
