using System;
using System.Globalization;
using System.IO;

/// <summary>
/// One recent arena battle of the selected player. RecentBattleRecord writes it whole with
/// ZENVIRIX.PacketWriteFormatter to recordresult.bin in the battle's directory and reads it back
/// with PacketReadFormatter, so only its public fields are kept. The replay file's full path is
/// not saved: it is set when the battle is saved and found again by OnLoadValidate.
/// </summary>
public class BattleRecord
{
    public BattleBasicInfo BasicInfo;
    public BattleUserInfo MyInfo;
    public BattleUserInfo EnemyInfo;

    private string m_replayPath;

    public void SetReplayPath(string a_path)
    {
        m_replayPath = a_path;
    }

    public string GetReplayPath()
    {
        return m_replayPath;
    }

    /// <summary>
    /// After loading from a_dir: the replay named in BasicInfo.Replay counts only when its file is
    /// in that directory.
    /// </summary>
    public void OnLoadValidate(string a_dir)
    {
        m_replayPath = null;
        if (BasicInfo == null || string.IsNullOrEmpty(BasicInfo.Replay))
            return;

        string path = Path.Combine(a_dir, BasicInfo.Replay);
        if (File.Exists(path))
            m_replayPath = path;
    }

    public bool HasReplay()
    {
        return string.IsNullOrEmpty(m_replayPath) == false && File.Exists(m_replayPath);
    }

    /// <summary>
    /// A replay also needs both sides' match info, which the replay shows and dresses the models in.
    /// </summary>
    public bool CanReplay()
    {
        return HasReplay() && MyInfo != null && MyInfo.MatchInfo != null && EnemyInfo != null && EnemyInfo.MatchInfo != null;
    }

    /// <summary>
    /// How long ago the battle was saved, in the words of the friend lists' last login; empty for
    /// an unsaved record.
    /// </summary>
    public string GetTimePassed()
    {
        DateTime saved;
        if (BasicInfo == null || !DateTime.TryParseExact(BasicInfo.SaveTimeString.ToString(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out saved))
            return string.Empty;

        return UIHelp.UIHelper.GetLastLoggedString(false, saved);
    }
}
