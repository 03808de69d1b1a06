/*
 * Starts the tray program: Main merges configuration from environment variables, app settings and
 * command-line arguments, may add a file logger, then runs a TrayApp message loop inside a
 * catch-all that writes any failure to the log. TrayApp owns the tray icon, its menu and a
 * ServiceControlConnector. The connector's status events drive the icon, tooltip, menu visibility
 * and status balloons through SetServiceConnectorStatus, and its document events raise balloons
 * through TrayBalloonTip. Two shared flags gate the balloons: one mutes status balloons while the
 * initial status is drawn and during exit, the other limits the service-stopped balloon to once
 * per established connection.
 */
using WELTERIA.Client;
using WELTERIA.Client.IO.Pipes;
using WELTERIA.Client.Win32.IO.Pipes;
using WELTERIA.ClientTray.Properties;
using WELTERIA.Core;
using WELTERIA.Core.Configuration;
using WELTERIA.Core.Loggers;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WELTERIA.ClientTray
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            //Silent root exception handler
            using (var log = new Core.Log())
            {
                // Any exception from configuration, logger setup or the message loop ends here.
                // The catch sits inside the using block, so the log is still open when the error
                // is written.
                try
                {
                    //Build configuration
                    var appConfigBuilder = AppConfig.CreateBuilder(false)
                            .MergeWith(new EnvironmentVariablesConfigReader().Read())
                            .MergeWith(new NameValueCollectionConfigReader(ConfigurationManager.AppSettings).Read())
                            .MergeWith(new ProgramArgumentsConfigReader(args).Read());

                    //Enable logging
                    var appConfig = appConfigBuilder.Build();
                    // File logging is optional: with no configured path this block is skipped and
                    // no file logger is added.
                    if (appConfig.TryGetLogFilepath(out var logFilepath))
                    {
                        // When no log file types are configured, the default NFO+WRN+ERR is used.
                        // The string is passed on unchanged, so FileLogger decides how it is
                        // parsed.
                        var logFileTypes = appConfig.GetLogFileTypesOrDefault("NFO+WRN+ERR");
                        // The factory takes one spec string: the path and the types joined by '>'.
                        // For example, a path C:\logs\tray.log with the default types gives
                        // C:\logs\tray.log>NFO+WRN+ERR.
                        log.AddLogger(new FileLogger.Factory().Create($"{logFilepath}>{logFileTypes}"));
                    }

                    // These two calls must come before any control is created, which here means
                    // before TrayApp builds its NotifyIcon and menu.
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    // Run blocks until Application.Exit is called from the Exit menu handler. The
                    // context has no main form, so only that call ends the loop.
                    Application.Run(new TrayApp(log, appConfig));
                }
                catch (Exception ex)
                {
                    // Only the full exception text is logged, and the process then ends with no
                    // message to the user.
                    log.Error(ex.ToString());
                }
            };
        }

        /// <summary>
        /// An application context with no visible form: all interaction goes through the tray
        /// icon's menu, and SetServiceConnectorStatus rewrites all display state on each connector
        /// status change.
        /// </summary>
        private class TrayApp : ApplicationContext
        {
            /// <summary>
            /// This is the longest time Exit waits for the connector's RunningTask before quitting
            /// anyway.
            /// </summary>
            const int ServiceStoppingWaitSeconds = 15;
            /// <summary>
            /// Balloon display times: 5 seconds for document arrivals and 3 seconds for status
            /// changes.
            /// </summary>
            const int DocumentNotificationTimeoutMilliseconds = 5000;
            const int StatusNotificationTimeoutMilliseconds = 3000;

            private readonly ILog _log;
            private readonly AppConfig _config;
            private ServiceControlConnector _serviceControl;
            /// <summary>
            /// Both menu items are kept as fields so SetServiceConnectorStatus can toggle their
            /// visibility. They start hidden until the first status is applied.
            /// </summary>
            private MenuItem _menuDisconnect;
            private MenuItem _menuConnect;
            private NotifyIcon _trayIcon;
            /// <summary>
            /// This is false while the constructor applies the initial status and again from the
            /// start of Exit, so status balloons appear only for changes in between.
            /// </summary>
            private bool _statusNotificationsEnabled;
            /// <summary>
            /// This is set only by the default status branch and cleared when the service-stopped
            /// balloon is shown, so that balloon appears once per established connection.
            /// </summary>
            private bool _serviceConnectionEstablished;

            public TrayApp(ILog log, AppConfig config)
            {
                // Everything this class writes goes to a sub-log typed to TrayApp.
                _log = log.CreateSubLog<TrayApp>();
                _config = config;
                _menuDisconnect = new MenuItem("Disconnect", Disconnect) { Visible = false };
                _menuConnect = new MenuItem("Connect", Connect) { Visible = false };
                // The icon starts with the inactive image and is visible at once. Its menu lists
                // Connect, Disconnect and Exit in that order.
                _trayIcon = new NotifyIcon()
                {
                    ContextMenu = new ContextMenu(new MenuItem[] {
                        _menuConnect,
                        _menuDisconnect,
                        new MenuItem("Exit", Exit)
                    }),
                    Icon = Resources.TrayIconInactive,
                    Visible = true
                };

                // Handlers are attached before Start, so no status change or document is missed.
                // The current Status is then applied by hand so the icon and menu match it before
                // any event arrives.
                _serviceControl = new ServiceControlConnector(_log);
                _serviceControl.OnStatusChanged += SetServiceConnectorStatus;
                _serviceControl.OnDocumentReceived += ShowDocumentReceivedNotification;
                SetServiceConnectorStatus(_serviceControl.Status);
                _statusNotificationsEnabled = true;   //Enable tray notifications after setting initial status

                // Start is not awaited here; Exit later waits on RunningTask.
                _serviceControl.Start();
            }

            void Connect(object sender, EventArgs e)
            {
                _log.Debug("Connect WELTERIA");
                // Neither the icon nor the menu changes here; they follow the connector's later
                // status events through SetServiceConnectorStatus.
                _serviceControl.ConnectWelteria();
            }

            void Disconnect(object sender, EventArgs e)
            {
                _log.Debug("Disconnect WELTERIA");
                // As with Connect, the display only changes through later status events.
                _serviceControl.DisconnectWelteria();
            }

            void Exit(object sender, EventArgs e)
            {
                // The shutdown steps run in order, and Application.Exit in finally always runs, so
                // a failing Stop or wait still ends the message loop.
                try
                {
                    _log.Info("Exit TrayApp");

                    // Prevent notifications from being shown while shutting down.
                    _statusNotificationsEnabled = false;

                    // Hide tray icon, otherwise it will remain shown until user mouses over it
                    _trayIcon.Visible = false;

                    // Disconnect from the service pipe
                    _serviceControl.Stop();

                    // Wait for communications to complete
                    _serviceControl.RunningTask.Wait(TimeSpan.FromSeconds(ServiceStoppingWaitSeconds));
                }
                catch (OperationCanceledException)
                {
                    // A cancellation while stopping is logged at debug level and not treated as an
                    // error.
                    _log.Debug($"Operation canceled.");
                }
                catch (Exception ex)
                {
                    // Any other failure is logged in full, and finally still exits.
                    _log.Error(ex.ToString());
                }
                finally
                {
                    // This ends Application.Run in Main even if the connector has not finished
                    // within ServiceStoppingWaitSeconds.
                    Application.Exit();
                }
            }

            void ShowDocumentReceivedNotification(DocumentReceivedNotification notification)
            {
                // A null notification, or a blank title or message, falls back to fixed text. For
                // example, a notification with Title "Invoice" and an empty Message shows
                // "Invoice" over "A new document has been received."
                var title = string.IsNullOrWhiteSpace(notification?.Title) ? "Document Received" : notification.Title;
                var message = string.IsNullOrWhiteSpace(notification?.Message) ? "A new document has been received." : notification.Message;
                _log.Debug($"Show document received notification: {message}");

                // Document balloons do not check _statusNotificationsEnabled, so they can appear
                // during startup or exit. They reuse the tray's current icon as the balloon icon.
                TrayBalloonTip.Show(_trayIcon, DocumentNotificationTimeoutMilliseconds, title, message, _trayIcon.Icon);
            }

            void ShowStatusNotification(string title, string message)
            {
                // Status balloons are muted until the constructor has drawn the initial status,
                // and from the start of Exit onward.
                if (!_statusNotificationsEnabled) { return; }
                TrayBalloonTip.Show(_trayIcon, StatusNotificationTimeoutMilliseconds, title, message, _trayIcon.Icon);
            }

            void ShowServiceStoppedNotification()
            {
                // Example: a status that reaches the default branch sets the flag. A following
                // ServiceDisconnected shows this balloon and clears the flag, so a
                // ServiceNotRunning right after shows nothing.
                if (!_serviceConnectionEstablished) { return; }
                _serviceConnectionEstablished = false;
                ShowStatusNotification("WELTERIA Service Stopped", "The WELTERIA client service is no longer running.");
            }

            /// <summary>
            /// Maps each connector status to an icon, tooltip text and the visibility of Connect
            /// and Disconnect; the Exit item is never changed.
            /// </summary>
            void SetServiceConnectorStatus(ServiceConnectorStatus connectorStatus)
            {
                _log.Debug($"Service Connector status: {connectorStatus}");
                switch (connectorStatus)
                {
                    // Only this state and the pending-retry state offer Connect.
                    case ServiceConnectorStatus.WelteriaDisconnected:
                        _trayIcon.Icon = Resources.TrayIconDisconnected;
                        _trayIcon.Text = "WELTERIA platform disconnected";
                        _menuConnect.Visible = true;
                        _menuDisconnect.Visible = false;
                        ShowStatusNotification("WELTERIA Platform Disconnected", "Service has disconnected from the WELTERIA platform.");
                        break;

                    // Signing in and connecting share one display, and Disconnect is offered
                    // during the attempt.
                    case ServiceConnectorStatus.WelteriaSigningIn:
                    case ServiceConnectorStatus.WelteriaConnecting:
                        _trayIcon.Icon = Resources.TrayIconRetrying;
                        _trayIcon.Text = "Signing-in WELTERIA platform...";
                        _menuConnect.Visible = false;
                        _menuDisconnect.Visible = true;
                        break;

                    case ServiceConnectorStatus.WelteriaConnected:
                        _trayIcon.Icon = Resources.TrayIconConnected;
                        _trayIcon.Text = "WELTERIA platform connected";
                        _menuConnect.Visible = false;
                        _menuDisconnect.Visible = true;
                        ShowStatusNotification("WELTERIA Platform Connected", "Service has successfully connected to the WELTERIA platform.");
                        break;

                    case ServiceConnectorStatus.WelteriaReconnecting:
                        _trayIcon.Icon = Resources.TrayIconRetrying;
                        _trayIcon.Text = "Reconnecting WELTERIA platform...";
                        _menuConnect.Visible = false;
                        _menuDisconnect.Visible = true;
                        break;

                    // While disconnecting, neither menu item is shown, so no new request can be
                    // made until the next status arrives.
                    case ServiceConnectorStatus.WelteriaDisconnecting:
                        _trayIcon.Icon = Resources.TrayIconDisconnected;
                        _trayIcon.Text = "Disconnecting WELTERIA platfrom...";
                        _menuConnect.Visible = false;
                        _menuDisconnect.Visible = false;
                        break;

                    // This is the only state that shows both Connect and Disconnect at once.
                    case ServiceConnectorStatus.WelteriaDisconnectedPendingRetry:
                        _trayIcon.Icon = Resources.TrayIconRetrying;
                        _trayIcon.Text = "WELTERIA platform disconnected, pending reconnection...";
                        _menuConnect.Visible = true;
                        _menuDisconnect.Visible = true;
                        break;

                    // The service-side states all use the inactive icon and hide both menu items.
                    // NotRunning, Connecting and Disconnected may also raise the one-time
                    // service-stopped balloon.
                    case ServiceConnectorStatus.ServiceNotRunning:
                        _trayIcon.Icon = Resources.TrayIconInactive;
                        _trayIcon.Text = "Waiting client service to start...";
                        _menuConnect.Visible = false;
                        _menuDisconnect.Visible = false;
                        ShowServiceStoppedNotification();
                        break;

                    case ServiceConnectorStatus.ServiceConnecting:
                        _trayIcon.Icon = Resources.TrayIconInactive;
                        _trayIcon.Text = "Connecting to client service...";
                        _menuConnect.Visible = false;
                        _menuDisconnect.Visible = false;
                        ShowServiceStoppedNotification();
                        break;

                    // ServiceDisconnecting shows no balloon, which leaves the flag set for a later
                    // ServiceDisconnected.
                    case ServiceConnectorStatus.ServiceDisconnecting:
                        _trayIcon.Icon = Resources.TrayIconInactive;
                        _trayIcon.Text = "Disconnecting from client service...";
                        _menuConnect.Visible = false;
                        _menuDisconnect.Visible = false;
                        break;

                    case ServiceConnectorStatus.ServiceDisconnected:
                        _trayIcon.Icon = Resources.TrayIconInactive;
                        _trayIcon.Text = "Disconnected from client service";
                        _menuConnect.Visible = false;
                        _menuDisconnect.Visible = false;
                        ShowServiceStoppedNotification();
                        break;

                    // Any status not listed above counts as an established service connection and
                    // arms the service-stopped balloon. The icon is left as it was.
                    default:
                        _serviceConnectionEstablished = true;
                        _trayIcon.Text = "WELTERIA Client Service Control";
                        _menuConnect.Visible = false;
                        _menuDisconnect.Visible = false;
                        break;
                }
            }
        }
    }
}
