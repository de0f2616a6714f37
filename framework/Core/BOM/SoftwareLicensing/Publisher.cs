using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>A software publisher (master table entry).</summary>
    public class Publisher : ReferenceData
    {
    }

    #region PublisherCollection definition
    /// <summary>A list of <see cref="Publisher"/>.</summary>
    public class PublisherCollection : List<Publisher>
    {
    }
    #endregion
}
