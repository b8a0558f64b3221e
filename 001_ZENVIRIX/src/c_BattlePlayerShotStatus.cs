/*
 * Tallies one player's shots during a battle. AddHitCount sorts each shot by HitPoint into a miss
 * or a hit and, for hits, into a body part counter, while AddHitType counts special hit types
 * separately. The read-only properties expose these totals and derive accuracy from hits and
 * misses.
 */
#region

using System;

#endregion
[System.Serializable]
public class c_BattlePlayerShotStatus
{
    #region Private variables

    private long playerId_;
    private int teamId_;
    private long hitCount_;
    private long missCount_;
    private long headshotCount_;
    private long bodyShotCount_;
    private long horseHeadshotCount_;
    private long horseBodyShotCount_;
    private long weakPointShotCount_;

    #endregion

    #region Constructors

    public c_BattlePlayerShotStatus(long playerId, int teamId)
    {
        playerId_ = playerId;
        teamId_ = teamId;

        // Only three counters are reset here; the others start at 0 as field defaults.
        headshotCount_ = 0;
        hitCount_ = 0;
        missCount_ = 0;
    }

    #endregion

    #region Properties

    public int TeamId
    {
        get { return teamId_; }
    }

    public long PlayerId
    {
        get { return playerId_; }
    }

    public long HitCount
    {
        get { return hitCount_; }
    }

    public long MissCount
    {
        get { return missCount_; }
    }

    public long HeadShot
    {
        get { return headshotCount_; }
    }

    public long BodyShot
    {
        get { return bodyShotCount_; }
    }

    public long HorseHeadShot
    {
        get { return horseHeadshotCount_; }
    }

    public long HorseBodyShot
    {
        get { return horseBodyShotCount_; }
    }

    public long WeakPointShot
    {
        get { return weakPointShotCount_; }
    }

    /// <summary>
    /// Gives hits as a rounded percentage of all shots, and 0 before any shot is taken.
    /// Convert.ToInt32 rounds halves to even: 2 hits and 1 miss give 66.67, reported as 67, while 1
    /// hit and 7 misses give 12.5, reported as 12.
    /// </summary>
    public int AccuracyPercent
    {
        get
        {
            long total = (hitCount_ + missCount_);
            return total == 0 ? 0 : Convert.ToInt32(Convert.ToDouble(hitCount_) * 100 / total);
        }
    }

    public long TotalShot
    {
        get { return (hitCount_ + missCount_); }
    }

    #endregion

    #region Public methods

    public void AddHitCount(HitPoint hitPoint)
    {
        // HitPointHelper decides whether a shot is a miss; a miss adds only to missCount_.
        if (HitPointHelper.IsMissed(hitPoint))
        {
            missCount_++;
        }
        else
        {
            hitCount_++;
            // Hit points other than the listed ones still raise hitCount_ but no part counter, and
            // WeakPoint and PvpWeak share one counter.
            switch (hitPoint)
            {
                case HitPoint.Body:
                    bodyShotCount_++;
                    break;

                case HitPoint.Head:
                    headshotCount_++;
                    break;

                case HitPoint.HorseBody:
                    horseBodyShotCount_++;
                    break;

                case HitPoint.HorseHead:
                    horseHeadshotCount_++;
                    break;

                case HitPoint.WeakPoint:
                case HitPoint.PvpWeak:
                    weakPointShotCount_++;
                    break;
            }
        }
    }

    /// <summary>
    /// These counts are kept apart from weakPointShotCount_ and change only through AddHitType or
    /// their setters.
    /// </summary>
    public int WeakShotCount { get; set; }
    public int SkillCancelShotCount { get; set; }
    public int DestroyPartsCount { get; set; }

    public void AddHitType(HitType hitType)
    {
        // Hit types other than these three are ignored.
        switch (hitType)
        {
            case HitType.Weak:
                WeakShotCount++;
                break;
            case HitType.SkillCancel:
                SkillCancelShotCount++;
                break;
            case HitType.DestroyParts:
                DestroyPartsCount++;
                break;
        }
    }

    #endregion
}
