namespace DalviVik
{
    /// <summary>
    /// 预埋件数据 of a bay window.
    /// </summary>
    public class YumaijianData
    {
    }
}
