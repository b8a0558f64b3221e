/*
 * Holds a player's public profile as one record: account and player ids, name, guild, country,
 * online flag, level, last login, body type, arena standing, profile image and the nationalAthlete
 * value. The class is partial, so other declarations can add members to it. No property has a Key
 * attribute. Each property reads and writes its private field directly, with no checks.
 */
using System;
using UnityEngine;
using ZENVIRIX;

/// <summary>
/// Table: vt_Profile
/// </summary>
[Serializable]
[Table("vt_Profile")]
public partial class vt_Profile
{
    /// <summary>
    /// accountId and playerId are separate longs. The code does not link them.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private long accountId;
    [SerializeField][PacketSerializeField]
    private long playerId;
    [SerializeField][PacketSerializeField]
    private string playerName;
    /// <summary>
    /// guildId and guildName are stored separately, and nothing keeps them in agreement.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private int guildId;
    [SerializeField][PacketSerializeField]
    private string guildName;
    [SerializeField][PacketSerializeField]
    private string facebookId;
    [SerializeField][PacketSerializeField]
    private string country;
    /// <summary>
    /// isOnline is a stored flag. It is not worked out from lastLoginDt.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private bool isOnline;
    [SerializeField][PacketSerializeField]
    private int level;
    /// <summary>
    /// lastLoginDt stays at default(DateTime) until it is set. The string fields stay null until
    /// set.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private DateTime lastLoginDt;
    [SerializeField][PacketSerializeField]
    private BodyType bodyType;
    /// <summary>
    /// arenaRank and arenaPoint are separate ints. No rule ties a rank to a point total.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private int arenaRank;
    /// <summary>
    /// profileImage is stored as an int.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private int profileImage;
    [SerializeField][PacketSerializeField]
    private int arenaPoint;
    [SerializeField][PacketSerializeField]
    private int nationalAthlete;

    public long AccountId
    {
        get { return this.accountId; }
        set { this.accountId = value; }
    }

    public long PlayerId
    {
        get { return this.playerId; }
        set { this.playerId = value; }
    }

    public string PlayerName
    {
        get { return this.playerName; }
        set { this.playerName = value; }
    }

    public int GuildId
    {
        get { return this.guildId; }
        set { this.guildId = value; }
    }

    public string GuildName
    {
        get { return this.guildName; }
        set { this.guildName = value; }
    }

    public string FacebookId
    {
        get { return this.facebookId; }
        set { this.facebookId = value; }
    }

    public string Country
    {
        get { return this.country; }
        set { this.country = value; }
    }

    public bool IsOnline
    {
        get { return this.isOnline; }
        set { this.isOnline = value; }
    }

    public int Level
    {
        get { return this.level; }
        set { this.level = value; }
    }

    public DateTime LastLoginDt
    {
        get { return this.lastLoginDt; }
        set { this.lastLoginDt = value; }
    }

    public BodyType BodyType
    {
        get { return this.bodyType; }
        set { this.bodyType = value; }
    }

    public int ArenaRank
    {
        get { return this.arenaRank; }
        set { this.arenaRank = value; }
    }

    public int ProfileImage
    {
        get { return this.profileImage; }
        set { this.profileImage = value; }
    }

    public int ArenaPoint
    {
        get { return this.arenaPoint; }
        set { this.arenaPoint = value; }
    }

    public int NationalAthlete
    {
        get { return this.nationalAthlete; }
        set { this.nationalAthlete = value; }
    }
}
