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
            // An animation wrapper plays the animation on its object.
            EngineLoop.RegisterPrefab(typeof(AnimationWrapper), c =>
            {
                if (c.GetComponent<Animation>() == null) EngineLoop.PlaceholderComponent(c.gameObject, typeof(Animation));
            });
            // The vehicles' skeletons (wolf, horse, bear): a saddle the rider links to, the skin's attachment point,
            // the lobby's and the battle's animation, the run effect; each vehicle item's skin (l_Item AssetName).
            foreach (string prefix in new[] { "VS", "VH", "VB" }) EngineLoop.RegisterPrefab(prefix + "_Skeleton", typeof(VehicleCostume));
            EngineLoop.RegisterPrefab(typeof(VehicleCostume), c =>
            {
                foreach (Type part in new[] { typeof(PlayerSaddle), typeof(PlayerCollider), typeof(Animator), typeof(AnimSwitch),
                    typeof(PlayerAnimationLobby), typeof(VehicleRunEffect) })
                    if (c.GetComponent(part) == null) EngineLoop.PlaceholderComponent(c.gameObject, part);
                ((VehicleCostume)c).defaultSkin = null;
            });
            for (int i = 1; i <= 3; i++) EngineLoop.RegisterPrefab("horse_" + i, typeof(VehiclePartsData));
            // A character's face animation plays on its skeleton's face mesh.
            EngineLoop.RegisterPrefab(typeof(PlayerAnimationFacial), c =>
            {
                var facial = (PlayerAnimationFacial)c;
                if (facial.FaceAnimationComp == null) facial.FaceAnimationComp = (Animation)EngineLoop.PlaceholderComponent(c.gameObject, typeof(Animation));
            });
        }
    }
}
