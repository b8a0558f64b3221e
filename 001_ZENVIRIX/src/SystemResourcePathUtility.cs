/*
 * Converts paths between the assetRoot-prefixed form and a root-relative form without an
 * extension, and marks an animation clip path as legacy when it contains any listed folder.
 */
using System.IO;
using UnityEngine;

public class SystemResourcePathUtility {
    public static string AssetToResourcePath(string assetPath) {
        // Replace removes every occurrence of assetRoot, not only a leading one;
        // "Assets/Resources/UI/X.prefab" becomes "Resources/UI/X".
        string resourePath = assetPath.Replace(SystemResourcePath.assetRoot, string.Empty);
        // ChangeExtension with null removes the extension together with its dot, so
        // "x.prefab" becomes "x".
        resourePath = Path.ChangeExtension(resourePath, null);

        return resourePath;
    }

    public static string ResourceToAssetPath(string resourcePath, string extension) {
        // The extension must include its dot: "Resources/UI/X" with ".prefab" gives
        // "Assets/Resources/UI/X.prefab", which undoes AssetToResourcePath.
        string assetPath = SystemResourcePath.assetRoot + resourcePath + extension;
        return assetPath;
    }

    public class AnimationResourcePathUtility {

        /// <summary>
        /// The entries have no assetRoot prefix and are matched as substrings, so they match
        /// wherever they occur in the path.
        /// </summary>
        static string[] s_legacyAnimationClipPaths = new string[] {
            "DesignWork/Character/Model/FaceHair/Face/",
            "DesignWork/FX/Animation/",
            "FX/Prefab/PVP/fbx/",
            "DesignWork/Font/BattleFonts/Animation/",
            "DesignWork/Map/Colosseum/",
            "DesignWork/Monster/Model/MOB_Archer/Facial/",
            "DesignWork/Unknown/CutScene/Atlas/BattleAtlas/",
            "DesignWork/tjwork/",
            "Externals/AnimationCurveTools/Test/",
            "Lobby/CutScene/",
            "ReNewUI/AnimationClip/",
            "Scenes/ForTest/Intro/Animations/",
            "Scenes/ForTest/Intro/Cut02/",
            "DesignWork/Character/CutScene/"
        };
        
        public static bool IsLegacyAnimationClip(string path) {
            // Backslashes are turned into forward slashes first, so Windows-style paths can match
            // the slash-separated entries.
            path = path.Replace("\\", "/");
            for(int i = 0; i < s_legacyAnimationClipPaths.Length; i++) {
                // Contains is case-sensitive here, and the first matching folder returns true
                // without checking the rest.
                if(path.Contains(s_legacyAnimationClipPaths[i])) {
                    return true;
                }
            }
            
            return false;
        }
    }

}
