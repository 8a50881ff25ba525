using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ManageOne.Tests.Start
{
    // Runs code that opens modal windows, answering them from a timer on the same thread: each message box is
    // closed with the given result and its text kept, and every other window is handed once to onWindow.
    static class Dialogs
    {
        public static List<string> Answer(Action run, DialogResult messageResult, Action<Form> onWindow)
        {
            List<string> messages = new List<string>();
            List<Form> seen = new List<Form>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    // A message box is answered first: the windows under it wait for it.
                    foreach (Form form in Copy(Application.OpenForms))
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add(form.Text + ": " + form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                            form.DialogResult = messageResult;
                            return;
                        }
                    foreach (Form form in Copy(Application.OpenForms))
                        if (onWindow != null && !seen.Contains(form) && form.Visible)
                        {
                            seen.Add(form);
                            onWindow(form);
                        }
                };
                timer.Start();
                run();
            }
            return messages;
        }

        static Form[] Copy(FormCollection forms)
        {
            Form[] copy = new Form[forms.Count];
            for (int i = 0; i < copy.Length; i++)
                copy[i] = forms[i];
            return copy;
        }

        public static void Click(Form form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        // A window's private field, such as a designer-made control or bar item.
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void SetField(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(owner, value);
        }

        // Shows a window as MainForm shows its areas: a maximized MDI child of the main window.
        public static Form ShowAsChild(Form child)
        {
            Form main = new Form { IsMdiContainer = true };
            main.Show();
            child.MdiParent = main;
            child.WindowState = FormWindowState.Maximized;
            child.Show();
            return main;
        }
    }
}
