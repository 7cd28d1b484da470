namespace Autodesk.Fabrication.Results
{
    /// <summary>
    /// A enumeration for the results property for an operation where an attempt is made to perform
    /// an action, such as moving a ductwork label on a dwg drawing (requiring opening a dwg).
    /// </summary>
    public enum ResultStatus
    {
        /// <summary>
        /// Succeeded is 0 here, the opposite of FabricationAPIEventStatus where 0 is Failed. Never
        /// cast one status enum to the other.
        /// </summary>
        Succeeded = 0,
        Failed = 1
    }
}
