using System;
using LormeVan.Tests;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace NortaDor.Tests
{
    /// <summary>
    /// The converter's window as a user drives it: fields are filled in and the form's own handlers run.
    /// Message boxes the form shows are answered (Yes, else OK) and their texts kept in <see cref="Messages"/>.
    /// </summary>
    public sealed class Wizard : IDisposable
    {
        public FMain Form { get; } = new FMain();

        public List<string> Messages { get; } = new List<string>();

        private readonly Timer watcher = new Timer { Interval = 50 };

        public Wizard(SqlServerFixture sql)
        {
            Form.Show();
            Control<TextBox>("tbSrvMiName").Text = sql.Server;
            Control<TextBox>("tbUsrMiName").Text = "sa";
            Control<TextBox>("tbPswMi").Text = sql.Password;
            watcher.Tick += (s, e) => AnswerMessageBoxes();
            watcher.Start();
        }

        public T Control<T>(string name) => (T)typeof(FMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);

        /// <summary>Runs a handler or method of the form; a private handler is what its control would run.</summary>
        public object Call(string method, params object[] args)
        {
            try
            {
                return typeof(FMain).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public void Click(string handler, object sender = null) => Call(handler, sender, EventArgs.Empty);

        /// <summary>
        /// Lists the server's databases through both test buttons and picks the source and the target by name.
        /// </summary>
        public void SelectDatabases(string source, string target)
        {
            Click("bTestMi_Click");
            Click("bTestMd_Click");
            Control<ComboBox>("cbMiDbName").Text = source;
            Control<ComboBox>("cbMdDbName").Text = target;
        }

        private void AnswerMessageBoxes()
        {
            // Mono draws its message box itself (MessageBox+MessageBoxForm): the text and the buttons are its fields.
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                var type = box.GetType();
                var flags = BindingFlags.Instance | BindingFlags.NonPublic;
                Messages.Add(box.Text + ": " + type.GetField("msgbox_text", flags).GetValue(box));
                var buttons = (MessageBoxButtons)type.GetField("msgbox_buttons", flags).GetValue(box);
                string answer = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? "YesClick" : "OkClick";
                type.GetMethod(answer, flags).Invoke(box, new object[] { box, EventArgs.Empty });
            }
        }

        public void Dispose()
        {
            watcher.Dispose();
            Form.Dispose();
        }
    }
}
