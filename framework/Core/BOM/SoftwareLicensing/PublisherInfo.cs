using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>The id and name of a publisher.</summary>
    public class PublisherInfo : ReferenceDataInfo
    {
    }

    #region PublisherInfoCollection definition
    /// <summary>A list of <see cref="PublisherInfo"/>.</summary>
    public class PublisherInfoCollection : List<PublisherInfo>
    {
    }
    #endregion
}
