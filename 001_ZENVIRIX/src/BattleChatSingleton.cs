/*
 * Returns LeftSight as the current BattleChat when the LeftHandMode option is 1, and RightSight
 * otherwise.
 */
using UnityEngine;

public class BattleChatSingleton : UnitySingleton<BattleChatSingleton> {

    public BattleChat RightSight;
    public BattleChat LeftSight;

    public BattleChat NowBattleChat {

        get {
            return Singleton<OptionInfo>.I.LeftHandMode == 1 ? 
                                        LeftSight : RightSight;
        }
    
    }



}
