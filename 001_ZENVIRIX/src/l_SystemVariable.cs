/*
 * Holds typed settings rows loaded from CSV text into the static List. Each row stores its value
 * as text in Data, plus a .NET type name in Type. GetData looks a row up by its Code string or by
 * a SystemVariable enum id and converts Data to the named type with Convert.ChangeType under the
 * invariant culture. It caches that object in one of two dictionaries, then converts again to the
 * caller's T. TryCache fills both caches for every row at once. LoadFromCSV has to run before any
 * lookup, because every path reads List.
 */
using UnityEngine;
using System.Collections.Generic; // 리스트 쓰기 위해서 반드시 추가해 줘야 한다. 
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using ZENVIRIX;
using System;

[System.Serializable]
[Table("l_SystemVariable")]
public class l_SystemVariable
{
	// 리니지 이터널 시스템 변수 

    [PacketSerializeField]
	[SerializeField]
    private int id;
    [PacketSerializeField]
	[SerializeField]
    private string code;
    [PacketSerializeField]
	[SerializeField]
    private string data;
    [PacketSerializeField]
	[SerializeField]
    private string type;
    [PacketSerializeField]
	[SerializeField]
    private string desc;

    /// <summary>
    /// Stored check value. LoadFromCSV resets it to the seed, and for this table
    /// calcSecureHashedRow returns its input unchanged, so it stays equal to the seed.
    /// </summary>
    static uint secureHashedValue;

	public l_SystemVariable() {}

	/// <summary>
	/// Holds converted values keyed by Code, beside idcache keyed by Id. GetData fills them lazily
	/// and TryCache fills them eagerly; LoadFromCSV does not clear them.
	/// </summary>
	static Dictionary<string, object> cache = new Dictionary<string, object>();
	static Dictionary<int, object> idcache = new Dictionary<int, object>();

	/// <summary>
	/// With a_forcelyRefresh, the method fills new dictionaries and swaps them in only after the
	/// loop, so the live caches never hold a partial refresh. Without it, it adds straight into the
	/// live caches. When codes or ids repeat, the first row wins because later keys are skipped.
	/// </summary>
	public static void TryCache(bool a_forcelyRefresh = false)
	{
		Dictionary<string, object> a_cache = null;
		Dictionary<int, object> a_idcache = null;

		if (a_forcelyRefresh)
		{
			a_cache = new Dictionary<string, object>();
			a_idcache = new Dictionary<int, object>();
		}
		else
		{
			a_cache = cache;
			a_idcache = idcache;
		}

		List.ForEach(x => {
			// Type names the target, such as "System.Int32", so Data "42" becomes a boxed int 42.
			// A name Type.GetType cannot resolve makes the conversion throw and ends the pass.
			var v = System.Convert.ChangeType(x.Data, System.Type.GetType(x.Type), System.Globalization.CultureInfo.InvariantCulture);

			if (!a_cache.ContainsKey(x.Code))
				a_cache.Add (x.Code, v);		

			if (!a_idcache.ContainsKey(x.id))
				a_idcache.Add (x.id, v);
			});

		if (a_forcelyRefresh)
		{
			cache = a_cache;
			idcache = a_idcache;
		}
	}

	/// <summary>
	/// The value is converted twice: from text to the row's declared type, then to T. A
	/// System.Int32 row holding "5" can therefore be read as GetData&lt;double&gt;, giving 5.0.
	/// Throws InvalidOperationException when no row has the code.
	/// </summary>
	public static T GetData<T>(string code)
	{
		object val = null;
		if (cache.TryGetValue(code, out val))
		{
			return (T)System.Convert.ChangeType(val, typeof(T));
		}

		var line = List.Find(x => x.Code == code);

		if (line == null) 
		{
			throw new System.InvalidOperationException();
		}
	
		var type = System.Type.GetType(line.Type);
		val = System.Convert.ChangeType(line.Data, type, System.Globalization.CultureInfo.InvariantCulture);

		// Add is used because the TryGetValue miss above means the key is absent.
		cache.Add(code, val);

		return (T)System.Convert.ChangeType(val, typeof(T));
	}
	/// <summary>
	/// Same flow as the string overload, keyed by the enum's integer value matched against Id. It
	/// uses idcache, kept apart from cache, so a row read both ways is converted once per cache.
	/// </summary>
	public static T GetData<T>(SystemVariable id)
	{
		var idNum = (int)id;
		object val = null;
		if (idcache.TryGetValue(idNum, out val))
		{
			return (T)System.Convert.ChangeType(val, typeof(T));
		}

		var line = List.Find(x => x.id == idNum);
		if (line == null) 
		{
			throw new System.InvalidOperationException();
		}

		var type = System.Type.GetType(line.Type);
		val = System.Convert.ChangeType(line.Data, type, System.Globalization.CultureInfo.InvariantCulture);

		idcache.Add(idNum, val);

		return (T)System.Convert.ChangeType(val, typeof(T));
	}

