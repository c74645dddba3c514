namespace LorraVan.Business
{
    public partial class RequestMethods
    {
        /// <summary>
        /// The first item of the request made from the given item type (matched by code), or null
        /// when the request holds none.
        /// </summary>
        public Item GetFirstItemOfType(Request aRequest, ItemType aItemType)
        {
            foreach (Item vItem in aRequest.Items)
            {
                if (vItem.ItemTypeCode == aItemType.Code)
                    return vItem;
            }
            return null;
        }

        /// <summary>
        /// The first biometric item of the request, or null when the request holds none.
        /// </summary>
        public Item GetFirstBiometricType(Request aRequest)
        {
            foreach (Item vItem in aRequest.Items)
            {
                if (vItem.IsBioMetric)
                    return vItem;
            }
            return null;
        }
    }
}
