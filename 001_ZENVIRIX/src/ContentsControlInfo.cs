/*
 * Keeps one bit-flag value per contents type. A lookup of an unknown type first stores 0 for it.
 * isCtrledContents reports whether any bit of the given mask is set in that type's flag.
 */
using System.Collections.Generic;

public class ContentsControlInfo
{
    public Dictionary<EContentsCtrlType, long> mCtrlDic = new Dictionary<EContentsCtrlType, long>();

    public ContentsControlInfo() { }

    public ContentsControlInfo(Dictionary<EContentsCtrlType, long> _ctrlDic)
    {
        mCtrlDic = _ctrlDic;
    }

    public long GetContentsCtrlFlag(EContentsCtrlType _type)
    {
        if (!mCtrlDic.ContainsKey(_type))
            mCtrlDic.Add(_type, 0);

        long ctrlVal = 0;
        if (mCtrlDic.TryGetValue(_type, out ctrlVal))
            return ctrlVal;

        return 0;
    }

    public bool isCtrledContents(EContentsCtrlType _type, long _subCtrlVal)
    {
        var ctrlFlag = GetContentsCtrlFlag(_type);
        // Example: flag 6 with mask 2 gives true, and with mask 1 gives false.
        return (ctrlFlag & _subCtrlVal) > 0;
    }
}
