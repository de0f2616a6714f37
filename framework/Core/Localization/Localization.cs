using System;

namespace BrariVan.Core.Localization
{
    /// <summary>Hands out localizers.</summary>
    public static class Localization
    {
        public static ILocalizer GetDefaultLocalizer() { throw new NotImplementedException("Open issue 'Work orders for license events: help desk, SLaM templates, localization'"); }
    }
}
