namespace DalviVik
{
    /// <summary>
    /// One entry of a part's BuildingCount list (每栋数量).
    /// </summary>
    public class CountData
    {
    }
}
