/*
 * Holds the settings for one FMOD Studio bank (whether it is used, its type, index and name), with
 * the bank handle kept in a public field.
 */
using UnityEngine;

public class FmodBankInfo
{
	private bool useBank;
	private BANKTYPE bankType;
	private int bankindex;
	private string bankname;
	public FMOD.Studio.Bank Bank;
	public FmodBankInfo()
	{
	
	}
	public BANKTYPE BankType
	{
		get{return bankType;}
		set{bankType = value;}
	}
	public bool UseBank
	{
		get{return useBank;}
		set{useBank = value;}
	}
	public int BankIndex
	{
		set{bankindex = value;}
		get{return bankindex;}
	}
	public string BankName
	{
		set{bankname = value;}
		get{return bankname;}
	}
}
