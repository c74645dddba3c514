using System;

namespace LorraVan.Business
{
    /// <summary>
    /// The totals of one prepaid pool (GetPrepaidPoolTotals); nothing in the library reads its fields.
    /// </summary>
    [Serializable]
    public class PrepaidPool
    {
        public PrepaidPool()
        {
        }
    }
}
