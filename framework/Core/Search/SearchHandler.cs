namespace BrariVan.Core.Search
{
    /// <summary>
    /// Searches tables for terms. Behaviour: open issue 'Search: titles, licenses, files,
    /// programs, and available master items and assets'.
    /// </summary>
    public class SearchHandler
    {
    }
}
