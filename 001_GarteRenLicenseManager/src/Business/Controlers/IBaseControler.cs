namespace GarteRen.LicenseManager.Business.Controlers
{
    /// <summary>
    /// What the forms ask a controller when one of its requests fails.
    /// </summary>
    public interface IBaseControler
    {
        /// <summary>
        /// Gets a value indicating whether the controller is disposed (its window is closing).
        /// </summary>
        bool IsDisposed { get; }

        /// <summary>
        /// Gets a value indicating whether the running request was cancelled by the user.
        /// </summary>
        bool IsRequestCancelled { get; }
    }
}
