// Stand-in for ReflectionStudio.Core: shows the wait cursor while it lives.
using System;
using System.Windows;
using System.Windows.Input;

namespace ReflectionStudio.Core.Helpers
{
    public class LongOperation : IDisposable
    {
        public LongOperation(UIElement owner, string message)
        {
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = null;
        }
    }
}
