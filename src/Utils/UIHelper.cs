/*
 * Sorts DPI values into size buckets, reads the system DPI through reflection and adds command
 * bindings whose handlers mark their events handled.
 */
using QuareFen.Wpf.Extensions;
using QuareFen.Wpf.Themes;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuareFen.Wpf.Utils
{
   /// <summary>
   /// Metro guidelines on sizing elements for touch 
   /// http://msdn.microsoft.com/en-us/library/windows/apps/hh465415.aspx
   /// </summary>
   public static class UIHelper
   {
      private const int Small = 96;
      private const int Medium = 120;
      private const int Large = 144;
      private const int XLarge = 192;

      public static readonly int SmallLowerTreshold = 0;
      /// <summary>
      /// Each boundary is the integer midpoint of two neighboring DPIs: (96+120)/2 = 108,
      /// (120+144)/2 = 132 and (144+192)/2 = 168, so the buckets are 0–108, 109–132, 133–168 and
      /// 169 upward.
      /// </summary>
      public static readonly int SmallUpperTreshold = (Small + Medium) / 2;
      public static readonly int MediumLowerTreshold = SmallUpperTreshold + 1;
      public static readonly int MediumUpperTreshold = (Medium + Large) / 2;
      public static readonly int LargeLowerTreshold = MediumUpperTreshold + 1;
      public static readonly int LargeUpperTreshold = (Large + XLarge) / 2;
      public static readonly int XLargeLowerTreshold = LargeUpperTreshold + 1;
      public static readonly int XLargeUpperTreshold = int.MaxValue;

      public static int GetCurrentDPI()
      {
         // A non-public static property named Dpi is read, and its value is unboxed straight to
         // int.
         var methodInfo = typeof(SystemParameters).GetProperty("Dpi", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
         var dpi = (int)methodInfo.GetValue(null, null);

         return dpi;
      }

      public static double GetCurrentDPIScaleFactor()
      {
         // 96 is the baseline, so 120 DPI gives 1.25 and 144 gives 1.5.
         return (double)GetCurrentDPI() / 96;
      }

      public static void AddHandledCommandBinding(UserControl control,
                               ICommand command, Action<object> execute, Func<bool?> canExecute)
      {
         control.CommandBindings.Add(new CommandBinding(command,
                                                (s, p) =>
                                                {
                                                   // The command parameter is handed to execute, and
                                                   // Handled stops the routed event from reaching outer
                                                   // bindings.
                                                   execute(p.Parameter);
                                                   p.Handled = true;
                                                },
                                                (s, p) =>
                                                {
                                                   // A null result from canExecute counts as false.
                                                   p.CanExecute = canExecute().GetValueOrDefault();
                                                   p.Handled = true;
                                                }));
      }
   }
}
