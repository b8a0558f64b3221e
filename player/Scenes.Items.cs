// The items' prefab content: inventory, item detail, enchant, evolve, materials, item book, arena chests.
using System;
using System.Reflection;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void SetField(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        static T GetField<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        // A serialisable class's references to objects, each a blank child of parent (what a prefab's nested data holds).
        static void Refs(object target, Transform parent)
        {
            foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(target) as UnityEngine.Object != null) continue;
                if (f.FieldType == typeof(GameObject)) f.SetValue(target, EngineLoop.PlaceholderChild(parent, f.Name).gameObject);
                else if (f.FieldType == typeof(Transform)) f.SetValue(target, EngineLoop.PlaceholderChild(parent, f.Name));
                else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
                    f.SetValue(target, EngineLoop.PlaceholderComponent(EngineLoop.PlaceholderChild(parent, f.Name).gameObject, f.FieldType));
            }
        }

        // A list's row: the list's template is the row's prefab (with the row's script and its content).
        static void ListRow(Component owner, string listField, Type row)
        {
            var list = GetField<UIDraggablePanel2>(owner, listField);
            UnityEngine.Object.DestroyImmediate(list.TemplatePrefab, true);
            list.TemplatePrefab = EngineLoop.Placeholder(row == typeof(ItemCard) ? "ItemCardBig" : row.Name, row);
        }

        static partial void RegisterItems()
        {
            foreach (var p in new[] { ("ItemCardSmall", typeof(ItemCard)), ("ItemCardBig", typeof(ItemCard)), ("ArmorAccCostumeDetailInfo", typeof(ArmorAccDetailInfo)),
                ("MaterialCardBig", typeof(MaterialCard)), ("MaterialCardSmall", typeof(MaterialCard)), ("InventoryModel", typeof(Camera)) })
                EngineLoop.RegisterPrefab(p.Item1, p.Item2);

            // An item card: its collider and click controller sit on the card itself (a tap on the card is its click);
            // the small and big layouts, the big one with its name-only label.
            EngineLoop.RegisterPrefab(typeof(ItemCard), c =>
            {
                var card = (ItemCard)c;
                if (c.GetComponent<ClickController>() != null) return;
                UnityEngine.Object.DestroyImmediate(GetField<ClickController>(card, "clickController").gameObject, true);
                var click = (ClickController)EngineLoop.PlaceholderComponent(c.gameObject, typeof(ClickController));
                UnityEngine.Object.DestroyImmediate(click.Card.gameObject, true);
                click.Card = card;
                SetField(card, "clickController", click);
                UnityEngine.Object.DestroyImmediate(GetField<BoxCollider>(card, "boxCollider").gameObject, true);
                SetField(card, "boxCollider", c.gameObject.AddComponent<BoxCollider>());
                card.SmallItems.Parent = EngineLoop.PlaceholderChild(c.transform, "Small").gameObject;
                card.BigItems.Parent = EngineLoop.PlaceholderChild(c.transform, "Big").gameObject;
                Refs(card.SmallItems.Infos = card.SmallItems.Infos ?? new ItemCard.Info(), card.SmallItems.Parent.transform);
                Refs(card.BigItems.Infos = card.BigItems.Infos ?? new ItemCard.Info(), card.BigItems.Parent.transform);
                // The big layout's name-only grade: its label.
                card.BigItems.GradeOnly = EngineLoop.PlaceholderChild(card.BigItems.Parent.transform, "GradeNameOnly").gameObject;
                EngineLoop.PlaceholderChild(card.BigItems.GradeOnly.transform, "[LabelIconNameOnly]").gameObject.AddComponent<UILabel>();
            });
            // The screen fade: its fade-out, when done, hides it (so it no longer counts as an open dialog).
            EngineLoop.RegisterPrefab(typeof(FadeView), c =>
            {
                EventDelegate.Add(GetField<TweenColor>(c, "_FadeIn").onFinished, new EventDelegate((MonoBehaviour)c, "AfterFadeIn"));
                EventDelegate.Add(GetField<TweenColor>(c, "_FadeOut").onFinished, new EventDelegate((MonoBehaviour)c, "AfterFadeOut"));
            });

            // A vehicle's parts are those of its body (the lobby's horse).
            EngineLoop.RegisterPrefab(typeof(VehiclePartsData), c => ((VehiclePartsData)c).ModelType = VehicleBodyType.Horse);

            // The model view of the inventory and the item book: the character's and the vehicle's places.
            EngineLoop.RegisterPrefab(typeof(Camera), c =>
            {
                if (c.name != "InventoryModel") return;
                Transform model = EngineLoop.PlaceholderChild(c.transform, "Model");
                EngineLoop.PlaceholderChild(model, "Dummy_Character");
                EngineLoop.PlaceholderChild(model, "Dummy_Vehicle");
            });

            // The lobby's menu (its hud on the main form) opens the inventory with the bag button; so does the top bar's quick menu.
            EngineLoop.RegisterPrefab(typeof(LobbyMainForm), c =>
            {
                var hud = c.GetComponent<LobbyHud>() ?? (LobbyHud)EngineLoop.PlaceholderComponent(c.gameObject, typeof(LobbyHud));
                foreach (var button in new[] { ("BagButton", "OnShowBag"), ("ItemBookButton", "OnShowItemBook") })
                {
                    Transform b = EngineLoop.PlaceholderChild(hud.lobbyMenu.transform, button.Item1);
                    EventDelegate.Add((b.GetComponent<UIButton>() ?? b.gameObject.AddComponent<UIButton>()).onClick, new EventDelegate(hud, button.Item2));
                }
            });
            EngineLoop.RegisterPrefab(typeof(LobbyTopHud), c => EngineLoop.PlaceholderChild(c.transform, "InvenButton"));
            Buttons(typeof(LobbyTopHud), "InvenButton", "OnShowInven");

            // The label popup's price button (buying inventory slots asks with it).
            Buttons(typeof(Popup_LabelOnlyPopup), "PriceButton", "Click_ButtonPrice");

            // The item details: the special option's place, the set pieces' marks, the vehicle's three graphs.
            EngineLoop.RegisterPrefab(typeof(BowDetailInfo), c => EngineLoop.PlaceholderList(c, "_specialOptionPos", 1));
            EngineLoop.RegisterPrefab(typeof(ArmorAccDetailInfo), c =>
            {
                EngineLoop.PlaceholderList(c, "_specialOptionPos", 1);
                EngineLoop.PlaceholderList(c, "_setOptionIconOn", 5);
                EngineLoop.PlaceholderList(c, "_setOptionIconOff", 5);
            });
            EngineLoop.RegisterPrefab(typeof(HorseDetailInfo), c =>
            {
                EngineLoop.PlaceholderList(c, "_specialOptionPos", 1);
                EngineLoop.PlaceholderList(c, "_Graph", 3);
                EngineLoop.PlaceholderList(c, "_GraphLabel", 3);
            });

            // The inventory: the tabs (weapon, armor, costume, vehicle, material), the seven slots' empty marks, the
            // four costume view switches and marks, the lists of item cards, the buttons.
            EngineLoop.RegisterPrefab(typeof(InventoryForm), c =>
            {
                ((InventoryForm)c).modelPrefab = "InventoryModel";
                // The survival part of the form belongs to this form (not to a form of its own).
                var survival = GetField<Survival_InventoryForm>(c, "_survivalInven");
                UnityEngine.Object.DestroyImmediate(GetField<InventoryForm>(survival, "_parent").gameObject, true);
                SetField(survival, "_parent", c);
                EngineLoop.PlaceholderList(c, "_tabs", 5);
                EngineLoop.PlaceholderList(c, "_NoEquip", 7);
                EngineLoop.PlaceholderList(c, "_CosBtns", 4);
                EngineLoop.PlaceholderList(c, "_CosView", 4);
                ListRow(c, "_BigScrollView", typeof(ItemCard));
                ListRow(c, "_SmallScrollView", typeof(ItemCard));
                EngineLoop.PlaceholderChild(GetField<GameObject>(c, "_SimpleSellGroupObj").transform, "SellButton");
                EngineLoop.PlaceholderChild(c.transform, "CosInvenSwitch");
                EngineLoop.PlaceholderChild(c.transform, "MaterialButton");
                EngineLoop.PlaceholderChild(c.transform, "IconSizeButton");
            });
            Buttons(typeof(InventoryForm), "_tabs0", "SelectTabWeapon", "_tabs1", "SelectTabArmor", "_tabs2", "SelectTabCostume", "_tabs3", "SelectTabVehicle",
                "_tabs4", "SelectTabMaterial", "_InvenLimitBtn", "ClickInvenBuy", "_simpleSellOn", "ClickSimpleSell", "_SimpleSellGroupObj/SellButton", "SimpleSellItemList",
                "_simpleSellReset", "SimpleSellReset", "_CosBtns0", "ClickCostumeView1", "_CosBtns1", "ClickCostumeView2", "_CosBtns2", "ClickCostumeView3",
                "_CosBtns3", "ClickCostumeView4", "CosInvenSwitch", "ClickCosInvenSwitch", "MaterialButton", "ClickMaterialManger", "IconSizeButton", "SwitchIconSize",
                "_detailButtonObj", "DetailInfo");

            // The item detail: the list of owned items beside the worn one centers on a row; the buttons.
            EngineLoop.RegisterPrefab(typeof(ItemDetailInfoPopup), c =>
            {
                ListRow(c, "_RightInventory", typeof(ItemDetailInfoPopup_RightItem));
                EngineLoop.PlaceholderComponent(GetField<UIDraggablePanel2>(c, "_RightInventory").gameObject, typeof(UICenterOnChild));
                EngineLoop.PlaceholderChild(GetField<UILabel>(c, "_CompareVsUnequip").transform, "Button");
                EngineLoop.PlaceholderChild(c.transform, "CloseButton");
            });
            Buttons(typeof(ItemDetailInfoPopup), "_LockOn", "ClickItemLock", "_LockOff", "ClickItemLock", "_buildupOn", "OnBuildUp", "_advancementOn", "ClickAdvancement",
                "_CompareVsUnequip/Button", "OnUnEquip", "CloseButton", "OnLeftClose", "_LeftArrow", "OnLeftArrow", "_RightArrow", "OnRightArrow");
            EngineLoop.RegisterPrefab(typeof(ItemDetailInfoPopup_RightItem), c => EngineLoop.PlaceholderChild(c.transform, "SellButton"));
            Buttons(typeof(ItemDetailInfoPopup_RightItem), "_btnEquipOn", "OnEquip", "SellButton", "OnSell", "_BuildupOn", "OnBuildUp", "_LockOn", "ClickLock",
                "_LockOff", "ClickLock", "_advancementOn", "ClickAdvancement", "_btnMaterial", "ClickMaterial");
            EngineLoop.RegisterPrefab(typeof(Popup_SellBigPopup), c => EngineLoop.PlaceholderChild(c.transform, "ConfirmButton"));
            Buttons(typeof(Popup_SellBigPopup), "ConfirmButton", "ClickConfirm");

            // Enchanting: the material slots (EnchantMaterialCount), the candidate lists, the buttons.
            EngineLoop.RegisterPrefab(typeof(ItemEnchantForm), c =>
            {
                EngineLoop.PlaceholderList(c, "_materialsPos", 10);
                // The enchant effect's particles with their draw order control; the exp and level effects' animations.
                EngineLoop.PlaceholderComponent(GetField<ParticleSystem>(c, "_FxEnchant").gameObject, typeof(ParticleRenderqCtrl));
                foreach (string fx in new[] { "_FxExp", "_FxLevel" })
                {
                    var animation = (Animation)EngineLoop.PlaceholderComponent(GetField<AnimationWrapper>(c, fx).gameObject, typeof(Animation));
                    animation.AddClip(animation.clip = new AnimationClip { name = fx }, fx);
                }
                ListRow(c, "_bigScrollView", typeof(ItemCard));
                ListRow(c, "_smallScrollView", typeof(ItemCard));
                EngineLoop.PlaceholderChild(c.transform, "SimpleRegistButton");
            });
            Buttons(typeof(ItemEnchantForm), "_EnchantBtn", "ClickEnchant", "_ImmediatelyEnchantBtn", "ClickImmediatelyEnchant", "SimpleRegistButton", "ClickSimpleRegist");
            EngineLoop.RegisterPrefab(typeof(MaxEnchantLvPopup), c => EngineLoop.PlaceholderChild(c.transform, "CloseButton"));
            Buttons(typeof(MaxEnchantLvPopup), "CloseButton", "OnClose");

            // Evolving: one slot for the stage's material, the five layouts by the number of items spent and their
            // slots (up to five), the candidate lists, the button.
            EngineLoop.RegisterPrefab(typeof(ItemAdvancementForm), c =>
            {
                EngineLoop.PlaceholderList(c, "_materialType1Object", 1);
                EngineLoop.PlaceholderList(c, "_materialType1CountText", 1);
                EngineLoop.PlaceholderList(c, "_materialType2Array", 5);
                for (int i = 1; i <= 5; i++) EngineLoop.PlaceholderList(c, "_materialType2Object" + i, 5);
                ListRow(c, "_bigScrollView", typeof(ItemCard));
                ListRow(c, "_smallScrollView", typeof(ItemCard));
                EngineLoop.PlaceholderChild(c.transform, "AdvanceButton");
            });
            Buttons(typeof(ItemAdvancementForm), "AdvanceButton", "ClickAdvancementItem");
            EngineLoop.RegisterPrefab(typeof(ItemAdvanceResultForm), c =>
            {
                EngineLoop.PlaceholderList(c, "_ItemPos", 2);
                EngineLoop.PlaceholderChild(c.transform, "OkButton");
            });
            // The result's animation: the card moves from its old stage to its new one (its event, AfterItemEvent) once shown.
            EngineLoop.RegisterPrefab(typeof(ItemAdvanceResultForm), c =>
            {
                var clip = new AnimationClip { name = "ItemAdvanceResult" };
                clip.SetCurve("", typeof(Transform), "localScale.x", new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 1f)));
                clip.AddEvent(new AnimationEvent { time = 1f, functionName = "AfterItemEvent" });
                (c.GetComponent<Animation>() ?? c.gameObject.AddComponent<Animation>()).AddClip(clip, clip.name);
            });
            Buttons(typeof(ItemAdvanceResultForm), "OkButton", "ClickButton");

            // Materials: the lists of material stacks, the tabs and buttons; the mix/break popup's rank slots and buttons.
            EngineLoop.RegisterPrefab(typeof(MaterialEditForm), c =>
            {
                ListRow(c, "_bigScrollView", typeof(ItemCard));
                ListRow(c, "_smallScrollView", typeof(ItemCard));
                foreach (string b in new[] { "WeaponTab", "ArmorTab", "SellButton", "EditButton" }) EngineLoop.PlaceholderChild(c.transform, b);
            });
            Buttons(typeof(MaterialEditForm), "WeaponTab", "ClickWeaponMaterial", "ArmorTab", "ClickArmorMaterial", "SellButton", "ClickSellItem", "EditButton", "ClickDissambleItem");
            // The edit and sell buttons belong to the chosen item's information; with nothing chosen their greyed
            // (off) look stands in their place.
            EngineLoop.RegisterPrefab(typeof(MaterialEditForm), c =>
            {
                foreach (string b in new[] { "EditButton", "SellButton" }) c.transform.Find(b).SetParent(GetField<GameObject>(c, "_leftItemInfo").transform, false);
                foreach (string b in new[] { "_UI_Basic_Button_Off", "_UI_Basic_Button_Sell_Off" })
                    GetField<GameObject>(c, b).transform.SetParent(GetField<GameObject>(c, "_leftItemInfoNotShow").transform, false);
            });
            EngineLoop.RegisterPrefab(typeof(MaterialEditPopup), c =>
            {
                EngineLoop.PlaceholderList(c, "_materialList", 2);
                EventDelegate.Add(GetField<UISlider>(c, "_sliderObject").onChange, new EventDelegate((MonoBehaviour)c, "ClickSliderChange"));
                foreach (string b in new[] { "BreakTab", "FusionTab", "PlusButton", "MinusButton", "CloseButton" }) EngineLoop.PlaceholderChild(c.transform, b);
            });
            Buttons(typeof(MaterialEditPopup), "BreakTab", "ClickTabBreak", "FusionTab", "ClickTabFusion", "PlusButton", "ClickPlusButton", "MinusButton", "ClickMinusButton",
                "_Break_ButtonOn", "ClickSendBreak", "_Fusion_ButtonOn", "ClickSendFusion", "CloseButton", "OnClose");

            // The item book: the model view, the book's list (five cards a row), its tabs, filter arrows and buttons;
            // the book's detail popup with its two sides.
            EngineLoop.RegisterPrefab(typeof(ItemBookForm), c =>
            {
                ((ItemBookForm)c).modelPrefab = "InventoryModel";
                ListRow(c, "dragPanel", typeof(ItemCard));
                GetField<UIDraggablePanel2>(c, "dragPanel").LineCount = 5;
                foreach (string b in new[] { "WeaponTab", "ArmorTab", "CostumeTab", "VehicleTab", "FilterLeft", "FilterRight", "ResetButton", "CostumeButton" })
                    EngineLoop.PlaceholderChild(c.transform, b);
            });
            Buttons(typeof(ItemBookForm), "WeaponTab", "WeaponTab", "ArmorTab", "ArmorTab", "CostumeTab", "CostumeTab", "VehicleTab", "VehicleTab",
                "FilterLeft", "FilterToLeft", "FilterRight", "FilterToRight", "ResetButton", "Reset", "CostumeButton", "EnableCostume");
            EngineLoop.RegisterPrefab(typeof(ItemDetailInfoPopup_Itembook), c =>
            {
                foreach (string side in new[] { "leftInfo", "rightInfo" })
                {
                    object info = GetField<object>(c, side);
                    Refs(info, EngineLoop.PlaceholderChild(c.transform, side));
                }
                EngineLoop.PlaceholderChild(c.transform, "CloseButton");
            });
            Buttons(typeof(ItemDetailInfoPopup_Itembook), "CloseButton", "OnClose");

            // The arena's chest information: opened from the arena info form; a row for each of the arena's chests (rank 1 to 3).
            EngineLoop.RegisterPrefab(typeof(ArenaInfoForm), c => EngineLoop.PlaceholderChild(c.transform, "ChestInfoButton"));
            Buttons(typeof(ArenaInfoForm), "ChestInfoButton", "OnShowChestInfo");
            EngineLoop.RegisterPrefab(typeof(ArenaChestInfoPopup), c =>
            {
                var popup = (ArenaChestInfoPopup)c;
                popup.ChestObject = new System.Collections.Generic.List<ArenaChestInfoPopup.Chest>();
                for (int i = 0; i < 3; i++)
                {
                    var chest = new ArenaChestInfoPopup.Chest();
                    Refs(chest, EngineLoop.PlaceholderChild(c.transform, "Chest" + i));
                    popup.ChestObject.Add(chest);
                }
                EngineLoop.PlaceholderChild(c.transform, "CloseButton");
            });
            Buttons(typeof(ArenaChestInfoPopup), "CloseButton", "OnClose");

            // Arena chests: the lobby's four chest places; a chest is tapped; the open popup's buttons.
            EngineLoop.RegisterPrefab(typeof(LobbyMainForm), c =>
            {
                if (GetField<GameObject[]>(c, "_timeBoxesPosition").Length == 0)
                    EngineLoop.PlaceholderList(c, "_timeBoxesPosition", 4);
            });
            EngineLoop.RegisterPrefab(typeof(ArenaChestTime), c =>
                EventDelegate.Add((c.GetComponent<UIButton>() ?? c.gameObject.AddComponent<UIButton>()).onClick, new EventDelegate((MonoBehaviour)c, "ClickTimeBox")));
            // A chest's box animates in four states (jump, low jump, open, idle).
            EngineLoop.RegisterPrefab(typeof(ChestAnimation), c =>
            {
                GameObject box = GetField<AnimationWrapper>(c, "_boxAnimation").gameObject;
                foreach (string state in new[] { "Box Animation2", "Box AnimationButton", "Box AnimationOpen", "Box AnimationIdle" })
                    ShopAnimation(box, state, 0.5f);
            });
            EngineLoop.RegisterPrefab(typeof(ArenaChestOpenPopup), c => EngineLoop.PlaceholderChild(c.transform, "ShowAdButton"));
            Buttons(typeof(ArenaChestOpenPopup), "StartOpenButton", "OnStartOpen", "OpenNowButton", "OnOpenNow", "ShowAdButton", "OnShowAd");
        }
    }
}
