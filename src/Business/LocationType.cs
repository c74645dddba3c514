namespace LorraVan.Business
{
    using System;

    /// <summary>
    /// Where a location keeps its folders: a directory (File) or a database (MSSQL, not
    /// implemented by the data layer).
    /// </summary>
    [Serializable()]
    public enum LocationType
    {
        File,
        MSSQL
    }
}
