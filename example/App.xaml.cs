using System.Windows;

namespace QuareFen.Example
{
    public partial class App : Application
    {
    }
}
