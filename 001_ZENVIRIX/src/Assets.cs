/*
 * Holds four guild data tables, each parsed from CSV text into a static List of rows and paired
 * with a static XOR checksum over the rows' integer columns. LoadFromCSV reads a header that maps
 * column names to positions and builds one row per later line through SetFieldValues. That method
 * also folds each hashed column into secureHashedValue; only after all lines are read does the new
 * list replace List. verifySecure rebuilds the checksum from List through calcSecureHashed and
 * calcSecureHashedRow and compares the result with the stored value. Every static member except
 * LoadFromCSV dereferences List, so List must be loaded or assigned first.
 */
using UnityEngine;
using System.Linq;

/// <summary>
/// One row of the guild mission table. The eight integer columns after Id feed the checksum, while
/// Id and GuildMissionCode do not.
/// </summary>
[System.Serializable]
[Table("l_GuildMission")]
public class l_GuildMission {
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					id;                    
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					guildMissionType;      
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					guildMissionLevel;     
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	string				guildMissionCode;      
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					guildMissionData;      
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					guildMissionRewardEXP; 
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					guildMissionRewardActi;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					guildMissionRewardItemID;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					guildMissionRewardItemStack;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					guildMissionRate;      

	/// <summary>
	/// Holds the seed from verifySecure XORed with every hashed column of every row. It is shared
	/// by all rows and rewritten by LoadFromCSV, AddToForSecure and RemoveAt.
	/// </summary>
	static uint			secureHashedValue;
	
	/// <summary>
	/// Id carries the key attributes; DatabaseGeneratedOption.None means its value comes from the
	/// data rather than being generated.
	/// </summary>
	[DatabaseGeneratedAttribute( DatabaseGeneratedOption.None )]
	[Key]
	[Column(Order=0)]
	public int		 		Id								{ get { return id; } set { id = value; }}			
	public int		 		GuildMissionType				{ get { return guildMissionType; } set { guildMissionType = value; }}			
	public int		 		GuildMissionLevel				{ get { return guildMissionLevel; } set { guildMissionLevel = value; }}			
	public string	 		GuildMissionCode				{ get { return guildMissionCode; } set { guildMissionCode = value; }}			
	public int		 		GuildMissionData				{ get { return guildMissionData; } set { guildMissionData = value; }}			
	public int		 		GuildMissionRewardEXP			{ get { return guildMissionRewardEXP; } set { guildMissionRewardEXP = value; }}			
	public int		 		GuildMissionRewardActi			{ get { return guildMissionRewardActi; } set { guildMissionRewardActi = value; }}			
	public int		 		GuildMissionRewardItemID		{ get { return guildMissionRewardItemID; } set { guildMissionRewardItemID = value; }}			
	public int		 		GuildMissionRewardItemStack		{ get { return guildMissionRewardItemStack; } set { guildMissionRewardItemStack = value; }}			
	public int		 		GuildMissionRate				{ get { return guildMissionRate; } set { guildMissionRate = value; }}			

