using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JaltaZo.Tests
{
    /// <summary>
    /// A user at the program: a device folder and a PC folder of the test's own, the main window shown as
    /// Program shows it, and every dialog that opens answered as a user would. All of it runs on one UI thread.
    /// </summary>
    public sealed class Desk : IDisposable
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Desk()
        {
            Thread ui = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // The marker that CheckDevicePath copies to a device without one, where its Windows path lands.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "geoSystem"), @"C:\Program Files\dalneRex Office\geoSystem", true);
        }

        /// <summary>Runs a test's body on the UI thread.</summary>
        public static void Run(Action<Desk> body, bool withDevice = true)
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            work.Add(() =>
            {
                try { using (Desk desk = new Desk(withDevice)) body(desk); }
                catch (Exception e) { error = e; }
                done.Set();
            });
            done.WaitOne();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public readonly string Device, Pc;
        public JaltaZo Form;
        /// <summary>The texts of the message boxes shown, in order.</summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>The answer to a Yes/No question.</summary>
        public DialogResult Reply = DialogResult.Yes;
        /// <summary>Fills a dialog of the program (SelectType, DxfSetting, CoordinateSet); true clicks 확인, false 취소.</summary>
        public Func<Form, bool> Dialog = f => false;
        public readonly List<Form> Dialogs = new List<Form>();
        private readonly System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer { Interval = 50 };

        private Desk(bool withDevice)
        {
            string root = Path.Combine(Path.GetTempPath(), "jaltazo-" + Guid.NewGuid().ToString("N"));
            Device = Path.Combine(root, "device");
            Pc = Path.Combine(root, "pc");
            Directory.CreateDirectory(Pc);
            if (withDevice)
            {
                Write(Device + "/My Documents/My Project/A.gsp", "");
                Write(Device + "/My Documents/My Project/B.gsp", "");
                Write(Device + "/Program Files/dalneRex3/verinfo.dat", "juno5;1.0\n");
                Write(Device + "/Storage Card/geoSystem", "");
            }
            Environment.SetEnvironmentVariable("CE_DEVICE_ROOT", Device);
            watch.Tick += (s, e) => Answer();
            watch.Start();
        }

        public static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        [DllImport("HiMapConvertDll_2.dll")]
        private static extern bool ConvertDxfToKsp(StringBuilder dxf, StringBuilder gsf, int blockLayerCount);
        [DllImport("HiMapConvertDll_2.dll")]
        private static extern bool ConvertKspToShp(StringBuilder gsf, StringBuilder shp);

        /// <summary>
        /// Writes a layer with the converter's own entries: the DXF entities (group codes and values, one a line)
        /// become the converter's set of one kind (point, polyline, polygon), moved to target's name: a .shp
        /// target gets the shapefile, a .gsf target the device's set.
        /// </summary>
        public static void Layer(string kind, string target, params string[] entities)
        {
            string temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            File.WriteAllText(temp + ".dxf", "0\nSECTION\n2\nENTITIES\n" + string.Concat(entities.Select(e => e + "\n")) + "0\nENDSEC\n0\nEOF\n");
            Assert.True(ConvertDxfToKsp(new StringBuilder(temp + ".dxf"), new StringBuilder(temp + ".gsf"), 3));
            string set = temp + "-" + kind, to = Path.ChangeExtension(target, null);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            if (target.EndsWith(".shp")) Assert.True(ConvertKspToShp(new StringBuilder(set + ".gsf"), new StringBuilder(target)));
            else foreach (string ext in new[] { ".gsf", ".KDB", ".KPI" }) File.Move(set + ext, to + ext);
            foreach (string file in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(temp) + "*")) File.Delete(file);
        }

        /// <summary>Creates the main window and shows it, as Program does.</summary>
        public void Start()
        {
            Form = new JaltaZo();
            Form.Show();
            Pump(300);
        }

        /// <summary>The items of one of the window's lists, as shown.</summary>
        public string[] Items(string list)
        {
            return Get<ListBox>(list).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        /// <summary>The names of the files in a folder, in ordinal order.</summary>
        public static string[] Files(string folder)
        {
            return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        public T Get<T>(string name)
        {
            return (T)typeof(JaltaZo).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        public void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>Lets the program run until the condition holds.</summary>
        public void WaitFor(Func<bool> condition, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what + "; messages: " + string.Join(" / ", Messages));
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void WaitForMessage(string text)
        {
            WaitFor(() => Messages.Any(m => m.Contains(text)), "\"" + text + "\"");
        }

        private void Answer()
        {
            Form[] open;
            try { open = Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return; }
            foreach (Form f in open)
            {
                if (f == Form || Dialogs.Contains(f) || !f.Visible) continue;
                Dialogs.Add(f);
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add(((string)text.GetValue(f)).Trim());
                    bool question = (MessageBoxButtons)f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f) == MessageBoxButtons.YesNo;
                    f.BeginInvoke((MethodInvoker)(() => f.DialogResult = question ? Reply : DialogResult.OK));
                }
                else
                {
                    f.BeginInvoke((MethodInvoker)(() => ((Button)f.Controls[Dialog(f) ? "OK_btn" : "CEL_btn"]).PerformClick()));
                }
            }
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                Form.Close();
                Form.Dispose();
            }
            Pump(200);
            watch.Dispose();
            try { Directory.Delete(Path.GetDirectoryName(Device), true); } catch (IOException) { }
        }
    }
}
