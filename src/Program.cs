using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("BitmapCreator.Tests")]

internal static class Program
{
    /// <summary>
    /// The start: WinMain runs the main form on this single-threaded apartment.
    /// </summary>
    [STAThread]
    private static unsafe int Main()
    {
        return Module.WinMain(null, null, null, 1);
    }
}
