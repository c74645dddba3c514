/*
 * Fetches item types, tables and item type groups from the online service: each call serializes
 * the logon to XML, sends it, and deserializes the XML result, which carries a status and a list.
 * The synchronous methods return the list or throw. Each asynchronous method builds a new service
 * for the call and attaches a completion handler that detaches itself. That handler turns a
 * nonzero status or a parsing failure into the Error of an AsyncCompletedEventArgs and passes the
 * args to the delegate in the caller's AsyncUserState. The group results are also flagged as
 * non-user groups and summarized per item code before delivery.
 */
using System;

using LorraVan.Business.epcvOnline;
using LorraVan.Support;

namespace LorraVan.Business
{
    /// <summary>
    /// Provides methods for item type data
    /// </summary>
    public class ItemTypeData
    {
        /// <summary>
        /// Starts an asynchronous operation to obtain the <see cref="ItemTypeList"/>.
        /// </summary>
        /// <param name="aUserLogon">The <see cref="UserLogon"/> to authenticate the request.</param>
        /// <param name="aUserState">A <see cref="AsyncUserState"/> containing any user state.</param>
        /// <remarks>If the operation times out, the system generates a timeout error and cancels the operation.
        /// Once started, there is no external method of cancellation.</remarks>
        public void GetItemTypeListAsync(UserLogon aUserLogon, AsyncUserState aUserState)
        {
            // Only the logon is checked; a null aUserState is accepted, but then no delegate runs
            // and the result is lost.
            if (aUserLogon == null)
                throw new ArgumentNullException("aUserLogon");

            LogonXml xLogon = new LogonXml(aUserLogon);

            string sRequest = XmlUtilities.SerializeToXml(xLogon, typeof(LogonXml));

            // A new service per call means each handler subscription belongs to one request, so
            // the handler can safely detach from its sender without affecting other calls.
            epcvOnlineService vService = new epcvOnlineService();
            vService.EnableDecompression = true;
            vService.branerexGetItemTypesCompleted += new branerexGetItemTypesCompletedEventHandler(vService_branerexGetItemTypesCompleted);
            // aUserState travels as the proxy's user state and comes back in the completed event,
            // which is how the handler finds the caller's delegate.
            vService.branerexGetItemTypesAsync(sRequest, aUserState);
        }

        private void vService_branerexGetItemTypesCompleted(object sender, branerexGetItemTypesCompletedEventArgs e)
        {
            ((epcvOnlineService)(sender)).branerexGetItemTypesCompleted -= new branerexGetItemTypesCompletedEventHandler(vService_branerexGetItemTypesCompleted);

            var args = new AsyncCompletedEventArgs();
            // A direct cast, so a user state of another type throws here, before the try block,
            // and the delegate is never called.
            var uState = (AsyncUserState)e.UserState;

            try
            {
                args.Cancelled = e.Cancelled;
                args.Error = e.Error;
                // The whole AsyncUserState is returned as the UserState, not just an inner object.
                args.UserState = uState;

                // Returning here still runs the finally block, so the delegate sees the
                // cancellation or transport error without any Result.
                if (args.Cancelled || args.Error != null)
                    return;

                try
                {
                    // With as, a result of another type gives null; the Status access then throws,
                    // and the catch below reports that as args.Error.
                    GetItemTypeResultXml xResult = XmlUtilities.DeserializeFromXml(e.Result, typeof(GetItemTypeResultXml)) as GetItemTypeResultXml;

                    // A nonzero code is a failure reported by the server; it is raised with the
                    // server's description so the catch below delivers it as args.Error rather
                    // than letting it escape the event.
                    if (xResult.Status.Code != 0)
                        throw new Exception(xResult.Status.Description);

                    args.Result = xResult.ItemTypeList;
                }
                catch (System.Exception vException)
                {
                    args.Error = vException;
                }
            }
            finally
            {
                // The callback runs in every outcome (success, cancellation, transport error,
                // server status or parse failure); callers must check Cancelled and Error before
                // reading Result.
                if (uState != null && uState.Delegate != null)
                    uState.Delegate(args);
            }
        }

