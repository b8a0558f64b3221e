/*
 * Five per-language text tables (CN, En, Ja, Ko, TW) each hold a static List of Id and TextValue
 * rows filled from CSV text. LoadFromCSV reads the header line into a column-name-to-position map,
 * builds one row per later line through SetFieldValues, and only then swaps the finished list into
 * List. Each class also keeps a static secureHashedValue seeded from its own type name.
 * verifySecure recomputes that seed, passes it through calcSecureHashed and compares the two. The
 * classes share no state with one another, only within their own static members.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZENVIRIX;

using Random = UnityEngine.Random;


/// <summary>
/// One row of the table; instances carry only Id and TextValue, while all loading and checking is
/// done by the static members.
/// </summary>
[System.Serializable]
[Table ("l_BigMessageCN")]
public class l_BigMessageCN
{
  
    //	컬럼: 0
    [PacketSerializeField]
    [SerializeField]
    private int  id ;

    //	컬럼: textValue
    [SerializeField]
    [PacketSerializeField]
    private string  textValue ;

    /// <summary>
    /// Written by LoadFromCSV as the type-name seed and later compared against calcSecureHashed's
    /// output by verifySecure.
    /// </summary>
    private static uint secureHashedValue;


    
	public l_BigMessageCN()
		{} 
    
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

			
	public string TextValue
	{
		get { return textValue; }
		set{  
			textValue = value;
			}
	}

			
	

	
	
	/// <summary>
	/// Builds the seed with exactly the same expression LoadFromCSV uses, so the two must be kept
	/// identical. Because calcSecureHashed returns its argument unchanged here, this yields true
	/// once LoadFromCSV has run. Called before any load, List is null and calcSecureHashed's
	/// List.ForEach throws NullReferenceException.
	/// </summary>
	public static bool verifySecure () {

		uint fnv = (uint) (unchecked((int)0xEDB88320 ^ typeof(l_BigMessageCN).Name.GetHashCode()));
		return secureHashedValue == calcSecureHashed( fnv );
	}

	
	public static List<l_BigMessageCN> List{ get ; set ; }

	/// <summary>
	/// The first line is the header, for example "Id,TextValue", which maps Id to 0 and TextValue
	/// to 1; a following line "7,Hello{comma} world" then becomes Id 7 and TextValue "Hello,
	/// world". Reading stops at the first empty line or at the end of the text, so rows after a
	/// blank line are never loaded. For empty csv the first ReadLine returns null and the header
	/// Split throws NullReferenceException.
	/// </summary>
	public static void LoadFromCSV(string csv) {
		List<l_BigMessageCN> newList = new List<l_BigMessageCN>();

		using (var reader = new StringReader (csv)) {
			string line = reader.ReadLine ();

			var posDic = new Dictionary<string, int> ();
			int i = 0;
 				// A header name that appears twice keeps the later position, because the
 				// dictionary indexer overwrites the earlier entry.
 				line.Split (',').ToList ().ForEach (s => {
				posDic[s] = i++;
			});

			secureHashedValue = (uint) ( unchecked((int)0xEDB88320 ^ typeof(l_BigMessageCN).Name.GetHashCode() ));
			while(true) {
				string readData = reader.ReadLine();
				if(string.IsNullOrEmpty(readData))
					break;
				
				var instance = new l_BigMessageCN();
				SetFieldValues (instance, posDic, readData.Split (','));
				newList.Add (instance);
			}
		}

		// List is replaced only after every row has parsed, so an exception thrown while parsing
		// leaves the previous List in place.
		List = newList;
	}

	/// <summary>
	/// Columns are looked up by header name, so their order in the CSV is free. A missing header
	/// throws KeyNotFoundException, a line with too few fields throws IndexOutOfRangeException, and
	/// a non-numeric Id makes Convert.ToInt32 throw FormatException.
	/// </summary>
	private static void SetFieldValues(l_BigMessageCN row, Dictionary<string, int> posDic, string[] values) {

		row.Id = Convert.ToInt32 (values [posDic["Id"]]);

		// The line is split on raw commas first, so a literal comma inside the text has to arrive
		// as {comma} and is restored only after the split.
		row.TextValue = values [posDic["TextValue"]].Replace("{comma}", ",");

	}


	/// <summary>
	/// Returns a_hashValue unchanged, so for this class the seed alone is the check value; it still
	/// walks List, which therefore must already be loaded.
	/// </summary>
	private static uint calcSecureHashed(uint a_hashValue) {

		List.ForEach( (l_BigMessageCN row) => {
		});

		return a_hashValue;
	}
 }//end of class

/// <summary>
/// Same layout, loading and check as l_BigMessageCN, but with its own static List and
/// secureHashedValue; the seed differs only through the type name.
/// </summary>
[System.Serializable]
[Table ("l_BigMessageEn")]
public class l_BigMessageEn
{
  
    //	컬럼: 0
    [SerializeField]
    [PacketSerializeField]
    private int  id ;

    //	컬럼: textValue
    [SerializeField]
    [PacketSerializeField]
    private string  textValue ;

    private static uint secureHashedValue;


    
	public l_BigMessageEn()
		{} 
    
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

			
	public string TextValue
	{
		get { return textValue; }
		set{  
			textValue = value;
			}
	}

			
	

	
	
	public static bool verifySecure () {

		uint fnv = (uint) (unchecked((int)0xEDB88320 ^ typeof(l_BigMessageEn).Name.GetHashCode()));
		return secureHashedValue == calcSecureHashed( fnv );
	}

	
	public static List<l_BigMessageEn> List{ get ; set ; }

	public static void LoadFromCSV(string csv) {
		List<l_BigMessageEn> newList = new List<l_BigMessageEn>();

		using (var reader = new StringReader (csv)) {
			string line = reader.ReadLine ();

			var posDic = new Dictionary<string, int> ();
			int i = 0;
 				line.Split (',').ToList ().ForEach (s => {
				posDic[s] = i++;
			});

			secureHashedValue = (uint) ( unchecked((int)0xEDB88320 ^ typeof(l_BigMessageEn).Name.GetHashCode() ));
			while(true) {
				string readData = reader.ReadLine();
				if(string.IsNullOrEmpty(readData))
					break;
				
				var instance = new l_BigMessageEn();
				SetFieldValues (instance, posDic, readData.Split (','));
				newList.Add (instance);
			}
		}

		List = newList;
	}

	private static void SetFieldValues(l_BigMessageEn row, Dictionary<string, int> posDic, string[] values) {

		row.Id = Convert.ToInt32 (values [posDic["Id"]]);

		row.TextValue = values [posDic["TextValue"]].Replace("{comma}", ",");

	}


	private static uint calcSecureHashed(uint a_hashValue) {

		List.ForEach( (l_BigMessageEn row) => {
		});

		return a_hashValue;
	}
 }//end of class

/// <summary>
/// Same layout, loading and check as l_BigMessageCN, with separate static state and a seed taken
/// from this type's name.
/// </summary>
[System.Serializable]
[Table ("l_BigMessageJa")]
public class l_BigMessageJa
{
  
    //	컬럼: 0
    [PacketSerializeField]
    [SerializeField]
    private int  id ;

    //	컬럼: textValue
    [SerializeField]
    [PacketSerializeField]
    private string  textValue ;

    private static uint secureHashedValue;


    
	public l_BigMessageJa()
		{} 
    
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

			
	public string TextValue
	{
		get { return textValue; }
		set{  
			textValue = value;
			}
	}

			
	

	
	
	public static bool verifySecure () {

		uint fnv = (uint) (unchecked((int)0xEDB88320 ^ typeof(l_BigMessageJa).Name.GetHashCode()));
		return secureHashedValue == calcSecureHashed( fnv );
	}

	
	public static List<l_BigMessageJa> List{ get ; set ; }

	public static void LoadFromCSV(string csv) {
		List<l_BigMessageJa> newList = new List<l_BigMessageJa>();

		using (var reader = new StringReader (csv)) {
			string line = reader.ReadLine ();

			var posDic = new Dictionary<string, int> ();
			int i = 0;
 				line.Split (',').ToList ().ForEach (s => {
				posDic[s] = i++;
			});

			secureHashedValue = (uint) ( unchecked((int)0xEDB88320 ^ typeof(l_BigMessageJa).Name.GetHashCode() ));
			while(true) {
				string readData = reader.ReadLine();
				if(string.IsNullOrEmpty(readData))
					break;
				
				var instance = new l_BigMessageJa();
				SetFieldValues (instance, posDic, readData.Split (','));
				newList.Add (instance);
			}
		}

		List = newList;
	}

	private static void SetFieldValues(l_BigMessageJa row, Dictionary<string, int> posDic, string[] values) {

		row.Id = Convert.ToInt32 (values [posDic["Id"]]);

		row.TextValue = values [posDic["TextValue"]].Replace("{comma}", ",");

	}


	private static uint calcSecureHashed(uint a_hashValue) {

		List.ForEach( (l_BigMessageJa row) => {
		});

		return a_hashValue;
	}
 }//end of class

/// <summary>
/// Same layout, loading and check as l_BigMessageCN, with separate static state and a seed taken
/// from this type's name.
/// </summary>
[System.Serializable]
[Table ("l_BigMessageKo")]
public class l_BigMessageKo
{
  
    //	컬럼: 0
    [SerializeField]
    [PacketSerializeField]
    private int  id ;

    //	컬럼: textValue
    [SerializeField]
    [PacketSerializeField]
    private string  textValue ;

    private static uint secureHashedValue;


    
	public l_BigMessageKo()
		{} 
    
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

			
	public string TextValue
	{
		get { return textValue; }
		set{  
			textValue = value;
			}
	}

			
	

	
	
	public static bool verifySecure () {

		uint fnv = (uint) (unchecked((int)0xEDB88320 ^ typeof(l_BigMessageKo).Name.GetHashCode()));
		return secureHashedValue == calcSecureHashed( fnv );
	}

	
	public static List<l_BigMessageKo> List{ get ; set ; }

	public static void LoadFromCSV(string csv) {
		List<l_BigMessageKo> newList = new List<l_BigMessageKo>();

		using (var reader = new StringReader (csv)) {
			string line = reader.ReadLine ();

			var posDic = new Dictionary<string, int> ();
			int i = 0;
 				line.Split (',').ToList ().ForEach (s => {
				posDic[s] = i++;
			});

			secureHashedValue = (uint) ( unchecked((int)0xEDB88320 ^ typeof(l_BigMessageKo).Name.GetHashCode() ));
			while(true) {
				string readData = reader.ReadLine();
				if(string.IsNullOrEmpty(readData))
					break;
				
				var instance = new l_BigMessageKo();
				SetFieldValues (instance, posDic, readData.Split (','));
				newList.Add (instance);
			}
		}

		List = newList;
	}

	private static void SetFieldValues(l_BigMessageKo row, Dictionary<string, int> posDic, string[] values) {

		row.Id = Convert.ToInt32 (values [posDic["Id"]]);

		row.TextValue = values [posDic["TextValue"]].Replace("{comma}", ",");

	}


	private static uint calcSecureHashed(uint a_hashValue) {

		List.ForEach( (l_BigMessageKo row) => {
		});

		return a_hashValue;
	}
 }//end of class

/// <summary>
/// Same layout, loading and check as l_BigMessageCN, with separate static state and a seed taken
/// from this type's name.
/// </summary>
[System.Serializable]
[Table ("l_BigMessageTW")]
public class l_BigMessageTW
{
  
    //	컬럼: 0
    [SerializeField]
    [PacketSerializeField]
    private int  id ;

    //	컬럼: textValue
    [SerializeField]
    [PacketSerializeField]
    private string  textValue ;

    private static uint secureHashedValue;


    
	public l_BigMessageTW()
		{} 
    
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

			
	public string TextValue
	{
		get { return textValue; }
		set{  
			textValue = value;
			}
	}

			
	

	
	
	public static bool verifySecure () {

		uint fnv = (uint) (unchecked((int)0xEDB88320 ^ typeof(l_BigMessageTW).Name.GetHashCode()));
		return secureHashedValue == calcSecureHashed( fnv );
	}

	
	public static List<l_BigMessageTW> List{ get ; set ; }

	public static void LoadFromCSV(string csv) {
		List<l_BigMessageTW> newList = new List<l_BigMessageTW>();

		using (var reader = new StringReader (csv)) {
			string line = reader.ReadLine ();

			var posDic = new Dictionary<string, int> ();
			int i = 0;
 				line.Split (',').ToList ().ForEach (s => {
				posDic[s] = i++;
			});

			secureHashedValue = (uint) ( unchecked((int)0xEDB88320 ^ typeof(l_BigMessageTW).Name.GetHashCode() ));
			while(true) {
				string readData = reader.ReadLine();
				if(string.IsNullOrEmpty(readData))
					break;
				
				var instance = new l_BigMessageTW();
				SetFieldValues (instance, posDic, readData.Split (','));
				newList.Add (instance);
			}
		}

		List = newList;
	}

	private static void SetFieldValues(l_BigMessageTW row, Dictionary<string, int> posDic, string[] values) {

		row.Id = Convert.ToInt32 (values [posDic["Id"]]);

		row.TextValue = values [posDic["TextValue"]].Replace("{comma}", ",");

	}


	private static uint calcSecureHashed(uint a_hashValue) {

		List.ForEach( (l_BigMessageTW row) => {
		});

		return a_hashValue;
	}
 }//end of class
