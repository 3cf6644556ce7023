using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using ExpPrintViewer;
using Timer = System.Windows.Forms.Timer;

namespace DetailedTable.Tests
{
    /// <summary>Drives the plug-in's modal windows from a timer, the way a user would.</summary>
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        /// <summary>
        /// Runs the body on one STA thread kept for every test, as WinForms and the clipboard need;
        /// Mono posts awaited continuations to the first thread that made a window.
        /// </summary>
        public static void Sta(Action body)
        {
            if (Worker == null)
            {
                Worker = new Thread(() => { foreach (var a in Work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
                Worker.SetApartmentState(ApartmentState.STA);
                Worker.Start();
            }
            Exception error = null;
            var done = new ManualResetEventSlim();
            Work.Add(() => { try { body(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            if (!done.Wait(TimeSpan.FromSeconds(40)))
            {
                Fail(new TimeoutException("the dialog did not close; step " + Step));
                done.Wait(TimeSpan.FromSeconds(5));
                throw Failure;
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        private static Thread Worker;

        /// <summary>
        /// Runs the steps in turn from a timer, so they go on inside modal loops; a step is done
        /// when it returns true. A failing step closes every window and is rethrown by Sta.
        /// </summary>
        public static void Script(params Func<bool>[] steps)
        {
            var i = 0;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                try
                {
                    if (i < steps.Length && steps[i]()) i++;
                    Step = i;
                    if (i == steps.Length) timer.Stop();
                }
                catch (Exception ex)
                {
                    timer.Stop();
                    Fail(ex);
                }
            };
            Failure = null;
            timer.Start();
        }

        public static Exception Failure;

        /// <summary>Keeps the first failure and closes every window, so the test ends.</summary>
        private static void Fail(Exception ex)
        {
            Failure = Failure ?? ex;
            foreach (var f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.BeginInvoke((Action)f.Close);
        }
        public static int Step;

        /// <summary>The newest open window whose type name is given, or null.</summary>
        public static Form Open(string typeName) =>
            Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == typeName && f.Visible);

        /// <summary>
        /// Opens the plug-in on the sample listing as the viewer does, runs the steps while its
        /// dialog is up, then closes it with its Close button.
        /// </summary>
        public static void Dialog(params Func<bool>[] steps)
        {
            Sta(() =>
            {
                Script(steps.Concat(new[] { Click("DetailedTableForm", "btnClose") }).ToArray());
                new DetailedTablePI().ProcessExpPrintListing(new EpvXmlDox("sample-listing.xml"), new Point(10, 10));
            });
            if (Failure != null) ExceptionDispatchInfo.Capture(Failure).Throw();
        }

        /// <summary>Acts on the plug-in's dialog once it is open.</summary>
        public static Func<bool> Do(Action<Form> act) => () =>
        {
            var f = Open("DetailedTableForm");
            if (f == null) return false;
            Post(f, () => act(f));
            return true;
        };

        /// <summary>Posts the action to the window, so a modal window it opens does not hold up the timer.</summary>
        private static void Post(Form f, Action act) =>
            f.BeginInvoke((Action)(() => { try { act(); } catch (Exception ex) { Fail(ex); } }));

        /// <summary>Waits until the condition holds.</summary>
        public static Func<bool> Until(Func<bool> condition) => condition;

        /// <summary>Types the path into the open file dialog and accepts it.</summary>
        public static Func<bool> ChooseFile(string path) => () =>
        {
            var f = Open("DialogForm");
            if (f == null) return false;
            Get<ComboBox>(Get<object>(f, "owner"), "fileNameComboBox").Text = path;
            f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            return true;
        };

        public static T Get<T>(object o, string field)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var fi = t.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (fi != null) return (T)fi.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, field);
        }

        public static object Call(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        /// <summary>Clicks a button of the newest window of the type, once it is open.</summary>
        public static Func<bool> Click(string typeName, string field) => () =>
        {
            var f = Open(typeName);
            if (f == null) return false;
            Post(f, Get<Button>(f, field).PerformClick);
            return true;
        };

        /// <summary>Closes the newest message box once it shows, keeping its text.</summary>
        public static Func<bool> Answer(DialogResult result, Action<string> text = null) => () =>
        {
            var f = Open("MessageBoxForm");
            if (f == null) return false;
            text?.Invoke(Get<string>(f, "msgbox_text"));
            f.DialogResult = result;
            return true;
        };
    }
}
