using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;

using System.IO;

[System.Serializable]
[Table("l_AchievementEventMessageEn")]
public class l_AchievementEventMessageEn
{
	[SerializeField]
	[PacketSerializeField]
	int id;
	[SerializeField]
	[PacketSerializeField]
	string titleText;
	[SerializeField]
	[PacketSerializeField]
	string text;


	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[KeyAttribute()]
	[Column(Order = 0)]
	public int Id
	{
		set { id = value;  }
		get { return id; }
	}
	
	public string TitleText
	{
		set { titleText = value;  }
		get { return titleText; }
	}
	public string Text
	{
		set { text = value;  }
		get { return text; }
	}
	

	static uint secureHashedValue;
	public static bool verifySecure() {
		var defaultValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageEn).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed( defaultValue );
	}
	public static void AddToForSecure(l_AchievementEventMessageEn a_item)
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add(a_item);
	}
	public static void RemoveAt(int idx) {
		if (List.Count <= idx) return;
		List.RemoveAt(idx);
		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageEn).Name.GetHashCode());
		secureHashedValue = calcSecureHashed( secureHashedValue );
	}

    public static List<l_AchievementEventMessageEn> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_AchievementEventMessageEn> list = new List<l_AchievementEventMessageEn>();
		using (StringReader reader = new StringReader(csv))
		{
			var header = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			var i = 0;
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);
			
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageEn).Name.GetHashCode());
			for (;;)
			{
				string line = reader.ReadLine();
				if (string.IsNullOrEmpty(line)) break;
				var record = new l_AchievementEventMessageEn();
				SetFieldValues(record, posDic, line.Split(','));
				list.Add(record);
			}
		}
		List = list;
		
	}
	static uint calcSecureHashed ( uint a_hashValue ){
		List.ForEach( row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	static void SetFieldValues(l_AchievementEventMessageEn row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
	static uint calcSecureHashedRow( l_AchievementEventMessageEn row, uint a_hashValue ) {
		return a_hashValue;
	}
}

[System.Serializable]
[Table("l_AchievementEventMessageJa")]
public class l_AchievementEventMessageJa
{
	[SerializeField]
	[PacketSerializeField]
	int id;
	[SerializeField]
	[PacketSerializeField]
	string titleText;
	[SerializeField]
	[PacketSerializeField]
	string text;


	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[KeyAttribute()]
	[Column(Order = 0)]
	public int Id
	{
		set { id = value;  }
		get { return id; }
	}
	
	public string TitleText
	{
		set { titleText = value;  }
		get { return titleText; }
	}
	public string Text
	{
		set { text = value;  }
		get { return text; }
	}
	

	static uint secureHashedValue;
	public static bool verifySecure() {
		var defaultValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageJa).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed( defaultValue );
	}
	public static void AddToForSecure(l_AchievementEventMessageJa a_item)
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add(a_item);
	}
	public static void RemoveAt(int idx) {
		if (List.Count <= idx) return;
		List.RemoveAt(idx);
		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageJa).Name.GetHashCode());
		secureHashedValue = calcSecureHashed( secureHashedValue );
	}

    public static List<l_AchievementEventMessageJa> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_AchievementEventMessageJa> list = new List<l_AchievementEventMessageJa>();
		using (StringReader reader = new StringReader(csv))
		{
			var header = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			var i = 0;
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);
			
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageJa).Name.GetHashCode());
			for (;;)
			{
				string line = reader.ReadLine();
				if (string.IsNullOrEmpty(line)) break;
				var record = new l_AchievementEventMessageJa();
				SetFieldValues(record, posDic, line.Split(','));
				list.Add(record);
			}
		}
		List = list;
		
	}
	static uint calcSecureHashed ( uint a_hashValue ){
		List.ForEach( row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	static void SetFieldValues(l_AchievementEventMessageJa row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
	static uint calcSecureHashedRow( l_AchievementEventMessageJa row, uint a_hashValue ) {
		return a_hashValue;
	}
}

[System.Serializable]
[Table("l_AchievementEventMessageKo")]
public class l_AchievementEventMessageKo
{
	[SerializeField]
	[PacketSerializeField]
	int id;
	[SerializeField]
	[PacketSerializeField]
	string codeDesc;
	[SerializeField]
	[PacketSerializeField]
	string titleText;
	[SerializeField]
	[PacketSerializeField]
	string text;


	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[KeyAttribute()]
	[Column(Order = 0)]
	public int Id
	{
		set { id = value;  }
		get { return id; }
	}
	
	public string CodeDesc
	{
		set { codeDesc = value;  }
		get { return codeDesc; }
	}
	public string TitleText
	{
		set { titleText = value;  }
		get { return titleText; }
	}
	public string Text
	{
		set { text = value;  }
		get { return text; }
	}
	

	static uint secureHashedValue;
	public static bool verifySecure() {
		var defaultValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageKo).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed( defaultValue );
	}
	public static void AddToForSecure(l_AchievementEventMessageKo a_item)
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add(a_item);
	}
	public static void RemoveAt(int idx) {
		if (List.Count <= idx) return;
		List.RemoveAt(idx);
		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageKo).Name.GetHashCode());
		secureHashedValue = calcSecureHashed( secureHashedValue );
	}

    public static List<l_AchievementEventMessageKo> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_AchievementEventMessageKo> list = new List<l_AchievementEventMessageKo>();
		using (StringReader reader = new StringReader(csv))
		{
			var header = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			var i = 0;
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);
			
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageKo).Name.GetHashCode());
			for (;;)
			{
				string line = reader.ReadLine();
				if (string.IsNullOrEmpty(line)) break;
				var record = new l_AchievementEventMessageKo();
				SetFieldValues(record, posDic, line.Split(','));
				list.Add(record);
			}
		}
		List = list;
		
	}
	static uint calcSecureHashed ( uint a_hashValue ){
		List.ForEach( row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	static void SetFieldValues(l_AchievementEventMessageKo row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.CodeDesc = values[posDic["CodeDesc"]].Replace("{comma}", ",");
		row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
	static uint calcSecureHashedRow( l_AchievementEventMessageKo row, uint a_hashValue ) {
		return a_hashValue;
	}
}

[System.Serializable]
[Table("l_AchievementEventMessageTW")]
public class l_AchievementEventMessageTW
{
	[SerializeField]
	[PacketSerializeField]
	int id;
	[SerializeField]
	[PacketSerializeField]
	string titleText;
	[SerializeField]
	[PacketSerializeField]
	string text;


	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[KeyAttribute()]
	[Column(Order = 0)]
	public int Id
	{
		set { id = value;  }
		get { return id; }
	}
	
	public string TitleText
	{
		set { titleText = value;  }
		get { return titleText; }
	}
	public string Text
	{
		set { text = value;  }
		get { return text; }
	}
	

	static uint secureHashedValue;
	public static bool verifySecure() {
		var defaultValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageTW).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed( defaultValue );
	}
	public static void AddToForSecure(l_AchievementEventMessageTW a_item)
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add(a_item);
	}
	public static void RemoveAt(int idx) {
		if (List.Count <= idx) return;
		List.RemoveAt(idx);
		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageTW).Name.GetHashCode());
		secureHashedValue = calcSecureHashed( secureHashedValue );
	}

    public static List<l_AchievementEventMessageTW> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_AchievementEventMessageTW> list = new List<l_AchievementEventMessageTW>();
		using (StringReader reader = new StringReader(csv))
		{
			var header = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			var i = 0;
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);
			
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageTW).Name.GetHashCode());
			for (;;)
			{
				string line = reader.ReadLine();
				if (string.IsNullOrEmpty(line)) break;
				var record = new l_AchievementEventMessageTW();
				SetFieldValues(record, posDic, line.Split(','));
				list.Add(record);
			}
		}
		List = list;
		
	}
	static uint calcSecureHashed ( uint a_hashValue ){
		List.ForEach( row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	static void SetFieldValues(l_AchievementEventMessageTW row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
	static uint calcSecureHashedRow( l_AchievementEventMessageTW row, uint a_hashValue ) {
		return a_hashValue;
	}
}

[System.Serializable]
[Table("l_AchievementEventMessageTh")]
public class l_AchievementEventMessageTh
{
	[SerializeField]
	[PacketSerializeField]
	int id;
	[SerializeField]
	[PacketSerializeField]
	string titleText;
	[SerializeField]
	[PacketSerializeField]
	string text;


	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[KeyAttribute()]
	[Column(Order = 0)]
	public int Id
	{
		set { id = value;  }
		get { return id; }
	}
	
	public string TitleText
	{
		set { titleText = value;  }
		get { return titleText; }
	}
	public string Text
	{
		set { text = value;  }
		get { return text; }
	}
	

	static uint secureHashedValue;
	public static bool verifySecure() {
		var defaultValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageTh).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed( defaultValue );
	}
	public static void AddToForSecure(l_AchievementEventMessageTh a_item)
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add(a_item);
	}
	public static void RemoveAt(int idx) {
		if (List.Count <= idx) return;
		List.RemoveAt(idx);
		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageTh).Name.GetHashCode());
		secureHashedValue = calcSecureHashed( secureHashedValue );
	}

    public static List<l_AchievementEventMessageTh> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_AchievementEventMessageTh> list = new List<l_AchievementEventMessageTh>();
		using (StringReader reader = new StringReader(csv))
		{
			var header = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			var i = 0;
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);
			
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageTh).Name.GetHashCode());
			for (;;)
			{
				string line = reader.ReadLine();
				if (string.IsNullOrEmpty(line)) break;
				var record = new l_AchievementEventMessageTh();
				SetFieldValues(record, posDic, line.Split(','));
				list.Add(record);
			}
		}
		List = list;
		
	}
	static uint calcSecureHashed ( uint a_hashValue ){
		List.ForEach( row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	static void SetFieldValues(l_AchievementEventMessageTh row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
	static uint calcSecureHashedRow( l_AchievementEventMessageTh row, uint a_hashValue ) {
		return a_hashValue;
	}
}

[System.Serializable]
[Table("l_AchievementEventMessageUG")]
public class l_AchievementEventMessageUG
{
	[SerializeField]
	[PacketSerializeField]
	int id;
	[SerializeField]
	[PacketSerializeField]
	string titleText;
	[SerializeField]
	[PacketSerializeField]
	string text;


	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[KeyAttribute()]
	[Column(Order = 0)]
	public int Id
	{
		set { id = value;  }
		get { return id; }
	}
	
	public string TitleText
	{
		set { titleText = value;  }
		get { return titleText; }
	}
	public string Text
	{
		set { text = value;  }
		get { return text; }
	}
	

	static uint secureHashedValue;
	public static bool verifySecure() {
		var defaultValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageUG).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed( defaultValue );
	}
	public static void AddToForSecure(l_AchievementEventMessageUG a_item)
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add(a_item);
	}
	public static void RemoveAt(int idx) {
		if (List.Count <= idx) return;
		List.RemoveAt(idx);
		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageUG).Name.GetHashCode());
		secureHashedValue = calcSecureHashed( secureHashedValue );
	}

    public static List<l_AchievementEventMessageUG> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_AchievementEventMessageUG> list = new List<l_AchievementEventMessageUG>();
		using (StringReader reader = new StringReader(csv))
		{
			var header = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			var i = 0;
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);
			
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageUG).Name.GetHashCode());
			for (;;)
			{
				string line = reader.ReadLine();
				if (string.IsNullOrEmpty(line)) break;
				var record = new l_AchievementEventMessageUG();
				SetFieldValues(record, posDic, line.Split(','));
				list.Add(record);
			}
		}
		List = list;
		
	}
	static uint calcSecureHashed ( uint a_hashValue ){
		List.ForEach( row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	static void SetFieldValues(l_AchievementEventMessageUG row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
	static uint calcSecureHashedRow( l_AchievementEventMessageUG row, uint a_hashValue ) {
		return a_hashValue;
	}
}

[System.Serializable]
[Table("l_AchievementEventMessageVi")]
public class l_AchievementEventMessageVi
{
	[SerializeField]
	[PacketSerializeField]
	int id;
	[SerializeField]
	[PacketSerializeField]
	string titleText;
	[SerializeField]
	[PacketSerializeField]
	string text;


	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[KeyAttribute()]
	[Column(Order = 0)]
	public int Id
	{
		set { id = value;  }
		get { return id; }
	}
	
	public string TitleText
	{
		set { titleText = value;  }
		get { return titleText; }
	}
	public string Text
	{
		set { text = value;  }
		get { return text; }
	}
	

	static uint secureHashedValue;
	public static bool verifySecure() {
		var defaultValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageVi).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed( defaultValue );
	}
	public static void AddToForSecure(l_AchievementEventMessageVi a_item)
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add(a_item);
	}
	public static void RemoveAt(int idx) {
		if (List.Count <= idx) return;
		List.RemoveAt(idx);
		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageVi).Name.GetHashCode());
		secureHashedValue = calcSecureHashed( secureHashedValue );
	}

    public static List<l_AchievementEventMessageVi> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_AchievementEventMessageVi> list = new List<l_AchievementEventMessageVi>();
		using (StringReader reader = new StringReader(csv))
		{
			var header = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			var i = 0;
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);
			
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementEventMessageVi).Name.GetHashCode());
			for (;;)
			{
				string line = reader.ReadLine();
				if (string.IsNullOrEmpty(line)) break;
				var record = new l_AchievementEventMessageVi();
				SetFieldValues(record, posDic, line.Split(','));
				list.Add(record);
			}
		}
		List = list;
		
	}
	static uint calcSecureHashed ( uint a_hashValue ){
		List.ForEach( row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	static void SetFieldValues(l_AchievementEventMessageVi row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
	static uint calcSecureHashedRow( l_AchievementEventMessageVi row, uint a_hashValue ) {
		return a_hashValue;
	}
}

[System.Serializable]
[Table("l_AchievementMessageCN")]
public class l_AchievementMessageCN
{
	[SerializeField]
	[PacketSerializeField]
	int id;
	[SerializeField]
	[PacketSerializeField]
	string titleText;
	[SerializeField]
	[PacketSerializeField]
	string text;


	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[KeyAttribute()]
	[Column(Order = 0)]
	public int Id
	{
		set { id = value;  }
		get { return id; }
	}
	
	public string TitleText
	{
		set { titleText = value;  }
		get { return titleText; }
	}
	public string Text
	{
		set { text = value;  }
		get { return text; }
	}
	

	static uint secureHashedValue;
	public static bool verifySecure() {
		var defaultValue = (uint)(0xEDB88320 ^ typeof(l_AchievementMessageCN).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed( defaultValue );
	}
	public static void AddToForSecure(l_AchievementMessageCN a_item)
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add(a_item);
	}
	public static void RemoveAt(int idx) {
		if (List.Count <= idx) return;
		List.RemoveAt(idx);
		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementMessageCN).Name.GetHashCode());
		secureHashedValue = calcSecureHashed( secureHashedValue );
	}

    public static List<l_AchievementMessageCN> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_AchievementMessageCN> list = new List<l_AchievementMessageCN>();
		using (StringReader reader = new StringReader(csv))
		{
			var header = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			var i = 0;
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);
			
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_AchievementMessageCN).Name.GetHashCode());
			for (;;)
			{
				string line = reader.ReadLine();
				if (string.IsNullOrEmpty(line)) break;
				var record = new l_AchievementMessageCN();
				SetFieldValues(record, posDic, line.Split(','));
				list.Add(record);
			}
		}
		List = list;
		
	}
	static uint calcSecureHashed ( uint a_hashValue ){
		List.ForEach( row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	static void SetFieldValues(l_AchievementMessageCN row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
	static uint calcSecureHashedRow( l_AchievementMessageCN row, uint a_hashValue ) {
		return a_hashValue;
	}
}
