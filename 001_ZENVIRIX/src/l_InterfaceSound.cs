/*
 * Loads interface sound rows, each holding an Id, a button name and an audio name, from CSV text
 * into the static List. It carries the same checksum methods as the other tables, but
 * calcSecureHashedRow covers no fields and SetFieldValues XORs nothing. As a result, the checksum
 * stays at the seed that LoadFromCSV sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using ZENVIRIX;


[Serializable]
[Table("l_InterfaceSound")]
public class l_InterfaceSound
{
	[SerializeField] [PacketSerializeField] private int id;
	[SerializeField] [PacketSerializeField] private string buttonName;
	[SerializeField] [PacketSerializeField] private string audioName;
	
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order=0)]
	public int Id {
		get { return id; }
		set { id = value; }
	}
	public string ButtonName {
		get { return buttonName; }
		set { buttonName = value; }
	}
	public string AudioName {
		get { return audioName; }
		set { audioName = value; }
	}
	
	// 보안 처리 예제 2
	private static uint secureHashedValue;
	/// <summary>
	/// Returns true whenever secureHashedValue still equals the seed, whatever List holds, because
	/// no field is folded in.
	/// </summary>
	public static bool verifySecure()
	{	
		uint hashValue = (uint)(-306674912 ^ typeof(l_InterfaceSound).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}
	public static void AddToForSecure(l_InterfaceSound a_item)
	{		
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt( int idx )
	{
		// Indexes at or past the end are ignored; a negative index reaches List.RemoveAt and
		// throws.
		if ( List.Count <= idx )	return;
		
		List.RemoveAt( idx );
		secureHashedValue = (uint)(-306674912 ^ typeof(l_InterfaceSound).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_InterfaceSound> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
	    List<l_InterfaceSound> list = new List<l_InterfaceSound>();

	    using (StringReader reader = new StringReader(csv))
        {
            string header = reader.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int pos = 0;
            // Maps header names to column positions, so SetFieldValues reads cells by name
            // regardless of column order.
            header.Split(',').ToList().ForEach(s => posDic[s] = pos++);

			secureHashedValue = (uint)(-306674912 ^ typeof(l_InterfaceSound).Name.GetHashCode());

            while (true)
            {
                string line = reader.ReadLine();
                // Reading stops at the first blank line or the end of the text.
                if (String.IsNullOrEmpty(line)) break;

                var row = new l_InterfaceSound();
                l_InterfaceSound.SetFieldValues(row, posDic, line.Split(','));
                list.Add(row);
            }
        }

	    List = list;
	}
	private static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach(row => { a_hashValue = calcSecureHashedRow(row, a_hashValue); });			
		return a_hashValue;
	}
	
	private static void SetFieldValues(l_InterfaceSound row, Dictionary<string, int> posDic, string[] values)
    {
    	row.Id = Convert.ToInt32(values[posDic["Id"]]);
    	// {comma} in a cell stands for a literal comma, which Split(',') would otherwise break
    	// apart.
    	row.ButtonName = values[posDic["ButtonName"]].Replace("{comma}", ",");
    	row.AudioName = values[posDic["AudioName"]].Replace("{comma}", ",");
    }

	private static uint calcSecureHashedRow(l_InterfaceSound row, uint a_hashValue) {
		// Returning the input unchanged keeps AddToForSecure and RemoveAt from altering the
		// checksum.
		return a_hashValue;
	}
}
