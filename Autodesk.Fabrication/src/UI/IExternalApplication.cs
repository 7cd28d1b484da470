namespace Autodesk.Fabrication.UI
{
    /// <summary>
    /// The IExternalApplication interface allows Fabrication add-ins to Execute code when the user opens the
    /// Fabrication application and Terminate code when the user closes Fabrication.
    /// 
    /// Any user interface additions should be created in the Execute function.
    /// </summary>

    public interface IExternalApplication
    {
        /// <summary>
        /// This method will be called when Fabrication is started, the caller implements this method.
        /// </summary>
        void Execute();

        /// <summary>
        /// This function will be called when Fabrication is shutting down, the caller implements this function.
        /// </summary>
        void Terminate();
    }
}