	/// <summary>
	/// Any exception from the lookup returns defaultValue instead: a missing row, an unresolved
	/// type name or a failed conversion.
	/// </summary>
	public static T GetData<T>(SystemVariable id, T defaultValue)
	{
		T ret = defaultValue;
		try
		{
			ret = GetData<T>(id);
		}
		catch (System.Exception e)
		{
			ret = defaultValue;
		}

		return ret;
	}

	/// <summary>
	/// Code-keyed twin of the overload above, with the same catch-all fallback.
	/// </summary>
	public static T GetData<T>(string code, T defaultValue)
	{
		T ret = defaultValue;
		try
		{
			ret = GetData<T>(code);
		}
		catch (System.Exception e)
		{
			ret = defaultValue;
		}

		return ret;
	}

	// id
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None), Key, Column(Order=0)]
	public int Id 
	{
		get { return id;}
		set { id = value;}
	}
	// code
	public string Code 
	{
		get { return code;}
		set { code = value;}
	}
	// data
	public string Data 
	{
		get { return data;}
		set { data = value;}
	}
	// type
	public string Type 
	{
		get { return type;}
		set { type = value;}
	}
	// desc
	public string Desc 
	{
		get { return desc;}
		set { desc = value;}
	}

	/// <summary>
	/// Folds every current row into the seed and compares the result with the stored value; List
	/// must be non-null.
	/// </summary>
	public static bool verifySecure()
	{
		uint calcVal = 0xef12da20u ^ (uint)typeof(l_SystemVariable).Name.GetHashCode();
		return secureHashedValue == calcSecureHashed(calcVal);
	}

	/// <summary>
	/// Folds the row into the stored value before appending, so it stays in step with what
	/// verifySecure recomputes.
	/// </summary>
	public static void AddToForSecure(l_SystemVariable a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// Indices at or past Count are ignored. After removal, the stored value is rebuilt from the
	/// seed over the remaining rows.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if(List.Count <= idx)
			return;
		
		List.RemoveAt(idx);
		secureHashedValue = 0xef12da20u ^ (uint)typeof(l_SystemVariable).Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

/* csv 지원 */
	public static List<l_SystemVariable> List{get;set;}

	/// <summary>
	/// The header line maps each column name to its position, so columns may appear in any order.
	/// Reading stops at the first empty line. Fields are split on every comma, so a comma inside a
	/// value must be written as {comma}. List is replaced only after all rows parse.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		var retList = new List<l_SystemVariable>();
		using(var sr = new System.IO.StringReader(csv))
		{
			string headerStr = sr.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			headerStr.Split(',').ToList().ForEach(s => 
				{
					posDic[s] = pos++;
				});

			secureHashedValue = 0xef12da20u ^ (uint)typeof(l_SystemVariable).Name.GetHashCode();
			while(true)
			{
				string line = sr.ReadLine();
				if(string.IsNullOrEmpty(line)) break;
				var row = new l_SystemVariable();
				string[] values = line.Split(',');
				SetFieldValues(row, posDic, values);
				retList.Add(row);
            }
		}
		List = retList;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	static void SetFieldValues(l_SystemVariable row, Dictionary<string, int> posDic, string[] values)
	{
        // A header missing any of these names throws KeyNotFoundException, and a non-numeric Id
        // throws FormatException.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.Code = values[posDic["Code"]].Replace("{comma}", ",");
        row.Data = values[posDic["Data"]].Replace("{comma}", ",");
        row.Type = values[posDic["Type"]].Replace("{comma}", ",");
        row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
    }

	static uint calcSecureHashedRow(l_SystemVariable row, uint a_hashValue)
	{
		return a_hashValue;
	}

/* csv 지원 */

    public static int GetBasicFace(BodyType bodyType)
	{
        // Body types other than Normal, Small and Big fall through to 201.
        if (bodyType == BodyType.Normal)
		{

            return GetData<int>(SystemVariable.StandardBasicFace);
        }
        else if (bodyType == BodyType.Small)
		{
            return GetData<int>(SystemVariable.SlimBasicFace);
        }
        else if (bodyType == BodyType.Big)
		{
            return GetData<int>(SystemVariable.HeavyBasicFace);
        }

        return 201;

    }

    /// <summary>
    /// Same mapping as GetBasicFace but for hair settings. Unmatched body types also return 201,
    /// and a missing settings row throws from GetData.
    /// </summary>
    public static int GetBasicHair(BodyType bodyType)
	{
        if (bodyType == BodyType.Normal)
		{

            return GetData<int>(SystemVariable.StandardBasicHair);
        }
        else if (bodyType == BodyType.Small)
		{
            return GetData<int>(SystemVariable.SlimBasicHair);
        }
        else if (bodyType == BodyType.Big)
		{
            return GetData<int>(SystemVariable.HeavyBasicHair);
        }

        return 201;

    }

}
