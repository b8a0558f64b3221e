/// <summary>Which layout the equipment tooltip uses: no option, the normal option, or special options.</summary>
public enum eEquipToolTip
{
	NoneOption,
	Option,
	SpecialOption,
}
