using System.Collections.Generic;

namespace BrariVan.Core.BOM
{
    /// <summary>A list of entity ids.</summary>
    public class IdCollection : List<int>
    {
    }
}
