/*
 * Keeps one player's free gacha charge count for one product and refreshes it from elapsed time.
 * CreatePlayerFreeGacha starts a row with one charge and the clock at now. GetFreeGachaCount turns
 * the time since FreeGachaDt into whole charges, caps them at the product's RewardCount in
 * l_ProductFreeGacha.List, and moves the clock and countdown forward. It changes the object it is
 * given and returns that same instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable][Table("vt_PlayerFreeGacha")]
public class vt_PlayerFreeGacha{
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private long playerId;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int productId;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int rewardCount;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private System.DateTime freeGachaDt;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int startTimeForChargeFreeGacha;

	/// <summary>
	/// PlayerId and ProductId form the composite key, in that order, and the caller sets both.
	/// </summary>
	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order=0)]
	public long PlayerId {
		get{ return playerId; }
		set{ playerId = value; }
	}
	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order=1)]
	public int ProductId {
		get{ return productId; }
		set{ productId = value; }
	}
	public int RewardCount {
		get{ return rewardCount; }
		set{ rewardCount = value; }
	}
	public DateTime FreeGachaDt {
		get{ return freeGachaDt; }
		set{ freeGachaDt = value; }
	}
	public int StartTimeForChargeFreeGacha {
		get{ return startTimeForChargeFreeGacha; }
		set{ startTimeForChargeFreeGacha = value; }
	}
     
    /// <summary>
    /// StartTimeForChargeFreeGacha stays 0 here and is first filled by GetFreeGachaCount.
    /// </summary>
    public static vt_PlayerFreeGacha CreatePlayerFreeGacha(long playerId, int productId)
    {
        var freeGacha = l_ProductFreeGacha.List.Find(e => e.ProductId == productId);
        return new vt_PlayerFreeGacha()
        {
            PlayerId = playerId,
            ProductId = productId,
            RewardCount = 1,
            FreeGachaDt = DateTime.Now,
        };
    }

    public static vt_PlayerFreeGacha GetFreeGachaCount(vt_PlayerFreeGacha playerFreeGacha)
    {
        var freeGacha = l_ProductFreeGacha.List.Find(e => e.ProductId == playerFreeGacha.ProductId);
        // An unset time means no clock has run yet, so the clock starts now with a full period,
        // Delay times 60 seconds, until the next charge.
        if (playerFreeGacha.FreeGachaDt == default(DateTime))
        {
            playerFreeGacha.FreeGachaDt = DateTime.Now;
            playerFreeGacha.StartTimeForChargeFreeGacha = freeGacha.Delay * 60;
        }
        else
        {
            DateTime nowDate = DateTime.Now;
            TimeSpan dateDiff = nowDate - playerFreeGacha.FreeGachaDt;

            double totalSeconds = dateDiff.TotalSeconds;
            // Only whole periods count. With Delay 10 the period is 600 s, so 1500 s elapsed gives
            // 2 new charges.
            int rewardCount = (int)(totalSeconds / (freeGacha.Delay * 60));

            playerFreeGacha.RewardCount += rewardCount;

            // At the cap the anchor below still moves forward, so time spent full earns no stored
            // charges.
            if (playerFreeGacha.RewardCount >= freeGacha.RewardCount)
            {
                playerFreeGacha.RewardCount = freeGacha.RewardCount;
            }

            // The anchor moves back by the unfinished remainder so that part is kept. In the
            // example, 1500 % 600 = 300, so FreeGachaDt becomes now minus 300 s and the countdown
            // is 600 - 300 = 300 s.
            playerFreeGacha.FreeGachaDt = nowDate - TimeSpan.FromSeconds(totalSeconds % (freeGacha.Delay * 60));
            playerFreeGacha.StartTimeForChargeFreeGacha = freeGacha.Delay * 60 - (int)(totalSeconds % (freeGacha.Delay * 60));
        }

        return playerFreeGacha;
    }    
}
