/// <summary>
/// Holds the inventory sort settings (quality, grade, level) plus a sub-category filter and its UI
/// value; New fills all of them except offsetIndex, which stays 0.
/// </summary>
public class InvenFilter
{
	public int sortQual;

	public int sortGrade;

	public int sortLevel;

	public ItemSubCategory filter;

	public int filterUiValue;

	public int offsetIndex;

	public static InvenFilter New(int q, int g, int l, ItemSubCategory f, int uiv)
	{
		InvenFilter invenFilter = new InvenFilter();
		invenFilter.sortQual = q;
		invenFilter.sortGrade = g;
		invenFilter.sortLevel = l;
		invenFilter.filter = f;
		invenFilter.filterUiValue = uiv;
		return invenFilter;
	}
}