	/// <summary>
	/// Recomputes the checksum from the current List and compares it with the stored value. The
	/// seed is the fixed constant XORed with the hash of the type name. Because uint ^ int is
	/// evaluated as long, the cast back to uint keeps only the low 32 bits, which equal the plain
	/// 32-bit XOR.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)( 0xedb88320u ^ typeof(l_GuildMission).Name.GetHashCode() );
		return secureHashedValue == calcSecureHashed( hashValue ); 
	}
	/// <summary>
	/// Folds the new row into the running checksum before appending it, so verifySecure stays true.
	/// XOR does not depend on order, so appending needs no full recomputation. List must already
	/// exist.
	/// </summary>
	public static void AddToForSecure(l_GuildMission a_item)
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add( a_item );
	}
	/// <summary>
	/// An index at or past Count is ignored. A negative index reaches List.RemoveAt, which throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if ( List.Count <= idx )
			return;

		List.RemoveAt( idx );
		// The checksum is rebuilt from the seed over the remaining rows instead of XORing the
		// removed row back out. Both ways give the same value, because x ^ x is 0.
		secureHashedValue = (uint)( 0xedb88320u ^ typeof(l_GuildMission).Name.GetHashCode() );
		secureHashedValue = calcSecureHashed( secureHashedValue ); 

	}

	/// <summary>
	/// List is null until LoadFromCSV or an outside assignment. Assigning it directly leaves
	/// secureHashedValue untouched, so verifySecure then compares against the old checksum.
	/// </summary>
	public static System.Collections.Generic.List<l_GuildMission> List { set; get; }

	
	/// <summary>
	/// CSV 문자열을 파싱하여 List 에 행 목록으로 저장한다
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		// Rows go into a local list that replaces List only after every line parses. An exception
		// therefore leaves the old rows in place, although secureHashedValue will already have
		// been reset and partly refolded.
		var list = new System.Collections.Generic.List< l_GuildMission >();

		using (var reader = new System.IO.StringReader(csv)) {


			//먼저 헤더(항목명)을 읽어서 리스트 포멧을 만든다.
			var header = reader.ReadLine();			
			// Maps each header name to its column index, so columns may come in any order; a
			// repeated name keeps its last index. An empty csv makes header null, and Split then
			// throws NullReferenceException.
			var posDic = new System.Collections.Generic.Dictionary< string, int >();
			int p=0;
			header.Split(',').ToList().ForEach( (string s) => { posDic[s] = p++; } );

			// Reset to the seed before any row is parsed, because SetFieldValues XORs each hashed
			// column straight into this field.
			secureHashedValue = (uint)( 0xedb88320u ^ typeof(l_GuildMission).Name.GetHashCode() );

			while(true)
			{
				var line = reader.ReadLine();
				// Parsing stops at the first empty line or at end of input, so any rows after a
				// blank line are not loaded.
				if ( string.IsNullOrEmpty(line) )
					break;

				var row = new l_GuildMission();
				// Values are split on every comma, so a comma inside a value must be written as
				// {comma} in the CSV. SetFieldValues turns it back into a comma for string
				// columns.
				SetFieldValues( row, posDic, line.Split(',') );			

				list.Add( row );
			}
		}

		List = list;
	}

	/// <summary>
	/// Runs calcSecureHashedRow over each row in List order, starting from the given seed. An empty
	/// List returns the seed unchanged.
	/// </summary>
	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach( (l_GuildMission row) => {
			a_hashValue = calcSecureHashedRow( row, a_hashValue );
		});

	
		return a_hashValue;
	}      

	/// <summary>
	/// Looks up each column by its header name. A missing column throws KeyNotFoundException, a
	/// line with too few cells throws IndexOutOfRangeException, and a non-numeric or empty integer
	/// cell throws FormatException. Each hashed column is XORed into secureHashedValue using the
	/// same set that calcSecureHashedRow uses, which lets verifySecure match right after loading.
	/// </summary>
	static void SetFieldValues(l_GuildMission row, System.Collections.Generic.Dictionary<string,int> posDic, string[] values)
	{
		row.Id     = System.Convert.ToInt32(values[posDic["Id"]]);
		row.GuildMissionType               = System.Convert.ToInt32( values[ posDic[ "GuildMissionType" ] ] );
		secureHashedValue ^= (uint)row.GuildMissionType;               
		row.GuildMissionLevel              = System.Convert.ToInt32( values[ posDic[ "GuildMissionLevel" ] ] );
		secureHashedValue ^= (uint)row.GuildMissionLevel;              
		// String columns are not hashed; only {comma} is restored to a real comma.
		row.GuildMissionCode               = ( values[ posDic[ "GuildMissionCode" ] ] ).Replace("{comma}",",");
		row.GuildMissionData               = System.Convert.ToInt32( values[ posDic[ "GuildMissionData" ] ] );
		secureHashedValue ^= (uint)row.GuildMissionData;               
		row.GuildMissionRewardEXP          = System.Convert.ToInt32( values[ posDic[ "GuildMissionRewardEXP" ] ] );
		secureHashedValue ^= (uint)row.GuildMissionRewardEXP;          
		row.GuildMissionRewardActi         = System.Convert.ToInt32( values[ posDic[ "GuildMissionRewardActi" ] ] );
		secureHashedValue ^= (uint)row.GuildMissionRewardActi;         
		row.GuildMissionRewardItemID       = System.Convert.ToInt32( values[ posDic[ "GuildMissionRewardItemID" ] ] );
		secureHashedValue ^= (uint)row.GuildMissionRewardItemID;       
		row.GuildMissionRewardItemStack    = System.Convert.ToInt32( values[ posDic[ "GuildMissionRewardItemStack" ] ] );
		secureHashedValue ^= (uint)row.GuildMissionRewardItemStack;    
		row.GuildMissionRate               = System.Convert.ToInt32( values[ posDic[ "GuildMissionRate" ] ] );
		secureHashedValue ^= (uint)row.GuildMissionRate;               
	}

	/// <summary>
	/// XORs the same eight columns that SetFieldValues folds in, so adding a column to only one of
	/// them makes verifySecure fail whenever that column is nonzero. In the default unchecked
	/// context a negative value keeps its bit pattern when cast, so -1 becomes 0xFFFFFFFF.
	/// </summary>
	static uint calcSecureHashedRow(l_GuildMission row, uint a_hashValue)
	{
		a_hashValue ^= (uint)row.GuildMissionType            ;               
		a_hashValue ^= (uint)row.GuildMissionLevel           ;              
		a_hashValue ^= (uint)row.GuildMissionData            ;               
		a_hashValue ^= (uint)row.GuildMissionRewardEXP       ;          
		a_hashValue ^= (uint)row.GuildMissionRewardActi      ;         
		a_hashValue ^= (uint)row.GuildMissionRewardItemID    ;       
		a_hashValue ^= (uint)row.GuildMissionRewardItemStack ;   
		a_hashValue ^= (uint)row.GuildMissionRate            ;       

		return a_hashValue;
	}


}

