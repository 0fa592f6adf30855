/*
 * Starts the host on a dedicated STA thread, waits until it has started, then lets tests run code
 * on that thread through synchronous Invoke calls. The constructor must finish before any other
 * member is used, because each of them goes through Host.Window. Click and WhenModal work the
 * forms as a user would. Dispose closes the window, which ends the message loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LogoHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanroVio.Tests
{
    /// <summary>
    /// Binds the fixture to the "host" collection, so every test class marked with that name shares
    /// one host and one UI thread.
    /// </summary>
    [CollectionDefinition("host")]
    public class HostCollection : ICollectionFixture<HostFixture> { }

    /// <summary>
    /// Starts LogoHost as its Program does, on a UI thread of its own, and runs the tests' calls on that thread.
    /// </summary>
    public class HostFixture : IDisposable
    {
        public TigerHost Host { get; private set; }
        public readonly StringWriter Printed = new StringWriter();

        public HostFixture()
        {
            Exception error = null;
            var ready = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                try
                {
                    // Out is wrapped with TextWriter.Synchronized so that the host's writes into
                    // Printed go through a lock.
                    Host = new TigerHost(TigerHost.SettingsPath) { Out = TextWriter.Synchronized(Printed) };
                    Host.Start();
                }
                catch (Exception ex) { error = ex; }
                // Signalled on failure too, so the waiting constructor cannot hang; the message
                // loop starts only when the host came up.
                ready.Set();
                if (error == null) Application.Run(Host.Window);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne();
            if (error != null) throw error;
        }

        public T Ui<T>(Func<T> action)
        {
            return (T)Host.Window.Invoke(action);
        }

        public string Call(string line)
        {
            return Ui(() => Host.Command(line));
        }

        public FrmMain Main
        {
            get { return Ui(() => Application.OpenForms.OfType<FrmMain>().First()); }
        }

        public int Open<T>() where T : Form
        {
            return Ui(() => Application.OpenForms.OfType<T>().Count(f => f.Visible));
        }

        public static Control Find(Control form, string name)
        {
            // Searches nested controls as well; Single throws unless exactly one control has the
            // name.
            return form.Controls.Find(name, true).Single();
        }

        /// <summary>Sets the named boxes, clicks the button as a user would and returns the Result box.</summary>
        public string Click(Form form, string button, params string[] boxAndText)
        {
            return Ui(() =>
            {
                // boxAndText holds name and text pairs: ("txtA", "1", "cbB", "GET") sets txtA to
                // "1" and selects GET in cbB.
                for (int i = 0; i < boxAndText.Length; i += 2)
                {
                    var box = Find(form, boxAndText[i]);
                    if (box is ComboBox)
                        ((ComboBox)box).SelectedItem = boxAndText[i + 1];
                    else
                        box.Text = boxAndText[i + 1];
                }
                ((Button)Find(form, button)).PerformClick();
                return Find(form, "txtResult").Text;
            });
        }

        /// <summary>Once a modal dialog of type T is open, hands it to inspect and closes it.</summary>
        public void WhenModal<T>(Action<T> inspect, int tries = 200) where T : Form
        {
            Host.Window.BeginInvoke(new Action(() =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal && f.Visible);
                if (dialog == null)
                {
                    // No dialog yet, so it queues itself again and is reached inside the modal
                    // loop that ShowDialog pumps; after tries repeats it stops and leaves any
                    // later dialog open.
                    if (tries > 0) WhenModal(inspect, tries - 1);
                    return;
                }
                inspect(dialog);
                dialog.Close();
            }));
        }

        public void Dispose()
        {
            try { Host.Window.Invoke(new Action(Host.Window.Close)); } catch { }
        }
    }
}
