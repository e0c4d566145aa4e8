/*
 * A device list is written to a temporary file and GALDARA_DEVICES is pointed at it before
 * UpdateDanteDevice runs. Because this happens in the static constructor, it comes before the
 * first helper is used. Reset, Id and Subscription look devices up by name through the ids the
 * library hands back. PumpUntil, Settle and WhileOpen drive the WinForms message loop: PumpUntil
 * waits for a condition with a deadline, Settle waits a fixed time, and WhileOpen reaches into a
 * modal window's own loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace GaldaRa.Tests
{
    // The tests' own devices for the stand-in GaldaRa32 library, and helpers to drive the windows.
    static class TestDevices
    {
        public static readonly string FilePath = Path.Combine(Path.GetTempPath(), "galdara-test-devices.txt");

        static TestDevices()
        {
            // Each line gives a device's receive and transmit channel counts in the second and
            // third columns, so TxA has 12 transmit channels and RxB has 20 receive channels.
            File.WriteAllText(FilePath,
                "# name rx tx model firmware software ip speed\n" +
                "TxA   0 12  TX-12 1.0.0 2.0.0 169.254.1.1 1000\n" +
                "RxB  20  0  RX-20 1.0.0 2.0.0 169.254.1.2 100\n" +
                "Duo   4  4  DUO-4 1.0.0 2.0.0 169.254.1.3 0\n");
            Environment.SetEnvironmentVariable("GALDARA_DEVICES", FilePath);
            DanteRouteForm.UpdateDanteDevice();
        }

        // every device back to its fresh state
        public static void Reset()
        {
            uint[] ids = new uint[325];
            // The id buffer is passed by its first element, and only the count returned is read
            // back.
            int n = DanteConfigForm.GetDanteDeviceID(ref ids[0], 1300);
            for (int i = 0; i < n; i++) DanteConfigForm.ClearDanteConfig(ids[i], 0);
        }

        public static uint Id(string name)
        {
            uint[] ids = new uint[325];
            int n = DanteConfigForm.GetDanteDeviceID(ref ids[0], 1300);
            var sb = new StringBuilder(256);
            for (int i = 0; i < n; i++)
            {
                // Names are compared one device at a time. A name that matches no device ends in
                // the ArgumentException below, which names the missing device.
                DanteConfigForm.GetDanteDeviceName(ids[i], sb, 255);
                if (sb.ToString() == name) return ids[i];
            }
            throw new ArgumentException("no device " + name);
        }

        public static string Subscription(string rx, int ch)
        {
            var sb = new StringBuilder(256);
            DanteConfigForm.GetRxCh_Subscribe(Id(rx), ch, sb, 255);
            return sb.ToString();
        }

        // runs the message loop until the condition holds, or fails after a few seconds
        public static void PumpUntil(Func<bool> done)
        {
            // The condition is checked before each round, so one that already holds returns at
            // once without pumping.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException("the windows did not get there");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // lets the windows take their messages and paint
        public static void Settle()
        {
            // There is no condition here: 30 rounds of pumping with a 10 ms sleep each.
            for (int i = 0; i < 30; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static DanteRouteForm OpenRouteForm()
        {
            var form = new DanteRouteForm();
            form.Show();
            // The trees fill through messages after Show, so the window is only returned once the
            // receivers tree has a device.
            PumpUntil(() => Tree(form, true).GetDevNum() > 0);
            return form;
        }

        public static DanteDevTree Tree(Form form, bool rcv)
        {
            return (DanteDevTree)Find<Control>(form, rcv ? "RcvTreePanel" : "SndTreePanel").Controls[0];
        }

        public static DanteDevGroup Dev(DanteDevTree tree, string name)
        {
            // This gives null when no device has the name; PumpUntil and Assert.Null rely on that.
            return Enumerable.Range(0, tree.GetDevNum()).Select(tree.GetDevPtr).FirstOrDefault(d => d.Name == name);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // The search covers all descendants. It throws if nothing has the name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        // opens a modal window and drives it from inside its own message loop, then closes it
        public static void WhileOpen<T>(Action open, Action<T> drive) where T : Form
        {
            WhileOpen(open, f => true, drive);
        }

        // the same for the modal window that the condition picks
        public static void WhileOpen<T>(Action open, Func<T, bool> which, Action<T> drive) where T : Form
        {
            Exception error = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            // The tick runs inside the modal window's loop while open is still blocked, and the
            // timer stops at once so drive runs only once.
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && which(f));
                if (form == null) return;
                timer.Stop();
                // The error is kept instead of thrown inside the modal loop, then rethrown with
                // its stack trace once open returns.
                try { drive(form); }
                catch (Exception ex) { error = ex; }
                // The window is closed only if drive did not already set a DialogResult.
                if (form.DialogResult == DialogResult.None) form.Close();
            };
            timer.Start();
            open();
            timer.Dispose();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
