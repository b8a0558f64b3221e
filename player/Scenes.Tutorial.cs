// The battle tutorial's prefab content: what its battle entry, its lessons' popups, targets and enemy hold.
using System.Reflection;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterTutorial()
        {
            // The crossbow loader waits inactive until the battle picks it (the room names the weapon when it wakes).
            EngineLoop.RegisterPrefab(typeof(BattleSceneUI), c =>
            {
                Transform crossbow = c.transform.Find("ArrowLoaderCrossBow");
                if (crossbow != null) crossbow.gameObject.SetActive(false);
            });
            // The battle chats hold no result form until a battle's result shows one.
            EngineLoop.RegisterPrefab(typeof(BattleChatSingleton), c =>
            {
                foreach (BattleChat chat in new[] { ((BattleChatSingleton)c).RightSight, ((BattleChatSingleton)c).LeftSight })
                {
                    if (chat == null) continue;
                    foreach (Component form in new Component[] { chat.PvpResult, chat.SurvivalResult, chat.BossResult })
                        if (form != null) Object.DestroyImmediate(form.gameObject, true);
                    chat.PvpResult = null;
                    chat.SurvivalResult = null;
                    chat.BossResult = null;
                }
            });
            // The damage numbers the player takes: each label and tag plays a clip (art not shipped: blank clips).
            EngineLoop.RegisterPrefab(typeof(DamageUIRoot), c =>
            {
                if (((DamageUIRoot)c).MyDamage != null) TutorialClips(((DamageUIRoot)c).MyDamage, 0);
            });
            // The damage numbers that follow a target: six of each ally's labels and tags, each playing a clip.
            EngineLoop.RegisterPrefab(typeof(Tracking3DPanel), c => TutorialClips(c, 6));
            // A battle field's camera path is its one spline (the path the field's content makes).
            EngineLoop.RegisterPrefab(typeof(BattleField), c =>
            {
                var field = (BattleField)c;
                foreach (SplineController path in c.GetComponentsInChildren<SplineController>(true))
                    if (path != field.pathController) Object.DestroyImmediate(path.gameObject, true);
            });
            // The effects camera: the zoom and shakes work on its camera.
            EngineLoop.RegisterPrefab(typeof(CameraEffect), c =>
            {
                if (c.GetComponent<Camera>() == null) c.gameObject.AddComponent<Camera>();
            });
            // The tutorial's panel: a tap on a lesson's popup goes on to the next step, the help closes by a tap; a
            // mark for each of three shots or targets.
            Buttons(typeof(BattleTutorialPanel), "MovePopup", "CallBackNext", "BowFullShotPopup", "CallBackNext",
                "PartsDamagePopup", "CallBackNext", "BattleEnd", "CallBackNext", "TutorialHelp", "OnCloseTutorialHelp");
            EngineLoop.RegisterPrefab(typeof(BattleTutorialPanel), c =>
            {
                var panel = (BattleTutorialPanel)c;
                EngineLoop.PlaceholderList(c, "ShotMark", 3);
                // Marks, help and the head's marker wait hidden until a lesson shows them.
                foreach (GameObject hidden in panel.ShotMark) hidden.SetActive(false);
                panel.TutorialHelp.SetActive(false);
                panel.TutoHeadEffect.SetActive(false);
            });
            // The arena's aim: the main camera turns with the device's tilt (its transform modifier takes the tilt
            // camera's turn), and the crosshair casts on the enemy's layer.
            EngineLoop.RegisterPrefab(typeof(PvpSceneManager), c =>
            {
                Transform camera = c.transform.Find("MainCameraRoot/MainCamera");
                if (camera == null || camera.GetComponent<CooperativeTransformModifier>() != null) return;
                Component tilt = EngineLoop.PlaceholderComponent(camera.gameObject, typeof(AccelerometerCamera));
                ((CooperativeTransformModifier)EngineLoop.PlaceholderComponent(camera.gameObject, typeof(CooperativeTransformModifier))).Modifiers.Add((MonoBehaviour)tilt);
                Child<CrosshairsPosition>(c, "CrosshairsPosition").EnemyLayerMask = 1 << (int)Layers.Enemy;
            });
            // The tutorial's field: the camera's agent rides at a rider's head height, turned toward the middle of
            // the side the trainer rides on (l_VehiclePattern 1: 60 to 120 degrees); its three targets are boxes on the
            // layer the tutorial's aim casts on, ahead of the camera (left, right, below).
            EngineLoop.RegisterPrefab(typeof(BattleField), c =>
            {
                var field = (BattleField)c;
                if (c.name != "BattleField_Tutorial") return;
                field.Agent.transform.localPosition = new Vector3(0f, 1.7f, 0f);
                field.Agent.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
                var places = new[] { new Vector3(-1.75f, 0f, 20f), new Vector3(1.75f, 0f, 20f), new Vector3(0f, -2.46f, 20f) };
                for (int i = 0; i < field.TutorialTarget.Count && i < places.Length; i++)
                {
                    GameObject target = field.TutorialTarget[i];
                    target.transform.SetParent(field.Agent.transform, false);
                    target.transform.localPosition = places[i];
                    target.layer = 31;
                    (target.GetComponent<BoxCollider>() ?? target.AddComponent<BoxCollider>()).size = new Vector3(1.2f, 1.2f, 1.2f);
                }
            });
            // The field's exploder (scenebattle.assetbundle): a tutorial target it blows up is gone.
            EngineLoop.RegisterPrefab("Exploder", typeof(Exploder.ExploderObject));
            // A rider's bones: its spine and head colliders (its hit parts) and its face.
            EngineLoop.RegisterPrefab(typeof(PlayerCostume), c =>
            {
                var body = c.GetComponent<PlayerCollider>();
                if (body == null || (body.colliders != null && body.colliders.Length > 0)) return;
                string prefix = "Collider_" + c.name.Split('_')[0] + " ";
                var spine = Child<BoxCollider>(c, prefix + "Spine");
                spine.transform.localPosition = new Vector3(0f, 1.1f, 0f);
                spine.size = new Vector3(0.5f, 0.7f, 0.3f);
                var head = Child<BoxCollider>(spine, prefix + "Head");
                head.transform.localPosition = new Vector3(0f, 0.55f, 0f);
                head.size = new Vector3(0.3f, 0.3f, 0.3f);
                Child<SkinnedMeshRenderer>(head, "FACE").sharedMaterial = new Material((Shader)null);
                body.colliders = new[]
                {
                    new MonsterColliderData { Collider = head, PartType = HitPoint.Head, HitState = "" },
                    new MonsterColliderData { Collider = spine, PartType = HitPoint.Body, HitState = "" },
                };
            });
            // A mount's view point (what the aim's space follows): above its saddle.
            EngineLoop.RegisterPrefab(typeof(VehicleCostume), c =>
            {
                if (c.GetComponentInChildren<PlayerViewPoint>(true) != null) return;
                var view = Child<PlayerViewPoint>(c, "ViewPoint");
                view.transform.localPosition = new Vector3(0f, 1.7f, 0f);
                view.ViewPointTransform = view.transform;
            });
            // The tutorial's speech: a tap shows the whole line, the next line, or closes it after the last.
            EngineLoop.RegisterPrefab(typeof(Tutorial_Popup_Dialogue), c =>
                EventDelegate.Add((c.GetComponent<UIButton>() ?? c.gameObject.AddComponent<UIButton>()).onClick,
                    new EventDelegate((MonoBehaviour)c, "OnTouch")));
        }

        /// <summary>Each text and image of a damage panel plays a clip; its arrays of them hold at least `count` each.</summary>
        static void TutorialClips(Component panel, int count)
        {
            foreach (FieldInfo f in panel.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                bool array = f.FieldType.IsArray;
                System.Type type = array ? f.FieldType.GetElementType() : f.FieldType;
                if (!typeof(UnityEngine.UI.Graphic).IsAssignableFrom(type)) continue;
                if (array && ((System.Array)f.GetValue(panel)).Length < count) EngineLoop.PlaceholderList(panel, f.Name, count);
                foreach (object o in array ? (System.Array)f.GetValue(panel) : new[] { f.GetValue(panel) })
                {
                    var graphic = o as Component;
                    if (graphic == null) continue;
                    Animation shown = graphic.GetComponent<Animation>() ?? graphic.gameObject.AddComponent<Animation>();
                    if (shown.clip == null) shown.clip = new AnimationClip { name = graphic.name };
                }
            }
        }
    }
}