/// <summary>
/// One row of the cooldown table. It follows the same load and checksum cycle as l_GuildMission,
/// but only CoolTimeType and CoolTime are hashed.
/// </summary>
[System.Serializable]
[Table("l_GuildMissionCoolTime")]
public class l_GuildMissionCoolTime {
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					id;                
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					coolTimeType;      
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					coolTime;          

	static uint			secureHashedValue;
	
	[Key]
	[DatabaseGeneratedAttribute( DatabaseGeneratedOption.None )]
	[Column(Order=0)]
	public int		 		Id								{ get { return id; } set { id = value; }}			
	public int		 		CoolTimeType					{ get { return coolTimeType; } set { coolTimeType = value; }}			
	public int		 		CoolTime						{ get { return coolTime; } set { coolTime = value; }}			

	/// <summary>
	/// Example: seed S with rows (CoolTimeType 1, CoolTime 30) and (2, 60) gives S ^ 1 ^ 30 ^ 2 ^
	/// 60. Here 1^30 is 31, 31^2 is 29 and 29^60 is 33, so the stored value must equal S ^ 33.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)( 0xedb88320u ^ typeof(l_GuildMissionCoolTime).Name.GetHashCode() );
		return secureHashedValue == calcSecureHashed( hashValue ); 
	}
	public static void AddToForSecure(l_GuildMissionCoolTime a_item)
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add( a_item );
	}
	/// <summary>
	/// Same bounds rule as the other tables: an index at or past Count is ignored.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if ( List.Count <= idx )
			return;

		List.RemoveAt( idx );
		secureHashedValue = (uint)( 0xedb88320u ^ typeof(l_GuildMissionCoolTime).Name.GetHashCode() );
		secureHashedValue = calcSecureHashed( secureHashedValue ); 

	}


	public static System.Collections.Generic.List<l_GuildMissionCoolTime> List { set; get; }

	
	/// <summary>
	/// CSV 문자열을 파싱하여 List 에 행 목록으로 저장한다
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		var list = new System.Collections.Generic.List< l_GuildMissionCoolTime >();

		using (var reader = new System.IO.StringReader(csv)) {


			//먼저 헤더(항목명)을 읽어서 리스트 포멧을 만든다.
			var header = reader.ReadLine();			
			var posDic = new System.Collections.Generic.Dictionary< string, int >();
			int p=0;
			header.Split(',').ToList().ForEach( (string s) => { posDic[s] = p++; } );

			// Reset to the seed; each parsed row then XORs its CoolTimeType and CoolTime into it.
			secureHashedValue = (uint)( 0xedb88320u ^ typeof(l_GuildMissionCoolTime).Name.GetHashCode() );

			while(true)
			{
				var line = reader.ReadLine();
				if ( string.IsNullOrEmpty(line) )
					break;

				var row = new l_GuildMissionCoolTime();
				SetFieldValues( row, posDic, line.Split(',') );			

				list.Add( row );
			}
		}

		List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach( (l_GuildMissionCoolTime row) => {
			a_hashValue = calcSecureHashedRow( row, a_hashValue );
		});

	
		return a_hashValue;
	}      

	/// <summary>
	/// A row whose two values are equal adds nothing to the checksum, since x ^ x is 0. Likewise,
	/// two identical rows cancel each other out.
	/// </summary>
	static void SetFieldValues(l_GuildMissionCoolTime row, System.Collections.Generic.Dictionary<string,int> posDic, string[] values)
	{
		row.Id     = System.Convert.ToInt32(values[posDic["Id"]]);
		row.CoolTimeType            = System.Convert.ToInt32( values[ posDic[ "CoolTimeType" ] ] );
		secureHashedValue ^= (uint)row.CoolTimeType;            
		row.CoolTime                = System.Convert.ToInt32( values[ posDic[ "CoolTime" ] ] );
		secureHashedValue ^= (uint)row.CoolTime;                
	}

	/// <summary>
	/// Must fold exactly the columns that SetFieldValues folds, namely CoolTimeType and CoolTime.
	/// </summary>
	static uint calcSecureHashedRow(l_GuildMissionCoolTime row, uint a_hashValue)
	{
		a_hashValue ^= (uint)row.CoolTimeType            ;      
		a_hashValue ^= (uint)row.CoolTime                ;          

		return a_hashValue;
	}

}

