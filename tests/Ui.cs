using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace cyteVik.Tests
{
    /// <summary>
    /// What the tests share: a data folder and settings of their own, the private members of the
    /// forms, and the answers to the program's dialogs.
    /// </summary>
    static class Ui
    {
        internal static readonly string Home = Path.Combine(Path.GetTempPath(), "cyteVik.tests");

        static Ui()
        {
            if (Directory.Exists(Home))
                Directory.Delete(Home, true);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
            CopyDatabase();
        }

        // apart, so that Parameters is set up when this runs, after the folders are changed
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CopyDatabase()
        {
            Directory.CreateDirectory(Parameters.getBasePath());
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cyteVik._database.csv"), Parameters.dataBase, true);
        }

        internal static void Init()
        {
        }

        private static System.Collections.Generic.List<Timer> answering = new System.Collections.Generic.List<Timer>();

        /// <summary>
        /// The main window as the program builds it, shown.
        /// </summary>
        internal static mainForm Open()
        {
            mainForm f = new mainForm();
            f.Show();
            Application.DoEvents();
            unexpected.Clear();
            watchdog.Interval = 4000;
            watchdog.Start();
            return f;
        }

        // a dialog that no answer waits for is closed, so that the test fails instead of hanging
        private static System.Collections.Generic.List<string> unexpected = new System.Collections.Generic.List<string>();
        private static Timer watchdog = NewWatchdog();

        private static Timer NewWatchdog()
        {
            Timer t = new Timer();
            t.Tick += delegate
            {
                Form d = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (d == null || answering.Any(a => a.Enabled))
                    return;
                FieldInfo text = d.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                unexpected.Add(d.Text + " " + (text == null ? string.Empty : text.GetValue(d)));
                d.Close();
            };
            return t;
        }

        /// <summary>
        /// Closes the window without the save prompt and drops the answers left.
        /// </summary>
        internal static void Done(mainForm f)
        {
            foreach (Timer t in answering)
                t.Stop();
            answering.Clear();
            watchdog.Stop();
            Set(f, "projectModified", false);
            f.Close();
            f.Dispose();
            Assert.Empty(unexpected);
        }

        /// <summary>
        /// Types a path in the name box of a file dialog and saves or opens it.
        /// </summary>
        internal static Action<Form> PickFile(string path)
        {
            return d =>
            {
                Controls(d).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = path;
                Controls(d).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
        }

        internal static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        internal static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(o, value);
        }

        internal static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            MethodInfo m = t.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(o is Type ? null : o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Answers the dialogs the program opens, in turn, as a user would: each answer is given
        /// to the next modal window that shows up. A string clicks the button of that text; a
        /// delegate acts on the window itself.
        /// </summary>
        internal static Timer Answer(params object[] answers)
        {
            int next = 0;
            Form answered = null;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null || f == answered || next >= answers.Length)
                    return;
                answered = f;
                object a = answers[next++];
                if (a is string)
                    Controls(f).OfType<Button>().First(b => b.Text == (string)a).PerformClick();
                else
                    ((Action<Form>)a)(f);
                if (next >= answers.Length)
                    timer.Stop();
            };
            timer.Start();
            answering.Add(timer);
            return timer;
        }

        /// <summary>
        /// Reads the text of a message box into texts, then clicks its button.
        /// </summary>
        internal static Action<Form> Read(System.Collections.Generic.List<string> texts, string button = "OK")
        {
            return d =>
            {
                texts.Add(Get<string>(d, "msgbox_text"));
                Controls(d).OfType<Button>().First(b => b.Text == button).PerformClick();
            };
        }

        internal static System.Collections.Generic.IEnumerable<Control> Controls(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control grandChild in Controls(child))
                    yield return grandChild;
            }
        }
    }
}
