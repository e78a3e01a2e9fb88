using QuareFen.Constants.Environment;

namespace QuareFen.Core.Contracts.Interfaces
{
    /// <summary>
    /// What the running program was built as; handed in by the program.
    /// </summary>
    public interface IEnvironmentContext
    {
        BuildType BuildType { get; }
    }
}