        /// <summary>
        /// Gets the item type list.
        /// </summary>
        /// <param name="aUserLogon">UserLogon</param>
        /// <returns></returns>
        public ItemTypeList GetItemTypeList(UserLogon aUserLogon)
        {
            // Unlike the asynchronous form, this blocks until the service replies, and transport
            // exceptions from the call propagate to the caller.
            if (aUserLogon == null)
            {
                throw new ArgumentNullException("aUserLogon");
            }

            LogonXml xLogon = new LogonXml(aUserLogon);
            string sLogon = XmlUtilities.SerializeToXml(xLogon, typeof(LogonXml));

            epcvOnlineService vService = new epcvOnlineService();
            vService.EnableDecompression = true;

            string sResult = vService.branerexGetItemTypes(sLogon);
            // A direct cast, so a result of the wrong type throws InvalidCastException instead of
            // yielding null.
            GetItemTypeResultXml xResult = (GetItemTypeResultXml)(XmlUtilities.DeserializeFromXml(sResult, typeof(GetItemTypeResultXml)));

            // A nonzero status becomes a plain Exception carrying the server's description;
            // nothing is returned in that case.
            if (xResult.Status.Code != 0)
                throw new Exception(xResult.Status.Description);

            return xResult.ItemTypeList;
        }

        /// <summary>
        /// Gets the <see cref="TableList"/>.
        /// </summary>
        /// <param name="aUserLogon">The <see cref="UserLogon"/> to authenticate the request.</param>
        public TableList GetTableList(UserLogon aUserLogon)
        {
            if (aUserLogon == null)
            {
                throw new ArgumentNullException("aUserLogon");
            }

            LogonXml xLogon = new LogonXml(aUserLogon);
            string sLogon = XmlUtilities.SerializeToXml(xLogon, typeof(LogonXml));

            epcvOnlineService vService = new epcvOnlineService();
            vService.EnableDecompression = true;

            // Same request shape as the item types call: only the logon is sent, and the table
            // list comes back inside a status-wrapped result.
            string sResult = vService.branerexGetTables(sLogon);
            GetTablesResultXml xResult = (GetTablesResultXml)(XmlUtilities.DeserializeFromXml(sResult, typeof(GetTablesResultXml)));

            if (xResult.Status.Code != 0)
                throw new Exception(xResult.Status.Description);

            return xResult.TableList;
        }

        /// <summary>
        /// Starts an asynchronous operation to obtain the <see cref="TableList"/>.
        /// </summary>
        /// <param name="aUserLogon">The <see cref="UserLogon"/> to authenticate the request.</param>
        /// <param name="aUserState">A <see cref="AsyncUserState"/> containing any user state.</param>
        /// <remarks>If the operation times out, the system generates a timeout error and cancels the operation.
        /// Once started, there is no external method of cancellation.</remarks>
        public void GetTableListAsync(UserLogon aUserLogon, AsyncUserState aUserState)
        {
            if (aUserLogon == null)
                throw new ArgumentNullException("aUserLogon");

            LogonXml xLogon = new LogonXml(aUserLogon);

            string sRequest = XmlUtilities.SerializeToXml(xLogon, typeof(LogonXml));

            epcvOnlineService vService = new epcvOnlineService();
            vService.EnableDecompression = true;
            vService.branerexGetTablesCompleted += new branerexGetTablesCompletedEventHandler(vService_branerexGetTablesCompleted);
            vService.branerexGetTablesAsync(sRequest, aUserState);
        }

        /// <summary>
        /// Same completion pattern as the item types handler: it detaches from its sender, copies
        /// the cancel and error state, parses the result, and always calls the delegate.
        /// </summary>
        private void vService_branerexGetTablesCompleted(object sender, branerexGetTablesCompletedEventArgs e)
        {
            ((epcvOnlineService)(sender)).branerexGetTablesCompleted -= new branerexGetTablesCompletedEventHandler(vService_branerexGetTablesCompleted);

            var args = new AsyncCompletedEventArgs();
            var uState = (AsyncUserState)e.UserState;

            try
            {
                args.Cancelled = e.Cancelled;
                args.Error = e.Error;
                args.UserState = uState;

                if (args.Cancelled || args.Error != null)
                    return;

                try
                {
                    // If parsing fails or the status is nonzero, the exception is caught below and
                    // delivered as args.Error.
                    GetTablesResultXml xResult = (GetTablesResultXml)(XmlUtilities.DeserializeFromXml(e.Result, typeof(GetTablesResultXml)));

                    if (xResult.Status.Code != 0)
                        throw new Exception(xResult.Status.Description);

                    args.Result = xResult.TableList;
                }
                catch (System.Exception vException)
                {
                    args.Error = vException;
                }
            }
            finally
            {
                if (uState != null && uState.Delegate != null)
                    uState.Delegate(args);
            }
        }

