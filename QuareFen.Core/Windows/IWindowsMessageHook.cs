namespace QuareFen.Windows
{
    /// <summary>
    /// Listens to window messages and passes them to its handlers.
    /// </summary>
    public interface IWindowsMessageHook
    {
        void Start();

        void RegisterHandler(IWindowsMessageHandler handler);
    }
}
