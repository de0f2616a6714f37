using System.Collections.Generic;

namespace BrariVan.Core.BOM.HelpDesk
{
    /// <summary>A note describing the issue of a work order.</summary>
    public class IssueDescriptionWorkOrderNote
    {
        #region Constructor
        /// <summary>Creates a note written by the given author.</summary>
        public IssueDescriptionWorkOrderNote(string author)
        {
            Author = author;
        }
        #endregion

        #region Public Properties
        /// <summary>The author of the note.</summary>
        public string Author { get; set; }

        /// <summary>The note text.</summary>
        public string Text { get; set; }
        #endregion
    }

    #region IssueDescriptionWorkOrderNoteCollection definition
    /// <summary>A list of <see cref="IssueDescriptionWorkOrderNote"/>.</summary>
    public class IssueDescriptionWorkOrderNoteCollection : List<IssueDescriptionWorkOrderNote>
    {
    }
    #endregion
}