        /// <summary>
        /// Starts an asynchronous operation to obtain the <see cref="ItemTypeGroupList"/>.
        /// </summary>
        /// <param name="aUserLogon">The <see cref="UserLogon"/> to authenticate the request.</param>
        /// <param name="aUserState">A <see cref="AsyncUserState"/> containing any user state.</param>
        /// <remarks>If the operation times out, the system generates a timeout error and cancels the operation.
        /// Once started, there is no external method of cancellation.</remarks>
        public void GetItemTypeGroupsAsync(UserLogon aUserLogon, AsyncUserState aUserState)
        {
            // Passes the same logon-only request as the other calls; the post-processing happens
            // in the completion handler.
            if (aUserLogon == null)
                throw new ArgumentNullException("aUserLogon");

            var xLogon = new LogonXml(aUserLogon);

            var sRequest = XmlUtilities.SerializeToXml(xLogon, typeof(LogonXml));

            epcvOnlineService vService = new epcvOnlineService();
            vService.EnableDecompression = true;
            vService.branerexGetItemTypeGroupsCompleted += new branerexGetItemTypeGroupsCompletedEventHandler(vService_branerexGetItemTypeGroupsCompleted);
            vService.branerexGetItemTypeGroupsAsync(sRequest, aUserState);
        }

        private void vService_branerexGetItemTypeGroupsCompleted(object sender, branerexGetItemTypeGroupsCompletedEventArgs e)
        {
            ((epcvOnlineService)(sender)).branerexGetItemTypeGroupsCompleted -= new branerexGetItemTypeGroupsCompletedEventHandler(vService_branerexGetItemTypeGroupsCompleted);

            var args = new AsyncCompletedEventArgs();
            var uState = (AsyncUserState)e.UserState;

            try
            {
                args.Cancelled = e.Cancelled;
                args.Error = e.Error;
                args.UserState = uState;

                if (args.Cancelled || args.Error != null)
                    return;

                try
                {
                    var xResult = (GetItemTypeGroupResultXml)(XmlUtilities.DeserializeFromXml(e.Result, typeof(GetItemTypeGroupResultXml)));
                    if (xResult.Status.Code != 0)
                        throw new Exception(xResult.Status.Description);

                    // Every group that arrives from the server is marked as not being a user group
                    // before it reaches the caller.
                    foreach(var element in xResult.ItemTypeGroupList)
                    {                        
                        element.UserGroup = false;
                    }
                    // Rebuilds each group's summaries from its item type proxies, so the delivered
                    // list already holds the counts.
                    SummarizeGroup(xResult.ItemTypeGroupList);
                    args.Result = xResult.ItemTypeGroupList;
                }
                catch (System.Exception vException)
                {
                    args.Error = vException;
                }
            }
            finally
            {
                if (uState != null && uState.Delegate != null)
                    uState.Delegate(args);
            }
        }

        /// <summary>
        /// Summarize Group to get total type and require.
        /// </summary>
        /// <param name="aItemTypeGroupList"></param>
        public void SummarizeGroup(ItemTypeGroupList aItemTypeGroupList)
        {
            // Reused across iterations; it always points to the summary for the current item code.
            GroupSummary vSummary;
            foreach (var itemtypegroup in aItemTypeGroupList)
            {
                // Clearing first means a repeat call rebuilds the counts instead of adding to the
                // old ones.
                itemtypegroup.GroupSummaryList.Clear();

                foreach (var itemtype in itemtypegroup.ItemTypeProxyList)
                {
                    // Codes are compared after trimming, so "A " and "A" share one summary. Each
                    // lookup is a linear search of the group's summaries.
                    vSummary = itemtypegroup.GroupSummaryList.Find(x => x.ItemCode.Trim() == itemtype.Code.Trim());
                    if (vSummary == null)
                    {
                        vSummary = new GroupSummary();
                        // The trimmed code is stored, so later lookups match it whatever padding
                        // the proxies carry.
                        vSummary.ItemCode = itemtype.Code.Trim();
                        itemtypegroup.GroupSummaryList.Add(vSummary);
                    }

                    // MinCount counts the required occurrences of the code. Example: proxies "A"
                    // (required), "A " (not required) and "B" raise A's MinCount by 1 and MaxCount
                    // by 2, and B's MinCount by 0 and MaxCount by 1.
                    if (itemtype.Required)
                        vSummary.MinCount += 1;

                    // MaxCount counts every occurrence of the code in the group, required or not,
                    // so it is never less than the MinCount added by this pass.
                    vSummary.MaxCount += 1;
                }
            }
        }
    }
}
