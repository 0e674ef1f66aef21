/*
 * Runs Service1's startup logic directly in a console process.
 */
using System.ServiceProcess;

namespace AXTestService
{
    static class Program
    {
        private static void Main()
        {
            Service1 myService = new Service1();
            myService.OnDebug();
        }
    }
}
