/*
 * Pairs an enchant category number with an enchant number so the pair can act as a hash key. The
 * comparer calls two keys equal when both numbers match, and it hashes those same two numbers, so
 * equal keys always share a hash.
 */
using ZENVIRIX;
using Thrift.Protocol;
using Thrift.Transport;
using Hwal2;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Security;
using UnityEngine;

public class EnchantKey
{
	private int subCategory;
	private int rank;
	private int enchant;

	public EnchantKey(int category, int enchant)
	{
		subCategory = category;
		this.enchant = enchant;
	}
	public int EnchantCategory{ get { return subCategory; } set { subCategory = value; } }
	public int Enchant { get { return enchant; } set { enchant = value; } }
}

public class EnchantKeyEqualityComparer : IEqualityComparer<EnchantKey>
{
	public bool Equals(EnchantKey x, EnchantKey y)
	{
		return (x.EnchantCategory == y.EnchantCategory && x.Enchant == y.Enchant);
	}

	public int GetHashCode(EnchantKey obj)
	{
		// The "|" separator keeps apart pairs whose digits would otherwise run together: (1,23)
		// hashes "1|23" and (12,3) hashes "12|3".
		string key = obj.EnchantCategory.ToString() + "|" + obj.Enchant.ToString();
		return key.GetHashCode();
	}
}
