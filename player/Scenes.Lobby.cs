// The lobby's prefab content: the lobby's main form and its model (the lobby set of each arena rank).
using System;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterLobby()
        {
            // The lobby's main form carries its hud.
            EngineLoop.RegisterPrefab(typeof(LobbyMainForm), c =>
            {
                if (c.GetComponent<LobbyHud>() == null) EngineLoop.PlaceholderComponent(c.gameObject, typeof(LobbyHud));
            });
            // The lobby set of each arena rank (Lobby01 ...): its action script and the points the camera, the
            // character, the vehicle and the rank's flag are placed at.
            for (int rank = 1; rank <= 9; rank++) EngineLoop.RegisterPrefab(string.Format("Lobby{0:00}", rank), typeof(LobbyMainAction));
            EngineLoop.RegisterPrefab(typeof(LobbyMainAction), c =>
            {
                foreach (string point in new[] { "DummyCameraRoot", "CameraStart", "Dummy_Character_Lobby", "Dummy_Vehicle_Lobby", "Dummy_Flag" })
                    EngineLoop.PlaceholderChild(c.transform, point);
            });
            for (int rank = 1; rank <= 9; rank++) EngineLoop.RegisterPrefab("Flag0" + rank, typeof(AnimationWrapper));
        }
    }
}
