/*
 * Windows service whose start makes two AX value requests for company DAT, 100 ms apart, then
 * blocks its thread; OnDebug lets a console entry point run the same start logic.
 */
using System.ServiceProcess;

namespace AXTestService
{
    public class Service1 : ServiceBase
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ServiceName = "Service1";
        }

        private System.ComponentModel.IContainer components = null;

        public Service1()
        {
            InitializeComponent();
        }
        public void OnDebug()
        {
            OnStart(null);
        }

        protected override void OnStart(string[] args)
        {
            CallAX axInterop = new CallAX();
            string Result = axInterop.getDisplayMethodValue("CustTable", "", 4, "DAT", 0, "");
            System.Threading.Thread.Sleep(100);
            // Reuses the same CallAX, so a new logon happens only if the runtime context is no
            // longer logged on.
            Result = axInterop.getDisplayMethodValue("CustTable", "", 4, "DAT", 0, "");
            // Waits forever, so OnStart never returns.
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
        protected override void OnStop()
        {
        }

    }
}
