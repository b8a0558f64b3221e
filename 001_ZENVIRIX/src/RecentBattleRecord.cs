/*
 * Keeps each player's recent arena battles both on disk and in memory. A saved battle gets its own
 * directory under RootDir, named by the server time as yyyyMMddHHmmss. That directory holds a
 * binary BattleRecord and, in record mode, a replay file. LoadXML lazily reads every such
 * directory into BattleRecordList, deletes the unreadable ones, sorts newest first and trims to
 * RecentBattleResultMax. SaveArenaBattleInfo writes a new record and puts it at the front of the
 * cached list when that list is loaded. BeginTransferReplay picks a cached record with a replay
 * and starts sending it. The cache belongs to SelectedPlayerId, so switching player forces a
 * reload.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZENVIRIX;
using Hwal2.Replay;
using UnityEngine;
using UIHelp;
using PresetDataHelp;
using System.Net.NetworkInformation;
using System;

public class RecentBattleRecord : Singleton<RecentBattleRecord>
{
    private const string BATTLE_BASIC_INFO = "BattleBasicInfo.xml";
    private const string BATTLE_PLAYER_INFO = "BattlePlayerInfo.xml";
    private const string BATTLE_ENEMY_INFO = "BattleEnemyInfo.xml";
    private const string BATTLE_RECORD_FILE = "recordresult.bin";
    /// <summary>
    /// Room number first, then SelectedPlayerId. For example, room 42 and player 7 give r42-7.brd.
    /// </summary>
    private const string REPLAY_FILE = "r{0}-{1}.brd";

    /// <summary>
    /// The player whose records BattleRecordList holds. Zero means nothing is loaded yet. Only
    /// LoadXML sets it, so a save before any load names the replay with 0.
    /// </summary>
    private long SelectedPlayerId = 0;
    /// <summary>
    /// Null means not loaded. Once LoadXML fills it, the list is ordered newest first.
    /// </summary>
    private List<BattleRecord> BattleRecordList;
    /// <summary>
    /// Defaults to 10; the constructor replaces it with the system variable, falling back to 10.
    /// </summary>
    private int RecentBattleResultMax = 10;

    public RecentBattleRecord()
    {
        RecentBattleResultMax = l_SystemVariable.GetData<int>(SystemVariable.RecentBattleResultMax, 10);
    }

    /// <summary>
    /// Static, so it is built once when the type initializes. RootDir adds the current player id
    /// below it.
    /// </summary>
    private static string RECENTBATTLEINFO_PATH = Application.persistentDataPath + "/" + "RecentBattleInfo";

    /// <summary>
    /// Only drops the cached list so the next LoadXML rereads from disk. No files are touched.
    /// </summary>
    public void ReleaseList()
    {
        if (BattleRecordList != null)
        {
            BattleRecordList.Clear();
            BattleRecordList = null;
        }
    }

    /// <summary>
    /// Any loading exception is swallowed. The result can therefore be a partly filled list, or
    /// null if loading failed before the list was created.
    /// </summary>
    public List<BattleRecord> GetListWithLoading()
    {
        try
        {
            LoadXML();
        }
        catch
        {
        }

        return this.BattleRecordList;
    }

    private string GetCurrentTimeString()
    {
        // Server time is used rather than device time. The 14-digit text becomes both the
        // directory name and, converted to a long, SaveTimeString, so the two always match.
        DateTime time = UIHelp.UIHelper.GetNowServerTime();
        return time.ToString("yyyyMMddHHmmss");
    }

    private string RootDir
    {
        get
        {
            // Reads Cache.Me.SelectedPlayer on every access, so the path follows a player switch.
            return string.Format("{0}/{1}", RECENTBATTLEINFO_PATH, Cache.Me.SelectedPlayer.PlayerId);
        }
    }

    private string CreateRecentBattleInfoDirectory(string curTimeStr)
    {
        string dirName = RootDir + "/" + curTimeStr;
        // If two saves land in the same second, the existing directory is reused and its record
        // file is overwritten.
        if (Directory.Exists(dirName) == false)
        {
            Directory.CreateDirectory(dirName);
        }

        return dirName;
    }

    /// <summary>
    /// Builds a new record for the current player from the live battle state, but reuses EnemyInfo
    /// from an existing record instead of rebuilding it. It sets no SaveTimeString and writes
    /// nothing.
    /// </summary>
    public BattleRecord MakeBattleRecord(BattleRecord that, BattleArenaResult arenaResult, List<BattleLogInfoSimple> logInfoList, ClientRoomCache room)
    {
        BattleRecord rec = new BattleRecord();

        rec.BasicInfo = new BattleBasicInfo
        {
            LogInfoList = logInfoList,
            BattleTime = (long)BattleUIManager.BaseScene.BattleTimer.mResultTime,
            IsWin = arenaResult.IsWin,
            IsTimeOut = arenaResult.IsTimeOut,
            RoomNo = room.roomNo,
            Version = 1,
            MatchType = (byte)(int)arenaResult.MatchStyle,
            spare = 0
        };

        // Guarantees a non-null log list for serialization and later readers.
        if (rec.BasicInfo.LogInfoList == null)
        {
            rec.BasicInfo.LogInfoList = new List<BattleLogInfoSimple>();
        }

        rec.MyInfo = CreateBattleMyInfo(
            arenaResult.CurrentArenaPoint,
            Cache.Practice.MeMatch);

        // 적 정보는 새롭게 업데이트 하는게 아니라 있을 수도 있으니 그대로 사용
        rec.EnemyInfo = that.EnemyInfo;

        return rec;
    }

    /// <summary>
    /// Shared builder for CreateBattleRecord and SaveArenaBattleInfo. The enemy side is rebuilt
    /// from enemyDetailInfo plus the arena result. Both sides take their match info from
    /// Cache.Practice, so this must run before ClearMatchInfo.
    /// </summary>
    private BattleRecord makeRecord(BattleArenaResult arenaResult, vCharacterDetailInfo enemyDetailInfo, List<BattleLogInfoSimple> logInfoList, ClientRoomCache room)
    {
        BattleRecord rec = new BattleRecord();

        // Version 1 matters because LoadXML throws away any record whose Version is below 1.
        rec.BasicInfo = new BattleBasicInfo
        {
            LogInfoList = logInfoList,
            BattleTime = (long)BattleUIManager.BaseScene.BattleTimer.mResultTime,
            IsWin = arenaResult.IsWin,
            IsTimeOut = arenaResult.IsTimeOut,
            RoomNo = room.roomNo,
            Version = 1,
            MatchType = (byte)(int)arenaResult.MatchStyle,
            spare = 0
        };

        rec.MyInfo = CreateBattleMyInfo(
            arenaResult.CurrentArenaPoint, 
            Cache.Practice.MeMatch);

        rec.EnemyInfo =
            CreateBattleUserInfo(enemyDetailInfo, arenaResult.EnemyArenaPoint, arenaResult.EnemyWeaponType, arenaResult.Enemy.PlayerName, arenaResult.Enemy.Level, 
                                 arenaResult.Enemy.GuildName, arenaResult.Enemy.ArenaRank, arenaResult.Enemy.BodyType, 
                                 arenaResult.Enemy.Country, arenaResult.Enemy.ProfileImage,
                                 Cache.Practice.EnemyMatch);

        return rec;
    }

    /// <summary>
    /// Builds a record in memory only. It returns null during replay playback, and a SaveTimeString
    /// of 0 marks the record as never written to disk.
    /// </summary>
    public BattleRecord CreateBattleRecord(BattleArenaResult arenaResult, vCharacterDetailInfo enemyDetailInfo, List<BattleLogInfoSimple> logInfoList, ClientRoomCache room)
    {
        if (ReplayManager.Instance.Mode == EMode.Replay)
            return null;

        BattleRecord rec = makeRecord(arenaResult, enemyDetailInfo, logInfoList, room);
        rec.BasicInfo.SaveTimeString = 0L;

        return rec;
    }

    /// <summary>
    /// Returns true with outRecord null, saving nothing, during replay playback or a fake match. It
    /// returns false only when building or writing the record throws.
    /// </summary>
    public bool SaveArenaBattleInfo(BattleArenaResult arenaResult, vCharacterDetailInfo enemyDetailInfo, List<BattleLogInfoSimple> logInfoList, ClientRoomCache room, out BattleRecord outRecord)
    {
        outRecord = null;

        if (ReplayManager.Instance.Mode == EMode.Replay)
            return true;

        if (GameConst.isFakeMatch(Cache.Me.MatchingStyle))
            return true;

        string timeStr = GetCurrentTimeString();

        string curBattleDirName = CreateRecentBattleInfoDirectory(timeStr);

        try
        {
            // Converts the same string that names the directory. This lets IfExcessDelete match
            // directories to records through SaveTimeString.ToString().
            long convertTimeStr = Convert.ToInt64(timeStr);
            

            BattleRecord rec = makeRecord(arenaResult, enemyDetailInfo, logInfoList, room);

            rec.BasicInfo.SaveTimeString = convertTimeStr;

            // This comes after makeRecord has read MeMatch and EnemyMatch. Clearing first would
            // leave those values empty.
            Cache.Practice.ClearMatchInfo();
            // 리플레이 파일 저장
            try
            {
                // Only in record mode does EndExit write the replay into the battle directory and
                // return its file name. If it throws, Replay stays empty and the record is saved
                // without a replay.
                if (ReplayManager.Instance.Mode == EMode.Record)
                {
                    string replayFileName = string.Format(REPLAY_FILE, rec.BasicInfo.RoomNo, this.SelectedPlayerId);
                    rec.BasicInfo.Replay = ReplayManager.Instance.EndExit(curBattleDirName, replayFileName);
                }
            }
            catch
            {
            }

            if (string.IsNullOrEmpty(rec.BasicInfo.Replay) == false)
            {
                // The full replay path is set only when EndExit returned a name.
                rec.SetReplayPath(Path.Combine(curBattleDirName, rec.BasicInfo.Replay));
            }

            // The file is written before the in-memory insert, so a failed write returns false and
            // leaves the cached list unchanged.
            saveXML(rec, curBattleDirName, BATTLE_RECORD_FILE);

            if (BattleRecordList != null)
            {
                // Index 0 keeps newest-first order. Nothing is trimmed here, and LoadXML returns
                // early while the list is cached. The list can therefore grow past
                // RecentBattleResultMax until it is reloaded.
                BattleRecordList.Insert(0, rec);
            }

            outRecord = rec;
        }
        catch (Exception )
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Writes the record in binary through PacketWriteFormatter; File.Create overwrites an existing
    /// file. LoadXML reads it back with PacketReadFormatter.
    /// </summary>
    private void saveXML(BattleRecord rec, string dirName, string fileName)
    {
        string filename = Path.Combine(dirName, fileName);
        using (FileStream stream = File.Create(filename))
        using (BinaryWriter sw = new BinaryWriter(stream))
        {
            PacketWriteFormatter.Instance.Serialize(sw, rec);
        }
    }

    /// <summary>
    /// Snapshots the local player from Cache.Me. Dps stays 0 when no weapon is equipped, while
    /// Viability is always computed. The three stat option lists come from tab skill pages 1, 2 and
    /// 3.
    /// </summary>
    public BattleUserInfo CreateBattleMyInfo(int arenaPoint, MatchUserInfo a_matchInfo)
    {
        BattleUserInfo info = new BattleUserInfo();

        vt_PlayerItem playerItem = Cache.Me.SelectedPlayerEquipItem.Find(x => x.Item.MainCategory == ItemMainCategory.Weapon);

        float dps = 0f;
        float viability = 0f;

        if (playerItem != null)
        {
            dps = UIHelper.getDPS(playerItem, Cache.Me.PlayerStatus);
        }

        viability = UIHelper.getViabilityForm(Cache.Me.PlayerStatus);

        List<vt_StatOption> shootingStatOptionList =
            PresetDataHelper.GetUseStatOptionList(
                PresetDataHelper.GetTabSkillPage(1, false), 1);

        List<vt_StatOption> surviveStatOptionList =
            PresetDataHelper.GetUseStatOptionList(
                PresetDataHelper.GetTabSkillPage(2, false), 2);

        List<vt_StatOption> techniqueStatOptionList =
            PresetDataHelper.GetUseStatOptionList(
                PresetDataHelper.GetTabSkillPage(3, false), 3);

        info.MatchInfo = a_matchInfo;

        info.WeaponType = Cache.Me.WeaponLookup.SubCategory;
        info.PlayerName = Cache.Me.SelectedPlayer.PlayerName;
        info.Level = Cache.Me.SelectedPlayer.Level;
        info.ArenaRank = Cache.Me.SelectedPlayer.ArenaRank;
        info.ArenaPoint = arenaPoint;
        info.BodyType = Cache.Me.SelectedPlayer.BodyType;
        info.GuildName = Cache.Me.GetSelectedGuildInfo() != null ? Cache.Me.GetSelectedGuildInfo().Name : string.Empty;
        info.Country = OptionInfo.I.Country;
        info.PictureID = Cache.Me.SelectedPlayer.ProfileImage;
        info.Dps = dps;
        info.Viability = viability;
        info.PlayerItemList = Cache.Me.ListPlayerEquipItem;
        info.ShootingStatOptionList = shootingStatOptionList;
        info.SurviveStatOptionList = surviveStatOptionList;
        info.TechniqueStatOptionList = techniqueStatOptionList;

        return info;
    }

    /// <summary>
    /// Has the same shape as CreateBattleMyInfo but for an opponent. Status is recomputed from the
    /// detail info through GetPlayerStatus, and the three stat lists filter one skill collection by
    /// categories 1, 2 and 3.
    /// </summary>
    public BattleUserInfo CreateBattleUserInfo(vCharacterDetailInfo detailInfo, int arenaPoint, ItemSubCategory weaponCategory, 
        string playerName, int level, string guildName, int arenaRank, BodyType bodyType, string enemyCountry, int enemyPictureId, MatchUserInfo a_matchInfo)
    {
        BattleUserInfo info = new BattleUserInfo();

        c_PlayerStatus playerStatus = this.GetPlayerStatus(detailInfo);
        float dps = 0f;
        float viability = 0f;
        vt_PlayerItem playerItem = detailInfo.EquipItem.Find(x => x.Item.MainCategory == ItemMainCategory.Weapon);

        if (playerItem != null)
        {
            dps = UIHelper.getDPS(playerItem, playerStatus);
        }

        viability = UIHelper.getViabilityForm(playerStatus);

        List<vt_StatOption> shootingStatOptionList =
            PresetDataHelper.GetUseStatOptionList(detailInfo.SkillPageInfo.Skills, 1);

        List<vt_StatOption> surviveStatOptionList =
            PresetDataHelper.GetUseStatOptionList(detailInfo.SkillPageInfo.Skills, 2);

        List<vt_StatOption> techniqueStatOptionList =
            PresetDataHelper.GetUseStatOptionList(detailInfo.SkillPageInfo.Skills, 3);

        info.MatchInfo = a_matchInfo;
        
        info.WeaponType = weaponCategory;
        info.PlayerName = playerName;
        info.Level = level;
        info.ArenaRank = arenaRank;
        info.ArenaPoint = arenaPoint;
        info.BodyType = bodyType;
        info.GuildName = guildName;
        info.Country = enemyCountry;
        info.PictureID = enemyPictureId;
        info.Dps = dps;
        info.Viability = viability;
        info.PlayerItemList = detailInfo.EquipItem;
        info.ShootingStatOptionList = shootingStatOptionList;
        info.SurviveStatOptionList = surviveStatOptionList;
        info.TechniqueStatOptionList = techniqueStatOptionList;

        return info;
    }

    /// <summary>
    /// Chooses the weapon row in one of two ways. A positive costume weapon id means the equipped
    /// weapon item is used; otherwise the base look weapon for the body type is used. It also takes
    /// the character row matching the player's level, then computes status from skills and
    /// equipment.
    /// </summary>
    private c_PlayerStatus GetPlayerStatus(vCharacterDetailInfo detailInfo)
    {
        c_PlayerStatus playerStatus = null;
        long weaponItemId = detailInfo.CostumeItem.Weapon;
        l_Weapon weaponLookup = null;
        if (weaponItemId > 0L)
        {
            vt_PlayerItem item = detailInfo.EquipItem.Find(x => x.Item.MainCategory == ItemMainCategory.Weapon);
            weaponLookup = l_Weapon.List.Find(x => x.Id == item.ItemId);
        }
        else
        {
            weaponLookup = l_Weapon.List.Find(x => x.Id == l_Equip.GetBaseLookItemId(detailInfo.Player.BodyType, EquipSlotType.Weapon));
        }

        l_Character characterLookup = l_Character.List.Find(e => e.Level == detailInfo.Player.Level);
        playerStatus = c_PlayerStatus.CalculatePlayerStatus(
            detailInfo.SkillPageInfo.Skills, detailInfo.EquipItem, characterLookup, detailInfo.Player.BodyType, weaponLookup);

        return playerStatus;
    }

    /// <summary>
    /// Does nothing when the list is within the limit, and stray directories are not cleaned up in
    /// that case. Otherwise it removes entries from the end, which in sorted order are the oldest.
    /// Then it deletes every directory whose name matches no remaining record. For example, with a
    /// limit of 10 and 12 records, the two oldest and any orphaned directories go.
    /// </summary>
    private void IfExcessDelete(int a_limit)
    {
        if (BattleRecordList.Count <= a_limit)
            return;

        while (BattleRecordList.Count > a_limit)
        {
            BattleRecordList.RemoveAt(BattleRecordList.Count - 1);
        }

        string dirName = RootDir;
        if (Directory.Exists(dirName))
        {
            DirectoryInfo di = new DirectoryInfo(dirName);

            foreach (DirectoryInfo dr in di.GetDirectories())
            {
                var tmpDr = dr;
                bool isDelete = true;

                try
                {
                    // A directory is kept only if its name equals the text of some remaining
                    // record's SaveTimeString.
                    isDelete = BattleRecordList.FindIndex(x => x.BasicInfo.SaveTimeString.ToString().Equals(tmpDr.Name, StringComparison.OrdinalIgnoreCase)) < 0;
                }
                catch // .Name 을 가져오지 못할 경우 지워도 괜찮음.
                {
                    isDelete = true;
                }

                try // 쓰기 권한 문제로 못지울때라도 실패로 넘어가야한다.
                {
                    if (isDelete)
                        tmpDr.Delete(true);
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Produces compact JSON with Newtonsoft.Json.
    /// </summary>
    private string SerializeObject(object o)
    {
        string clinetVer = string.Empty;

        clinetVer = Newtonsoft.Json.JsonConvert.SerializeObject(o, Newtonsoft.Json.Formatting.None);
        return clinetVer;
    }

    /// <summary>
    /// Loads once per player. A first call or a player switch discards the cache. Otherwise a
    /// cached list returns at once, without re-sorting or trimming.
    /// </summary>
    public void LoadXML()
    {
        // 이전 플레이어와 다른 플레이어로 이동하면 기존에 했던 배틀은 초기화
        if (this.SelectedPlayerId == 0 || this.SelectedPlayerId != Cache.Me.SelectedPlayer.PlayerId)
        {
            this.BattleRecordList = null;
            this.SelectedPlayerId = Cache.Me.SelectedPlayer.PlayerId;
        }

        if (this.BattleRecordList != null)
        {
            return;
        }

        this.BattleRecordList = new List<BattleRecord>();

        string dirName = RootDir;
        if (Directory.Exists(dirName))
        {
            DirectoryInfo di = new DirectoryInfo(dirName);
            DirectoryInfo[] dr = di.GetDirectories();

            foreach (DirectoryInfo info in dr)
            {
                try
                {
                    string infoFullName = info.FullName;
                    string dirPath = Path.Combine(infoFullName, BATTLE_RECORD_FILE);

                    // A directory without a record file is deleted and skipped.
                    if (File.Exists(dirPath) == false)
                    {
                        try
                        {
                            info.Delete(true);
                        }
                        catch
                        {
                        }

                        continue;
                    }

                    BattleRecord newRecord = null;

                    using (FileStream stream = File.OpenRead(dirPath))
                    using (BinaryReader sr = new BinaryReader(stream))
                    {
                        try
                        {
                            newRecord = PacketReadFormatter.Instance.SerializeBin<BattleRecord>(sr);
                            // OnLoadValidate receives the directory path. A record that fails to
                            // deserialize or validate, or has Version below 1, is treated as
                            // unreadable and its directory is deleted.
                            newRecord.OnLoadValidate(infoFullName);
                            if (newRecord.BasicInfo.Version < 1)
                                newRecord = null;
                        }
                        catch
                        {
                            newRecord = null;
                        }
                    }

                    if (newRecord != null)
                    {
                        this.BattleRecordList.Add(newRecord);
                    }
                    else
                    {
                        try
                        {
                            info.Delete(true);
                        }
                        catch
                        {
                        }

                        continue;
                    }
                }
                catch
                {
                }
            }
        }

        // 정렬
        this.BattleRecordList.Sort((r1, r2) =>
        {
            // Sorts by SaveTimeString in descending order. Because it encodes yyyyMMddHHmmss as a
            // number, a larger value is later, so index 0 is the newest.
            return r2.BasicInfo.SaveTimeString.CompareTo(r1.BasicInfo.SaveTimeString);
        });

        try
        {
            // Trimming runs after the sort so that the oldest records are the ones removed.
            this.IfExcessDelete(this.RecentBattleResultMax);
        }
        catch
        {
        }
    }

    /// <summary>
    /// a_isTxid decides whether a_arg is matched against RoomNo or against the enemy's PlayerId.
    /// The newest matching record with a replay is chosen. If Begin succeeds, Transfer is ticked by
    /// the scheduler under the key replayTransfer. All failures are silent.
    /// </summary>
    public void BeginTransferReplay(bool a_isTxid, long a_arg)
    {
        try
        {
            LoadXML();
            if (this.BattleRecordList == null || this.BattleRecordList.Count < 1)
                return;

            BattleRecord target;
            if (a_isTxid)
            {
                target = this.BattleRecordList.FirstOrDefault(x => x.BasicInfo.RoomNo == a_arg && x.HasReplay());
            }
            else
            {
                target = this.BattleRecordList.FirstOrDefault(x => x.EnemyInfo != null && x.EnemyInfo.MatchInfo.player.PlayerId == a_arg && x.HasReplay());
            }

            if (target != null)
            {
                var transfer = new ClientReplayTransfer(target);
                if (transfer.Begin())
                {
                    TimeScheduler.Instance.AddTickScheduler("replayTransfer", transfer.Transfer);
                }
            }
        }
        catch
        {
        }
    }
}
