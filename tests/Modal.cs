using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the next modal form or message box shown on the test's UI thread, and reaches
    /// the designer fields of a form.
    /// </summary>
    static class Modal
    {
        public static void Answer<T>(Action<T> act) where T : Form
        {
            Answer(f => f is T, f => act((T)f));
        }

        /// <summary>
        /// Records the text of the next message box and closes it.
        /// </summary>
        public static void AnswerMessage(List<string> texts)
        {
            Answer(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                f.Close();
            });
        }

        /// <summary>
        /// A helper thread waits for the form, then has act run by the form's own thread, from
        /// whatever message loop runs there.
        /// </summary>
        static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            Thread thread = new Thread(() =>
            {
                for (int i = 0; i < 200; i++)
                {
                    Form form = null;
                    try
                    {
                        form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    if (form != null)
                    {
                        form.BeginInvoke((MethodInvoker)delegate { act(form); });
                        return;
                    }
                    Thread.Sleep(50);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public static T Get<T>(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                {
                    return (T)field.GetValue(form);
                }
            }
            throw new MissingFieldException(name);
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Runs a private handler of the form.
        /// </summary>
        public static void Invoke(Form form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        public static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
