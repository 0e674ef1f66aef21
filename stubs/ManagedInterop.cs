// A plain stand-in for the AX object server and its managed interop, which can't be had here: it logs on
// to the companies named in AX_COMPANIES (DAT alone when unset) and answers ApplicationVersion::applBuildNo
// with its own assembly version.
using System;
using System.Linq;

namespace Microsoft.Dynamics.AX.ManagedInterop
{
    public class RuntimeContext
    {
        public static RuntimeContext Current { get; protected set; }

        protected bool loggedOn;

        public bool isLoggedOn()
        {
            return loggedOn;
        }
    }

    public class Session : RuntimeContext
    {
        public void Logon(string company, string language, string objectServer, string configuration)
        {
            Current = this;
            loggedOn = false;
            string companies = Environment.GetEnvironmentVariable("AX_COMPANIES") ?? "DAT";
            if (!companies.Split(',').Contains(company))
            {
                throw new Exception("Company " + company + " does not exist.");
            }
            loggedOn = true;
            Console.WriteLine("Logged on to {0} ({1})", company, language);
        }

        public object CallStaticClassMethod(string className, string methodName)
        {
            if (className != "ApplicationVersion" || methodName != "applBuildNo")
            {
                throw new MissingMethodException(className, methodName);
            }
            string buildNo = typeof(Session).Assembly.GetName().Version.ToString();
            Console.WriteLine("ApplicationVersion::applBuildNo = {0}", buildNo);
            return buildNo;
        }
    }
}
