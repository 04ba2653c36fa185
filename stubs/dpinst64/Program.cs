// Stand-in for Windows' driver installer (dpinst64.exe), which does not run here and has no USB
// driver to install on these machines. It reports the options it was given and exits with 0.
using System;

namespace DpInst
{
    static class Program
    {
        static int Main(string[] args)
        {
            Console.WriteLine("dpinst64 stand-in: no driver is installed on this system; options: " + (args.Length == 0 ? "(none)" : string.Join(" ", args)));
            return 0;
        }
    }
}