/// <summary>
/// One row of the guild mode table. The fifteen integer columns from TimeM through MapImage are
/// hashed; Id, Name, Scenario and the two icon asset strings are not.
/// </summary>
[System.Serializable]
[Table("l_GuildMode")]
public class l_GuildMode {
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					id;                
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	string				name;              
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	string				scenario;          
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					timeM;             
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					monsterId;         
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					gold;              
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					exp;               
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					partsRewardGroup1; 
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					partsRewardGroup2; 
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					partsRewardGroup3; 
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					partsRewardGroup4; 
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					partsRewardGroup5; 
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					rewardGroup1;      
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					rewardGroup2;      
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					rewardGroup3;      
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					rewardGroup4;      
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					rewardGroup5;      
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					mapImage;          
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	string				iconAssetUrl;      
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	string				iconAssetName;     

	static uint			secureHashedValue;
	
	[DatabaseGeneratedAttribute( DatabaseGeneratedOption.None )]
	[Key]
	[Column(Order=0)]
	public int		 		Id								{ get { return id; } set { id = value; }}			
	public string	 		Name							{ get { return name; } set { name = value; }}			
	public string	 		Scenario						{ get { return scenario; } set { scenario = value; }}			
	public int		 		TimeM							{ get { return timeM; } set { timeM = value; }}			
	public int		 		MonsterId						{ get { return monsterId; } set { monsterId = value; }}			
	public int		 		Gold							{ get { return gold; } set { gold = value; }}			
	public int		 		Exp								{ get { return exp; } set { exp = value; }}			
	public int		 		PartsRewardGroup1				{ get { return partsRewardGroup1; } set { partsRewardGroup1 = value; }}			
	public int		 		PartsRewardGroup2				{ get { return partsRewardGroup2; } set { partsRewardGroup2 = value; }}			
	public int		 		PartsRewardGroup3				{ get { return partsRewardGroup3; } set { partsRewardGroup3 = value; }}			
	public int		 		PartsRewardGroup4				{ get { return partsRewardGroup4; } set { partsRewardGroup4 = value; }}			
	public int		 		PartsRewardGroup5				{ get { return partsRewardGroup5; } set { partsRewardGroup5 = value; }}			
	public int		 		RewardGroup1					{ get { return rewardGroup1; } set { rewardGroup1 = value; }}			
	public int		 		RewardGroup2					{ get { return rewardGroup2; } set { rewardGroup2 = value; }}			
	public int		 		RewardGroup3					{ get { return rewardGroup3; } set { rewardGroup3 = value; }}			
	public int		 		RewardGroup4					{ get { return rewardGroup4; } set { rewardGroup4 = value; }}			
	public int		 		RewardGroup5					{ get { return rewardGroup5; } set { rewardGroup5 = value; }}			
	public int		 		MapImage						{ get { return mapImage; } set { mapImage = value; }}			
	public string	 		IconAssetUrl					{ get { return iconAssetUrl; } set { iconAssetUrl = value; }}			
	public string	 		IconAssetName					{ get { return iconAssetName; } set { iconAssetName = value; }}			

