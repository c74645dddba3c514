namespace LorraVan.Business
{
    /// <summary>
    /// Rule of an access Position; a position that was never filled in is Inactive.
    /// </summary>
    public enum PositionRule
    {
        Inactive,
        Active
    }
}
