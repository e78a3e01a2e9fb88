using System;

namespace QuareFen.Wpf.ResourceResolution
{
    /// <summary>
    /// Turns a resource's name and extension into the URI it is loaded from; handed in by the program.
    /// </summary>
    public interface IResourceUriResolver
    {
        Uri Resolve(string resourceName, string extension);
    }
}
