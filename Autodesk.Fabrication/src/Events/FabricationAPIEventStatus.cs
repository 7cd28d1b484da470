namespace Autodesk.Fabrication.Events
{
    /// <summary>
    /// Defines the result status of a Fabrication API event. E.g. if the event was successful or not.
    /// </summary>
    public enum FabricationAPIEventStatus
    {
        /// <summary>
        /// Failed is zero, so an uninitialised status reads as Failed. Succeeded is 1 here but 0 in
        /// ResultStatus.
        /// </summary>
        Failed = 0,
        Succeeded = 1,
        /// <summary>
        /// Cancelled is its own value. Checking for "!= Succeeded" treats Cancelled the same as
        /// Failed.
        /// </summary>
        Cancelled = 2
    }
}
