using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>The id and name of a software title.</summary>
    public class SoftwareTitleInfo
    {
        #region Public Properties
        /// <summary>The id.</summary>
        public int Id { get; internal set; }

        /// <summary>The title name.</summary>
        public string Name { get; set; }
        #endregion
    }

    #region SoftwareTitleInfoCollection definition
    /// <summary>A list of <see cref="SoftwareTitleInfo"/>.</summary>
    public class SoftwareTitleInfoCollection : List<SoftwareTitleInfo>
    {
    }
    #endregion
}
