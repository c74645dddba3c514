/*
 * Hands a logon straight to a new data object for prepaid pool totals.
 */
namespace LorraVan.Business
{
    public class PrepaidMethods
    {
        public PrepaidPoolList GetItemPrepaidPoolTotals(UserLogon aUserLogon)
        {
            return new PrepaidData().GetPrepaidPoolTotals(aUserLogon);
        }
    }
}
