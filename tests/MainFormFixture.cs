/*
 * Runs the real program once on its own STA thread and lets xUnit tests drive its main window from
 * the test thread. Every control access goes through Form.Invoke, so reads, clicks and WaitFor
 * conditions run on the UI thread while the test thread sleeps between polls. All tests in the
 * "MainForm" collection share the one window, its connection state and its status log. Parallel
 * test runs are turned off for the whole assembly, so the tests use the window one after another.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MAX5996;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MAX5996.Tests
{
    /// <summary>
    /// Starts the program as Main does, on a UI thread of its own, with two boards attached: 2.1.0
    /// and 2.0.3. On disposal it connects and closes the window, which must end the program.
    /// </summary>
    public sealed class MainFormFixture : IDisposable
    {
        /// <summary>
        /// Runs the program's entry point; Dispose treats the end of this thread as the end of the
        /// program.
        /// </summary>
        private readonly Thread _ui;
        private Exception _uiError;

        public MainFormFixture()
        {
            // Set before the thread starts, so both boards are in place when the program starts.
            Environment.SetEnvironmentVariable("HIDLIBRARY_STUB_FIRMWARE", "2.1.0 2.0.3");
            _ui = new Thread(() =>
            {
                // Records exceptions that escape form event handlers, so Dispose can assert that
                // none happened.
                Application.ThreadException += (sender, e) => _uiError = e.Exception;
                try
                {
                    // Blocks here until the program's message loop ends.
                    typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
                }
                catch (Exception e)
                {
                    _uiError = e;
                }
            });
            // Windows Forms needs a single-threaded apartment on its UI thread.
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.Start();
            // The constructor shows the splash screen first: the form opens only once it closes.
            for (int i = 0; i < 300 && Form == null && _ui.IsAlive; i++)
            {
                Thread.Sleep(100);
                // Checks every 100 ms, up to 300 times (about 30 seconds), and stops early if the
                // program thread dies; only a visible MainForm counts.
                Form = Application.OpenForms.OfType<MainForm>().FirstOrDefault(form => form.Visible);
            }
            if (Form == null)
            {
                throw new TimeoutException("MainForm did not open", _uiError);
            }
        }

        public MainForm Form { get; }

        public T Field<T>(string name)
        {
            // Reads a field by reflection, whether private or static, so tests can reach controls
            // by name; a wrong name makes GetField return null and this line throw.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(Form);
        }

        public T Ui<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        public void Ui(Action action)
        {
            Form.Invoke(action);
        }

        public void WaitFor(Func<bool> condition, string what, int milliseconds = 5000)
        {
            // With the default 5000 ms, the condition is checked 101 times, 50 ms apart, before
            // the assertion fails.
            for (int waited = 0; !Ui(condition); waited += 50)
            {
                Assert.True(waited < milliseconds, "timed out waiting for " + what);
                Thread.Sleep(50);
            }
        }

        public string Log => Ui(() => Field<TextBox>("txt_Status").Text);

        public string Port(int index) => Ui(() => Field<ComboBox>("Ports_ComboBox1").Items[index].ToString());

        public void Click(string button)
        {
            Ui(() => Field<Button>(button).PerformClick());
        }

        public void Connect(int board)
        {
            string port = Port(board);
            Ui(() => Field<ComboBox>("Ports_ComboBox1").SelectedIndex = board);
            Click("Connect_Button");
            WaitFor(() => Log.EndsWith("Connected to PICO (" + port + ")\r\n"), "the connection");
        }

        public void Disconnect()
        {
            // The button toggles the connection, so it is clicked only while the static flag says
            // the program is connected.
            if (MainForm.connected)
            {
                Click("Connect_Button");
            }
        }

        public void Dispose()
        {
            Connect(0);
            // BeginInvoke queues the close without waiting, which leaves this thread free to join
            // the UI thread.
            Form.BeginInvoke(new Action(Form.Close));
            // The thread must finish within 10 seconds of closing while connected.
            Assert.True(_ui.Join(10000), "the program did not end when its window closed while connected");
            Assert.Null(_uiError);
        }
    }

    [CollectionDefinition("MainForm")]
    public class MainFormCollection : ICollectionFixture<MainFormFixture>
    {
    }
}
