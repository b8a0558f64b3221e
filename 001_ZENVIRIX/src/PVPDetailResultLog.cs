/*
 * Builds the rows of the PVP battle detail result list from a list of simple battle log entries.
 * Init must run AddInfo before SetDetailResultScroll, because AddInfo creates one empty row per
 * category that every later step finds by category. MakeInfoList routes each log entry by skill
 * id, either to the shot path or to the skill path. Along the way it accumulates count, total
 * count and summed value for the selected player and the opponent. Afterwards, hit-location rows
 * receive the overall hit count as their total and rows with no data are removed. The remaining
 * rows feed the scroll panel, which calls PVPDetailResultListItem.SetData per row with three
 * shared scale maxima.
 */
using UnityEngine;
using System.Collections.Generic;


public class PVPDetailResultLog : MonoBehaviour
{
    /// <summary>
    /// Several checks rely on the declared order: hit locations lie between Total and FireArrow,
    /// and damage categories run up to ArrowRain. Reordering therefore changes which rows get which
    /// treatment. Max is only the loop bound and never becomes a row.
    /// </summary>
    public enum BattleDetailCategory
    {
        Total = 0, HeadShot, Weak, BodyShot, VehicleHeadShot, VehicleBodyShot,
        FireArrow, IceArrow, PoisonArrow, LightningArrow, ArrowRain,
        Dumpling, Rice, Whip, Decoy, NoGroggy, Max,
    }

    public UIDraggablePanel2 BattleResultScroll;
    /// <summary>
    /// Rows in category order. The aggregation methods share it with the scroll callback, which
    /// indexes it after pruning.
    /// </summary>
    private List<UserDetailResultInfo> InfoList = new List<UserDetailResultInfo>();

	void Awake()
    {
	
	}

    void Start()
    {
       
    }

	void Update()
    {
	    
	}

    public void Init(List<BattleLogInfoSimple> logInfo)
    {
        AddInfo();
        SetDetailResultScroll(logInfo);
    }

    /// <summary>
    /// Rebuilds one row per category from Total up to but excluding Max, which gives 16 rows. Each
    /// row gets fresh zeroed counters for both sides, so a repeated Init starts from zero.
    /// </summary>
    private void AddInfo()
    {
        InfoList.Clear();


        UserDetailResultInfo userinfo = null;
        for (int i = 0, count = (int)BattleDetailCategory.Max; i < count; i++)
        {
            BattleDetailCategory category = (BattleDetailCategory)i;
            userinfo = new UserDetailResultInfo();
            userinfo.Category = category;
            userinfo.MyInfo = new DetailResultlInfo();
            userinfo.EnemyInfo = new DetailResultlInfo();
            InfoList.Add(userinfo);
        }
    }

    private void SetDetailResultScroll(List<BattleLogInfoSimple> logs)
    {
        // Existing list items are cleared before the rows are rebuilt.
        BattleResultScroll.RemoveAll();
        MakeInfoList(logs);

        // The maxima are read from the pruned list. A removed Dumpling or Rice row is not found
        // and gives 0, and the Total row is never removed.
        int maxDmg = GetMaxNValue(BattleDetailCategory.Total);
        int maxHealth = GetMaxNValue(BattleDetailCategory.Dumpling);
        int maxShield = GetMaxNValue(BattleDetailCategory.Rice);

        int initialCount = InfoList.Count;
        // The callback receives list positions, so it reads InfoList after pruning. A negative
        // index is ignored.
        BattleResultScroll.Init(initialCount, (item, index) =>
        {
            if (index >= 0)
            {
                PVPDetailResultListItem itemSc = item.Target.GetComponent<PVPDetailResultListItem>();
                itemSc.SetData(InfoList[index], maxDmg, maxHealth, maxShield);
            }
        });
        BattleResultScroll.ResetPosition();
    }

