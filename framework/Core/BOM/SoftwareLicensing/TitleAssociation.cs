using System;

using BrariVan.Core.BOM.Administration;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>The base of what ties an item (product, file or program) to a software title.</summary>
    public abstract class TitleAssociation
    {
        #region Public Properties
        /// <summary>The id.</summary>
        public int Id { get; internal set; }

        /// <summary>The id of the software title this belongs to.</summary>
        public int SoftwareTitleId { get; internal set; }

        /// <summary>The date the association was created.</summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>The date of the last change.</summary>
        public DateTime LastModifiedDate { get; set; }

        /// <summary>The technician who made the last change.</summary>
        public TechnicianInfo LastModifiedBy { get; set; }
        #endregion
    }
}
