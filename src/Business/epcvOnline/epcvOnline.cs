namespace LorraVan.Business.epcvOnline
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void FindSimilarCompletedEventHandler(object sender, FindSimilarCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetDuplicateInquiriesCompletedEventHandler(object sender, branerexGetDuplicateInquiriesCompletedEventArgs e);
}
