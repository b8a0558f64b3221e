/*
 * Static UI helpers for a Unity game. They find child transforms and components (logging a warning
 * on failure), format and localize text through LocalSwitch, fill placeholder tags from option
 * tables, and read the selected player's currency balances from Cache.Me. They also load goods
 * icons from an asset bundle, restart tweens and number-label animations, and animate sliders
 * across several min/max ranges. Many methods end in GetLocalSwitchUI, which turns a UI_MESSAGE id
 * into localized text and formats any extra arguments into it. Server time is the local clock
 * minus Cache.Me.ServerTimeInterval. The slider animations are iterators and do nothing until a
 * caller steps them, typically as a Unity coroutine.
 */
using UnityEngine;
using System.Collections;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace UIHelp
{
	/// <summary>
	/// Derives from MonoBehaviour, but every member here is static, so callers use it without an
	/// instance.
	/// </summary>
	class UIHelper : MonoBehaviour {
        /// <summary>
        /// Resolves ChildTag as a child name or slash-separated path under Obj. Returns null and
        /// logs a warning when Obj is null or the path does not resolve, so callers must null-check
        /// the result.
        /// </summary>
        public static Transform FindChild(GameObject Obj, string ChildTag)
        {
            if (Obj == null)
            {
                Debug.LogWarning("Obj is NULL!");
                return null;
            }

            Transform childTransform = Obj.transform.FindChild(ChildTag);
            if (childTransform == null)
            {
                Debug.LogWarning("The object is missing in this route : " + ChildTag);
            }

            return childTransform;
        }

        /// <summary>
        /// An empty ChildTag reads the component from Trans itself; otherwise the path is resolved
        /// first. A null Trans skips the lookup and reaches _GetComponent's null warning.
        /// </summary>
        public static T GetComponent<T>(Transform Trans, string ChildTag = "")
        {
            if (string.IsNullOrEmpty(ChildTag) == false
                && Trans != null)
            {
                Trans = Trans.FindChild(ChildTag);
            }

            return _GetComponent<T>(Trans);
        }

        /// <summary>
        /// Unlike the Transform overload, an empty Tag leaves Trans null. This overload therefore
        /// never reads from Obj itself; it returns default(T) with a warning.
        /// </summary>
        public static T GetComponent<T>(GameObject Obj, string Tag)
        {
            Transform Trans = null;
            if (string.IsNullOrEmpty(Tag) == false
                && Obj != null)
            {
                Trans = Obj.transform.FindChild(Tag);
            }

            return _GetComponent<T>(Trans);
        }

        /// <summary>
        /// Shared final step for both GetComponent overloads. A null transform gives default(T). A
        /// missing component only logs a warning, and the lookup result is still returned.
        /// </summary>
        static T _GetComponent<T>(Transform Trans)
        {
            if (Trans == null)
            {
                Debug.LogWarning("Trans is NULL!");
                return default(T);
            }

            T Component = Trans.GetComponent<T>();
            if (Component == null)
            {
                Debug.LogWarning("The component is missing in this route");
            }

            return Component;
        }

        public static string TextCommaFormat(object Value)
        {
            // "#,0" groups thousands with the current culture's separator and always prints at
            // least one digit. For example, 1234567 becomes "1,234,567" in a comma culture, and 0
            // becomes "0".
            return string.Format("{0:#,0}", Value);
        }

        public static string TextFormat(object Value, string Format = "{0}")
        {
            // The default "{0}" only converts Value to text. A custom Format may reference index 0
            // only, since a single argument is supplied.
            return string.Format(Format, Value);
        }

		public static int GetSystemVariable(SystemVariable type)
		{
			int value = 0;
			// Matches the table row whose Id equals the enum's integer value. With no match, the
			// method returns 0; int.Parse throws if Data is not an integer.
			l_SystemVariable convert = l_SystemVariable.List.Find(x => x.Id == (int)type);
			if(convert != null) {
				value = int.Parse(convert.Data);
			}else{
			}

			return value;
		}

		static public string GetRankColorStr(string str, int rank)
		{
			// Ranks 0 to 5 each pick their own grade message, and str is formatted into it. Any
			// other rank logs a warning and returns str unchanged.
			switch( rank )
			{
			case 0:
				str = GetLocalSwitchUI(UI_MESSAGE.ItemGrade0String, str);
				break;
			case 1:
				str = GetLocalSwitchUI(UI_MESSAGE.ItemGrade1String, str);
				break;
			case 2:
				str = GetLocalSwitchUI(UI_MESSAGE.ItemGrade2String, str);
				break;
			case 3:
				str = GetLocalSwitchUI(UI_MESSAGE.ItemGrade3String, str);
				break;
			case 4:
				str = GetLocalSwitchUI(UI_MESSAGE.ItemGrade4String, str);
				break;
			case 5:
				str = GetLocalSwitchUI(UI_MESSAGE.ItemGrade5String, str);
				break;
			default :
				Debug.LogWarning(string.Format("Rank is ( {0} )! This is Default Value! Check it!", rank));
				break;
			}

			return str;
		}

		/// <summary>
		/// 다국어 전환시 사용하는 함수
		/// </summary>
		/// <param name="type">Type.</param>
		static public string GetLocalSwitchUI(UI_MESSAGE type, params object[] value)
		{
			string Alphabet = string.Empty;

			// With arguments, the localized text is used as a composite format: a message "{0}
			// days" with value 3 gives "3 days". With no arguments (params gives an empty array)
			// or a null array, the raw localized text is returned and any braces in it are left as
			// they are.
			if (value != null && value.Length > 0) {
				string ui_msg = LocalSwitch.GetLocalUIString( (int)type );
				Alphabet = string.Format(ui_msg, value);
			} else {
				Alphabet = LocalSwitch.GetLocalUIString( (int)type );
			}

			return Alphabet;
		}

		static public string GetLocalSpecialCondition(string strText, l_SpecialOptionCondition table)
		{
			// A null table returns the text with its tags still in place.
			if (table == null) {
				return strText;
			}
			
			// Each Replace swaps every occurrence of a literal tag, so a tag used twice is filled
			// twice.
			strText = strText.Replace("<CONDITIONVALUE>", table.ConditionfunctionValue.ToString());
			strText = strText.Replace("<PROBABILITY>", table.Percent.ToString());
			strText = strText.Replace("<MAXCOUNT>", table.MaxCount.ToString());
			strText = strText.Replace("<CONTINUOSCOUNT>", table.ContinuosCount.ToString());
			
			return strText;
		}
		
		static public string GetLocalSpecialEffect(string effct, l_SpecialOptionEffect table1, l_SpecialOptionEffect table2, l_SpecialOptionEffect table3)
		{
			// Each of the three tables fills only the tags ending in its own digit, and a null
			// table leaves its tags in the text. Millisecond fields are divided by 1000 to show
			// seconds, e.g. 3000 shows as 3.
			if (table1 != null) {
				effct = effct.Replace("<TIME1>", string.Format("{0}", table1.TimeMS/1000));
				effct = effct.Replace("<CYCLE1>", string.Format("{0}", table1.CycleMS/1000));
				effct = effct.Replace("<SPECIALVALUE1>", table1.SpecialValue.ToString());
				effct = effct.Replace("<OVERLAP1>", table1.MaxOverlap.ToString());
			}

			if (table2 != null) {
				effct = effct.Replace("<TIME2>", string.Format("{0}", table2.TimeMS/1000));
				effct = effct.Replace("<CYCLE2>", string.Format("{0}", table2.CycleMS/1000));
				effct = effct.Replace("<SPECIALVALUE2>", table2.SpecialValue.ToString());
				effct = effct.Replace("<OVERLAP2>", table2.MaxOverlap.ToString());
			}

			if (table3 != null) {
				effct = effct.Replace("<TIME3>", string.Format("{0}", table3.TimeMS/1000));
				effct = effct.Replace("<CYCLE3>", string.Format("{0}", table3.CycleMS/1000));
				effct = effct.Replace("<SPECIALVALUE3>", table3.SpecialValue.ToString());
				effct = effct.Replace("<OVERLAP3>", table3.MaxOverlap.ToString());
			}

			return effct;
		}

		public static string GetGradeColorForChat(ItemRank rank, string text)
		{
			string result = string.Empty;	
			// Wraps text in a bracketed color code, and the trailing [-] ends that color so
			// following text reverts. Unknown ranks get the same color as Normal.
			switch(rank)
			{
				case ItemRank.Normal:
					result = string.Format("[A28E79]{0}[-]", text);
					break;		
				case ItemRank.Rare:
					result = string.Format("[5FA110]{0}[-]", text);
					break;
				case ItemRank.Hero:
					result = string.Format("[258CE5]{0}[-]", text);
					break;
				case ItemRank.Legend:
					result = string.Format("[B552FE]{0}[-]", text);
					break;
				default:
					result = string.Format("[A28E79]{0}[-]", text);
					break;
			}

			return result;
		}

		public static string GetGradeText(int rank) {
			/// 등급
			string itemGradeText = GetLocalSwitchUI(UI_MESSAGE.ItemGradeTextColor_01);
			switch (rank) {
			case 0:
				itemGradeText = GetLocalSwitchUI(UI_MESSAGE.ItemGradeTextColor_00);
				break;
			case 1:
				itemGradeText = GetLocalSwitchUI(UI_MESSAGE.ItemGradeTextColor_01);
				break;
			case 2:
				itemGradeText = GetLocalSwitchUI(UI_MESSAGE.ItemGradeTextColor_02);
				break;
			case 3:
				itemGradeText = GetLocalSwitchUI(UI_MESSAGE.ItemGradeTextColor_03);
				break;
			case 4:
				itemGradeText = GetLocalSwitchUI(UI_MESSAGE.ItemGradeTextColor_04);
				break;
			case 5:
				itemGradeText = GetLocalSwitchUI(UI_MESSAGE.ItemGradeTextColor_05);
				break;
			}

			return itemGradeText;
		}

		public static string ConvertBodyType(BodyType type)
		{
			string result = string.Empty;
			// Big, Normal and Small map to two-letter codes; any other value returns an empty
			// string.
			switch(type)
			{
			case BodyType.Big:
				result = "HB";
				break;
			case BodyType.Normal:
				result = "HN";
				break;
			case BodyType.Small:
				result = "HS";
				break;
			default:
				break;
			}

			return result;
		}

		public static string GetSeasonReaminTimeStr(UI_MESSAGE[] reaminTimeMsgs, long seasonRemainTime, bool isTicks = false)
		{
			string str = string.Empty;
			// A negative remaining time yields an empty string.
			if(0 > seasonRemainTime)
			{
				return str;
			}
				
			TimeSpan remainTime;
			// isTicks selects whether seasonRemainTime is read as ticks or as whole seconds.
			if(true == isTicks)
			{
				remainTime = TimeSpan.FromTicks(seasonRemainTime);
			}
			else
			{
				remainTime = TimeSpan.FromSeconds(Convert.ToDouble(seasonRemainTime));
			}

			// reaminTimeMsgs must hold at least five messages: 0 days+hours, 1 days only, 2
			// hours+minutes, 3 hours only, 4 minutes only. For example, 90061 seconds is 1d 1h 1m
			// and uses index 0 with "1","1"; 3600 seconds uses index 3 with "1"; 59 seconds uses
			// index 4 with "0". Smaller units beyond the two shown are dropped.
			if(0 < remainTime.Days)
			{
				if( 0 < remainTime.Hours)
					str = UIHelper.GetLocalSwitchUI(reaminTimeMsgs[0], remainTime.Days.ToString(), remainTime.Hours.ToString());
				else
					str = UIHelper.GetLocalSwitchUI( reaminTimeMsgs[1], remainTime.Days.ToString());
			}
			else if(0 < remainTime.Hours)
			{
				if( 0 < remainTime.Minutes)
					str = UIHelper.GetLocalSwitchUI( reaminTimeMsgs[2], remainTime.Hours.ToString(), remainTime.Minutes.ToString());
				else
					str = UIHelper.GetLocalSwitchUI( reaminTimeMsgs[3], remainTime.Hours.ToString());
			}
			else
			{
				str = UIHelper.GetLocalSwitchUI( reaminTimeMsgs[4], remainTime.Minutes.ToString());
			}

			return str;
		}

		public static bool IsEnoughGoods(int coinType, long value)
		{
			bool isEnough = true;
			// Coin type 0 is never checked against a balance and always counts as enough.
			if(0 == coinType)
			{}
			else
			{
				long Origin = GetGoodsValue((ItemSubCategory)coinType);

				// Categories whose balance GetGoodsValue reports as 0 pass only when value is 0 or
				// less.
				if(Origin < value)
				{
					isEnough = false;
				}
			}
			return isEnough;
		}
		
		public static long GetDifferenceGoods(int coinType, long value)
		{
			// A positive result is the amount still missing, e.g. a price of 500 with a balance of
			// 320 gives 180. A negative result is the surplus.
			long gap = 0;
			long Origin = GetGoodsValue((ItemSubCategory)coinType);
			gap = value - Origin;

			return gap;
		}

		private static long GetGoodsValue(ItemSubCategory cateogory)
		{
			long result = 0;
			// Balances come from the selected player in Cache.Me, except Goldbar, which uses
			// TotalCash(). IAP, MysteryCrystal and unlisted categories return 0.
			switch(cateogory)
			{
				case ItemSubCategory.Gold:
					result = Cache.Me.SelectedPlayer.Gold;
					break;
				case ItemSubCategory.Goldbar:
					result = Cache.Me.TotalCash();
					break;
				case ItemSubCategory.GoldenArrow:
					result = Cache.Me.SelectedPlayer.GoldenArrow;
					break;
				case ItemSubCategory.IAP:
					break;
				case ItemSubCategory.ArenaToken1:
					result = Cache.Me.SelectedPlayer.ArenaToken1;
					break;
				case ItemSubCategory.MysteryCrystal:
					break;
				case ItemSubCategory.LuckyBag:
					result = Cache.Me.SelectedPlayer.EventCoin;
					break;
				default:
					break;
			}

			return result;
		}

		public static string GetGoodsAssetName(ItemSubCategory cateogory)
		{
			string result = string.Empty;
			// Only Gold and Goldbar have icon names; every other category yields an empty asset
			// name.
			switch(cateogory)
			{
				case ItemSubCategory.Gold:
					result = "Icon_Coin";
					break;
				case ItemSubCategory.Goldbar:
					result = "Icon_Cash";
					break;
			}

			return result;
		}

		public static Texture2D GetGoodsTexture(ItemSubCategory cateogory)
		{
			// Loads the icon named by GetGoodsAssetName from image.assetbundle.
			string result = GetGoodsAssetName(cateogory);
            Texture2D CoinTexture = ResourceLoader.LoadType<Texture2D>(result, "image.assetbundle");
            return CoinTexture;
		}

		public static void SetGoodsTexture(GameUITexture tex, ItemSubCategory cateogory)
		{
			string result = GetGoodsAssetName(cateogory);
			tex.mainTexture = ResourceLoader.LoadType<Texture2D>(result, "image.assetbundle");
			// The alpha channel is a separate asset named with an "_a" suffix, the same convention
			// LoadAlphaTexture uses.
			tex.alphaTexture = ResourceLoader.LoadType<Texture2D>(result + "_a", "image.assetbundle");
		}

        public static void TweenPlay(UITweener Tween)
        {
            if (Tween == null)
            {
                Debug.LogWarning("Tween is NULL!");
                return;
            }

            // Resetting first makes each call restart the tween from its beginning instead of
            // resuming from its current position; TweenReverse does the same before playing
            // backwards.
            Tween.ResetToBeginning();
            Tween.PlayForward();
        }

        public static void TweenReverse(UITweener Tween)
        {
            if (Tween == null)
            {
                Debug.LogWarning("Tween is NULL!");
                return;
            }

            Tween.ResetToBeginning();
            Tween.PlayReverse();
        }

		public static void SetLabelAniContorller(LabelNumberAniController Controller, TweenAlpha Alpha, float AlphaValue = 0.0f)
		{
			// Alpha is captured in the callbacks and null-checked each time they run. At the start
			// of the number animation it is enabled; at the end it is disabled and set to
			// AlphaValue. The end callback also sets LockUpdate on the controller. Controller
			// itself must not be null.
			Controller.SetStartAnimationLink(delegate(){
				if(Alpha != null)
				{
					Alpha.enabled = true;}});

			Controller.SetEndAnimationLink(delegate(){
				if(Alpha != null)
				{
					Alpha.enabled = false;
					Alpha.value = AlphaValue;	// 캔슬 하지 않으면 원복
				}
				
				Controller.LockUpdate = true;});
		}

        public static void PlayLabelAnimation(LabelNumberAniController Controller, int OriginValue, int ChangeValue, float Delay = 0.0f, float Duration = 1.0f)
        {
            // The delay is set before StartNumAnimation so it is already in place when the
            // animation starts.
            Controller.SetDelayTime(Delay);
            Controller.StartNumAnimation(OriginValue, ChangeValue, Duration);
        }

		public static string GetChangeColorTextCompareValue(int targetVal, int compareVal)
		{
			int diff = targetVal - compareVal;
			// Red only when targetVal is below compareVal; equal values show green.
			if(diff < 0)
			{
				return string.Format("[ff0000]{0}[-]", targetVal);
			}

			return string.Format("[00ff00]{0}[-]", targetVal);
		}

		public static void SetRankStar(GameObject starObject, int earnedClearRank)
		{
			// Sprites are taken in hierarchy order. All are emptied first so a previous rank's
			// fill does not linger.
			UISprite[] sprites = starObject.GetComponentsInChildren<UISprite>();
			for (int i = 0; i < sprites.Length; i++) 
			{
				sprites[i].fillAmount = 0;
			}

			for (int i = 0; i < sprites.Length; i++) 
			{
				// earnedClearRank counts half stars. For rank 5, stars 1 and 2 fill because 5/2 =
				// 2, and star 3 fills halfway because 5 is odd, then the loop stops. For rank 4,
				// two stars fill and the rest stay empty.
				int rankCompareVal = i+1; 
				if((earnedClearRank/2) >= rankCompareVal)
				{
					sprites[i].fillAmount = 1;
				}
				else if((earnedClearRank%2) != 0)
				{
					sprites[i].fillAmount = 0.5f;
					break;
				}
			}
		}

		public static string GetLastLoggedString(bool isConnecting, DateTime time) {
			string str = string.Empty;
			if(isConnecting) {
				str = GetLocalSwitchUI(UI_MESSAGE.FriendListItem_01);
			}else {
				// The elapsed time is measured against GetNowServerTime, so time is treated as a
				// server-clock value.
				TimeSpan sub = GetNowServerTime().Subtract(time);
				
				// Buckets by truncated totals. Under one hour it shows minutes, under one day
				// hours, and under 365 days days; otherwise it shows years as days/365. For
				// example, 2 days 3 hours shows 2 days.
				if( (int)sub.TotalHours == 0 ){
					str = GetLocalSwitchUI(UI_MESSAGE.FriendListItem_03, (int)sub.TotalMinutes);
				}else if( (int)sub.TotalDays == 0 ) {
					str = GetLocalSwitchUI(UI_MESSAGE.FriendListItem_04, (int)sub.TotalHours);
				}else if( sub.TotalDays < 365 ) {
					str = GetLocalSwitchUI(UI_MESSAGE.FriendListItem_05, (int)sub.TotalDays);
				}else{
					str = GetLocalSwitchUI(UI_MESSAGE.FriendListItem_06, (int)sub.TotalDays / 365);
				}
			}
			
			return str;
		}

		public static GameObject MakeArenaFlag(int arenaRank, Transform parentT, int sortingOrder = 0)
		{
			// The rank is appended after a literal zero, so rank 3 gives "Flag03" and rank 12
			// gives "Flag012".
			string assetName = "Flag0"+ arenaRank;
			GameObject iconObject = GameObjectAllocator.Allocate(assetName, "arenaui.assetbundle");
			// A failed allocation returns null without parenting. Otherwise the flag is attached
			// with local position zero and unit scale, and its first skinned mesh gets the
			// requested sorting order.
			if(iconObject != null)
			{
				iconObject.transform.SetParent(parentT);
				iconObject.transform.localPosition = Vector3.zero;
				iconObject.transform.localScale = Vector3.one;
				SkinnedMeshRenderer renderer = iconObject.GetComponentInChildren<SkinnedMeshRenderer>();
				renderer.sortingOrder = sortingOrder;
			}

			return iconObject;								
		}

		/// <summary>
		/// minValues[i] and maxValues[i] define one range per step. Every step before the last
		/// animates toward that range's max (isUp) or min. It then jumps t_Value to the next
		/// range's min (isUp) or max, refreshes the slider, and reports the new index through
		/// OnChangedStep. The last step animates to afterValue, snaps there, stops the sound, waits
		/// 0.2 s and calls OnFinish.
		/// </summary>
		public static IEnumerator AnimationCommonSlider(int[] minValues, int[] maxValues, int prevValue, int afterValue, UISlider slider, UILabel valueLabel=null, bool usePercentLabel= true, float Dur=0.4f, bool isUp = false, Action<int> OnChangedStep=null,  Action OnFinish=null, bool isPlaySound = false)
		{
			if(slider == null || minValues.Length ==  0 || maxValues.Length == 0 || minValues != maxValues)
				yield return null;

			if(isPlaySound)
				UISoundPlayer.PlayProgressSound();
			
			int prevMaxValue    = maxValues[0];
			int prevMinValue    = minValues[0];
			
			SetSliderAndLabel(slider, valueLabel, prevValue, prevMinValue, prevMaxValue, usePercentLabel);
			
			int endValue = afterValue;
			float t_Value = prevValue;
			
			int t_step = 0;
			int maxStepCount = maxValues.Length -1;
			
			bool isLoop = true;
			
			// Max Value가 변경되는경우 Duration 조정. 1번 체인지라면 (변경거리등에따라 체감으로) 조건쓰지않고 0.4f*2 = 0.8f 0.4초 걸림(변경될때의 텀.0.2초)
			float _Duration = Dur; 
			// With several ranges, each segment gets Dur/(count+1); for example, 3 ranges with Dur
			// 0.4 give 0.1 s per segment.
			if(maxValues.Length > 1)
				_Duration /= (maxValues.Length + 1);
			
			WaitForSeconds delay = new WaitForSeconds(0.2f);
			
			do
			{
				bool isChangeStep = false;
				if(t_step < maxStepCount)
				{
					isChangeStep = true;
					if(isUp) {
						endValue = maxValues[t_step];
					}else{
						endValue = minValues[t_step];						
					}
				}
				else
				{
					endValue = afterValue;
				}
				
				// The speed per second is the distance divided by the segment time, so each
				// segment lasts about _Duration seconds however far it moves.
				float _Offset = (endValue - t_Value) / _Duration;
				
				bool finish = false;
				while(!finish)
				{
					float dt = Time.deltaTime;
					
					t_Value += (_Offset * dt);
					
					SetSliderAndLabel(slider, valueLabel, t_Value, minValues[t_step], maxValues[t_step],  usePercentLabel);
					
					// The end test runs after the frame yield using the already-advanced value, so
					// t_Value can overshoot endValue on the last frame.
					yield return null;
					
					if(isUp) {
						finish = (endValue <= t_Value);
					}else{
						finish = (t_Value <= endValue);		
					}
				}
				
				if(isChangeStep)
				{
					// The value jumps to the start of the next range, which is the low end when
					// going up and the high end when going down.
					t_step++;
					if(isUp) {
						t_Value = minValues[t_step];
					}else{
						t_Value = maxValues[t_step];
					}
					
					SetSliderAndLabel(slider, valueLabel, t_Value, minValues[t_step], maxValues[t_step],  usePercentLabel);
					
					if(OnChangedStep != null)
						OnChangedStep(t_step);
					
					yield return null;
				}
				else
				{
					// Snaps to the exact target to erase any overshoot from frame-based stepping.
					SetSliderAndLabel(slider, valueLabel, endValue, minValues[t_step], maxValues[t_step], usePercentLabel);
					
					if(isPlaySound)
						UISoundPlayer.StopProgressSound();
					
					yield return delay;
					
					if(OnFinish != null)
						OnFinish();
					
					isLoop = false;
					
					yield return null;
				}
			}
			while(isLoop);
		}
		
		/// <summary>
		/// Steps through the ranges exactly like AnimationCommonSlider. It calls the
		/// SetSliderAndLabel overload that takes minAmount and maxAmount, so the fill can be
		/// remapped and the label shows comma-formatted values instead of a percentage.
		/// </summary>
		public static IEnumerator AnimationSlider(int[] minValues, int[] maxValues, int prevValue, int afterValue, UISlider slider, UILabel valueLabel=null, float Dur=0.4f, bool isUp = false,  Action<int> OnChangedStep=null,  Action OnFinish=null, bool isPlaySound = false, float minAmount=0, float maxAmount=0)
		{
			if(slider == null || minValues.Length ==  0 || maxValues.Length == 0 || minValues != maxValues)
				yield return null;
			
			if(isPlaySound)
				UISoundPlayer.PlayProgressSound();
			
			int prevMaxValue    = maxValues[0];
			int prevMinValue    = minValues[0];
			
			SetSliderAndLabel(slider, valueLabel, prevValue, prevMinValue, prevMaxValue, minAmount, maxAmount);
			
			int endValue = afterValue;
			float t_Value = prevValue;
			
			int t_step = 0;
			int maxStepCount = maxValues.Length -1;
			
			bool isLoop = true;
			
			// Max Value가 변경되는경우 Duration 조정. 1번 체인지라면 (변경거리등에따라 체감으로) 조건쓰지않고 0.4f*2 = 0.8f 0.4초 걸림(변경될때의 텀.0.2초)
			float _Duration = Dur; 
			// Same per-segment timing as AnimationCommonSlider: Dur/(count+1) when there are
			// several ranges.
			if(maxValues.Length > 1)
				_Duration /= (maxValues.Length + 1);
			
			WaitForSeconds delay = new WaitForSeconds(0.2f);
			
			do
			{
				bool isChangeStep = false;
				if(t_step < maxStepCount)
				{
					isChangeStep = true;
					if(isUp) {
						endValue = maxValues[t_step];
					}else{
						endValue = minValues[t_step];						
					}
				}
				else
				{
					endValue = afterValue;
				}
				
				float _Offset = (endValue - t_Value) / _Duration;
				
				bool finish = false;
				while(!finish)
				{
					float dt = Time.deltaTime;
					
					t_Value += (_Offset * dt);
					
					SetSliderAndLabel(slider, valueLabel, t_Value, minValues[t_step], maxValues[t_step],  minAmount, maxAmount);
					
					yield return null;
					
					if(isUp) {
						finish = (endValue <= t_Value);
					}else{
						finish = (t_Value <= endValue);		
					}
				}
				
				if(isChangeStep)
				{
					t_step++;
					if(isUp) {
						t_Value = minValues[t_step];
					}else{
						t_Value = maxValues[t_step];
					}
					
					SetSliderAndLabel(slider, valueLabel, t_Value, minValues[t_step], maxValues[t_step],  minAmount, maxAmount);
					
					if(OnChangedStep != null)
						OnChangedStep(t_step);
					
					yield return null;
				}
				else
				{
					// The final snap, sound stop, 0.2 s delay and OnFinish follow the same order
					// as in AnimationCommonSlider.
					SetSliderAndLabel(slider, valueLabel, endValue, minValues[t_step], maxValues[t_step],  minAmount, maxAmount);
					
					if(isPlaySound)
						UISoundPlayer.StopProgressSound();
					
					yield return delay;
					
					if(OnFinish != null)
						OnFinish();
					
					isLoop = false;
					
					yield return null;
				}
			}
			while(isLoop);
		}
		
		public static void SetSliderAndLabel(UISlider slider, UILabel label, float value, int minValue, int maxValue, bool usePercentLabel)
		{
			if(slider != null)
			{
				// Fill is the position of value within minValue..maxValue, e.g. 150 in 100..200
				// gives 0.5. A maxValue of 0 shows an empty bar.
				if(maxValue != 0)
				{    			
					slider.value = (value - minValue)/(maxValue - minValue);				
				}
				else
				{
					slider.value = 0;	
				}
				
				if(label != null)
				{
					string valueText = string.Empty;
					if(usePercentLabel)
					{
						// The percentage is read back from slider.value and truncated, so 0.999
						// shows 99.
						valueText =  GetLocalSwitchUI(UI_MESSAGE.JustPercent, (int)(slider.value * 100));
					}
					else
					{
						// Convert.ToInt32 rounds to nearest, with ties to even, so 2.5 shows 2.
						valueText = Convert.ToInt32(value).ToString();
					}
					label.text = valueText;
				}
			}
		}
		
		public static void SetSliderAndLabel(UISlider slider, UILabel label, float value, int minValue, int maxValue, float minAmount, float maxAmount)
		{
			if(slider != null)
			{
				if(maxValue != 0)
				{    			
					slider.value = (value - minValue)/(maxValue - minValue);              
					
					// 어느정도 변화를 주었는지에 대한 표시
					// 0~1f로 표시되는 수치를 변경치에 맞게 크기 조절하여 게이지 애니메이션 바가 더 찰수도 있게끔 구현
					if(minAmount > 0 && maxAmount > 0)
					{
						float length = (maxAmount - minAmount) * slider.value;
						length += minAmount;
						slider.value = length;
					}
				}
				else
				{
					slider.value = 0;	
				}
				
				if(label != null)
				{
					// The value is rounded with Convert.ToInt32 and then shown with thousands
					// separators.
					label.text = UIHelper.TextCommaFormat(Convert.ToInt32(value));
				}
			}
		}

		public static bool CheckStringMinMax(string str, int min, int max)
		{
			// Returns true when the length is outside min..max, so true means the string fails the
			// check. Both bounds are inclusive: with 2..10, "a" returns true and "ab" returns
			// false.
			int length = str.Length;
			if(length < min || length > max)
				return true;

			return false;
		}

		public static bool IsValidChar(string strCompare)
		{
			bool stateResult = false;
			// Each pattern removes every character outside its allowed set; equal lengths mean
			// nothing was removed. The string passes if any one set covers all of it: Hangul,
			// Japanese kana and ideographs, or a CJK ideograph range, each together with ASCII
			// letters and digits. Mixing characters found only in different sets, such as Hangul
			// with kana, fails. An empty string passes.
			stateResult |= strCompare.Length == Regex.Replace(strCompare, @"[^가-힣a-zA-Z0-9]", "").Length;
			stateResult |= strCompare.Length == Regex.Replace(strCompare, @"[^一-龠ぁ-ゔァ-ヴーa-zA-Z0-9ａ-ｚＡ-Ｚ０-９々〆〤]", "").Length;
			stateResult |= strCompare.Length == Regex.Replace(strCompare, @"[^\u4e00-\u9fa5a-zA-Z0-9]", "").Length;
			return stateResult;
		}

		public static void RefreshInvenSortTypes(UILabel targetLabel, int targetSort)
		{
			// Sort values 0, -1 and 1 pick localized labels; any other value leaves the label text
			// unchanged.
			if(targetSort == 0)
			{
				targetLabel.text = LocalSwitch.GetLocalUIString(1303);//조합순
			}else if(targetSort == -1)
			{
				targetLabel.text = LocalSwitch.GetLocalUIString(1304);//높은순
			}else if(targetSort == 1)
			{
				targetLabel.text =  LocalSwitch.GetLocalUIString(1305);//낮은순
			}
		}

		public static void LoadAlphaTexture(UITexture texture, string assetName, string resourcePath = "image.assetbundle")
		{
			// Loads the "_a" companion asset and assigns it only when it exists and texture is a
			// GameUITexture; the main texture is not touched.
			Texture2D alphaTexture = ResourceLoader.LoadType<Texture2D>(assetName + "_a", resourcePath);
			if(alphaTexture != null && texture is GameUITexture) {
				GameUITexture gameTexture = texture as GameUITexture;
				gameTexture.alphaTexture = alphaTexture;
			}
		}

		public static float getViabilityForm(c_PlayerStatus PlayerStatus){
			int var_CharacterInfoScale = l_SystemVariable.GetData<int>("CharacterInfoViabilityScale");
			int var_CharacterInfoAttack = l_SystemVariable.GetData<int>("CharacterInfoViabilityAttack");
			float var_CharacterInfoDefencePer = StatOptionHelper.GetUnitValueByStatType(StatOption.DefencePer);
			// form = attack − attack·DefencePer/unit − Defence, and result =
			// scale·(health+shield)/form. For example, attack 1000 with DefencePer 20 over unit
			// 100 gives 800; with Defence 300, form is 500. Scale 1 with 5000 health+shield then
			// gives 10.
			float form = var_CharacterInfoAttack - ((var_CharacterInfoAttack * PlayerStatus.DefencePer)/var_CharacterInfoDefencePer) - PlayerStatus.Defence;
			float result =  (var_CharacterInfoScale * (PlayerStatus.CalcHealth + PlayerStatus.CalcShield)) / form;
			return result;
		}

		/// <summary>
		/// Computes the same value as getViabilityForm, using the same system variables and the
		/// same steps.
		/// </summary>
		public static float getViabilityNum(c_PlayerStatus PlayerStatus){
			int var_CharacterInfoScale = l_SystemVariable.GetData<int>("CharacterInfoViabilityScale");
			int var_CharacterInfoAttack = l_SystemVariable.GetData<int>("CharacterInfoViabilityAttack");
			float var_CharacterInfoDefencePer = StatOptionHelper.GetUnitValueByStatType(StatOption.DefencePer);
			float form = var_CharacterInfoAttack - ((var_CharacterInfoAttack * PlayerStatus.DefencePer)/var_CharacterInfoDefencePer) - PlayerStatus.Defence;

			float result =  (var_CharacterInfoScale * (PlayerStatus.CalcHealth + PlayerStatus.CalcShield)) / form;

			return result;
		}

		public static DateTime GetNowServerTime()
		{
			// ServerTimeInterval holds the local clock's offset from the server, so subtracting it
			// gives server time; AsLocalTime adds it back.
			DateTime Now = DateTime.Now;
			return Now - Cache.Me.ServerTimeInterval;
        }

		public static DateTime AsLocalTime(DateTime dt)
		{
			return dt + Cache.Me.ServerTimeInterval;
		}

        public static float getDPS(vt_PlayerItem weaponItem, c_PlayerStatus PlayerStatus) {
            float dps = 0.0f;
            l_Weapon weaponInfo = l_Weapon.List.Find(x => x.Id == weaponItem.ItemId);
            if (weaponInfo != null) {
                // Damage is one full magazine divided by one fire-and-reload cycle in seconds. For
                // example, attack 100, MaxMAG 10, reload 2000, pulling 500 and RapidTime 100 give
                // a 3400 ms cycle and about 294.1 DPS. An unknown weapon id yields 0.
                dps = (PlayerStatus.CalcAttack * weaponInfo.MaxMAG / ((PlayerStatus.CalcReloadTime + PlayerStatus.CalcPullingTime + (weaponInfo.MaxMAG - 1) * weaponInfo.RapidTime) / 1000f));
            }

            return dps;
        }

		public static string GetMyNationalAthleteName()
		{
			// Uses the national-athlete flag from Cache.Me with the selected player's name.
			return GetNationalAthleteName(Cache.Me.NationalAthlete, Cache.Me.SelectedPlayer.PlayerName);
		}

        public static string GetNationalAthleteName(vt_Player player)
        {
            return GetNationalAthleteName(player.NationalAthlete, player.PlayerName);
        }

        public static string GetNationalAthleteName(vt_Profile profile)
        {
            return GetNationalAthleteName(profile.NationalAthlete, profile.PlayerName);
        }

        public static string GetNationalAthleteName(int nationalAthlete, string name)
		{
			string Athlete = name;
			// A nonzero flag prefixes the name with localized UI string 1691 and a space; 0
			// returns the name unchanged.
			if(nationalAthlete != 0)
			{
                Athlete = LocalSwitch.GetLocalUIString(1691) + " " + name;
			}

			return Athlete;
		}
	}
}
