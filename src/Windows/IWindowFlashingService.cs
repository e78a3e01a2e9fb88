namespace QuareFen.Wpf.Windows
{
    /// <summary>
    /// Services that allows current window to be flashed in the taskbar
    /// </summary>
    public interface IWindowFlashingService
    {
        /// <summary>
        /// Starts the flashing mechanism
        /// <param name="count">Number of times to flash</param>
        /// </summary>
        void Flash(uint count);

        /// <summary>
        /// Stops the flashing
        /// </summary>
        void StopFlashing();
    }
}
