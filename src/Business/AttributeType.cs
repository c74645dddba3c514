namespace LorraVan.Business
{
    /// <summary>
    /// Kind of value an item attribute holds; a new attribute is Text.
    /// </summary>
    public enum AttributeType
    {
        Text
    }
}
