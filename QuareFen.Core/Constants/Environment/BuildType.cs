/*
 * Names the two kinds of build an IEnvironmentContext reports.
 */
namespace QuareFen.Constants.Environment
{
    public enum BuildType
    {
        Development,
        Production
    }
}
