/*
 * Keeps one in-flight flag per packet type in a shared singleton, so callers can tell whether a
 * request of that type is already out. Callers set a type's flag with setPacketSend and query it
 * with isPacketSend. While the TRYRECONNECT flag is set, every type reads as already sent.
 */
using UnityEngine;

public class PacketHolder : Singleton<PacketHolder>
{
    /// <summary>
    /// Indexed by the enum value cast to int; an entry holds true while that type counts as sent.
    /// </summary>
    private bool[] _bPacketSend;

    public PacketHolder()
    {
        // The array length comes from _PACKET_TYPE_MAX_, so any value at or above it throws
        // IndexOutOfRangeException when used as an index.
        _bPacketSend = new bool[(int)_PACKET_TYPE_._PACKET_TYPE_MAX_];
        _bPacketSend[(int)_PACKET_TYPE_.TRYRECONNECT] = false;
    }

    public bool isPacketSend(_PACKET_TYPE_ _type)
    {
        // For example, with TRYRECONNECT true and SHOP_BUY false, isPacketSend(SHOP_BUY) still
        // returns true.
        return (_bPacketSend[(int)_PACKET_TYPE_.TRYRECONNECT] || _bPacketSend[(int)_type]);
    }

    public void setPacketSend(_PACKET_TYPE_ _type, bool bPacketSend)
    {
        _bPacketSend[(int)_type] = bPacketSend;
    }

    public enum _PACKET_TYPE_
    {
        PVP_MATCH_START = 0,
        FRIEND_SUGGEST_START = 1,
        FRIEND_VIEWDETAIL_START = 2,
        FRIEND_ACCEPT = 3,
        ITEM_ENCHANT_START = 4,
        RECEIVE_POSTPRESENT_START = 5,
        CUSTOMIZE_SEND_START = 6,
        ITEM_EQUIP_START = 7,
        BOSSROOM_START = 8,
        SHOP_DISPLAY = 9,
        SHOP_BUY = 10,
        SHOP_TAB = 11,
        SHOP_TAB_REFRESH = 12,
        CHAR_SELECT = 13,
        CREATECHAR = 14,
        PVE_LASTCLEAR = 15,
        PVE_GETCHAPTER = 16,
        PVE_REWARD = 17,
        PVE_BOSSROOMLIST = 18,
        PVE_SWEEPSTART = 19,
        BATTLESTART = 20,
        PVE_BATTLEEND = 21,
        ATTENDANCELIST = 22,
        ATTENDANCE_CBT = 23,
        QUEST = 24,
        LOBBYPING = 25,
        INVENTORY = 26,
        CHAR_NAME_REFRESH = 27,
        RAID_ENTER = 28,
        SERVERTIME = 29,
        BATTLEPING = 30,
        NEWUI = 31,
        CHARACTERDETAILINFO = 32,
        EXTRA = 33,
        LASTBATTLEDETAILINFO = 34,
        RAID_REQUEST = 35,
        IAP_ISSUETRANSACTIONID = 36,
        IAP_CONFIRMTRANSACTION = 37,
        IAP_GETMYTERM = 38,
        IAP_REQUESTTERM = 39,
        SKILL_GROUPREQUEST_START = 40,
        SKILLSTAT = 41,
        OPENTIMEBOX = 42,
        FRIENDLY_MATCH = 43,
        START_CHARGE_TIME = 44,
        BATTLE_CHAT = 45,
        STEAL = 46,
        SHOP_HAVENOTBOUGHT = 47,
        TRYRECONNECT = 48,

        // 서버에 보내는 패킷이 아님. 접속 끊길 시 재접속 시도 할 때 ON/OFF
        RECONNECT_LOBBY = 49,

        // 생존 팀 모드
        SURVIVAL_MATCH_START = 50,

        /// <summary>
        /// Must stay one above the highest real value, because it sets the flag array's length.
        /// </summary>
        _PACKET_TYPE_MAX_ = 51,
    }
}
