/*
 * Declares ProductCode with explicit, non-contiguous numbers, and RunType with Install as 0 and
 * UnInstall as 1.
 */
namespace Setup
{
    public enum ProductCode
    {
        Unknown = 0,
        TianDian = 1,
        SiXun = 2,
        XingYao = 10,
        XingYun = 14,
        HuiKe = 40,
        XingRui = 42,
        ZhiHui13 = 48,
        ZhiSheng = 49,
    }

    public enum RunType
    {
        Install = 0,
        UnInstall = 1
    }
}
