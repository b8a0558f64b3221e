	/*
	 * Parses CSV text into the static List of id and text rows and keeps a check value beside it.
	 * LoadFromCSV sets secureHashedValue to a seed built from the class name, then fills List.
	 * verifySecure rebuilds that seed and passes it through calcSecureHashed. That method walks
	 * List but changes nothing, so the check compares the stored seed with a fresh one. List must
	 * be loaded first, since calcSecureHashed iterates it.
	 */
	using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using ZENVIRIX;
using UnityEngine;

[Serializable]
[Table("l_BigMessageTh")]
public class l_BigMessageTh {
	[PacketSerializeField, SerializeField] private int id;
	[PacketSerializeField, SerializeField] private string textValue;

	public l_BigMessageTh ()
	{
	}

	/// <summary>
	/// Table key whose value comes from the CSV; DatabaseGeneratedOption.None means the database
	/// does not assign it.
	/// </summary>
	[DatabaseGenerated(DatabaseGeneratedOption.None), Key, Column(Order = 0)]
	public int Id {
		get {
			return id;
		}
		set {
			id = value;
		}
	}

	public string TextValue {
		get {
			return textValue;
		}
		set {
			textValue = value;
		}
	}

	private static uint secureHashedValue;
	public static bool verifySecure()
	{
		if (secureHashedValue != calcSecureHashed((uint)(-306674912 ^ typeof(l_BigMessageTh).Name.GetHashCode())))
		{
			return false;
		}
		
		return true;
	}

	public static List<l_BigMessageTh> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		var list = new List<l_BigMessageTh>();

		using (var reader = new System.IO.StringReader(csv))
		{
			var header = reader.ReadLine();
			var posDic = new Dictionary<string, int>(); int pos = 0;
			// Maps each header name to its column index; a repeated name keeps its last position.
			header.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			
			secureHashedValue = (uint)(-306674912 ^ typeof(l_BigMessageTh).Name.GetHashCode());
			while (true)
			{
				var line = reader.ReadLine();
				if (string.IsNullOrEmpty(line)) break;
			
				var values = line.Split(',');
				var row = new l_BigMessageTh();

				SetFieldValues(row, posDic, values);

				list.Add(row);
			}
		}

		List = list;
	}
	
	static void SetFieldValues(l_BigMessageTh row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// A comma inside the text is stored as {comma} because every row is split on every comma.
		row.TextValue = values[posDic["TextValue"]].Replace("{comma}", ",");
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>
		             {
			return;
		});

		return a_hashValue;
	}
}
