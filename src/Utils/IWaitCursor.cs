using System;

namespace QuareFen.Wpf.Utils
{
   /// <summary>
   /// Shows the wait cursor until the returned scope is disposed.
   /// </summary>
   public interface IWaitCursor
   {
      IDisposable Begin();
   }
}
