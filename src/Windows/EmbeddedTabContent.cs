namespace QuareFen.Wpf.Windows
{
    public static class EmbeddedTabContent
    {
        /// <summary>
        /// Set by the program at start when it was launched to be hosted as a tab of another window.
        /// </summary>
        public static bool IsEmbeddedTabLaunch { get; set; }
    }
}
