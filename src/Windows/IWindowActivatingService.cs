namespace QuareFen.Wpf.Windows
{
    /// <summary>
    /// Brings the main window in front of the others.
    /// </summary>
    public interface IWindowActivatingService
    {
        void BringMainWindowToForeground();
    }
}
