/*
 * Defines an all-integer tab layout table, loaded from CSV into the static List. Alongside the
 * rows it keeps secureHashedValue, a running XOR of every non-Id column of every row.
 * SetFieldValues folds rows in while parsing, AddToForSecure folds in appended rows, and RemoveAt
 * rebuilds the value from the seed. verifySecure recomputes the same XOR over List and compares
 * the two. A column changed in List without going through these methods therefore makes it return
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("l_TabView")]
public class l_TabView
{
    [PacketSerializeField]
	[SerializeField]
    private int id;
    [PacketSerializeField]
	[SerializeField]
    private int tabId;
    [PacketSerializeField]
	[SerializeField]
    private int order;
    [PacketSerializeField]
	[SerializeField]
    private int produtListType;
    [PacketSerializeField]
	[SerializeField]
    private int produtListValue;
    [PacketSerializeField]
	[SerializeField]
    private int onType;
    [PacketSerializeField]
	[SerializeField]
    private int onValue;
    [PacketSerializeField]
	[SerializeField]
    private int offType;
    [PacketSerializeField]
	[SerializeField]
    private int offValue;
    [PacketSerializeField]
	[SerializeField]
    private int buyCount;
    [PacketSerializeField]
	[SerializeField]
    private int initType;

    /// <summary>
    /// The seed is a fixed constant XORed with the type name's hash code. Because XOR ignores
    /// order, only the set of column values counts. Example: rows whose TabIds are 3 and 5, with
    /// other columns 0, give seed^3^5 = seed^6, and two identical rows cancel each other out.
    /// </summary>
    static uint secureHashedValue;

    /// <summary>
    /// Matches l_Product.ProductId against this row's Id, not against the product-list columns.
    /// First throws InvalidOperationException when nothing matches, and l_Product.List must already
    /// be loaded.
    /// </summary>
    [NotMapped]
    public l_Product Product
    {
        get
        {
            return l_Product.List.First(x => x.ProductId == this.id);
        }
    }

    [Key, DatabaseGeneratedAttribute(DatabaseGeneratedOption.None), Column(Order=0)]
    public int Id
    {
        get
        {
            return id;
        }
        set
        {
            this.id = value;
        }
    }

    public int TabId
    {
        get
        {
            return tabId;
        }
        set
        {
            tabId = value;
        }
    }

    public int Order
    {
        get
        {
            return order;
        }
        set
        {
            order = value;
        }
    }

    public int ProdutListType
    {
        get
        {
            return produtListType;
        }
        set
        {
            produtListType = value;
        }
    }

    public int ProdutListValue
    {
        get
        {
            return produtListValue;
        }
        set
        {
            produtListValue = value;
        }
    }

    public int OnType
    {
        get
        {
            return onType;
        }
        set
        {
            onType = value;
        }
    }

    public int OnValue
    {
        get
        {
            return onValue;
        }
        set
        {
            onValue = value;
        }
    }

    public int OffType
    {
        get
        {
            return offType;
        }
        set
        {
            offType = value;
        }
    }

    public int OffValue
    {
        get
        {
            return offValue;
        }
        set
        {
            offValue = value;
        }
    }

    public int BuyCount
    {
        get
        {
            return buyCount;
        }
        set
        {
            buyCount = value;
        }
    }

    public int InitType
    {
        get
        {
            return initType;
        }
        set
        {
            initType = value;
        }
    }

	/// <summary>
	/// Recomputes the XOR from the seed over the current List and compares it with the stored
	/// value. This is true right after LoadFromCSV because SetFieldValues folded the same columns
	/// in.
	/// </summary>
	public static bool verifySecure()
	{
		uint calcVal = 0xef12da20u ^ (uint)typeof(l_TabView).Name.GetHashCode();
		return secureHashedValue == calcSecureHashed(calcVal);
	}

	/// <summary>
	/// XORs the new row in before appending, keeping the stored value equal to what verifySecure
	/// would compute.
	/// </summary>
	public static void AddToForSecure(l_TabView a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// Indices at or past Count are ignored. The value is then rebuilt from the seed over the
	/// remaining rows, rather than by XORing the removed row back out.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if(List.Count <= idx)
			return;
		
		List.RemoveAt(idx);
		secureHashedValue = 0xef12da20u ^ (uint)typeof(l_TabView).Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

/* csv 지원 */
	public static List<l_TabView> List{get;set;}

	/// <summary>
	/// The seed must be set before the loop, because SetFieldValues XORs each parsed row straight
	/// into the stored value. The file format is the same as in the other tables: the header gives
	/// column positions, reading stops at the first empty line, and fields are split on commas.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		var retList = new List<l_TabView>();
		using(var sr = new System.IO.StringReader(csv))
		{
			string headerStr = sr.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			headerStr.Split(',').ToList().ForEach(s => 
				{
					posDic[s] = pos++;
				});

			secureHashedValue = 0xef12da20u ^ (uint)typeof(l_TabView).Name.GetHashCode();
			while(true)
			{
				string line = sr.ReadLine();
				if(string.IsNullOrEmpty(line)) break;
				var row = new l_TabView();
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

	static void SetFieldValues(l_TabView row, Dictionary<string, int> posDic, string[] values)
	{
        // Id is left out of the check value, matching calcSecureHashedRow, so changing Id never
        // changes it.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.TabId = Convert.ToInt32(values[posDic["TabId"]]);
            // Negative numbers are folded by bit pattern; for example, -1 becomes 0xFFFFFFFF.
            secureHashedValue = secureHashedValue ^ (uint)row.TabId;
        row.Order = Convert.ToInt32(values[posDic["Order"]]);
            secureHashedValue = secureHashedValue ^ (uint)row.Order;
        row.ProdutListType = Convert.ToInt32(values[posDic["ProdutListType"]]);
            secureHashedValue = secureHashedValue ^ (uint)row.ProdutListType;
        row.ProdutListValue = Convert.ToInt32(values[posDic["ProdutListValue"]]);
            secureHashedValue = secureHashedValue ^ (uint)row.ProdutListValue;
        row.OnType = Convert.ToInt32(values[posDic["OnType"]]);
            secureHashedValue = secureHashedValue ^ (uint)row.OnType;
        row.OnValue = Convert.ToInt32(values[posDic["OnValue"]]);
            secureHashedValue = secureHashedValue ^ (uint)row.OnValue;
        row.OffType = Convert.ToInt32(values[posDic["OffType"]]);
            secureHashedValue = secureHashedValue ^ (uint)row.OffType;
        row.OffValue = Convert.ToInt32(values[posDic["OffValue"]]);
            secureHashedValue = secureHashedValue ^ (uint)row.OffValue;
        row.BuyCount = Convert.ToInt32(values[posDic["BuyCount"]]);
            secureHashedValue = secureHashedValue ^ (uint)row.BuyCount;
        row.InitType = Convert.ToInt32(values[posDic["InitType"]]);
            secureHashedValue = secureHashedValue ^ (uint)row.InitType;
    }

	/// <summary>
	/// Must XOR exactly the columns that SetFieldValues does, or verifySecure fails after every
	/// load.
	/// </summary>
	static uint calcSecureHashedRow(l_TabView row, uint a_hashValue)
	{
		a_hashValue = a_hashValue ^ (uint)row.TabId;
		a_hashValue = a_hashValue ^ (uint)row.Order;
		a_hashValue = a_hashValue ^ (uint)row.ProdutListType;
		a_hashValue = a_hashValue ^ (uint)row.ProdutListValue;
		a_hashValue = a_hashValue ^ (uint)row.OnType;
		a_hashValue = a_hashValue ^ (uint)row.OnValue;
		a_hashValue = a_hashValue ^ (uint)row.OffType;
		a_hashValue = a_hashValue ^ (uint)row.OffValue;
		a_hashValue = a_hashValue ^ (uint)row.BuyCount;
		a_hashValue = a_hashValue ^ (uint)row.InitType;
		return a_hashValue;
	}

/* csv 지원 */
}
