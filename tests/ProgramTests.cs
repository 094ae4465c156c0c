/*
 * Runs the program's entry point end to end against a local Python HTTP server and a database file
 * rebuilt before each test, then checks the text of every message box it shows and the rows it
 * leaves behind. Run answers each box with OK from a Windows Forms timer, so the program goes on
 * as if a user had clicked. Tests call FreshDatabase before Run, then read results through a new
 * ValoscoreEntities context. Tests that start a browser count chromedriver processes before and
 * after to show the run quits its driver, even when it fails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Xunit;

namespace valoscore_update.Tests
{
    /// <summary>
    /// IClassFixture makes xUnit create one Tracker for all tests of this class and dispose it
    /// after the last one, so the server is started once.
    /// </summary>
    public class ProgramTests : IClassFixture<ProgramTests.Tracker>
    {
        /// <summary>
        /// Runs the tracker.gg stand-in, copied beside the tests, at the TrackerUrl of the tests'
        /// config.
        /// </summary>
        public class Tracker : IDisposable
        {
            /// <summary>
            /// The working directory is the test output folder, so the relative script path
            /// resolves there; python3 is started directly, without the shell, and port 8765 is
            /// passed as the script's argument.
            /// </summary>
            readonly Process server = Process.Start(new ProcessStartInfo("python3", "stubs/tracker.py 8765") { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false });

            public void Dispose()
            {
                // Killing the process stops the server when xUnit disposes the fixture.
                server.Kill();
            }
        }

        /// <summary>
        /// Resolves a file name against the test output folder rather than the current directory.
        /// </summary>
        static string Here(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        /// <summary>
        /// Starts the program as it starts itself and returns the text of each MessageBox it shows,
        /// closing every box as OK.
        /// </summary>
        static List<string> Run(params string[] args)
        {
            List<string> messages = new List<string>();
            // A Windows Forms timer raises Tick on this thread's message loop, which the program's
            // own message boxes keep pumping.
            using (Timer timer = new Timer { Interval = 200 })
            {
                // The timer ticks inside the message box's modal loop.
                timer.Tick += (sender, e) =>
                {
                    // Boxes are found by the runtime's managed form type name, and the list is
                    // copied first so closing them does not change OpenForms during enumeration;
                    // each tick handles every box open at that time, so a box stays up about 200
                    // ms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // The box text is read from a private field by reflection.
                        messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        // Setting DialogResult ends the modal loop and returns OK to the program.
                        box.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                // Main runs synchronously on this thread with the given arguments; an exception
                // from it arrives wrapped in TargetInvocationException, and the messages collected
                // so far are then lost.
                typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            return messages;
        }

        /// <summary>
        /// Makes the test database anew from the schema, with one user for each profile of the
        /// stand-in: UserID 1 to 9.
        /// </summary>
        static ValoscoreEntities FreshDatabase()
        {
            // File.Delete does not throw when the file is absent, so the first test can run on an
            // empty folder.
            File.Delete(Here("test.db"));
            ValoscoreEntities db = new ValoscoreEntities();
            // users.sql is appended after the schema so its rows go into tables that already
            // exist; both scripts run as one command.
            db.Database.ExecuteSqlCommand(File.ReadAllText(Here("schema.sql")) + File.ReadAllText(Here("stubs/users.sql")));
            return db;
        }

        static IEnumerable<string> MatchesOf(User user)
        {
            // Ordering by MatchID keeps the order the rows were saved in; a match with only a date
            // and conclusion set formats with a 0:0 score, as the failing-parse test expects.
            return user.Matches.OrderBy(m => m.MatchID).Select(m => m.MatchDateHour.ToString("yyyy-MM-dd HH:mm") + " " + m.MatchScoreLeft + ":" + m.MatchScoreRight + " " + m.MatchConclusion);
        }

        [Fact]
        public void NoArgumentReportsTheMissingUserID()
        {
            // With no argument only this one box appears, so the database is not rebuilt here.
            Assert.Equal(new[] { "Nu exista UserID primit!" }, Run());
        }

        [Fact]
        public void UnknownUserIsReportedAndTheBrowserQuits()
        {
            FreshDatabase();
            // Tests in one class run one at a time, so a changed count can only come from this
            // run.
            int browsers = Process.GetProcessesByName("chromedriver").Length;

            Assert.Equal(new[]
            {
                "Scriptul de update pentru UserID:99 va rula!\nApasati OK pentru a continua!",
                "Utilizatorul ce se cere a fi modificat NU EXISTA in baza de date!\nScriptul se va inchide!"
            }, Run("99"));
            Assert.Equal(browsers, Process.GetProcessesByName("chromedriver").Length);
            // A new context reads what was saved instead of entities tracked by the one that built
            // the database.
            ValoscoreEntities db = new ValoscoreEntities();
            Assert.All(db.Users, u => Assert.Null(u.DateUpdateInfo));
            Assert.Empty(db.Overviews);
            Assert.Empty(db.Accuracies);
            Assert.Empty(db.Matches);
        }

        // The stand-in's first profile has playtime in hours, thousands separators (wins and hits
        // too) and a won, a lost and a drawn match; it is read where decimals take a comma.
        [Fact]
        public void UpdateWritesEveryRowOfAUserThatHasNone()
        {
            FreshDatabase();
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Under ro-RO the decimal separator is a comma, so the program's number parsing is
            // exercised under that culture; Run uses the same thread and sees it.
            CultureInfo.CurrentCulture = new CultureInfo("ro-RO");
            List<string> messages = Run("1");
            CultureInfo.CurrentCulture = culture;

            // The list is compared in order, so the sequence of update steps is checked too.
            Assert.Equal(new[]
            {
                "Scriptul de update pentru UserID:1 va rula!\nApasati OK pentru a continua!",
                "Datele de overview pentru utilizator au fost actualizate",
                "Datele de acuratete pentru utilizator au fost actualizate",
                "Actualizarea  statisticilor despre meciurile recente este completa!",
                "Actualizarea agentului favorit al utilizatorului si a numarului de vizualizari este completa!",
                "Actualizarea datelor este completa!\nPuteti da refresh la fereastra Meniu pentru a vedea noile statistici!"
            }, messages);
            User user = new ValoscoreEntities().Users.Find(1);
            Assert.NotNull(user.DateUpdateInfo);
            // Assert.Equivalent checks only the anonymous object's properties, so other members of
            // Overview are ignored.
            Assert.Equivalent(new { Wins = 1012, Loses = 8, Playtime = 12.0, Matches_Count = 1021, DMGpRound = 1234.5, KpD_Ratio = 1.1, Headshot_percentage = 23.4, Win_percentage = 55.0, KAST_percentage = 70.1, DDdeltapRound = 1012.5, Kills = 1234, Deaths = 1100, Assists = 321, ScorepRound = 1245.3, KAD_Ratio = 1.4, KillspRound = 0.8, Clutch_Count = 1015, Flawless_Count = 1007 }, user.Overview);
            Assert.Equivalent(new { Head_percentage = 23.4, Head_hits = 120, Body_percentage = 70.2, Body_hits = 1360, Legs_percentage = 6.4, Legs_hits = 33 }, user.Accuracy);
            Assert.Equal(new[] { "2026-12-03 18:45 13:7 Victorie", "2026-12-02 21:10 5:13 Infrangere", "2026-12-01 09:05 12:12 Egal" }, MatchesOf(user));
            // The image is stored as the exact bytes the server sends from stubs/agent.png.
            Assert.Equal(File.ReadAllBytes(Here("stubs/agent.png")), user.UserFavAgent);
            Assert.Equivalent(new { ViewsCount = 12345, FavAgentName = "Jett", FavAgentRole = "Duelist" }, user);
        }

        // The second profile has playtime in minutes.
        [Fact]
        public void UpdateReplacesTheRowsOfAUserThatHasThem()
        {
            ValoscoreEntities db = FreshDatabase();
            // Rows seeded before the run, two of them matches, let the test show that the update
            // replaces them instead of adding to them.
            db.Overviews.Add(new Overview { UserID = 2 });
            db.Accuracies.Add(new Accuracy { UserID = 2 });
            db.Matches.Add(new Match { UserID = 2, MatchDateHour = new DateTime(2026, 1, 1), MatchConclusion = "Egal" });
            db.Matches.Add(new Match { UserID = 2, MatchDateHour = new DateTime(2026, 1, 2), MatchConclusion = "Egal" });
            db.SaveChanges();

            Run("2");
            User user = new ValoscoreEntities().Users.Find(2);
            // Playtime 0.75 is hours: 45 minutes divided by 60.
            Assert.Equivalent(new { Wins = 3, Loses = 4, Playtime = 0.75, Matches_Count = 7, DMGpRound = 140.2, KpD_Ratio = 0.95, Headshot_percentage = 18.0, Win_percentage = 42.9, KAST_percentage = 65.0, DDdeltapRound = -4.5, Kills = 80, Deaths = 84, Assists = 30, ScorepRound = 198.4, KAD_Ratio = 1.3, KillspRound = 0.7, Clutch_Count = 2, Flawless_Count = 1 }, user.Overview);
            Assert.Equivalent(new { Head_percentage = 18.0, Head_hits = 40, Body_percentage = 75.0, Body_hits = 166, Legs_percentage = 7.0, Legs_hits = 15 }, user.Accuracy);
            Assert.Equal(new[] { "2026-11-28 23:59 9:13 Infrangere" }, MatchesOf(user));
        }

        // The third profile has playtime in seconds.
        [Fact]
        public void PlaytimeInSecondsIsTurnedIntoHours()
        {
            FreshDatabase();

            Run("3");
            // 0.025 hours is 90 seconds divided by 3600.
            Assert.Equal(0.025, new ValoscoreEntities().Overviews.Find(3).Playtime);
        }

        // The ninth profile's second match has its date in another form.
        [Fact]
        public void AMatchThatFailsToParseKeepsTheOldMatchesAndTheBrowserQuits()
        {
            ValoscoreEntities db = FreshDatabase();
            db.Matches.Add(new Match { UserID = 9, MatchDateHour = new DateTime(2026, 1, 1), MatchConclusion = "Egal" });
            db.SaveChanges();
            int browsers = Process.GetProcessesByName("chromedriver").Length;

            // The FormatException thrown by Main reaches the test wrapped by the reflection call.
            Assert.IsType<FormatException>(Assert.Throws<TargetInvocationException>(() => Run("9")).InnerException);
            Assert.Equal(browsers, Process.GetProcessesByName("chromedriver").Length);
            // Only the match seeded before the run remains, so a parse failure leaves earlier
            // matches in place.
            Assert.Equal(new[] { "2026-01-01 00:00 0:0 Egal" }, MatchesOf(new ValoscoreEntities().Users.Find(9)));
        }

        // Profiles 4 to 8 of the stand-in are error pages, checked by the program in this order.
        [Theory]
        [InlineData("4", "Utilizatorul este acum privat! Nu se pot extrage date noi!\nIncercati mai tarziu!")]
        [InlineData("5", "Utilizatorul si-a sters contul! Nu se pot extrage date noi!")]
        [InlineData("6", "Exista o eroare in comunicarea cu site-ul! Incercati mai tarziu!")]
        [InlineData("7", "Utilizatorul nu mai permite vizualizarea acestor date!\nIncercati mai tarziu!")]
        [InlineData("8", "Exista o eroare necunoscuta! Incercati mai tarziu!")]
        public void ErrorPageIsReportedAndNothingButTheUpdateTimeChanges(string userID, string message)
        {
            FreshDatabase();
            int browsers = Process.GetProcessesByName("chromedriver").Length;

            // Only the start box and the error box appear, so none of the update steps ran.
            Assert.Equal(new[] { "Scriptul de update pentru UserID:" + userID + " va rula!\nApasati OK pentru a continua!", message }, Run(userID));
            Assert.Equal(browsers, Process.GetProcessesByName("chromedriver").Length);
            User user = new ValoscoreEntities().Users.Find(int.Parse(userID));
            Assert.NotNull(user.DateUpdateInfo);
            // Every field the update would fill keeps its default, and Matches must be an empty
            // collection.
            Assert.Equivalent(new { ViewsCount = 0, UserFavAgent = (byte[])null, FavAgentName = (string)null, FavAgentRole = (string)null, Overview = (Overview)null, Accuracy = (Accuracy)null, Matches = new Match[0] }, user);
        }
    }
}
