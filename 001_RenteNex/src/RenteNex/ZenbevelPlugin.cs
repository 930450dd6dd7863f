/*
 * Adds an application entry to the host client's home view; activating it starts an external
 * console and returns the client to its home view. Load builds the extension with a localized
 * name, two icons and an activation handler. Activation ensures the extension holds a hidden
 * PluginView, starts the console, then arms a one-shot timer whose handler calls GoToHomeView on
 * the activating thread's context. Unload stops any pending timer. Each entry point catches its
 * own exceptions and shows them in a message box.
 */
using System;

namespace RenteNex
{
    public class ZenbevelPlugin : VMware.VIClient.Plugins2.Plugin
    {
        /// <summary>
        /// Set in Load and cleared in Unload.
        /// </summary>
        private VMware.VIClient.Plugins2.VIApp m_VIApp;
        /// <summary>
        /// Holds at most one pending one-shot timer; null when none is pending.
        /// </summary>
        private System.Timers.Timer m_Timer;

        /// <summary>
        /// A null app throws, and that failure is shown like any other, so no extension is
        /// registered.
        /// </summary>
        public virtual void Load(VMware.VIClient.Plugins2.VIApp app)
        {
            try
            {
                    if (app == null)
                    {
                        throw new ApplicationException(Module1.GetString("TEXT_FAILED_TO_LOAD_PLUGIN"));
                    }

                    m_VIApp = app;

                    VMware.VIClient.Plugins2.Extension pluginViewExt = app.NewExtension();
                    pluginViewExt.Name = Module1.GetString("TEXT_PLUGIN_NAME");
                    pluginViewExt.Activated += this.OnPluginViewExtensionActivated;

                    var thisAssembly = System.Reflection.Assembly.GetAssembly(this.GetType());
                    pluginViewExt.Image = Module1.GetImage(thisAssembly, "console_logo_32.png");
                    pluginViewExt.SmallImage = Module1.GetImage(thisAssembly, "console_logo_16.png");
                    // Icons may be null here if their resources failed to load.
                    m_VIApp.AddExtension(VMware.VIClient.Plugins2.ExtensionPoints.Views.Home.Applications, pluginViewExt);
            }
            catch (Exception e)
            {
                Module1.ShowError(e);
            }
        }

        public virtual void Unload()
        {
            try
            {
                KillTimer();
                m_VIApp = null;
            }
            catch (Exception e)
            {
                Module1.ShowError(e);
            }
        }

        /// <summary>
        /// Replaces content only when it is missing or of another type, so repeated activations
        /// reuse one hidden view.
        /// </summary>
        private void OnPluginViewExtensionActivated(VMware.VIClient.Plugins2.Extension sender)
        {
            try
            {
                if (sender.Content == null || sender.Content.GetType() != typeof(PluginView))
                {
                    var pluginView = new PluginView();
                    pluginView.Hide();
                    sender.Content = pluginView;
                }
                // RunZenbevelMc reports its own failures, so the timer still starts and the client
                // returns home even if the launch fails.
                Module1.RunZenbevelMc();
                StartTimer();
            }
            catch (Exception e)
            {
                Module1.ShowError(e);
            }
        }

        /// <summary>
        /// Disposes any earlier timer first, so quick repeated activations leave only the latest
        /// switch pending.
        /// </summary>
        private void StartTimer()
        {
            if (m_Timer != null)
            {
                m_Timer.Enabled = false;
                m_Timer.Close();
                m_Timer = null;
            }
            // A 1 ms timer defers the view change until after the activation handler has returned.
            // Elapsed runs on a thread-pool thread, so the handler is posted to the context of the
            // activating thread, the host's UI thread; without one it runs on the thread pool.
            m_Timer = new System.Timers.Timer(1.0);
            // AutoReset is false, so the timer elapses once and the home-view switch runs once.
            m_Timer.AutoReset = false;
            var activationContext = System.Threading.SynchronizationContext.Current ?? new System.Threading.SynchronizationContext();
            m_Timer.Elapsed += (source, args) => activationContext.Post(state => this.OnGoToHomeViewTimerEvent(source, args), null);
            m_Timer.Start();
        }

        /// <summary>
        /// Does nothing when no timer is pending.
        /// </summary>
        private void KillTimer()
        {
            if (m_Timer != null)
            {
                m_Timer.Enabled = false;
                m_Timer.Close();
                m_Timer = null;
            }
        }

        /// <summary>
        /// Disposes its own timer before switching, so m_Timer is null afterwards.
        /// </summary>
        private void OnGoToHomeViewTimerEvent(Object source, System.Timers.ElapsedEventArgs args)
        {
            try
            {
                KillTimer();
                Module1.GoToHomeView();
            }
            catch (Exception e)
            {
                Module1.ShowError(e);
            }
        }
    }
}
