/// <summary>
/// Numbers effect events in blocks, so the hundreds and thousands digits group related events.
/// Enemy events sit below 1000 and player events from 1000 upward, with the members inside a block
/// following on from its explicit start.
/// </summary>
public enum EFFECT_EVENT
{
    INVALID,

    /// <summary>
    /// Enemy body hits run 1 to 4, and INVALID keeps 0.
    /// </summary>
    ENEMY_HIT_BODY =1,
    ENEMY_HIT_BODY_FIRE,
    ENEMY_HIT_BODY_ICE,
    ENEMY_HIT_BODY_LIGHTENING,

    /// <summary>
    /// Head hits run 50 to 53, so the element members keep the same offset from the block start as
    /// the body hits.
    /// </summary>
    ENEMY_HIT_HEAD =50,
    ENEMY_HIT_HEAD_FIRE,
    ENEMY_HIT_HEAD_ICE,
    ENEMY_HIT_HEAD_LIGHTENING,

    ENEMY_DEBUFF_FIRE = 100,
    ENEMY_DEBUFF_ICE,
    ENEMY_DEBUFF_LIGHTENING,

    /// <summary>
    /// ENEMY_BREAK_SHIELD is 200 and ENEMY_HEAL follows at 201.
    /// </summary>
    ENEMY_BREAK_SHIELD =200,
    ENEMY_HEAL,



    /// <summary>
    /// Player events mirror the enemy layout at 1000, 1100, 1200 and 1300; for example,
    /// PLAYER_HIT_ICE is 1002.
    /// </summary>
    PLAYER_HIT = 1000,
    PLAYER_HIT_FIRE,
    PLAYER_HIT_ICE,
    PLAYER_HIT_LIGHTENING,

    PLAYER_DEBUFF_FIRE = 1100,
    PLAYER_DEBUFF_ICE,
    PLAYER_DEBUFF_LIGHTENING,

    PLAYER_BREAK_SHIELD = 1200,
    PLAYER_DANGER_STATE,
    PLAYER_SHOOT,
    PLAYER_HEAL,

    PLAYER_BLUE = 1300,
    PLAYER_RED

}
