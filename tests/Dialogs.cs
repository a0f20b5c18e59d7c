using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SYMENIA.Tests
{
    /// <summary>
    /// Answers the modal dialogs that the code under test shows, in the order the test queued
    /// them; message boxes are closed and their texts kept. Anything unexpected is cancelled and
    /// reported when the helper is disposed.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly Queue<KeyValuePair<Type, Action<Form>>> m_Answers = new Queue<KeyValuePair<Type, Action<Form>>>();
        private readonly Timer m_Timer = new Timer { Interval = 20 };
        public readonly List<string> Messages = new List<string>();
        public readonly List<string> Unexpected = new List<string>();
        private readonly HashSet<Form> m_Answering = new HashSet<Form>();
        private readonly Form[] m_OpenBefore = Application.OpenForms.Cast<Form>().ToArray();

        public Dialogs()
        {
            m_Timer.Tick += Tick;
            m_Timer.Start();
        }

        /// <summary>The next dialog is a T: fill sets its values, then it closes with result.</summary>
        public Dialogs Answer<T>(Action<T> fill = null, DialogResult result = DialogResult.OK) where T : Form
        {
            m_Answers.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f =>
            {
                fill?.Invoke((T)f);
                f.DialogResult = result;
            }));
            return this;
        }

        /// <summary>The next dialog is a folder browser: it picks the folder.</summary>
        public Dialogs AnswerFolder(string folder)
        {
            return Common<FolderBrowserDialog>(f => ((FolderBrowserDialog)Owner(f)).SelectedPath = folder, f => f.DialogResult = DialogResult.OK);
        }

        /// <summary>The next dialog is an open-file dialog: it opens the files.</summary>
        public Dialogs AnswerFiles(params string[] files)
        {
            return Common<OpenFileDialog>(f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.Name == "" && c.DropDownStyle == ComboBoxStyle.DropDown).Text =
                    string.Join(" ", files.Select(x => "\"" + x + "\""));
            }, f => f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick());
        }

        private Dialogs Common<T>(Action<Form> fill, Action<Form> close)
        {
            m_Answers.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => { fill(f); close(f); }));
            return this;
        }

        private static CommonDialog Owner(Form f)
        {
            return (CommonDialog)f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        private void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!f.Modal || !f.Visible || f.DialogResult != DialogResult.None || m_Answering.Contains(f))
                    continue;
                Type shown = f.GetType();
                if (shown.Name == "MessageBoxForm")
                {
                    Messages.Add((string)shown.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.DialogResult = DialogResult.OK;
                    continue;
                }
                if (shown.Name == "DialogForm")
                    shown = Owner(f).GetType();
                if (m_Answers.Count > 0 && m_Answers.Peek().Key == shown)
                {
                    // an answer may open further dialogs, met by the answers queued after it: it
                    // runs from the dialog's message loop, where the timer still ticks
                    Action<Form> answer = m_Answers.Dequeue().Value;
                    m_Answering.Add(f);
                    f.BeginInvoke((Action)(() =>
                    {
                        answer(f);
                        m_Answering.Remove(f);
                    }));
                    continue;
                }
                Unexpected.Add(shown.Name + " (" + f.Text + ")");
                f.DialogResult = DialogResult.Cancel;
            }
        }

        public void Dispose()
        {
            m_Timer.Stop();
            m_Timer.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().Except(m_OpenBefore).ToArray())
                f.Close();
            Xunit.Assert.Empty(Unexpected);
            Xunit.Assert.Empty(m_Answers.Select(a => a.Key.Name));
        }
    }
}
