using System;
using System.Threading;
using System.Windows.Input;
using System.Windows.Threading;

namespace QuareFen.Wpf.Utils
{
   /// <summary>
   /// Standard WPF implementation of <see cref="IWaitCursor"/>.
   /// Uses <see cref="Mouse.OverrideCursor"/> to force Cursors.Wait
   /// while scopes are active and restores the previous cursor when disposed.
   /// Supports nested usage (reentrant safe).
   /// </summary>
   public sealed class WaitCursor : IWaitCursor
   {
      /// <summary>
      /// Only the first Begin stores the previous cursor, and only the last End puts it back, so
      /// scopes can nest.
      /// </summary>
      private readonly Dispatcher dispatcher;
      private int activeScopes;
      private Cursor previousCursor;

      public WaitCursor(Dispatcher dispatcher)
      {
         this.dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
      }

      public IDisposable Begin()
      {
         dispatcher.Invoke(() =>
         {
            // The counter and cursor are changed only on the dispatcher thread, so calls from
            // other threads are marshalled there.
            if (activeScopes == 0)
            {
               previousCursor = Mouse.OverrideCursor;
               Mouse.OverrideCursor = Cursors.Wait;
            }

            activeScopes++;
         });

         return new Scope(this);
      }

      private void End()
      {
         // Once shutdown has started, End returns without restoring the cursor.
         if (dispatcher.HasShutdownStarted)
         {
            return;
         }

         try
         {
            dispatcher.Invoke(() =>
            {
               activeScopes--;

               if (activeScopes == 0)
               {
                  // Only restore if nobody else touched the cursor
                  if (ReferenceEquals(Mouse.OverrideCursor, Cursors.Wait))
                     Mouse.OverrideCursor = previousCursor;

                  previousCursor = null;
               }
            });
         }
         catch (OperationCanceledException) when (dispatcher.HasShutdownStarted)
         {
            // swallow - dispatcher exited before queued work ran
         }
         catch (InvalidOperationException) when (dispatcher.HasShutdownStarted)
         {
            // swallow - invoke attempted as dispatcher was shutting down
         }
      }

      private sealed class Scope : IDisposable
      {
         private WaitCursor owner;

         public Scope(WaitCursor owner)
         {
            this.owner = owner;
         }

         public void Dispose()
         {
            // Exchange makes a second Dispose do nothing, so activeScopes drops only once per
            // Begin.
            var ownerRef = Interlocked.Exchange(ref owner, null);
            ownerRef?.End();
         }
      }
   }
}
