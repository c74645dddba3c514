/*
 * Looks up AFIS type mappings and inputs through a new AfisTypeData. Results are either returned
 * directly or delivered through an AsyncUserState.
 */
using System;


namespace LorraVan.Business
{
	public partial class AfisTypeMethods
	{
		public AfisType GetAfisMapping(int aMINKey, UserLogon aUserLogon)
		{
			return new AfisTypeData().GetAfisMapping(aMINKey, aUserLogon);
		}

		public void GetAfisMappingAsync(int aMINKey, UserLogon aUserLogon, AsyncUserState aUserState)
		{
			// Only the asynchronous variants reject a null logon; the synchronous ones pass it
			// straight through.
			if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

			new AfisTypeData().GetMappingAsync(aMINKey, aUserLogon, aUserState);
		}

		public AfisType GetAfisInput(UserLogon aUserLogon)
		{
			return new AfisTypeData().GetAfisInput(aUserLogon);
		}

		public void GetAfisInputAsync(UserLogon aUserLogon, AsyncUserState aUserState)
		{
			if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

			new AfisTypeData().GetAfisInputAsync(aUserLogon, aUserState);
		}

	}
}
