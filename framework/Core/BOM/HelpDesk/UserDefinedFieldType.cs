namespace BrariVan.Core.BOM.HelpDesk
{
    /// <summary>The groups of user defined fields of a work order.</summary>
    public enum UserDefinedFieldType
    {
        /// <summary>The software license management fields.</summary>
        SLaM
    }
}
