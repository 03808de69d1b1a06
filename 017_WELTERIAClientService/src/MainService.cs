using System;
using System.ServiceProcess;

namespace WELTERIA.ClientService
{
    public partial class MainService : ServiceBase
    {
        private readonly ClientService _clientService = new ClientService();

        public MainService()
        {
            InitializeComponent();

            // Enable PowerBroadcast event.
            CanHandlePowerEvent = true;
            // Without this the control manager never calls OnShutdown, so Stop would not run at
            // system shutdown.
            CanShutdown = true;
        }

        protected override void OnStart(String[] args)
        {
            _clientService.Start(args);
        }

        protected override void OnStop()
        {
            // Asks for ten more seconds so the control manager keeps waiting while Stop runs (Mono's
            // service host has no such request).
            if (Type.GetType("Mono.Runtime") == null)
                RequestAdditionalTime(10000);

            _clientService.Stop();
        }

        protected override void OnShutdown()
        {
            _clientService.Stop();

            base.OnShutdown();
        }

        protected override Boolean OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            // Other power events are ignored, and every event still reaches the base.
            switch (powerStatus)
            {
                case PowerBroadcastStatus.Suspend:
                    _clientService.SuspendWelteriaConnection(TimeSpan.FromSeconds(10)); // Prevent reconnection weirdness when suspending.

                    break;

                case PowerBroadcastStatus.ResumeSuspend:
                    _clientService.ResetWelteriaConnection();

                    break;
            }

            return base.OnPowerEvent(powerStatus);
        }
    }
}