	/// <summary>
	/// Uses the same seed scheme as the other tables, but seeded with this class's own name, so
	/// this table's checksum starts from its own value.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)( 0xedb88320u ^ typeof(l_GuildMode).Name.GetHashCode() );
		return secureHashedValue == calcSecureHashed( hashValue ); 
	}
	/// <summary>
	/// The row is folded into the checksum before it joins List, keeping the stored value in step
	/// with what verifySecure will recompute.
	/// </summary>
	public static void AddToForSecure(l_GuildMode a_item)
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add( a_item );
	}
	public static void RemoveAt(int idx)
	{
		// An index at or past Count is ignored, leaving both List and the checksum unchanged.
		if ( List.Count <= idx )
			return;

		List.RemoveAt( idx );
		secureHashedValue = (uint)( 0xedb88320u ^ typeof(l_GuildMode).Name.GetHashCode() );
		secureHashedValue = calcSecureHashed( secureHashedValue ); 

	}


	public static System.Collections.Generic.List<l_GuildMode> List { set; get; }

	
	/// <summary>
	/// CSV 문자열을 파싱하여 List 에 행 목록으로 저장한다
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		var list = new System.Collections.Generic.List< l_GuildMode >();

		using (var reader = new System.IO.StringReader(csv)) {


			//먼저 헤더(항목명)을 읽어서 리스트 포멧을 만든다.
			var header = reader.ReadLine();			
			var posDic = new System.Collections.Generic.Dictionary< string, int >();
			int p=0;
			header.Split(',').ToList().ForEach( (string s) => { posDic[s] = p++; } );

			// Reset to the seed so that rows from an earlier load do not remain in the checksum.
			secureHashedValue = (uint)( 0xedb88320u ^ typeof(l_GuildMode).Name.GetHashCode() );

			while(true)
			{
				var line = reader.ReadLine();
				// A blank line ends the table even if more data follows it.
				if ( string.IsNullOrEmpty(line) )
					break;

				var row = new l_GuildMode();
				SetFieldValues( row, posDic, line.Split(',') );			

				list.Add( row );
			}
		}

		List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach( (l_GuildMode row) => {
			a_hashValue = calcSecureHashedRow( row, a_hashValue );
		});

	
		return a_hashValue;
	}      

	/// <summary>
	/// Name, Scenario, IconAssetUrl and IconAssetName only have {comma} restored and are left out
	/// of the checksum. Every integer column goes through Convert.ToInt32, so each needs a numeric
	/// cell.
	/// </summary>
	static void SetFieldValues(l_GuildMode row, System.Collections.Generic.Dictionary<string,int> posDic, string[] values)
	{
		row.Id     = System.Convert.ToInt32(values[posDic["Id"]]);
		row.Name                = ( values[ posDic[ "Name" ] ] ).Replace("{comma}",",");
		row.Scenario            = ( values[ posDic[ "Scenario" ] ] ).Replace("{comma}",",");
		row.TimeM               = System.Convert.ToInt32( values[ posDic[ "TimeM" ] ] );
		secureHashedValue ^= (uint)row.TimeM;               
		row.MonsterId           = System.Convert.ToInt32( values[ posDic[ "MonsterId" ] ] );
		secureHashedValue ^= (uint)row.MonsterId;           
		row.Gold                = System.Convert.ToInt32( values[ posDic[ "Gold" ] ] );
		secureHashedValue ^= (uint)row.Gold;                
		row.Exp                 = System.Convert.ToInt32( values[ posDic[ "Exp" ] ] );
		secureHashedValue ^= (uint)row.Exp;                 
		row.PartsRewardGroup1   = System.Convert.ToInt32( values[ posDic[ "PartsRewardGroup1" ] ] );
		secureHashedValue ^= (uint)row.PartsRewardGroup1;   
		row.PartsRewardGroup2   = System.Convert.ToInt32( values[ posDic[ "PartsRewardGroup2" ] ] );
		secureHashedValue ^= (uint)row.PartsRewardGroup2;   
		row.PartsRewardGroup3   = System.Convert.ToInt32( values[ posDic[ "PartsRewardGroup3" ] ] );
		secureHashedValue ^= (uint)row.PartsRewardGroup3;   
		row.PartsRewardGroup4   = System.Convert.ToInt32( values[ posDic[ "PartsRewardGroup4" ] ] );
		secureHashedValue ^= (uint)row.PartsRewardGroup4;   
		row.PartsRewardGroup5   = System.Convert.ToInt32( values[ posDic[ "PartsRewardGroup5" ] ] );
		secureHashedValue ^= (uint)row.PartsRewardGroup5;   
		row.RewardGroup1        = System.Convert.ToInt32( values[ posDic[ "RewardGroup1" ] ] );
		secureHashedValue ^= (uint)row.RewardGroup1;        
		row.RewardGroup2        = System.Convert.ToInt32( values[ posDic[ "RewardGroup2" ] ] );
		secureHashedValue ^= (uint)row.RewardGroup2;        
		row.RewardGroup3        = System.Convert.ToInt32( values[ posDic[ "RewardGroup3" ] ] );
		secureHashedValue ^= (uint)row.RewardGroup3;        
		row.RewardGroup4        = System.Convert.ToInt32( values[ posDic[ "RewardGroup4" ] ] );
		secureHashedValue ^= (uint)row.RewardGroup4;        
		row.RewardGroup5        = System.Convert.ToInt32( values[ posDic[ "RewardGroup5" ] ] );
		secureHashedValue ^= (uint)row.RewardGroup5;        
		row.MapImage            = System.Convert.ToInt32( values[ posDic[ "MapImage" ] ] );
		secureHashedValue ^= (uint)row.MapImage;            
		row.IconAssetUrl        = ( values[ posDic[ "IconAssetUrl" ] ] ).Replace("{comma}",",");
		row.IconAssetName       = ( values[ posDic[ "IconAssetName" ] ] ).Replace("{comma}",",");
	}

	/// <summary>
	/// Fifteen XORs matching those in SetFieldValues. Keep the two lists in step when adding or
	/// removing a numeric column.
	/// </summary>
	static uint calcSecureHashedRow(l_GuildMode row, uint a_hashValue)
	{
		a_hashValue ^= (uint)row.TimeM               ;               
		a_hashValue ^= (uint)row.MonsterId           ;           
		a_hashValue ^= (uint)row.Gold                ;                
		a_hashValue ^= (uint)row.Exp                 ;                 
		a_hashValue ^= (uint)row.PartsRewardGroup1   ;   
		a_hashValue ^= (uint)row.PartsRewardGroup2   ;   
		a_hashValue ^= (uint)row.PartsRewardGroup3   ;   
		a_hashValue ^= (uint)row.PartsRewardGroup4   ;   
		a_hashValue ^= (uint)row.PartsRewardGroup5   ;   
		a_hashValue ^= (uint)row.RewardGroup1        ;        
		a_hashValue ^= (uint)row.RewardGroup2        ;        
		a_hashValue ^= (uint)row.RewardGroup3        ;        
		a_hashValue ^= (uint)row.RewardGroup4        ;        
		a_hashValue ^= (uint)row.RewardGroup5        ;        
		a_hashValue ^= (uint)row.MapImage            ;            

		return a_hashValue;
	}


}

