using System.Windows.Input;

namespace QuareFen.Wpf.Utils
{
   /// <summary>
   /// Touch is disabled by default in WPF. The work-around is to access the Tablet.TabletDevices enumerator.
   /// https://stackoverflow.com/a/64985894
   /// </summary>
   public static class TouchBeingDisabledInWpfBugWorkaround
   {
      public static void Apply()
      {
         // Reading the property is the whole workaround; the result is not used.
         var tmp = Tablet.TabletDevices;
      }
   }
}
