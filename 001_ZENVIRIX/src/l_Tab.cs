/*
 * Keeps a table of tab rows in the static List, which LoadFromCSV fills from comma-separated text
 * with a header line. As SetFieldValues parses each row, it XORs the row's numeric fields into
 * secureHashedValue, which starts from a seed. calcSecureHashedRow XORs the same fields, so
 * verifySecure can fold List from the seed and compare the two results. AddToForSecure and
 * RemoveAt keep the checksum in step when rows change, and both need List to be set first.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using UnityEngine;

[Serializable]
[Table("l_Tab")]
public class l_Tab
{
	/// <summary>
	/// Tab 아이디
	/// </summary>
	[SerializeField][ZENVIRIX.PacketSerializeField]
	private int tabId;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	private string tabName;
	/// <summary>
	/// Tab순서
	/// </summary>
	[SerializeField][ZENVIRIX.PacketSerializeField]
	private int order;
	/// <summary>
	/// 시작일
	/// </summary>
	[SerializeField][ZENVIRIX.PacketSerializeField]
	private int startDate;
	/// <summary>
	/// 종료일
	/// </summary>
	[SerializeField][ZENVIRIX.PacketSerializeField]
	private int endDate;
	/// <summary>
	/// 노출위치
	/// </summary>
	[SerializeField][ZENVIRIX.PacketSerializeField]
	private ViewPlace viewPlace;
	/// <summary>
	/// 연결타입
	/// </summary>
	[SerializeField][ZENVIRIX.PacketSerializeField]
	private DirectType directType;
	/// <summary>
	/// 이벤트id
	/// </summary>
	[SerializeField][ZENVIRIX.PacketSerializeField]
	private long evtid;

	/// <summary>
	/// XOR of the seed and the numeric fields of every loaded row; TabName is never included.
	/// </summary>
	private static uint secureHashedValue;

	[Column(Order = 0)]
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	public int TabId
	{
	    get { return tabId; }
	    set { tabId = value; }
	}
	
	public string TabName
	{
	    get { return tabName; }
	    set { tabName = value; }
	}
	
	public int Order
	{
	    get { return order; }
	    set { order = value; }
	}
	
	public int StartDate
	{
	    get { return startDate; }
	    set { startDate = value; }
	}
	
	public int EndDate
	{
	    get { return endDate; }
	    set { endDate = value; }
	}
	
	public ViewPlace ViewPlace
	{
	    get { return viewPlace; }
	    set { viewPlace = value; }
	}
	
	public DirectType DirectType
	{
	    get { return directType; }
	    set { directType = value; }
	}
	
	public long Evtid
	{
	    get { return evtid; }
	    set { evtid = value; }
	}
	

	public static bool verifySecure()
	{
		uint fieldHashValue = (((uint)typeof(l_Tab).Name.GetHashCode() ) ^ 0xedb88320);
		return ((l_Tab.secureHashedValue == l_Tab.calcSecureHashed(fieldHashValue)));	
	}

	public static void AddToForSecure(l_Tab a_item)
	{
		// The new row's fields are XORed into the current checksum before it joins List.
		l_Tab.secureHashedValue = l_Tab.calcSecureHashedRow(a_item, l_Tab.secureHashedValue);
		
		l_Tab.List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// Only an index at or past Count is ignored; a negative index reaches List.RemoveAt, which
		// throws.
		if(l_Tab.List.Count <= idx)
		{
			return;
		}
			
		l_Tab.List.RemoveAt(idx);
		
		uint fieldHashValue = (((uint)typeof(l_Tab).Name.GetHashCode() ) ^ 0xedb88320);
		// Refolds every remaining row from the seed, in the same way as verifySecure.
		l_Tab.secureHashedValue = l_Tab.calcSecureHashed(fieldHashValue);
	}

	public static List<l_Tab> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_Tab> newObjectList = new List<l_Tab>();

		using (StringReader reader = new StringReader(csv)) {
			string headerReadLine = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int columnIndex = 0;
			// Header names must match the keys used in SetFieldValues exactly; a missing one makes
			// the lookup throw KeyNotFoundException.
			headerReadLine.Split(',').ToList().ForEach(s=>posDic[s]=columnIndex++);

            // The checksum is reset before any row is parsed, because SetFieldValues adds to it
            // row by row.
            secureHashedValue = (((uint)typeof(l_Tab).Name.GetHashCode() ) ^ 0xedb88320);
           
			while(true)   
			{
				string line = reader.ReadLine();
				if(string.IsNullOrEmpty(line))	break;

				string[] values = line.Split(',');
				l_Tab newObject = new l_Tab();
				SetFieldValues(newObject, posDic, values);

				newObjectList.Add(newObject);
			}
		}
		// List is replaced only after every row has parsed, so if parsing throws, the previous
		// List stays in place.
		l_Tab.List = newObjectList;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{	
		l_Tab.List.ForEach(row => a_hashValue = l_Tab.calcSecureHashedRow(row, a_hashValue));
		
		return a_hashValue;
	}
	

	private static void SetFieldValues(l_Tab row, Dictionary<string, int> posDic, string[] values)
	{
					row.TabId = Convert.ToInt32(values[posDic["TabId"]]);
						// Casting a negative int to uint keeps its bits, for example -1 becomes
						// 0xFFFFFFFF.
						secureHashedValue ^= (uint)row.TabId;
				    
					row.TabName = values[posDic["TabName"]].Replace("{comma}", ",");
				
					row.Order = Convert.ToInt32(values[posDic["Order"]]);
						secureHashedValue ^= (uint)row.Order;
				    
					row.StartDate = Convert.ToInt32(values[posDic["StartDate"]]);
						secureHashedValue ^= (uint)row.StartDate;
				    
					row.EndDate = Convert.ToInt32(values[posDic["EndDate"]]);
						secureHashedValue ^= (uint)row.EndDate;
				    
					// Enum.Parse accepts a member name, case-sensitively, or a numeric string, and
					// throws on any other value.
					row.ViewPlace = (ViewPlace)Enum.Parse(typeof(ViewPlace), values[posDic["ViewPlace"]]);
						secureHashedValue ^= (uint)row.ViewPlace;
				    
					row.DirectType = (DirectType)Enum.Parse(typeof(DirectType), values[posDic["DirectType"]]);
						secureHashedValue ^= (uint)row.DirectType;
				    
					// The header for this column must be spelled "evtid" in lower case.
					row.Evtid = Convert.ToInt64(values[posDic["evtid"]]);
						// GetHashCode folds the 64-bit value into 32 bits so that it can be XORed
						// into the checksum.
						secureHashedValue ^= (uint)row.Evtid.GetHashCode();
			 }

	/// <summary>
	/// Has to XOR exactly the fields that SetFieldValues does, or verifySecure will disagree.
	/// Because XOR ignores order, two identical rows cancel each other out. For example, from seed
	/// S, a row with TabId 3, Order 1 and every other field 0 gives S^3^1, which is S^2.
	/// </summary>
	private static uint calcSecureHashedRow(l_Tab row, uint a_hashValue)
	{
		a_hashValue ^= (uint)row.TabId;
		a_hashValue ^= (uint)row.Order;
		a_hashValue ^= (uint)row.StartDate;
		a_hashValue ^= (uint)row.EndDate;
		a_hashValue ^= (uint)row.ViewPlace;
		a_hashValue ^= (uint)row.DirectType;
		a_hashValue ^= (uint)row.Evtid.GetHashCode();
	
		return a_hashValue;
	}
}
