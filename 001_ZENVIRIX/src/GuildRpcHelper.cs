using System.Collections;
using System.Collections.Generic;
using System;
using Net = PELVEDEX.Hwal2.Net;

/// <summary>
/// 길드 관련 RPC의 로직을 보조하는 헬퍼 클래스
/// </summary>
public static class GuildRpcHelper
{
    /// <summary>
    /// Shared wait flag for SyncMyGuildInfo, set by that coroutine and cleared by the two callbacks
    /// below. Because it is static and shared, two syncs running at once would clear each other's
    /// waits.
    /// </summary>
    static bool step = false;

    /// <summary>
    /// 길드 입장 정보를 불러옵니다.
    /// </summary>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void EnterGuild(Action<GuildEntrance, Exception> resultCallback)
    {
        Rpc.I.GuildRpc.EnterGuild((r, e) =>
        {
            // Stores the reply even when the call fails, so after an error the cached entrance
            // holds whatever the RPC layer passed as r.
            Cache.Me.CachedGuildEnterance = r;
            if (resultCallback != null)
                resultCallback(r, e);
        });
    }

    /// <summary>
    /// 길드 목록을 offset부터 count만큼 불러옵니다.(Order by 레벨 desc)
    /// 당장 사용하지 않아도, 차후의 사용성을 고려해서 작성했습니다.
    /// </summary>
    /// <param name="offset">Offset</param>
    /// <param name="count">Count</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void GetGuildList(int offset, int count, Action<List<vt_Guild>, Exception> resultCallback)
    {
        Rpc.I.GuildRpc.GetGuildList(
            offset,
            count, 
            (t, e) =>
            {
                if (resultCallback != null)
                    resultCallback(t, e);
            });
    }

