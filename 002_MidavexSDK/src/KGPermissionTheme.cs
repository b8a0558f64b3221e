/*
 * Holds the colours and resources for a permission screen theme in a string-keyed KGObject
 * dictionary. Its typed properties read a key with a default and write the value straight back.
 * Both constructors fill every key: the parameterless one sets the custom theme, and the
 * KGThemeColor one picks the text colours per theme. The constructors store the theme colour as
 * the lowercase string from StringFromThemeColor, while the themeColor setter stores the enum
 * value it is given.
 */
using System;
using System.Collections.Generic;

using Midavex.Base;
using Midavex.Internal;

namespace Midavex.SDK {
    [Serializable()]
    public sealed class KGPermissionTheme : KGObject<string, object> {
        private static readonly string keyThemeColor = "themeColor";
        private static readonly string keyBackgroundResourceId = "backgroundResourceId";
        private static readonly string keyIconResourceId = "iconResourceId";
        private static readonly string keyBackgroundColor = "backgroundColor";
        private static readonly string keyTitleTextColor = "titleTextColor";
        private static readonly string keyContentTextColor = "contentTextColor";
        private static readonly string keyConfirmTextColor = "confirmTextColor";

        public KGThemeColor themeColor
        {
            get{
                // Returns CUSTOM when the key is absent.
                return this.GetValueOrDefault(keyThemeColor, KGThemeColor.CUSTOM);
            }
            set{
                this[keyThemeColor] = value;
            }
        }

        public string backgroundResourceId
        {
            get{
                // Resource ids default to an empty string, the same value both constructors store.
                return this.GetValueOrDefault(keyBackgroundResourceId, "");
            }
            set{
                this[keyBackgroundResourceId] = value;
            }
        }

        public string iconResourceId
        {
            get{
                return this.GetValueOrDefault(keyIconResourceId, "");
            }
            set{
                this[keyIconResourceId] = value;
            }
        }

        public int backgroundColor
        {
            get{
                // Colour properties are plain ints and read -1 when absent. The constructors set
                // the background to -1 but the text colours to int.MaxValue or int.MinValue, so
                // reading a text colour after construction does not return the getter default.
                return this.GetValueOrDefault(keyBackgroundColor, -1);
            }
            set{
                this[keyBackgroundColor] = value;
            }
        }

        public int titleTextColor
        {
            get{
                return this.GetValueOrDefault(keyTitleTextColor, -1);
            }
            set{
                this[keyTitleTextColor] = value;
            }
        }

        public int contentTextColor
        {
            get{
                return this.GetValueOrDefault(keyContentTextColor, -1);
            }
            set{
                this[keyContentTextColor] = value;
            }
        }

        /// <summary>
        /// Maps each enum member to its lowercase name. Any value outside the four cases, such as a
        /// cast (KGThemeColor)99, also becomes "custom".
        /// </summary>
        private string StringFromThemeColor(KGThemeColor color){
            switch (color) {
                case KGThemeColor.WHITE: return "white";
                case KGThemeColor.BLACK: return "black";
                case KGThemeColor.GRAY: return "gray";
                case KGThemeColor.CUSTOM: return "custom";
            }
            return "custom";
        }
        /// <summary>
        /// Reverses StringFromThemeColor. An unmatched or null string falls through the switch and
        /// yields CUSTOM, so "White" with a capital letter reads as CUSTOM.
        /// </summary>
        private KGThemeColor ColorFromString(string color){
            switch (color) {
                case "white": return KGThemeColor.WHITE;
                case "black": return KGThemeColor.BLACK;
                case "gray": return KGThemeColor.GRAY;
                case "custom": return KGThemeColor.CUSTOM;
            }
            return KGThemeColor.CUSTOM;
        }

        public int confirmTextColor
        {
            get{
                return this.GetValueOrDefault(keyConfirmTextColor, -1);
            }
            set{
                this[keyConfirmTextColor] = value;
            }
        }

        /// <summary>
        /// Goes through the property getters, so missing keys show up as their defaults.
        /// </summary>
        public override string ToString() {
            return string.Format("<KGPermissionTheme(themeColor:{0}, backgroundResourceId:{1}, iconResourceId:{2}, backgroundColor:{3}, titleTextColor:{4}, contentTextColor:{5}, confirmTextColor:{6})>",
                                 this.themeColor, this.backgroundResourceId, this.iconResourceId, this.backgroundColor, this.titleTextColor, this.contentTextColor, this.confirmTextColor);
        }

        /// <summary>
        /// Matches the CUSTOM branch of the other constructor: background -1 and all three text
        /// colours int.MaxValue.
        /// </summary>
        public KGPermissionTheme(): base() {
            this[keyThemeColor   ] = this.StringFromThemeColor(KGThemeColor.CUSTOM);
            this[keyBackgroundResourceId   ] = "";
            this[keyIconResourceId   ] = "";
            this[keyBackgroundColor ] = -1;
            this[keyTitleTextColor  ] = int.MaxValue;
            this[keyContentTextColor] = int.MaxValue;
            this[keyConfirmTextColor] = int.MaxValue;
        }
        public KGPermissionTheme(KGThemeColor color): base() {
            this[keyThemeColor   ] = this.StringFromThemeColor(color);
            this[keyBackgroundResourceId   ] = "";
            this[keyIconResourceId   ] = "";
            this[keyBackgroundColor ] = -1;
            // WHITE is the one theme whose text colours are int.MinValue; BLACK, GRAY and CUSTOM
            // use int.MaxValue. A value matching no case leaves the three text keys unset, so
            // their getters return -1.
            switch(color){
                case KGThemeColor.WHITE:
                    this[keyTitleTextColor  ] = int.MinValue;
                    this[keyContentTextColor] = int.MinValue;
                    this[keyConfirmTextColor] = int.MinValue;
                break;
                case KGThemeColor.BLACK:
                    this[keyTitleTextColor  ] = int.MaxValue;
                    this[keyContentTextColor] = int.MaxValue;
                    this[keyConfirmTextColor] = int.MaxValue;
                break;
                case KGThemeColor.GRAY:
                    this[keyTitleTextColor  ] = int.MaxValue;
                    this[keyContentTextColor] = int.MaxValue;
                    this[keyConfirmTextColor] = int.MaxValue;
                break;
                case KGThemeColor.CUSTOM:
                    this[keyTitleTextColor  ] = int.MaxValue;
                    this[keyContentTextColor] = int.MaxValue;
                    this[keyConfirmTextColor] = int.MaxValue;
                break;
            }
        }
    }
}