    private void MakeInfoList(List<BattleLogInfoSimple> logs)
    {
        // The Total row is fetched once so that its hit counts can be copied into the hit-location
        // rows afterwards.
        UserDetailResultInfo info = InfoList.Find(x => x.Category == BattleDetailCategory.Total);
        for (int i = 0; i < logs.Count; i++)
        {
            // Skill ids with no skill category are treated as shots; every other entry is counted
            // as a skill use.
            var skillCategory = GetBattleDetailCategoryForSkill(logs[i].SkillId);
            if (skillCategory == BattleDetailCategory.Total)
                AddValueForShot(logs[i]);
            else
                AddValueForSkill(logs[i].SourceId, skillCategory, logs[i].HealthDamage, logs[i].ShieldDamage);
           
        }

        // Hit-location rows (HeadShot through VehicleBodyShot) take the side's total hit count as
        // TotalCount, so their bars show each location's share of hits. For example, 4 headshots
        // out of 10 hits gives 0.4.
        for (int i = 0; i < InfoList.Count; i++)
        {
            if(InfoList[i].Category > BattleDetailCategory.Total && InfoList[i].Category < BattleDetailCategory.FireArrow)
            {
                InfoList[i].MyInfo.TotalCount = info.MyInfo.Count;
                InfoList[i].EnemyInfo.TotalCount = info.EnemyInfo.Count;
            }   
        }

        // Removes rows with nothing to show: hit-location rows when both sides have a hit Count of
        // zero, and arrow and skill rows when both sides have a TotalCount of zero. The index
        // steps back after RemoveAt so that the row shifted into place is not skipped.
        for(int i = 0; i < InfoList.Count; i ++)
        {
            if(InfoList[i].Category > BattleDetailCategory.Total && InfoList[i].Category < BattleDetailCategory.FireArrow)
            {
                if(InfoList[i].MyInfo.Count == 0 && InfoList[i].EnemyInfo.Count == 0)
                {
                    InfoList.RemoveAt(i);
                    i--;
                    continue;
                }
            }
            else if(InfoList[i].Category >= BattleDetailCategory.FireArrow)
            {
                if(InfoList[i].MyInfo.TotalCount == 0 && InfoList[i].EnemyInfo.TotalCount == 0)
                {
                    InfoList.RemoveAt(i);
                    i--;
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// Returns the larger NValue of the two sides for a category, or 0 if the row was removed.
    /// </summary>
    private int GetMaxNValue(BattleDetailCategory category)
    {
        int maxValue = 0;
        UserDetailResultInfo info = InfoList.Find(x => x.Category == category);
        if(info != null)
        {
            maxValue = System.Math.Max(info.MyInfo.NValue, info.EnemyInfo.NValue);
        }
        return maxValue;
    }

    /// <summary>
    /// Records one skill use, credited to the selected player when the source id matches that
    /// player and to the opponent otherwise.
    /// </summary>
    private void AddValueForSkill(long sourceId , BattleDetailCategory category , int healthDamage , int shieldDamage)
    {
        UserDetailResultInfo totalInfo = InfoList.Find(x => x.Category == BattleDetailCategory.Total);
        // A skill row's TotalCount is overwritten with this configured value on each use rather
        // than counted, so the list item shows uses against a fixed maximum.
        int skillGraphSumValue = l_SystemVariable.GetData<int>("BattleResultSkillMaxGraph");
        DetailResultlInfo userValue;
        var info = InfoList.Find(x => x.Category == category);
        if (sourceId == Cache.Me.SelectedPlayer.PlayerId)
        {
            userValue = info.MyInfo; 
        }
        else
        {
            userValue = info.EnemyInfo;
        }
        userValue.Count++;
        userValue.TotalCount = skillGraphSumValue;
        if (category != BattleDetailCategory.ArrowRain)
        {
            // Outside ArrowRain, NValue sums the magnitude of a negative health change, falling
            // back to a negative shield change, and non-negative values add nothing. For example,
            // health -30 adds 30, and health 0 with shield -15 adds 15.
            if (healthDamage < 0)
                userValue.NValue += -healthDamage;
            else if (shieldDamage < 0)
                userValue.NValue += -shieldDamage;
        }
        else
        {
            // ArrowRain damage is added as-is to both the ArrowRain row and the side's Total
            // NValue. It therefore counts toward maxDmg without changing the Total hit or shot
            // counts.
            if (sourceId == Cache.Me.SelectedPlayer.PlayerId)
            {
                totalInfo.MyInfo.NValue += healthDamage + shieldDamage;
            }
            else
            {
                totalInfo.EnemyInfo.NValue += healthDamage + shieldDamage;
            }
            userValue.NValue += healthDamage + shieldDamage;
        }
    }

    /// <summary>
    /// Records one shot. TotalCount on the Total row counts shots fired per side, whether or not
    /// they hit.
    /// </summary>
    private void AddValueForShot(BattleLogInfoSimple log)
    {
        var totalInfo = InfoList.Find(x => x.Category == BattleDetailCategory.Total);
        if (log.SourceId == Cache.Me.SelectedPlayer.PlayerId)
            totalInfo.MyInfo.TotalCount++;
        else
            totalInfo.EnemyInfo.TotalCount++;

        DetailResultlInfo arrowInfo = null;

        // Special arrows are recognized by skill id, and their TotalCount counts the shots fired
        // with that arrow.
        var arrowCategory = GetBattleDetailCategoryForArrow(log.SkillId);
        if (arrowCategory != BattleDetailCategory.Total)
        {
            var info = InfoList.Find(x => x.Category == arrowCategory);
            if (log.SourceId == Cache.Me.SelectedPlayer.PlayerId)
                arrowInfo = info.MyInfo;
            else
                arrowInfo = info.EnemyInfo;

            arrowInfo.TotalCount++;
        }

        // A hit point that maps to no category counts as a miss and only raises the shot totals
        // above.
        var hitCategory = GetBattleDetailCategoryForShot(log.HitPoint);
        if (hitCategory != BattleDetailCategory.Total)
        {
            // A hit with a special arrow also adds to that arrow's hit count and damage.
            if (arrowInfo != null)
            {
                arrowInfo.Count++;
                arrowInfo.NValue += log.HealthDamage + log.ShieldDamage;
            }

            DetailResultlInfo info = null;
            var infolist = InfoList.Find(x => x.Category == hitCategory);
            if (log.SourceId == Cache.Me.SelectedPlayer.PlayerId)
            {
                info = infolist.MyInfo;
                totalInfo.MyInfo.Count++;
                totalInfo.MyInfo.NValue += log.HealthDamage + log.ShieldDamage;
            }
            else
            {
                info = infolist.EnemyInfo;
                totalInfo.EnemyInfo.Count++;
                totalInfo.EnemyInfo.NValue += log.HealthDamage + log.ShieldDamage;
            }

            // The hit-location row gets the same count and damage that the Total row just
            // received.
            info.Count++;
            info.NValue += log.HealthDamage + log.ShieldDamage;
        }
    }

    /// <summary>
    /// Hit points not listed map to Total, which here means no hit category.
    /// </summary>
    private BattleDetailCategory GetBattleDetailCategoryForShot(HitPoint hitPoint)
    {
        var category = BattleDetailCategory.Total;
        if (hitPoint == HitPoint.Head)
            category = BattleDetailCategory.HeadShot;
        else if (hitPoint == HitPoint.PvpWeak)
            category = BattleDetailCategory.Weak;
        else if (hitPoint == HitPoint.Body)
            category = BattleDetailCategory.BodyShot;
        else if (hitPoint == HitPoint.HorseHead)
            category = BattleDetailCategory.VehicleHeadShot;
        else if (hitPoint == HitPoint.HorseBody)
            category = BattleDetailCategory.VehicleBodyShot;

        return category;
    }

    /// <summary>
    /// Total here means an ordinary shot without a special arrow.
    /// </summary>
    private BattleDetailCategory GetBattleDetailCategoryForArrow(long skillId)
    {
        var category = BattleDetailCategory.Total;
        if (skillId == 20003)
            category = BattleDetailCategory.FireArrow;
        else if (skillId == 20004)
            category = BattleDetailCategory.LightningArrow;
        else if (skillId == 20005)
            category = BattleDetailCategory.IceArrow;
        else if (skillId == 20006)
            category = BattleDetailCategory.PoisonArrow;

        return category;
    }

    /// <summary>
    /// Total here means the entry is not a skill, and MakeInfoList then handles it as a shot.
    /// </summary>
    private BattleDetailCategory GetBattleDetailCategoryForSkill(long skillId)
    {
        var category = BattleDetailCategory.Total;
        if (skillId == 20007)
            category = BattleDetailCategory.Dumpling;
        else if (skillId == 20008)
            category = BattleDetailCategory.Rice;
        else if (skillId == 20009)
            category = BattleDetailCategory.Whip;
        else if (skillId == 20010)
            category = BattleDetailCategory.Decoy;
        else if (skillId == 20011)
            category = BattleDetailCategory.NoGroggy;
        else if (skillId == 20012)
            category = BattleDetailCategory.ArrowRain;

        return category;
    }

    /// <summary>
    /// One list row, holding the category plus separate accumulators for the selected player and
    /// the opponent.
    /// </summary>
    public class UserDetailResultInfo
    {
        public BattleDetailCategory Category;
        public DetailResultlInfo MyInfo;
        public DetailResultlInfo EnemyInfo;
    }

    /// <summary>
    /// The fields mean different things per category. For Total, TotalCount is shots fired, Count
    /// is hits and NValue is damage. For skill rows, TotalCount is the configured graph maximum.
    /// </summary>
    public class DetailResultlInfo
    {
        /// <summary>
        /// 총 발수
        /// </summary>
        public int TotalCount;

        /// <summary>
        /// 발수 또는 힛수
        /// </summary>
        public int Count;

        /// <summary>
        /// 총 데미지 합 또는 버프합
        /// </summary>
        public int NValue;
    }


}
