using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Xunit;

namespace valoscore_update.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Starts the program as it starts itself and returns the text of each MessageBox it shows,
        /// closing every box as OK.
        /// </summary>
        static List<string> Run(params string[] args)
        {
            List<string> messages = new List<string>();
            using (Timer timer = new Timer { Interval = 200 })
            {
                // The timer ticks inside the message box's modal loop.
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            return messages;
        }

        [Fact]
        public void NoArgumentReportsTheMissingUserID()
        {
            Assert.Equal(new[] { "Nu exista UserID primit!" }, Run());
        }
    }
}
