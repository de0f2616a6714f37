namespace BrariVan.Business.SoftwareLicensing
{
    /// <summary>
    /// The securable operations of the SoftwareLicensing component, as granted to technicians.
    /// </summary>
    public static class SoftwareLicensingSecurableOperations
    {
        /// <summary>Changing software titles and their licenses.</summary>
        public const string ModifyTitle = "SoftwareLicensing.ModifyTitle";
    }
}
