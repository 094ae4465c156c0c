/*
 * Reads one player's statistics from the site in the TrackerUrl setting into the database, for the
 * user ID given as the first command-line argument, and does all of this inside the form's
 * constructor. It first stamps the user's update time, then reads the overview page in three
 * stages (summary stats, accuracy, recent matches), and then reads the agents page for the
 * favourite agent and the view count. Each stage saves through the same ValoscoreEntities context.
 * The summary and accuracy stages catch their own failures and let the run go on, while a missing
 * page element elsewhere falls through to checks for a private or deleted profile. One
 * ChromeDriver is shared by every stage and is quit on each exit path of the main try before the
 * form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;

using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;

namespace valoscore_update
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Taken from the first argument and used as the key in every query and new row; it stays 0
        /// when no argument is given.
        /// </summary>
        int UtilizatorID;
        /// <summary>
        /// Does the whole update synchronously and closes the form before returning, so nothing is
        /// left for the message loop.
        /// </summary>
        public Form1(string[] args)
        {
            InitializeComponent();
            // Only the first argument is read; any others are ignored.
            if (args.Length>0)
            {
                // A non-numeric or out-of-range argument throws here, before the browser exists
                // and outside the try, so the exception leaves the constructor.
                UtilizatorID = int.Parse(args[0]);
                // A single context tracks every change in the run, so each SaveChanges below
                // commits whatever is pending at that point.
                ValoscoreEntities db = new ValoscoreEntities();

                //Initializarea unei instante a browserului Chrome in mod maximizat
                ChromeOptions chromeOptions = new ChromeOptions();
                chromeOptions.AddArguments("start-maximized");
                // The browser is opened before the user is looked up, so the not-found branch must
                // quit it too.
                ChromeDriver driver = new ChromeDriver(chromeOptions);

                // Blocks until dismissed while the empty browser window is already open.
                MessageBox.Show("Scriptul de update pentru UserID:" + UtilizatorID.ToString() + " va rula!" + "\nApasati OK pentru a continua!");
                try
                {
                    User user = db.Users.Where(u => u.UserID == UtilizatorID).FirstOrDefault();
                    if (user != null)
                    {
                        // Saved at once, before any page is read, so the time is stamped even if
                        // every later stage fails.
                        user.DateUpdateInfo = DateTime.Now;
                        db.SaveChanges();

                        //Link-ul paginii de overview al utilizatorului
                        string OVERVIEW_WEBPAGE_LINK= Properties.Settings.Default.TrackerUrl + "/valorant/profile/riot/" + user.Username + "%23" + user.RiotID + "/overview?playlist=unrated&season=all";
                        //Link-ul paginii cu agentii utilizatorului
                        string AGENTS_WEBPAGE_LINK = Properties.Settings.Default.TrackerUrl + "/valorant/profile/riot/" + user.Username + "%23" + user.RiotID + "/agents?playlist=unrated&season=all";

                        //Redirectioneaza pagina catre link-ul paginii cu overview-ul utilizatorului
                        driver.Navigate().GoToUrl(OVERVIEW_WEBPAGE_LINK);
                        // The profile URL joins Username and RiotID with %23, the encoded '#', and
                        // asks for the unrated playlist over all seasons. This fixed 6-second
                        // pause is the only wait before elements are looked up.
                        Thread.Sleep(6000);

                        //Preluarea de date si procesarea lor
                        string[] Overview_Wins_Loses = driver.FindElement(By.CssSelector("div.trn-profile-highlighted-content__stats")).Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                        // The highlighted block is read as lines: wins first, losses second, with
                        // thousands separators removed.
                        int Overview_Wins = int.Parse(Overview_Wins_Loses[0].Replace(",", ""));
                        // Text with fewer than two lines throws IndexOutOfRangeException, which is
                        // not a NoSuchElementException, so it goes to the general catch and is
                        // rethrown.
                        int Overview_Loses = int.Parse(Overview_Wins_Loses[1].Replace(",", ""));

                        string[] PlaytimeString = driver.FindElement(By.CssSelector("div.title-stats span.playtime")).Text.Split(new string[] { " " }, StringSplitOptions.None);
                        double Overview_Playtime;
                        // The first space-separated token has a unit letter at its end, which is
                        // dropped; the number is turned into hours. A token containing "s" is read
                        // as seconds, then one containing "m" as minutes, and anything else is
                        // truncated as is.
                        if(PlaytimeString[0].Contains("s"))
                        {
                            // Seconds to hours, rounded to 4 decimals: "30s" gives 30/3600 =
                            // 0.00833, stored as 0.0083.
                            Overview_Playtime = Math.Round(double.Parse(PlaytimeString[0].Substring(0, PlaytimeString[0].Length - 1), CultureInfo.InvariantCulture)/3600, 4);
                        }
                        else
                        {
                            if(PlaytimeString[0].Contains("m"))
                            {
                                // Minutes to hours, rounded to 2 decimals: "45m" gives 0.75.
                                Overview_Playtime = Math.Round(double.Parse(PlaytimeString[0].Substring(0, PlaytimeString[0].Length - 1), CultureInfo.InvariantCulture)/60, 2);
                            }
                            else
                            {
                                // Fractional part cut off, not rounded: a token like "12.7h" gives
                                // 12.
                                Overview_Playtime = Math.Truncate(double.Parse(PlaytimeString[0].Substring(0, PlaytimeString[0].Length - 1), CultureInfo.InvariantCulture));
                            }
                        }

                        // Read as alternating lines, with values at indices 1, 3, 5 and 7.
                        string[] Overview_STATS = driver.FindElement(By.CssSelector("div.giant-stats")).Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                        string Overview_DMGpRound_string = Overview_STATS[1];
                        if (Overview_DMGpRound_string.Contains(","))
                        {
                            // Thousands separators have to go because InvariantCulture parsing
                            // treats ',' as a group separator that the stored numbers do not keep:
                            // "1,234.5" becomes "1234.5".
                            Overview_DMGpRound_string = Overview_DMGpRound_string.Replace(",", "");
                        }
                        double Overview_DMGpRound = double.Parse(Overview_DMGpRound_string, CultureInfo.InvariantCulture);
                        string Overview_KpD_Ratio_string = Overview_STATS[3];
                        if (Overview_KpD_Ratio_string.Contains(","))
                        {
                            Overview_KpD_Ratio_string = Overview_KpD_Ratio_string.Replace(",", "");
                        }
                        double Overview_KpD_Ratio = double.Parse(Overview_KpD_Ratio_string, CultureInfo.InvariantCulture);
                        // The last character of the line is dropped before parsing, as is done on
                        // the next line too.
                        double Overview_HeadshotPercentage = double.Parse(Overview_STATS[5].Substring(0, Overview_STATS[5].Length - 1), CultureInfo.InvariantCulture);
                        double Overview_WinPercentage = double.Parse(Overview_STATS[7].Substring(0, Overview_STATS[7].Length - 1), CultureInfo.InvariantCulture);

                        //Preluarea statisticilor suplimentare
                        try
                        {
                            // Values sit at the odd indices 3 through 21 of this block's lines; a
                            // line missing at any of these throws and ends the whole summary
                            // stage.
                            string[] Overview_SECONDARYSTATS = driver.FindElement(By.CssSelector("div.main")).Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                            // Like the headshot value, the final character is cut off before
                            // parsing.
                            double Overview_KAST = double.Parse(Overview_SECONDARYSTATS[3].Substring(0, Overview_SECONDARYSTATS[3].Length - 1), CultureInfo.InvariantCulture);
                            string Overview_DDdeltapRound_string = Overview_SECONDARYSTATS[5];
                            if (Overview_DDdeltapRound_string.Contains(","))
                            {
                                Overview_DDdeltapRound_string = Overview_DDdeltapRound_string.Replace(",", "");
                            }
                            double Overview_DDdeltapRound = double.Parse(Overview_DDdeltapRound_string, CultureInfo.InvariantCulture);
                            string Overview_Kills_string = Overview_SECONDARYSTATS[7];
                            if (Overview_Kills_string.Contains(","))
                            {
                                Overview_Kills_string = Overview_Kills_string.Replace(",", "");
                            }
                            int Overview_Kills = int.Parse(Overview_Kills_string);
                            string Overview_Deaths_string = Overview_SECONDARYSTATS[9];
                            if (Overview_Deaths_string.Contains(","))
                            {
                                Overview_Deaths_string = Overview_Deaths_string.Replace(",", "");
                            }
                            int Overview_Deaths = int.Parse(Overview_Deaths_string);
                            string Overview_Assists_string = Overview_SECONDARYSTATS[11];
                            if (Overview_Assists_string.Contains(","))
                            {
                                Overview_Assists_string = Overview_Assists_string.Replace(",", "");
                            }
                            int Overview_Assists = int.Parse(Overview_Assists_string);
                            string Overview_ScorepRound_string = Overview_SECONDARYSTATS[13];
                            if (Overview_ScorepRound_string.Contains(","))
                            {
                                Overview_ScorepRound_string = Overview_ScorepRound_string.Replace(",", "");
                            }
                            double Overview_ScorepRound = double.Parse(Overview_ScorepRound_string, CultureInfo.InvariantCulture);
                            // These two values are parsed without removing commas, unlike their
                            // neighbours.
                            double Overview_KAD_Ratio = double.Parse(Overview_SECONDARYSTATS[15], CultureInfo.InvariantCulture);
                            double Overview_KillspRound= double.Parse(Overview_SECONDARYSTATS[17], CultureInfo.InvariantCulture);
                            string Overview_Clutches_string = Overview_SECONDARYSTATS[19];
                            if (Overview_Clutches_string.Contains(","))
                            {
                                Overview_Clutches_string = Overview_Clutches_string.Replace(",", "");
                            }
                            int Overview_Clutches = int.Parse(Overview_Clutches_string);
                            string Overview_FlawlessRounds_string = Overview_SECONDARYSTATS[21];
                            if (Overview_FlawlessRounds_string.Contains(","))
                            {
                                Overview_FlawlessRounds_string = Overview_FlawlessRounds_string.Replace(",", "");
                            }
                            int Overview_FlawlessRounds = int.Parse(Overview_FlawlessRounds_string);

                            // Only the first space-separated token is used, with commas removed,
                            // so "1,024" becomes 1024.
                            string[] MatchCountString = driver.FindElement(By.CssSelector("div.title-stats span.matches")).Text.Split(new string[] { " " }, StringSplitOptions.None);
                            if (MatchCountString[0].Contains(","))
                            {
                                MatchCountString[0] = MatchCountString[0].Replace(",", "");
                            }
                            int MatchCount = int.Parse(MatchCountString[0]);

                            // Upsert keyed by UserID: an existing row is changed in place through
                            // change tracking, otherwise a new row carrying UserID is added.
                            Overview overview_row = db.Overviews.Where(o => o.UserID==UtilizatorID).FirstOrDefault();
                            if(overview_row!=null)
                            {
                                overview_row.Wins = Overview_Wins;
                                overview_row.Loses = Overview_Loses;
                                overview_row.Playtime = Overview_Playtime;
                                overview_row.Matches_Count = MatchCount;
                                overview_row.DMGpRound = Overview_DMGpRound;
                                overview_row.KpD_Ratio = Overview_KpD_Ratio;
                                overview_row.Headshot_percentage = Overview_HeadshotPercentage;
                                overview_row.Win_percentage = Overview_WinPercentage;
                                overview_row.KAST_percentage = Overview_KAST;
                                overview_row.DDdeltapRound = Overview_DDdeltapRound;
                                overview_row.Kills = Overview_Kills;
                                overview_row.Deaths = Overview_Deaths;
                                overview_row.Assists = Overview_Assists;
                                overview_row.ScorepRound = Overview_ScorepRound;
                                overview_row.KAD_Ratio = Overview_KAD_Ratio;
                                overview_row.KillspRound = Overview_KillspRound;
                                overview_row.Clutch_Count = Overview_Clutches;
                                overview_row.Flawless_Count = Overview_FlawlessRounds;
                            }
                            else
                            {
                                Overview new_overview_row = new Overview
                                {
                                    UserID=UtilizatorID,
                                    Wins = Overview_Wins,
                                    Loses = Overview_Loses,
                                    Playtime = Overview_Playtime,
                                    Matches_Count = MatchCount,
                                    DMGpRound = Overview_DMGpRound,
                                    KpD_Ratio = Overview_KpD_Ratio,
                                    Headshot_percentage = Overview_HeadshotPercentage,
                                    Win_percentage = Overview_WinPercentage,
                                    KAST_percentage = Overview_KAST,
                                    DDdeltapRound = Overview_DDdeltapRound,
                                    Kills = Overview_Kills,
                                    Deaths = Overview_Deaths,
                                    Assists = Overview_Assists,
                                    ScorepRound = Overview_ScorepRound,
                                    KAD_Ratio = Overview_KAD_Ratio,
                                    KillspRound = Overview_KillspRound,
                                    Clutch_Count = Overview_Clutches,
                                    Flawless_Count = Overview_FlawlessRounds
                                };
                                db.Overviews.Add(new_overview_row); 
                            }
                            // After a failure in this block nothing is saved and the catch says so.
                            db.SaveChanges();
                            // Shown only after the save succeeds.
                            MessageBox.Show("Datele de overview pentru utilizator au fost actualizate");
                        }
                        catch
                        {
                            // A bare catch takes every exception, including
                            // NoSuchElementException, so a missing element here never reaches the
                            // private-profile checks and the run goes on to accuracy.
                            MessageBox.Show("Datele de overview pentru utilizator NU au putut fi actualizate!");
                        }

                        //Preluarea datelor de acuratete ale utilizatorului
                        try
                        {
                            // Splitting on CR, LF and spaces with empty entries removed gives flat
                            // tokens in groups of four per region: percentage at offset 1 and hits
                            // at offset 2, for head (1, 2), body (5, 6) and legs (9, 10).
                            string[] Acuratete = driver.FindElement(By.CssSelector("div.accuracy__content")).Text.Split(new char[] { '\r', '\n', ' ' }, StringSplitOptions.RemoveEmptyEntries);

                            //Date de acuratete pentru Head
                            string AcurateteHeadPercentageSTRING = Acuratete[1].Substring(0, Acuratete[1].Length - 1);
                            string AcurateteHeadHitsSTRING = Acuratete[2];
                            double AcurateteHeadPercentage = double.Parse(AcurateteHeadPercentageSTRING, CultureInfo.InvariantCulture);
                            // Commas are removed before int parsing: "1,234" gives 1234.
                            int AcurateteHeadHits = int.Parse(AcurateteHeadHitsSTRING.Replace(",", ""));

                            //Date de acuratete pentru Body
                            string AcurateteBodyPercentageSTRING = Acuratete[5].Substring(0, Acuratete[5].Length - 1);
                            string AcurateteBodyHitsSTRING = Acuratete[6];
                            double AcurateteBodyPercentage = double.Parse(AcurateteBodyPercentageSTRING, CultureInfo.InvariantCulture);
                            int AcurateteBodyHits = int.Parse(AcurateteBodyHitsSTRING.Replace(",", ""));

                            //Date de acuratete pentru Legs
                            string AcurateteLegsPercentageSTRING = Acuratete[9].Substring(0, Acuratete[9].Length - 1);
                            string AcurateteLegsHitsSTRING = Acuratete[10];
                            double AcurateteLegsPercentage = double.Parse(AcurateteLegsPercentageSTRING, CultureInfo.InvariantCulture);
                            int AcurateteLegsHits = int.Parse(AcurateteLegsHitsSTRING.Replace(",", ""));

                            // Same upsert pattern as the overview, and a failure is told the same
                            // way.
                            Accuracy found_user_acc_row = db.Accuracies.Where(a => a.UserID == UtilizatorID).FirstOrDefault();
                            if(found_user_acc_row!=null)
                            {
                                found_user_acc_row.Head_percentage = AcurateteHeadPercentage;
                                found_user_acc_row.Head_hits = AcurateteHeadHits;
                                found_user_acc_row.Body_percentage = AcurateteBodyPercentage;
                                found_user_acc_row.Body_hits = AcurateteBodyHits;
                                found_user_acc_row.Legs_percentage = AcurateteLegsPercentage;
                                found_user_acc_row.Legs_hits = AcurateteLegsHits;
                            }
                            else
                            {
                                Accuracy new_row = new Accuracy
                                {
                                    UserID = UtilizatorID,
                                    Head_percentage = AcurateteHeadPercentage,
                                    Head_hits = AcurateteHeadHits,
                                    Body_percentage = AcurateteBodyPercentage,
                                    Body_hits = AcurateteBodyHits,
                                    Legs_percentage = AcurateteLegsPercentage,
                                    Legs_hits = AcurateteLegsHits
                                };
                                db.Accuracies.Add(new_row);
                            }
                            db.SaveChanges();
                            MessageBox.Show("Datele de acuratete pentru utilizator au fost actualizate");
                        }
                        catch
                        {
                            // Also a bare catch, so the run continues to the matches stage
                            // whatever went wrong.
                            MessageBox.Show("Datele de acuratete pentru utilizator NU au putut fi actualizate!");
                        }


                        //Preluarea datelor despre meciurile recente
                        List<Match> List_user_matches = db.Matches.Where(m => m.UserID == UtilizatorID).ToList();
                        // Earlier matches are marked for deletion, which is saved with the new
                        // matches, so a failed scraping keeps them.
                        if (List_user_matches.Count > 0)
                        {
                            //Preluarea listei actuale de meciuri a utilizatorului si stergerea lor
                            db.Matches.RemoveRange(List_user_matches);
                        }
                        // Only NoSuchElementException is caught here; a parse error in a match
                        // escapes to the general catch, where the browser is quit, the exception
                        // is rethrown and the save below is never reached.
                        try
                        {
                            // FindElements gives an empty list rather than throwing when nothing
                            // matches, so with no match cards the loop is skipped and the
                            // completion message still shows.
                            List<IWebElement> WEB_list_user_matches = new List<IWebElement>(driver.FindElements(By.CssSelector("div.timeline-match")));

                            //Preluarea datelor despre meciuri cu ajutorul lui Selenium
                            foreach (IWebElement web_match in WEB_list_user_matches)
                            {
                                // The tooltip's title is split on spaces; token 0 is ignored and
                                // tokens 1 to 4 are read as month, day, year and time.
                                string[] MatchDateRAW = web_match.FindElement(By.CssSelector("span.timeline-match__timestamp > span.trn-tooltip-wrapper > span.trn-tooltip-wrapper__content > span")).GetAttribute("title").Split(new string[] { " " }, StringSplitOptions.None);
                                // The last three characters of the time token are dropped, so
                                // "14:35:07" becomes "14:35", matching the HH:mm pattern below.
                                string MatchMonth = MatchDateRAW[1], MatchDay = MatchDateRAW[2], MatchYear = MatchDateRAW[3], MatchHour = MatchDateRAW[4].Substring(0, MatchDateRAW[4].Length - 3);
                                // The pieces are rebuilt as "day/month/year HH:mm" and parsed with
                                // the invariant culture, so the month has to be an English
                                // abbreviated name.
                                DateTime MatchDate = DateTime.ParseExact(MatchDay + "/" + MatchMonth + "/" + MatchYear + " " + MatchHour, "dd/MMM/yyyy HH:mm", CultureInfo.InvariantCulture);
                                // The two scores are read in their order on the page, left then
                                // right, whichever of them is marked as the winner's.
                                int MatchScoreLeft = int.Parse(web_match.FindElement(By.XPath("(.//span[contains(@class, 'timeline-match__score--')])[1]")).Text);
                                // The XPath is relative to this match card and takes the first and
                                // second score spans inside it.
                                int MatchScoreRight = int.Parse(web_match.FindElement(By.XPath("(.//span[contains(@class, 'timeline-match__score--')])[2]")).Text);
                                // One of three fixed words is stored, based only on the score
                                // comparison below.
                                string MatchConclusion = "";
                                // Result is decided by comparing the left score with the right
                                // score; equal scores give a draw.
                                if (MatchScoreLeft > MatchScoreRight)
                                {
                                    MatchConclusion = "Victorie";
                                }
                                else
                                {
                                    if (MatchScoreLeft < MatchScoreRight)
                                    {
                                        MatchConclusion = "Infrangere";
                                    }
                                    else
                                    {
                                        MatchConclusion = "Egal";
                                    }
                                }

                                Match CurrentMatch = new Match
                                {
                                    UserID = UtilizatorID,
                                    MatchDateHour = MatchDate,
                                    MatchScoreLeft = MatchScoreLeft,
                                    MatchScoreRight = MatchScoreRight,
                                    MatchConclusion = MatchConclusion
                                };
                                db.Matches.Add(CurrentMatch);
                                // A 100 ms pause per match card.
                                Thread.Sleep(100);
                            }
                            MessageBox.Show("Actualizarea  statisticilor despre meciurile recente este completa!");
                        }
                        catch (NoSuchElementException)
                        {
                            // Raised by a score or timestamp element missing from a card; matches
                            // added before that card stay pending and are saved below.
                            MessageBox.Show("Nu exista meciuri de adaugat in baza de date pentru acest utilizator!");
                        }
                        // Commits the removal of the earlier matches together with every match
                        // added so far, including after a NoSuchElementException part way through
                        // the loop.
                        db.SaveChanges();

                        //Redirectioneaza pagina catre link-ul paginii cu agentii utilizatorului
                        driver.Navigate().GoToUrl(AGENTS_WEBPAGE_LINK);
                        // Read right after navigation with no pause, using the first matching
                        // image's src.
                        string PictureURL = driver.FindElement(By.CssSelector("div.st-content__item div.image img")).GetAttribute("src");

                        //Download-ul imaginii agentului favorit intr-un array de bytes
                        byte[] pictureBytes;
                        using (WebClient webClient = new WebClient())
                        {
                            // A download failure is not a NoSuchElementException, so it goes to
                            // the general catch and is rethrown.
                            pictureBytes = webClient.DownloadData(PictureURL);
                        }

                        //Preluarea numelui agentului favorit si a rolului sau
                        string Agent_name = driver.FindElement(By.CssSelector("div.st-content__item div.value")).Text.Trim();
                        string Agent_role = driver.FindElement(By.CssSelector("div.st-content__item div.label")).Text.Trim();

                        //Preluarea numarului de vizualizari din pagina de framgente
                        string ViewCount_string = driver.FindElement(By.CssSelector("div.ph-details__subtitle span span")).Text.Split(new string[] { " " }, StringSplitOptions.None)[0];
                        if (ViewCount_string.Contains(","))
                        {
                            ViewCount_string = ViewCount_string.Replace(",", "");
                        }
                        int ViewCount = int.Parse(ViewCount_string);

                        //Actualizarea datelor in baza de date
                        user.ViewsCount = ViewCount;
                        user.UserFavAgent = pictureBytes;
                        user.FavAgentName = Agent_name;
                        user.FavAgentRole = Agent_role;
                        // All four user fields are committed together in one save.
                        db.SaveChanges();
                        MessageBox.Show("Actualizarea agentului favorit al utilizatorului si a numarului de vizualizari este completa!");


                        MessageBox.Show("Actualizarea datelor este completa!" + "\nPuteti da refresh la fereastra Meniu pentru a vedea noile statistici!");
                        driver.Quit();
                        // The 3-second pause comes after the browser is quit and before the form
                        // closes.
                        Thread.Sleep(3000);
                        // Closing in the constructor disposes the form, which Program checks
                        // before starting the message loop.
                        this.Close();
                    }
                    else
                    {
                        // The user row is missing, so nothing is read from the site.
                        MessageBox.Show("Utilizatorul ce se cere a fi modificat NU EXISTA in baza de date!" + "\nScriptul se va inchide!");
                        driver.Quit();
                        Thread.Sleep(3000);
                        this.Close();
                    }
                }
                catch (NoSuchElementException)
                {
                    //Tratarea eventualelor exceptii atunci cand o anumita componenta a paginii nu se gaseste sau exista modificari in cadrul paginii
                    try
                    {
                        // A missing element on the main path lands here; the page is checked first
                        // for an error banner and then for a no-data message, and the form closes
                        // whatever is found.
                        try
                        {
                            IWebElement CONTENT_ERROR_TEXT = driver.FindElement(By.CssSelector("div.content.content--error span.lead"));
                            // Matched exactly against the private-profile text, while the next
                            // check only needs the not-found phrase somewhere in the text.
                            if (CONTENT_ERROR_TEXT.Text == "THIS PROFILE IS PRIVATE.")
                            {
                                MessageBox.Show("Utilizatorul este acum privat! Nu se pot extrage date noi!" + "\nIncercati mai tarziu!");
                            }
                            else
                            {
                                if (CONTENT_ERROR_TEXT.Text.Contains("WE COULD NOT FIND THE PLAYER"))
                                {
                                    MessageBox.Show("Utilizatorul si-a sters contul! Nu se pot extrage date noi!");
                                }
                                else
                                {
                                    // Any other banner text is reported as a generic communication
                                    // error.
                                    MessageBox.Show("Exista o eroare in comunicarea cu site-ul! Incercati mai tarziu!");
                                }
                            }
                        }
                        catch (NoSuchElementException)
                        {
                            try
                            {
                                IWebElement CONTENT_NO_DATA_TEXT = driver.FindElement(By.CssSelector("div.status-indicator--message div.message"));
                                // Exact match only; any other text here shows no message, though
                                // the finally still quits and closes.
                                if (CONTENT_NO_DATA_TEXT.Text == "Player has not played Unrated during the selected season.")
                                {
                                    MessageBox.Show("Utilizatorul nu mai permite vizualizarea acestor date!" + "\nIncercati mai tarziu!");
                                }
                            }
                            catch (NoSuchElementException)
                            {
                                // Neither the error banner nor the no-data message exists on the
                                // page.
                                MessageBox.Show("Exista o eroare necunoscuta! Incercati mai tarziu!");
                            }
                        }
                    }
                    finally
                    {
                        // Runs after any of the messages above, or if the lookups throw something
                        // else, so the browser never outlives this branch.
                        driver.Quit();
                        this.Close();
                    }
                }
                catch (Exception)
                {
                    // Any other failure closes the browser too, and is not hidden.
                    driver.Quit();
                    // A bare throw keeps the original stack trace; the exception leaves the
                    // constructor, so Program never runs the form.
                    throw;
                }
            }
            else
            {
                // With no argument, no browser or database context is created.
                MessageBox.Show("Nu exista UserID primit!");
                this.Close();
            }
        }
    }
}
