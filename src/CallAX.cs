/*
 * Connects to Dynamics AX through managed interop and reads one value by calling a static AX class
 * method. Each value request first ensures a logon, then calls through the shared axSession field.
 */
using System;
using Microsoft.Dynamics.AX.ManagedInterop;

namespace AXTestService
{
    class CallAX
    {
        public Session axSession = null;

        public void connectSession(string env, string lang, string companyName)
        {
            // Logon is attempted only when no runtime context exists or it is not logged on;
            // otherwise axSession keeps its earlier value.
            if (RuntimeContext.Current == null || !RuntimeContext.Current.isLoggedOn())
            {
                try
                {
                    axSession = new Session();
                    axSession.Logon(companyName, lang, env, null);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("An error occurred in object creation or Axapta logon: {0}", ex.Message);
                    throw new Exception("An error occurred in object creation or Axapta logon: {" + ex.Message + "}");
                }
            }
        }

        public string getDisplayMethodValue(string tablename, string methodname, long recid, string dataareaid, int deci, string env = "")
        {
            connectSession(env, "en-us", dataareaid);
            return (string)axSession.CallStaticClassMethod("ApplicationVersion", "applBuildNo");
        }
    }
}