/// <summary>
/// One row of the guild monster table. MaxHP, GageCount and DamgeOfTime are hashed; Id, Name and
/// the two asset strings are not.
/// </summary>
[System.Serializable]
[Table("l_GuildMonster")]
public class l_GuildMonster {
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					id;           
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	string				name;         
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					maxHP;        
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					gageCount;    
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	int					damgeOfTime;  
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	string				assetUrl;     
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField]
	string				assetName;    

	static uint			secureHashedValue;

	public int		 		Id								{ get { return id; } set { id = value; }}			
	public string	 		Name							{ get { return name; } set { name = value; }}			
	public int		 		MaxHP							{ get { return maxHP; } set { maxHP = value; }}			
	public int		 		GageCount						{ get { return gageCount; } set { gageCount = value; }}			
	public int		 		DamgeOfTime						{ get { return damgeOfTime; } set { damgeOfTime = value; }}			
	public string	 		AssetUrl						{ get { return assetUrl; } set { assetUrl = value; }}			
	public string	 		AssetName						{ get { return assetName; } set { assetName = value; }}			

	/// <summary>
	/// Returns true only while the checksum built from the current List equals the value kept by
	/// LoadFromCSV, AddToForSecure and RemoveAt.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)( 0xedb88320u ^ typeof(l_GuildMonster).Name.GetHashCode() );
		return secureHashedValue == calcSecureHashed( hashValue ); 
	}
	/// <summary>
	/// List must have been loaded first, or List.Add throws NullReferenceException after the
	/// checksum has already been updated.
	/// </summary>
	public static void AddToForSecure(l_GuildMonster a_item)
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add( a_item );
	}
	/// <summary>
	/// Rebuilds the checksum from the seed over the remaining rows after removal.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if ( List.Count <= idx )
			return;

		List.RemoveAt( idx );
		secureHashedValue = (uint)( 0xedb88320u ^ typeof(l_GuildMonster).Name.GetHashCode() );
		secureHashedValue = calcSecureHashed( secureHashedValue ); 

	}


	public static System.Collections.Generic.List<l_GuildMonster> List { set; get; }

	
	/// <summary>
	/// CSV 문자열을 파싱하여 List 에 행 목록으로 저장한다
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		var list = new System.Collections.Generic.List< l_GuildMonster >();

		using (var reader = new System.IO.StringReader(csv)) {


			//먼저 헤더(항목명)을 읽어서 리스트 포멧을 만든다.
			var header = reader.ReadLine();			
			var posDic = new System.Collections.Generic.Dictionary< string, int >();
			int p=0;
			header.Split(',').ToList().ForEach( (string s) => { posDic[s] = p++; } );

			// Reset to the seed; SetFieldValues adds three columns per row.
			secureHashedValue = (uint)( 0xedb88320u ^ typeof(l_GuildMonster).Name.GetHashCode() );

			while(true)
			{
				var line = reader.ReadLine();
				// Reading ends at the first empty line or at end of input.
				if ( string.IsNullOrEmpty(line) )
					break;

				var row = new l_GuildMonster();
				SetFieldValues( row, posDic, line.Split(',') );			

				list.Add( row );
			}
		}

		List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach( (l_GuildMonster row) => {
			a_hashValue = calcSecureHashedRow( row, a_hashValue );
		});

	
		return a_hashValue;
	}      

	/// <summary>
	/// Example: a Name cell of "1{comma}000" becomes "1,000", but the same text in MaxHP makes
	/// Convert.ToInt32 throw FormatException.
	/// </summary>
	static void SetFieldValues(l_GuildMonster row, System.Collections.Generic.Dictionary<string,int> posDic, string[] values)
	{
		row.Id     = System.Convert.ToInt32(values[posDic["Id"]]);
		row.Name        = ( values[ posDic[ "Name" ] ] ).Replace("{comma}",",");
		row.MaxHP       = System.Convert.ToInt32( values[ posDic[ "MaxHP" ] ] );
		secureHashedValue ^= (uint)row.MaxHP;       
		row.GageCount   = System.Convert.ToInt32( values[ posDic[ "GageCount" ] ] );
		secureHashedValue ^= (uint)row.GageCount;   
		row.DamgeOfTime = System.Convert.ToInt32( values[ posDic[ "DamgeOfTime" ] ] );
		secureHashedValue ^= (uint)row.DamgeOfTime; 
		row.AssetUrl    = ( values[ posDic[ "AssetUrl" ] ] ).Replace("{comma}",",");
		row.AssetName   = ( values[ posDic[ "AssetName" ] ] ).Replace("{comma}",",");
	}

	/// <summary>
	/// Folds MaxHP, GageCount and DamgeOfTime, matching the three XORs in SetFieldValues.
	/// </summary>
	static uint calcSecureHashedRow(l_GuildMonster row, uint a_hashValue)
	{
		a_hashValue ^= (uint)row.MaxHP       ;       
		a_hashValue ^= (uint)row.GageCount   ;   
		a_hashValue ^= (uint)row.DamgeOfTime ; 

		return a_hashValue;
	}


}
