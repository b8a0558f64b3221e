/*
 * Switches between survival scene controllers: each SetScene call retires the current controller
 * and starts a new one for the requested scene, or leaves none for NONE.
 */
using UnityEngine;

public class SurvivalSceneController
{
	public enum SceneType
	{
		NONE = 0,
		LOBBY_MATCH,
		INNER_SURVIVAL,
	}

	private SceneType curScene;
	private SurvivalBaseController curState;

	public SurvivalSceneController()
	{
		
	}

	public void SetScene(SceneType type)
	{
		SurvivalBaseController newState = null;
		curScene = type;
		switch (curScene)
		{
		case SceneType.NONE:
			// For NONE the old controller gets Exit and is cleared here, so the Next call below is
			// skipped.
			if (curState != null)
			{
				curState.Exit();
			}

			curState = null;
			break;

		case SceneType.LOBBY_MATCH:
			newState = new SurvivalMatchController();
			break;

		case SceneType.INNER_SURVIVAL:
			newState = new SurvivalInnerController();
			break;
		}

		if (curState != null)
		{
			curState.Next();
		}

		curState = newState;
		if (curState != null)
		{
			curState.Start();
		}
	}
}