    /// <summary>
    /// 길드를 신청합니다.
    /// 처리 후 선택된 플레이어의 길드 가입금 골드 정보를 0으로 셋팅합니다.
    /// </summary>
    /// <param name="guildId">길드 Id</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void SubmitGuildMember(int guildId, Action<bool, Exception> resultCallback)
    {
        // Methods that change guild or membership state call UiNewDirty before sending the
        // request. The read-only list, search and ranking calls do not.
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.SubmitGuildMember(
            guildId,
            (r, e) => 
            {
                // Success is judged by the returned flag, not by the exception. The player's
                // join-fee gold is cleared only when the server reports true.
                if (r)
                    Cache.Me.SelectedPlayer.GuildCoin = 0;

                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 가입 신청한 길드리스트를 반환 합니다.
    /// </summary>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void SubmitGuildList(Action<List<vt_Guild>, Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.SubmitGuildList(
            (r, e) =>
            {
                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 가입신청을 철회합니다.
    /// </summary>
    /// <param name="guildId">길드 Id</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void CancelGuildMember(int guildId, Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.CancelGuildMember(
            guildId,
            (e) =>
            {
                if (resultCallback != null)
                    resultCallback(e);
            });
    }

    /// <summary>
    /// 길드를 검색합니다.(Order By 레벨 desc)
    /// </summary>
    /// <param name="keyword">검색 길드이름 키워드</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void FindGuildList(string keyword, Action<List<vt_Guild>, Exception> resultCallback)
    {
        Rpc.I.GuildRpc.FindGuildList(
            keyword,
            (r, e) =>
            {
                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드를 생성합니다.
    /// </summary>
    /// <param name="guildName">길드명 (입력정보 검사 필요)</param>
    /// <param name="flagId">깃발 Resource ID</param>
    /// <param name="joinType">JoinType (1:승인, 2:즉시)</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void BuildGuild(string guildName, int flagId, int joinType, Action<vt_Guild, Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.BuildGuild(
            guildName,
            flagId, 
            joinType, 
            (r, e) => 
            {
                if (e == null)
                {
                    // The player's guild gold is reset only after a successful build, and the new
                    // guild becomes the player's cached guild.
                    Cache.Me.SelectedPlayer.GuildCoin = 0;
                    Cache.Me.AddOrUpdateMyGuildInfo(r.GuildId, r);
                }

                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드의 상세정보를 조회합니다.
    /// ※ 서버에서 길드마스터 정보, 접속 중인 길드원 수, 길드원들의 전투력 Sum,
    /// 지난주 기여 길원 top 3 을 Join해서 내려줍니다.
    /// </summary>
    /// <param name="guildId">길드 Id</param>
    /// <param name="isVisitor">길드 방문자 여부</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void GetGuild(int guildId, bool isVisitor, Action<vt_Guild, Exception> resultCallback)
    {
        Rpc.I.GuildRpc.GetGuild(
            guildId, 
            (r, e) => 
            {
                // Visitors look at other guilds, so their results are returned but never written
                // into the player's own guild cache.
                if (e == null && !isVisitor)
                    Cache.Me.AddOrUpdateMyGuildInfo(r.GuildId, r);

                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드 멤버 목록을 offset부터 count만큼 불러옵니다.
    /// (※ 서버에서 Order By 기여길 desc)
    /// </summary>
    /// <param name="guildId">Guild ID</param>
    /// <param name="isVisitor">길드 방문자 여부</param>
    /// <param name="offset">Offset</param>
    /// <param name="count">Count</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void GetGuildMembers(int guildId, bool isVisitor, int offset, int count, Action<List<vt_GuildMember>, Exception> resultCallback)
    {
        Rpc.I.GuildRpc.GetGuildMembers(
            guildId,
            offset,
            count,
            (r, e) =>
            {
                // The member list is cached only for the player's own guild. The player's own
                // member entry is refreshed only when that entry appears in the requested
                // offset/count page.
                if (e == null && !isVisitor)
                {
                    Cache.Me.GuildMemberList = r;
                    var member = r.Find(x => x.Profile.PlayerId == Cache.Me.SelectedPlayer.PlayerId);
                    if (member != null)
                        Cache.Me.AddOrUpdateMyGuildMemberInfo(member.Profile.PlayerId, member);
                }

                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드 멤버의 상세정보를 조회합니다.
    /// </summary>
    /// <param name="playerId">플레이어ID</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void GetGuildMember(long playerId, Action<vt_GuildMember, Exception> resultCallback)
    {
        Rpc.I.GuildRpc.GetGuildMember(
            playerId,
            (r, e) =>
            {
                // A null member reply is treated as "no longer in a guild", and all cached guild
                // data for that player id is removed. This happens only when the call succeeded.
                if (r == null && e == null)
                    Cache.Me.RemoveGuildAllInfo(playerId);

                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드 공지를 변경합니다.
    /// </summary>
    /// <param name="notice">공지내용</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void UpdateGuildNotice(string notice, Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.UpdateGuildNotice(
            notice,
            (e) =>
            {
                if (resultCallback != null)
                    resultCallback(e);
            });
    }

    /// <summary>
    /// 길드 소개를 변경합니다.
    /// </summary>
    /// <param name="introduce">소개내용</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void UpdateGuildIntroduce(string introduce, Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.UpdateGuildIntroduce(
            introduce,
            (e) =>
            {
                if (resultCallback != null)
                    resultCallback(e);
            });
    }

    /// <summary>
    /// 길드 가입승인 형을 변경합니다.
    /// </summary>
    /// <param name="joinType">승인 or 즉시가입 (1:승인, 2:즉시)</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void ChangeGuildJoinType(int joinType, Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.ChangeGuildJoinType(
            joinType,
            (e) =>
            {
                if (resultCallback != null)
                    resultCallback(e);
            });
    }

    /// <summary>
    /// 길드원을 길드에서 추방합니다.
    /// </summary>
    /// <param name="playerId">추방할 플레이어ID</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void BanishGuildMember(long playerId, Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.BanishGuildMember(
            playerId,
            (e) =>
            {
                if (resultCallback != null)
                    resultCallback(e);
            });
    }

    /// <summary>
    /// 상대방의 길드 내 계급을 변경합니다. (마스터만 가능)
    /// </summary>
    /// <param name="playerId">플레이어 ID</param>
    /// <param name="grade">변경할 계급</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void ChangeMemberGrade(long playerId, int grade, Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.ChangeMemberGrade(
            playerId,
            grade, 
            (e) =>
            {
                if (resultCallback != null)
                    resultCallback(e);
            });
    }

    /// <summary>
    /// 길드에 가입요청한(대기중인)멤버 목록을 불러옵니다.
    /// </summary>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void GetRequestedMembers(Action<List<vt_Profile>, Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.GetRequestedMembers(
            (r, e) =>
            {
                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드에 가입요청한 멤버 중 선택된 멤버를 승인합니다.
    /// </summary>
    /// <param name="playerId">가입요청 받은 플레이어ID</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void AcceptGuildMember(long playerId, Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.AcceptGuildMember(
            playerId,
            (e) =>
            {
                if (resultCallback != null)
                    resultCallback(e);
            });
    }

    /// <summary>
    /// 길드에 가입요청한 멤버 중 선택된 멤버를 거절합니다.
    /// </summary>
    /// <param name="playerId">가입요청 받은 플레이어ID</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void RejectGuildMember(long playerId, Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.RejectGuildMember(
            playerId,
            (e) =>
            {
                if (resultCallback != null)
                    resultCallback(e);
            });
    }

    /// <summary>
    /// 길드에 가입하지 않은 플레이어를 플레이어 닉네임으로 검색합니다.
    /// 옳바른 검색어가 아닌경우 OutOfRange 에러를 리턴합니다.(Max 를 넘는 문자열 or 3글자 미만)
    /// 리턴값이 10개 이상 나올 수 없게 합니다. (Limit 10)
    /// </summary>
    /// <param name="name">길드가입을 원하는 플레이어의 닉네임</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void SearchGuildMember(string name, Action<List<vt_Profile>, Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.SearchGuildMember(
            name,
            (r, e) =>
            {
                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 선택된 플레이어에게 가입요청을 보냅니다.
    /// </summary>
    /// <param name="playerId">가입요청을 받을 플레이어ID</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void InviteGuildMember(long playerId, Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.InviteGuildMember(
            playerId,
            (e) =>
            {
                if (resultCallback != null)
                    resultCallback(e);
            });
    }

    /// <summary>
    /// 길드초대를 거절합니다.
    /// </summary>
    /// <param name="guildId">초대한 길드 ID</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void RejectInvitedGuild(int guildId, Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.RejectInvitedGuild(
            guildId,
            (e) =>
            {
                if (resultCallback != null)
                    resultCallback(e);
            });
    }

    /// <summary>
    /// 길드초대를 승인합니다.
    /// </summary>
    /// <param name="guildId">초대한 길드 ID</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void AcceptInvitedGuild(int guildId, Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.AcceptInvitedGuild(
            guildId,
            (e) =>
            {
                if (resultCallback != null)
                    resultCallback(e);
            });
    }

    /// <summary>
    /// 길드 깃발을 변경합니다.
    /// </summary>
    /// <param name="flagId">깃발ID</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void ChangeGuildFlag(int flagId, Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.ChangeGuildFlag(
            flagId,
            (e) =>
            {
                if (resultCallback != null)
                    resultCallback(e);
            });
    }

    /// <summary>
    /// 길드를 탈퇴합니다.
    /// </summary>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void DropOutGuild(Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.DropOutGuild(
            (e) =>
            {
                // After leaving succeeds, the player's guild data is removed from the cache so
                // that later lookups do not find the old guild.
                if (e == null)
                    Cache.Me.RemoveGuildAllInfo(Cache.Me.SelectedPlayer.PlayerId);

                if (resultCallback != null)
                    resultCallback(e);
            });
    }

    /// <summary>
    /// 길드를 해체합니다.
    /// </summary>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void DeactivateGuild(Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.DeactivateGuild(
            (e) =>
            {
                // The guild no longer exists after a successful disband, so the player's cached
                // guild data is removed in the same way as on leaving.
                if (e == null)
                    Cache.Me.RemoveGuildAllInfo(Cache.Me.SelectedPlayer.PlayerId);

                if (resultCallback != null)
                    resultCallback(e);
            });
    }

    /// <summary>
    /// 길드 출석보상을 요청합니다.
    /// 해당 메서드 호출 후 RPC 요청 reward를 변경
    /// </summary>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void GetAttedanceReward(Action<GuildAttendanceRewardState, Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.GetAttedanceReward(
            (r, e) =>
            {
                // Writes the state into the cached entrance only when the call succeeded and
                // EnterGuild has already filled that cache.
                if (e == null && Cache.Me.CachedGuildEnterance != null)
                    Cache.Me.CachedGuildEnterance.State = r;
                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드 출석보상리스트 요청합니다.
    /// </summary>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void GetAttendanceRewardInfo(Action<GuildAttendanceReward, Exception> resultCallback)
    {
        Rpc.I.GuildRpc.GetAttendanceRewardInfo(
            (r, e) =>
            {
                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드 특전을 활성화 시킵니다.
    /// </summary>
    /// <param name="buffType">버프 종류</param>
    /// <param name="buffLevel">버프 레벨</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void SelectGuildBuff(int buffType, int buffLevel, Action<vt_GuildMember, Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.SelectGuildBuff(
            buffType,
            buffLevel,
            (r, e) =>
            {
                // The reply is the player's updated member record, so it replaces the cached entry
                // for that player id.
                if (e == null)
                    Cache.Me.AddOrUpdateMyGuildMemberInfo(r.Profile.PlayerId, r);

                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드 버프 혜택 효과를 보낸다.
    /// </summary>
    /// <param name="buffType"></param>
    /// <param name="buffNextLevel"></param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void EnableGuildBuff(int buffType, int buffNextLevel, Action<vt_Guild, Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.EnableGuildBuff(
            buffType,
            buffNextLevel,
            (r, e) =>
            {
                // The reply is the whole updated guild, so it replaces the cached guild under its
                // id. The same applies to the enchant and level-up calls below.
                if (e == null)
                    Cache.Me.AddOrUpdateMyGuildInfo(r.GuildId, r);

                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드 버프 강화
    /// </summary>
    /// <param name="buffType">버프 종류</param>
    /// <param name="buffLevel">버프 레벨</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void EnchantGuildBuff(int buffType, int buffLevel, Action<vt_Guild, Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.EnchantGuildBuff(
            buffType,
            buffLevel,
            (r, e) =>
            {
                if (e == null)
                    Cache.Me.AddOrUpdateMyGuildInfo(r.GuildId, r);

                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드 출석부 레벨업
    /// </summary>
    /// <param name="nextLevel"></param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void LevelUpGuildAttendance(int nextLevel, Action<vt_Guild, Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.LevelUpGuildAttendance(
            nextLevel,
            (r, e) =>
            {
                if (e == null)
                    Cache.Me.AddOrUpdateMyGuildInfo(r.GuildId, r);

                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드 레벨업 신청
    /// </summary>
    /// <param name="nextLevel"></param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void LevelUpGuild(int nextLevel, Action<vt_Guild, Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.LevelUpGuild(
            nextLevel,
            (r, e) =>
            {
                if (e == null)
                    Cache.Me.AddOrUpdateMyGuildInfo(r.GuildId, r);

                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드 성지순례의 보상을 계산해서 반환
    /// </summary>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void GuildinPastLife(Action<string, Exception> resultCallback)
    {
        Rpc.I.GuildRpc.GuildinPastLife(
            (r, e) =>
            {
                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드 기부하기
    /// </summary>
    /// <param name="gold">공헌할 골드</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void GuildContribution(int gold, Action<int, Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.GuildContribution(
            gold,
            (r, e) =>
            {
                // The server returns the new fund total, and it overwrites the cached value
                // instead of being added to it.
                if (e == null)
                    Cache.Me.GetSelectedGuildInfo().Fund = r;

                if (resultCallback != null)
                    resultCallback(r, e);
            });
    }

    /// <summary>
    /// 길드 비공개 설정/해제
    /// </summary>
    /// <param name="isPrivateGuild">비공개 여부</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void SetPrivateGuild(bool isPrivateGuild, Action<bool, Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.SetPrivateGuild(
            isPrivateGuild,
            (result, e) =>
            {
                // The cache is updated from the requested value, not from the returned flag,
                // whenever no exception occurred.
                if (e == null)
                    Cache.Me.GetSelectedGuildInfo().IsPrivateGuild = isPrivateGuild;

                if (resultCallback != null)
                    resultCallback(result, e);
            });
    }

    /// <summary>
    /// 길드 랭킹 리스트 요청
    /// </summary>
    /// <param name="offset"></param>
    /// <param name="count"></param>
    /// <param name="passed">이미 요청했던 길드 포함 여부</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void GetGuildRankings(int offset, int count, bool passed, Action<List<vGuildRanking>, Exception> resultCallback)
    {
        Rpc.I.GuildRpc.GetGuildRankings(
            offset,
            count,
            passed,
            (result, e) =>
            {
                if (resultCallback != null)
                    resultCallback(result, e);
            });
    }

    /// <summary>
    /// 길드 랭킹정보 요청
    /// </summary>
    /// <param name="guildId">길드 ID</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void GetGuildRankingInfo(int guildId, Action<vGuildRankingInfo, Exception> resultCallback)
    {
        Rpc.I.GuildRpc.GetGuildRankingInfo(
            guildId, 
            (result, e) =>
            {
                if (e == null)
                {
                    // Ranking info is cached only when it belongs to the guild currently held in
                    // the player's cache. Lookups of other guilds are returned without being
                    // stored.
                    var info = Cache.Me.GetSelectedGuildInfo();
                    if (info != null && info.GuildId == guildId)
                        Cache.Me.GuildRankingInfo = result;
                }

                if (resultCallback != null)
                    resultCallback(result, e);
            });
    }

    /// <summary>
    /// 길드 이름 변경
    /// </summary>
    /// <param name="guildName">길드명</param>
    /// <param name="price">캐쉬 가격</param>
    /// <param name="callback">리턴 콜백</param>
    public static void GuildRename(string guildName, int price, Action<string> callback)
    {
        // The loading view is hidden in the reply handler on both paths. Errors are shown here as
        // a common popup, and the caller's callback runs only on success.
        UIManager.I.ShowLoadingView(false);
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.GuildRename(
            guildName,
            (result, e) =>
            {
                UIManager.I.HideLoadingView();
                if (e == null)
                {
                    // The purchase is recorded with the price the caller passed in, not with an
                    // amount returned by the server.
                    TalkingDataUtil.OnTDPurchase("Guild Rename", 1, price);
                    if (callback != null)
                        callback(result);
                }
                else
                {
                    RpcExceptionHandling.ShowCommonPopup(e, null);
                }
            });
    }

    /// <summary>
    /// 로그인시 내길드 정보만 갱신할 때 사용하는 요청메서드
    /// </summary>
    /// <param name="playerId">내정보</param>
    public static IEnumerator SyncMyGuildInfo(long playerId)
    {
        // Runs the two lookups one after another: the guild id comes from the member record that
        // the first reply caches, so the guild request cannot start until that reply has arrived.
        // The shared step flag makes each WaitSync hold until the matching callback clears it.
        GetGuildMember(playerId, CallbackGetGuildMember);
        // The flag is raised after the request is sent, so a callback that runs before this line
        // has its clear overwritten and WaitSync then waits until some later callback clears the
        // flag.
        step = true;
        yield return WaitSync();

        // Raised again for the second request. If no member record was cached, the else branch
        // clears it at once, so the second WaitSync returns without waiting.
        step = true;
        // The member record is read from the cache, not from the reply, so this step relies on
        // CallbackGetGuildMember having stored it.
        var member = Cache.Me.GetSelectedGuildMemberInfo(playerId);
        if (member != null)
        {
            GetGuild(member.Profile.GuildId, false, CallbackGetGuildInfo);
        }
        else
            step = false;
        yield return WaitSync();
    }

    /// <summary>
    /// Yields one frame at a time while step is true. It has no timeout, so a reply that never
    /// comes keeps the coroutine waiting indefinitely.
    /// </summary>
    public static IEnumerator WaitSync()
    {
        while(step)
            yield return null;
    }

    /// <summary>
    /// Clears step before looking at the result, so a failed request also releases WaitSync. On
    /// failure nothing is cached.
    /// </summary>
    public static void CallbackGetGuildMember(vt_GuildMember member, Exception e)
    {
        step = false;

        if (e == null && member != null)
        {
            Cache.Me.AddOrUpdateMyGuildMemberInfo(member.Profile.PlayerId, member);
        }
    }

    /// <summary>
    /// Clears step whether or not the request succeeded. Only a successful reply is stored as the
    /// player's guild.
    /// </summary>
    public static void CallbackGetGuildInfo(vt_Guild info, Exception e)
    {
        step = false;

        if (e == null)
        {
            Cache.Me.AddOrUpdateMyGuildInfo(info.GuildId, info);
        }
    }

    /// <summary>
    /// 길드 Gold 기여
    /// </summary>
    /// <param name="gold">공헌할 골드</param>
    /// <param name="resultCallback">리턴 콜백</param>
    public static void GuildContributionCoin(int gold, Action<Exception> resultCallback)
    {
        Net.NetHwal2.UiNewDirty();
        Rpc.I.GuildRpc.GuildContributionCoin(
            gold,
            (e) =>
            {
                if (e == null)
                {
                    //fund는 접속해있는 길드만 갱신하기 때문에 selectedMember(멤버정보)는 갱신하지 않는다.
                    Cache.Me.SelectedPlayer.GuildCoin -= gold;
                    Cache.Me.GetSelectedGuildInfo().Fund += gold;
                }

                if (resultCallback != null)
                    resultCallback(e);
            });
    }
}
