using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace DetailedTable.Tests
{
    /// <summary>Drives the plug-in's modal windows from a timer, the way a user would.</summary>
    internal static class Ui
    {
        /// <summary>Runs the body on an STA thread, as WinForms and the clipboard need.</summary>
        public static void Sta(Action body)
        {
            Exception error = null;
            var t = new Thread(() => { try { body(); } catch (Exception e) { error = e; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            if (!t.Join(TimeSpan.FromSeconds(90))) throw new TimeoutException("the dialog did not close");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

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
                    if (i == steps.Length) timer.Stop();
                }
                catch (Exception ex)
                {
                    timer.Stop();
                    Failure = ex;
                    foreach (var f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.Close();
                }
            };
            Failure = null;
            timer.Start();
        }

        public static Exception Failure;

        /// <summary>The newest open window whose type name is given, or null.</summary>
        public static Form Open(string typeName) =>
            Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == typeName && f.Visible);

        public static T Get<T>(object o, string field) =>
            (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

        public static object Call(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        /// <summary>Clicks a button of the newest window of the type, once it is open.</summary>
        public static Func<bool> Click(string typeName, string field) => () =>
        {
            var f = Open(typeName);
            if (f == null) return false;
            Get<Button>(f, field).PerformClick();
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
