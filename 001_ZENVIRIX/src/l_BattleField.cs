/*
 * One table of battle-field tuning rows, all of them integer columns, is loaded from CSV into the
 * static List and guarded by a XOR checksum held in secureHashedValue. The checksum is a seed
 * derived from the type name, XORed with every column except Id of every row. LoadFromCSV builds
 * the checksum while SetFieldValues parses each row, and AddToForSecure and RemoveAt keep it in
 * step with List. verifySecure recomputes it from the current List through calcSecureHashed and
 * compares the result. Because XOR ignores order, row order doesn't matter, but changing any
 * single non-Id value through a setter makes verifySecure return false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZENVIRIX;

using Random = UnityEngine.Random;


[System.Serializable]
[Table ("l_BattleField")]
public class l_BattleField
{
  
    //	컬럼: 0
    [SerializeField]
    [PacketSerializeField]
    private int  id ;

    //	컬럼: moveDurationMSec
    [PacketSerializeField]
    [SerializeField]
    private int  moveDurationMSec ;

    //	컬럼: moveSpeed
    [PacketSerializeField]
    [SerializeField]
    private int  moveSpeed ;

    //	컬럼: moveSpeedChange
    [SerializeField]
    [PacketSerializeField]
    private int  moveSpeedChange ;

    //	컬럼: freezeDurationMSec
    [SerializeField]
    [PacketSerializeField]
    private int  freezeDurationMSec ;

    //	컬럼: minAngle
    [SerializeField]
    [PacketSerializeField]
    private int  minAngle ;

    //	컬럼: maxAngle
    [PacketSerializeField]
    [SerializeField]
    private int  maxAngle ;

    //	컬럼: accelerationDurationMSec
    [SerializeField]
    [PacketSerializeField]
    private int  accelerationDurationMSec ;

    //	컬럼: awayMoveSpeed
    [PacketSerializeField]
    [SerializeField]
    private int  awayMoveSpeed ;

    //	컬럼: closeDistanceFrom
    [PacketSerializeField]
    [SerializeField]
    private int  closeDistanceFrom ;

    //	컬럼: closeDistanceTo
    [SerializeField]
    [PacketSerializeField]
    private int  closeDistanceTo ;

    //	컬럼: middleDistanceFrom
    [SerializeField]
    [PacketSerializeField]
    private int  middleDistanceFrom ;

    //	컬럼: middleDistanceTo
    [PacketSerializeField]
    [SerializeField]
    private int  middleDistanceTo ;

    //	컬럼: farDistanceFrom
    [PacketSerializeField]
    [SerializeField]
    private int  farDistanceFrom ;

    //	컬럼: farDistanceTo
    [SerializeField]
    [PacketSerializeField]
    private int  farDistanceTo ;

    //	컬럼: closePercent
    [SerializeField]
    [PacketSerializeField]
    private int  closePercent ;

    //	컬럼: middlePercent
    [SerializeField]
    [PacketSerializeField]
    private int  middlePercent ;

    //	컬럼: farPercent
    [PacketSerializeField]
    [SerializeField]
    private int  farPercent ;

    //	컬럼: positionChangeIntervalSec
    [SerializeField]
    [PacketSerializeField]
    private int  positionChangeIntervalSec ;

    //	컬럼: FOV
    [SerializeField]
    [PacketSerializeField]
    private int  fOV ;

    //	컬럼: arrowFlyBaseSpeed
    [PacketSerializeField]
    [SerializeField]
    private int  arrowFlyBaseSpeed ;

    //	컬럼: arrowFlyAddSpeed
    [PacketSerializeField]
    [SerializeField]
    private int  arrowFlyAddSpeed ;

    /// <summary>
    /// Invariant kept by LoadFromCSV, AddToForSecure and RemoveAt: the type-name seed XORed with
    /// every non-Id column of every row currently in List.
    /// </summary>
    private static uint secureHashedValue;
    


    
	public l_BattleField()
		{
		} 
    
	[Key]
	[Column(Order=0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id
	{
		get { return id; }
		set{  
			id = value;
			}
	}

			
	public int MoveDurationMSec
	{
		get { return moveDurationMSec; }
		set{  
			moveDurationMSec = value;
			}
	}

			
	public int MoveSpeed
	{
		get { return moveSpeed; }
		set{  
			moveSpeed = value;
			}
	}

			
	public int MoveSpeedChange
	{
		get { return moveSpeedChange; }
		set{  
			moveSpeedChange = value;
			}
	}

			
	public int FreezeDurationMSec
	{
		get { return freezeDurationMSec; }
		set{  
			freezeDurationMSec = value;
			}
	}

			
	public int MinAngle
	{
		get { return minAngle; }
		set{  
			minAngle = value;
			}
	}

			
	public int MaxAngle
	{
		get { return maxAngle; }
		set{  
			maxAngle = value;
			}
	}

			
	public int AccelerationDurationMSec
	{
		get { return accelerationDurationMSec; }
		set{  
			accelerationDurationMSec = value;
			}
	}

			
	public int AwayMoveSpeed
	{
		get { return awayMoveSpeed; }
		set{  
			awayMoveSpeed = value;
			}
	}

			
	public int CloseDistanceFrom
	{
		get { return closeDistanceFrom; }
		set{  
			closeDistanceFrom = value;
			}
	}

			
	public int CloseDistanceTo
	{
		get { return closeDistanceTo; }
		set{  
			closeDistanceTo = value;
			}
	}

			
	public int MiddleDistanceFrom
	{
		get { return middleDistanceFrom; }
		set{  
			middleDistanceFrom = value;
			}
	}

			
	public int MiddleDistanceTo
	{
		get { return middleDistanceTo; }
		set{  
			middleDistanceTo = value;
			}
	}

			
	public int FarDistanceFrom
	{
		get { return farDistanceFrom; }
		set{  
			farDistanceFrom = value;
			}
	}

			
	public int FarDistanceTo
	{
		get { return farDistanceTo; }
		set{  
			farDistanceTo = value;
			}
	}

			
	public int ClosePercent
	{
		get { return closePercent; }
		set{  
			closePercent = value;
			}
	}

			
	public int MiddlePercent
	{
		get { return middlePercent; }
		set{  
			middlePercent = value;
			}
	}

			
	public int FarPercent
	{
		get { return farPercent; }
		set{  
			farPercent = value;
			}
	}

			
	public int PositionChangeIntervalSec
	{
		get { return positionChangeIntervalSec; }
		set{  
			positionChangeIntervalSec = value;
			}
	}

			
	public int FOV
	{
		get { return fOV; }
		set{  
			fOV = value;
			}
	}

			
	public int ArrowFlyBaseSpeed
	{
		get { return arrowFlyBaseSpeed; }
		set{  
			arrowFlyBaseSpeed = value;
			}
	}

			
	public int ArrowFlyAddSpeed
	{
		get { return arrowFlyAddSpeed; }
		set{  
			arrowFlyAddSpeed = value;
			}
	}

			
	

	
	
	/// <summary>
	/// Recomputes the checksum from scratch and compares it with the stored one. Example: one row
	/// with MoveSpeed 5 and every other column 0 stores seed^5, and the recomputation also gives
	/// seed^5, so the result is true. Setting MoveSpeed to 6 then yields seed^6 against seed^5, so
	/// the result is false. Changing Id leaves it true, because Id never enters the checksum.
	/// </summary>
	public static bool verifySecure () {

		uint fnv = (uint) (unchecked((int)0xEDB88320 ^ typeof(l_BattleField).Name.GetHashCode()));
		return secureHashedValue == calcSecureHashed( fnv );
	}

	/// <summary>
	/// Folds the new row into the stored checksum before adding it, which keeps the invariant
	/// without a full rebuild. List must already be loaded, or List.Add throws
	/// NullReferenceException.
	/// </summary>
	public static void AddToForSecure(l_BattleField a_item) {


		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );

		List.Add (a_item);
	}

	/// <summary>
	/// The guard only covers idx &gt;= Count; a negative idx reaches List.RemoveAt, which throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static void RemoveAt(int idx) {

		if(List.Count <= idx )
			return;

		List.RemoveAt (idx);

		// rebuild secure hashcode
		secureHashedValue = (uint) ( unchecked((int)0xEDB88320 ^ typeof(l_BattleField).Name.GetHashCode() ));
		// Rebuilds the checksum over the remaining rows rather than XORing out the removed one, so
		// the result matches exactly what verifySecure will compute.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}


	
	/// <summary>
	/// Stays null until LoadFromCSV assigns it; every other static member that touches rows depends
	/// on it.
	/// </summary>
	public static List<l_BattleField> List{ get ; set ; }

	/// <summary>
	/// Parses the CSV the same way as the message tables, with a header-to-position map and one row
	/// per line up to the first empty line. The checksum is built as a side effect of
	/// SetFieldValues.
	/// </summary>
	public static void LoadFromCSV(string csv) {
		List<l_BattleField> newList = new List<l_BattleField>();

		using (var reader = new StringReader (csv)) {
			string line = reader.ReadLine ();

			var posDic = new Dictionary<string, int> ();
			int i = 0;
 				line.Split (',').ToList ().ForEach (s => {
				posDic[s] = i++;
			});
			// The seed has to be in place before the row loop, because SetFieldValues XORs each
			// parsed column straight into this static field.
			secureHashedValue = (uint) ( unchecked((int)0xEDB88320 ^ typeof(l_BattleField).Name.GetHashCode() ));
			while(true) {
				string readData = reader.ReadLine();
				if(string.IsNullOrEmpty(readData))
					break;
				
				var instance = new l_BattleField();
				SetFieldValues (instance, posDic, readData.Split (','));
				newList.Add (instance);
			}
		}

		List = newList;
	}

	/// <summary>
	/// Folds each row of List into a_hashValue in turn. With an empty List it returns its argument,
	/// so the expected value is then just the seed.
	/// </summary>
	private static uint calcSecureHashed(uint a_hashValue) {

		List.ForEach( (l_BattleField row) => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}

	/// <summary>
	/// Each XOR here mirrors one line in calcSecureHashedRow. A column added in only one of the two
	/// places makes verifySecure return false right after a load. Id is parsed but has no XOR line,
	/// matching calcSecureHashedRow.
	/// </summary>
	private static void SetFieldValues(l_BattleField row, Dictionary<string, int> posDic, string[] values) {

		row.Id = Convert.ToInt32 (values [posDic["Id"]]);

		row.MoveDurationMSec = Convert.ToInt32 (values [posDic["MoveDurationMSec"]]);
		// A negative value such as -1 becomes 0xFFFFFFFF under the default unchecked conversion,
		// so negative settings still take part in the checksum.
		secureHashedValue ^= (uint)row.MoveDurationMSec;

		row.MoveSpeed = Convert.ToInt32 (values [posDic["MoveSpeed"]]);
		secureHashedValue ^= (uint)row.MoveSpeed;

		row.MoveSpeedChange = Convert.ToInt32 (values [posDic["MoveSpeedChange"]]);
		secureHashedValue ^= (uint)row.MoveSpeedChange;

		row.FreezeDurationMSec = Convert.ToInt32 (values [posDic["FreezeDurationMSec"]]);
		secureHashedValue ^= (uint)row.FreezeDurationMSec;

		row.MinAngle = Convert.ToInt32 (values [posDic["MinAngle"]]);
		secureHashedValue ^= (uint)row.MinAngle;

		row.MaxAngle = Convert.ToInt32 (values [posDic["MaxAngle"]]);
		secureHashedValue ^= (uint)row.MaxAngle;

		row.AccelerationDurationMSec = Convert.ToInt32 (values [posDic["AccelerationDurationMSec"]]);
		secureHashedValue ^= (uint)row.AccelerationDurationMSec;

		row.AwayMoveSpeed = Convert.ToInt32 (values [posDic["AwayMoveSpeed"]]);
		secureHashedValue ^= (uint)row.AwayMoveSpeed;

		row.CloseDistanceFrom = Convert.ToInt32 (values [posDic["CloseDistanceFrom"]]);
		secureHashedValue ^= (uint)row.CloseDistanceFrom;

		row.CloseDistanceTo = Convert.ToInt32 (values [posDic["CloseDistanceTo"]]);
		secureHashedValue ^= (uint)row.CloseDistanceTo;

		row.MiddleDistanceFrom = Convert.ToInt32 (values [posDic["MiddleDistanceFrom"]]);
		secureHashedValue ^= (uint)row.MiddleDistanceFrom;

		row.MiddleDistanceTo = Convert.ToInt32 (values [posDic["MiddleDistanceTo"]]);
		secureHashedValue ^= (uint)row.MiddleDistanceTo;

		row.FarDistanceFrom = Convert.ToInt32 (values [posDic["FarDistanceFrom"]]);
		secureHashedValue ^= (uint)row.FarDistanceFrom;

		row.FarDistanceTo = Convert.ToInt32 (values [posDic["FarDistanceTo"]]);
		secureHashedValue ^= (uint)row.FarDistanceTo;

		row.ClosePercent = Convert.ToInt32 (values [posDic["ClosePercent"]]);
		secureHashedValue ^= (uint)row.ClosePercent;

		row.MiddlePercent = Convert.ToInt32 (values [posDic["MiddlePercent"]]);
		secureHashedValue ^= (uint)row.MiddlePercent;

		row.FarPercent = Convert.ToInt32 (values [posDic["FarPercent"]]);
		secureHashedValue ^= (uint)row.FarPercent;

		row.PositionChangeIntervalSec = Convert.ToInt32 (values [posDic["PositionChangeIntervalSec"]]);
		secureHashedValue ^= (uint)row.PositionChangeIntervalSec;

		row.FOV = Convert.ToInt32 (values [posDic["FOV"]]);
		secureHashedValue ^= (uint)row.FOV;

		row.ArrowFlyBaseSpeed = Convert.ToInt32 (values [posDic["ArrowFlyBaseSpeed"]]);
		secureHashedValue ^= (uint)row.ArrowFlyBaseSpeed;

		row.ArrowFlyAddSpeed = Convert.ToInt32 (values [posDic["ArrowFlyAddSpeed"]]);
		secureHashedValue ^= (uint)row.ArrowFlyAddSpeed;

	}

	/// <summary>
	/// XORs the same twenty columns that SetFieldValues does. The order of the steps doesn't affect
	/// the result, but the set of columns must match exactly. XORing the same row in twice cancels
	/// it out, which is why AddToForSecure and a full recomputation still agree when rows repeat.
	/// </summary>
	private static uint calcSecureHashedRow(l_BattleField row, uint a_hashValue) {
				
		a_hashValue ^= (uint)row.MoveDurationMSec;
		
		a_hashValue ^= (uint)row.MoveSpeed;
		
		a_hashValue ^= (uint)row.MoveSpeedChange;
		
		a_hashValue ^= (uint)row.FreezeDurationMSec;
		
		a_hashValue ^= (uint)row.MinAngle;
		
		a_hashValue ^= (uint)row.MaxAngle;
		
		a_hashValue ^= (uint)row.AccelerationDurationMSec;
		
		a_hashValue ^= (uint)row.AwayMoveSpeed;
		
		a_hashValue ^= (uint)row.CloseDistanceFrom;
		
		a_hashValue ^= (uint)row.CloseDistanceTo;
		
		a_hashValue ^= (uint)row.MiddleDistanceFrom;
		
		a_hashValue ^= (uint)row.MiddleDistanceTo;
		
		a_hashValue ^= (uint)row.FarDistanceFrom;
		
		a_hashValue ^= (uint)row.FarDistanceTo;
		
		a_hashValue ^= (uint)row.ClosePercent;
		
		a_hashValue ^= (uint)row.MiddlePercent;
		
		a_hashValue ^= (uint)row.FarPercent;
		
		a_hashValue ^= (uint)row.PositionChangeIntervalSec;
		
		a_hashValue ^= (uint)row.FOV;
		
		a_hashValue ^= (uint)row.ArrowFlyBaseSpeed;
		
		a_hashValue ^= (uint)row.ArrowFlyAddSpeed;
		
		return a_hashValue;
	}

 }//end of class
