using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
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

        /// <summary>
        /// Makes the test database anew from the schema, with one user, UserID 1.
        /// </summary>
        static ValoscoreEntities FreshDatabase()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test.db"));
            ValoscoreEntities db = new ValoscoreEntities();
            db.Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
            db.Users.Add(new User { Username = "Ana", RiotID = "EUNE" });
            db.SaveChanges();
            return db;
        }

        [Fact]
        public void NoArgumentReportsTheMissingUserID()
        {
            Assert.Equal(new[] { "Nu exista UserID primit!" }, Run());
        }

        [Fact]
        public void UnknownUserIsReportedAndTheBrowserQuits()
        {
            FreshDatabase();

            Assert.Equal(new[]
            {
                "Scriptul de update pentru UserID:2 va rula!\nApasati OK pentru a continua!",
                "Utilizatorul ce se cere a fi modificat NU EXISTA in baza de date!\nScriptul se va inchide!"
            }, Run("2"));
            Assert.Empty(Process.GetProcessesByName("chromedriver"));
            ValoscoreEntities db = new ValoscoreEntities();
            Assert.Null(db.Users.Single().DateUpdateInfo);
            Assert.Empty(db.Overviews);
            Assert.Empty(db.Accuracies);
            Assert.Empty(db.Matches);
        }
    }
}
