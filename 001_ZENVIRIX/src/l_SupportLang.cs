/*
 * Plain data row for the l_SupportLang table: an integer Id key, LocalCode and DisplayStr strings,
 * a Support flag, and IsoSames and IsoLikes strings. Each is exposed through a get/set property
 * over a private serialized field. It has no static List, CSV loader or checksum of its own.
 */
using UnityEngine;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;

[System.Serializable]
[Table("l_SupportLang")]
public class l_SupportLang
{
	[PacketSerializeField][SerializeField]private int id;
	[PacketSerializeField][SerializeField]private string localCode;
	[PacketSerializeField][SerializeField]private string displayStr;
	[PacketSerializeField][SerializeField]private bool support;
	[PacketSerializeField][SerializeField]private string isoSames;
	[PacketSerializeField][SerializeField]private string isoLikes;

	public l_SupportLang()
	{
	}

	/// <summary>
	/// Key with DatabaseGeneratedOption.None makes Id a key whose values are supplied, not
	/// generated.
	/// </summary>
	[Column(Order = 0), Key, DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	public int Id
	{
        get { return this.id; }
        set { this.id = value; }
	}
	
	public string LocalCode
	{
        get { return this.localCode; }
        set { this.localCode = value; }
	}
	
	public string DisplayStr
	{
        get { return this.displayStr; }
        set { this.displayStr = value; }
	}
	
	public bool Support
	{
        get { return this.support; }
        set { this.support = value; }
	}
	
	public string IsoSames
	{
        get { return this.isoSames; }
        set { this.isoSames = value; }
	}
	
	public string IsoLikes
	{
        get { return this.isoLikes; }
        set { this.isoLikes = value; }
	}
}
