/*
 * Drives logged-in game sessions through the side panels and settings, and checks what each one
 * shows and sends: leaderboard tabs and their refresh, the diary and its filters, the bug report
 * form and picture picker, tutorials and their flags, sound settings kept across a restart, the
 * full-screen button, the console, the reward countdown and analytics events. Each test builds its
 * own GameSession and steps it with text commands passed to Do. It reads the scene by path through
 * GameSession and EngineHost, and checks the stub server's HTTP requests and received commands.
 * Replies, LoggedIn, Choose, Bold and On are the shared helpers the tests call.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Core;
using GameServer;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>Issue 8: leaderboard, diary, bug report, tutorials, settings, full screen, console, rewards, analytics.</summary>
    public class PanelsAndSettingsTests
    {
        /// <summary>A copy of the sample reply folder with some texts replaced (file, old, new).</summary>
        static string Replies(params (string file, string from, string to)[] edits)
        {
            // Each call gets a fresh temporary directory, so a test that edits replies changes
            // neither the sample folder nor another test's copy.
            string src = GameServerHost.DefaultRepliesDir(), dir = Directory.CreateTempSubdirectory("replies").FullName;
            // All files below the sample folder are copied with their paths relative to it, so the
            // copy has the same layout as the source.
            foreach (string f in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(dir, Path.GetRelativePath(src, f));
                // A subfolder must exist before File.Copy can write into it; CreateDirectory does
                // nothing when the folder is already there.
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            // Edits run in the order given, and each one replaces every occurrence of its old text
            // in one file. An old text that is not found leaves the file as it was, while a file
            // name that does not exist makes ReadAllText throw.
            foreach (var e in edits)
            {
                string p = Path.Combine(dir, e.file);
                File.WriteAllText(p, File.ReadAllText(p).Replace(e.from, e.to));
            }
            return dir;
        }

        /// <summary>
        /// Passing a folder made by Replies makes the session use the edited replies; with null it
        /// is built the same way as a plain new GameSession(null).
        /// </summary>
        static GameSession LoggedIn(string replies = null)
        {
            var game = new GameSession(replies);
            game.LogIn();
            return game;
        }

        /// <summary>
        /// Opens the report's picture picker and answers the native file dialog with the given
        /// path. Waiting for IsOpen keeps the file command from going out before the dialog is up.
        /// </summary>
        static void Choose(GameSession game, string path)
        {
            game.Do("click ui/REPORT/openExplorerButton");
            Assert.True(game.WaitFor(() => NativeFileDialog.IsOpen));
            game.Do("file " + path);
        }

        /// <summary>
        /// Compares the whole style with Bold, so a text that is both bold and italic or underlined
        /// counts as not bold.
        /// </summary>
        static bool Bold(string path) => EngineHost.Find(path).GetComponent<TMP_Text>().fontStyle == FontStyles.Bold;

        /// <summary>The names of the toggles that are on in a row of tabs.</summary>
        static string[] On(string row)
        {
            // Walks only the direct children of the row, in sibling order. A child with no Toggle
            // gives null, which is not true, so it is skipped rather than failing.
            Transform t = EngineHost.Find(row).transform;
            return Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.GetComponent<Toggle>()?.isOn == true).Select(c => c.name).ToArray();
        }

        [Fact]
        public void LeaderboardTabsFetchTheirViewAndRefreshOnEveryServerMessageWhileOpen()
        {
            using var game = LoggedIn();

            // The rows fill only after the view has been fetched, so the test first waits for the
            // player's name to reach row 14 and then checks the request log, the bold rows and
            // that _toggles0 is the tab that is on.
            game.Do("click ui/LEADERBOARD");
            Assert.True(game.WaitFor(() => GameSession.Text("ui/LEADERBOARD/TextStatsViews14/nicknamesTexts") == "Black Pearl"));
            Assert.Contains("GET /stat/?view=deaths&id=42", game.Server.HttpRequests);
            Assert.True(Bold("ui/LEADERBOARD/TextStatsViews14/nicknamesTexts") && Bold("ui/LEADERBOARD/TextStatsViews1/pointsTexts"));
            Assert.False(Bold("ui/LEADERBOARD/TextStatsViews0/nicknamesTexts"));
            Assert.Equal(new[] { "_toggles0" }, On("ui/LEADERBOARD/buttonsPageViews"));

            // pvp_wins: the player is first, with only two rows: "...", the player, next, "..." after the top rows.
            game.Do("click ui/LEADERBOARD/buttonsPageViews/_toggles3");
            // Switching to _toggles3 asks for the pvp_wins view. There the player's row is 12,
            // between the separator rows 11 and 14 and followed by the next name at 13, and it is
            // the only row in bold.
            Assert.True(game.WaitFor(() => GameSession.Text("ui/LEADERBOARD/TextStatsViews12/nicknamesTexts") == "Black Pearl"));
            Assert.Equal(new[] { "...", "Black Pearl", "Sea Witch", "..." },
                Enumerable.Range(11, 4).Select(i => GameSession.Text($"ui/LEADERBOARD/TextStatsViews{i}/nicknamesTexts")));
            Assert.True(Bold("ui/LEADERBOARD/TextStatsViews12/nicknamesTexts") && !Bold("ui/LEADERBOARD/TextStatsViews13/nicknamesTexts"));
            Assert.Equal(new[] { "_toggles3" }, On("ui/LEADERBOARD/buttonsPageViews"));
            // Clicking the tab that is on keeps it on, and the refresh below still fetches its view.
            game.Do("click ui/LEADERBOARD/buttonsPageViews/_toggles3");
            Assert.Equal(new[] { "_toggles3" }, On("ui/LEADERBOARD/buttonsPageViews"));

            // A server message that arrives while the panel is open refetches the active tab. The
            // pvp_wins count goes from one (the tab click) to two, which also shows that the
            // repeated click on the tab that was already on sent no request of its own.
            game.Server.Send("{\"responses\":[{\"type\":\"INFO\",\"msg\":\"Ahoy\"}]}");
            Assert.True(game.WaitFor(() => game.Server.HttpRequests.Count(r => r.Contains("view=pvp_wins")) == 2));

            // A second click on LEADERBOARD closes the panel. The request count is taken after
            // half a second, so a fetch still under way is counted before the message is sent; the
            // message and a one-second wait must then add no request.
            game.Do("click ui/LEADERBOARD");
            game.Do("wait 0.5");
            int fetched = game.Server.HttpRequests.Count;
            game.Server.Send("{\"responses\":[{\"type\":\"INFO\",\"msg\":\"Ahoy\"}]}");
            game.Do("wait 1");
            Assert.Equal(fetched, game.Server.HttpRequests.Count);
        }

        [Fact]
        public void DiaryListsTheLogByDayOldestFirstAndTheTogglesFilterIt()
        {
            using var game = LoggedIn();
            // The INFO log holds one pvp entry and one death entry, keyed by timestamp under their
            // category. Together with an entry dated 30 April that the session already holds, they
            // fill three days.
            game.Server.Send("{\"responses\":[{\"type\":\"INFO\",\"log\":{\"pvp\":{\"2024-05-01T10:00:00\":\"Repelled a raid\"}," +
                "\"dead\":{\"2024-04-29T08:00:00\":\"Sunk by Basilisk\"}}}]}");
            game.Do("wait 1");
            game.Do("click ui/DIARY");

            // Returns the visible lines of one day slot, or none when the slot itself is hidden,
            // so a day that is filtered out and a day that is empty read the same.
            string[] Lines(int slot) => GameSession.Active($"ui/DIARY/logsPanel/logSlotViews{slot}")
                ? EngineHost.Find($"ui/DIARY/logsPanel/logSlotViews{slot}").GetComponent<LogSlotView>().SlotTexts
                    .Where(t => t.gameObject.activeSelf).Select(t => t.text).ToArray() : new string[0];

            // The expected dates are 29 and 30 April and 1 May 2024, formatted with
            // ToShortDateString so the check holds in any culture. The death entry lands in slot 0
            // even though the pvp entry came first in the message, which shows the days run oldest
            // first.
            Assert.Equal(new[] { 29, 30, 1 }.Zip(new[] { 4, 4, 5 }, (d, m) => new DateTime(2024, m, d).ToShortDateString()),
                Enumerable.Range(0, 3).Select(i => GameSession.Text($"ui/DIARY/logsPanel/logSlotViews{i}/dateText")));
            Assert.EndsWith("(<color=#6B697B>Death</color>) Sunk by Basilisk", Lines(0).Single());
            Assert.EndsWith("Sank a basilisk near Tortuga.", Lines(1).Single());

            // The PVP filter empties the death day and the 30 April day but keeps every day in its
            // own slot, so the pvp line stays in slot 2.
            game.Do("click ui/DIARY/logsPanel/toggles/PVP");
            Assert.Empty(Lines(0));
            Assert.Empty(Lines(1));
            Assert.EndsWith("(<color=#FB3625>PVP</color>) Repelled a raid", Lines(2).Single());
            // Clicking the tab that is on keeps it on, with its list.
            game.Do("click ui/DIARY/logsPanel/toggles/PVP");
            Assert.Equal(new[] { "PVP" }, On("ui/DIARY/logsPanel/toggles"));
            Assert.EndsWith("(<color=#FB3625>PVP</color>) Repelled a raid", Lines(2).Single());

            // MASTER shows every category again and becomes the only toggle on, so turning one
            // filter on turns the other off.
            game.Do("click ui/DIARY/logsPanel/toggles/MASTER");
            Assert.Equal(new[] { "MASTER" }, On("ui/DIARY/logsPanel/toggles"));
            Assert.Single(Lines(0));
            Assert.Single(Lines(2));
        }

        [Fact]
        public void ReportSendsTheFormShowsTheChosenPictureAndClosingClearsIt()
        {
            using var game = LoggedIn();
            game.Do("click ui/REPORT");

            // Sending with an empty body shows the mandatory-fields message and sends no POST at
            // all.
            game.Do("click ui/REPORT/sendMailButton");
            Assert.Equal("<color=#BF656A>Please, fill the mandatory fields</color>", GameSession.Text("ui/REPORT/exeptionText"));
            Assert.DoesNotContain(game.Server.HttpRequests, r => r.StartsWith("POST"));

            game.Do("type ui/REPORT/bodyInputField The sails are grey");
            game.Do("click ui/REPORT/sendMailButton");
            Assert.True(game.WaitFor(() => GameSession.Text("ui/REPORT/exeptionText") == "<color=#9EFF9A>Success</color>"));
            // The form goes to report.php with the player's id, tick, name and version, subject
            // Regular, and the body form-encoded, so spaces become plus signs.
            Assert.Contains("POST /report.php id=42&tick=1&name=Black+Pearl&version=1.0P&subject=Regular&body=The+sails+are+grey",
                game.Server.HttpRequests);

            // A real 4 by 3 PNG in a temporary file; the preview texture's width of 4 is how the
            // test tells that the preview holds this picture.
            string png = Path.GetTempFileName();
            File.WriteAllBytes(png, BlankPng.Make(4, 3));
            Choose(game, png);
            Assert.True(game.WaitFor(() => GameSession.Active("ui/REPORT/showImage")));
            Assert.Equal(4, EngineHost.Find("ui/REPORT/showImage").GetComponent<RawImage>().texture.width);

            // Closing and reopening the panel resets it: the send button is back, the preview and
            // the message are hidden and the body is empty.
            game.Do("click ui/REPORT");
            game.Do("click ui/REPORT");
            Assert.True(GameSession.Active("ui/REPORT/sendMailButton"));
            Assert.False(GameSession.Active("ui/REPORT/showImage") || GameSession.Active("ui/REPORT/exeptionText"));
            Assert.Equal("", EngineHost.Find("ui/REPORT/bodyInputField").GetComponent<TMP_InputField>().text);
        }

        [Fact]
        public void ReportShowsErrorOrFailedFromTheReplyAndAPictureThatCannotBeLoaded()
        {
            // The sample report reply is edited from OK to an error text, which the panel shows
            // only as Error.
            using (var game = LoggedIn(Replies(("report.txt", "OK", "ERROR: no mail"))))
            {
                game.Do("click ui/REPORT");
                game.Do("type ui/REPORT/bodyInputField Leak");
                game.Do("click ui/REPORT/sendMailButton");
                Assert.True(game.WaitFor(() => GameSession.Text("ui/REPORT/exeptionText") == "<color=#BF656A>Error</color>"));

                string text = Path.GetTempFileName();
                File.WriteAllText(text, "not a picture");
                // Both bad picks show their own prefix followed by the full path, and neither
                // shows a preview. One is a plain text file; the other is the same path with .gone
                // added, which does not exist.
                foreach (var (path, error) in new[] { (text, "Not an image: "), (text + ".gone", "File not found: ") })
                {
                    Choose(game, path);
                    Assert.True(game.WaitFor(() => GameSession.Text("ui/REPORT/exeptionText") == error + path));
                    Assert.False(GameSession.Active("ui/REPORT/showImage"));
                }
            }
            // A second session points the base URL at a local address where the test expects the
            // request to fail, so the send ends in Failed rather than with a server reply.
            using (var game = LoggedIn(Replies(("STATE.json", "{{BASE_URL}}", "http://127.0.0.1:9/"))))
            {
                game.Do("click ui/REPORT");
                game.Do("type ui/REPORT/bodyInputField Leak");
                game.Do("click ui/REPORT/sendMailButton");
                Assert.True(game.WaitFor(() => GameSession.Text("ui/REPORT/exeptionText") == "<color=#BF656A>Failed</color>"));
            }
        }

        [Fact]
        public void TutorialsShowOnceByTheirTriggersSendTheFlagsAndTheListReplaysThem()
        {
            // All eight tutor flags start at 0, so every tutorial is unseen and each trigger below
            // shows its own tutorial.
            using var game = LoggedIn(Replies(("STATE.json", "\"tutors\":\"11111111\"", "\"tutors\":\"00000000\"")));

            Assert.True(GameSession.Active("ui/TUTORIAL/FIRST_VISIT"));
            // Showing a tutorial sends the flags at once. Each later TUTORS string is expected to
            // hold one more 1 than the one before, up to all eight in 11111111.
            Assert.True(game.Received("TUTORS 1"));
            game.Do("click ui/TUTORIAL/FIRST_VISIT/closeButton");
            Assert.False(GameSession.Active("ui/TUTORIAL/closeButton"));

            // The shop tutorial opens on top of the shop itself; once it is closed, a second shop
            // visit shows no tutorial.
            game.Do("click dockButtons/SHOP");
            Assert.True(GameSession.Active("ui/TUTORIAL/SHOP_VISIT") && GameSession.Active("ui/SHOP/panelCloseButton"));
            Assert.True(game.Received("TUTORS 1001"));
            game.Do("click ui/TUTORIAL/closeButton");
            game.Do("click dockButtons/SHOP");
            Assert.False(GameSession.Active("ui/TUTORIAL/closeButton"));

            // An ARRIVE reply for a port triggers PORT_VISIT with no click involved.
            game.Server.Send("{\"data\":{\"tick\":40,\"hop\":0,\"interval\":10},\"responses\":[{\"type\":\"ARRIVE\",\"zone\":\"dock\"," +
                "\"name\":\"portTortuga\",\"title\":\"Tortuga\",\"ray\":{\"title\":\"Tortuga\",\"prev\":0,\"next\":2000,\"dir\":1}}]}");
            Assert.True(game.Received("TUTORS 1001001"));
            Assert.True(GameSession.Active("ui/TUTORIAL/PORT_VISIT"));

            // Each of these presses triggers one more tutorial. The button path is passed as the
            // assertion message, so a failure names the press.
            foreach (var (button, flags) in new[] { ("dockButtons/STASH", "1011001"), ("dockButtons/HIRE", "10110011"),
                ("ui/STATS", "11110011"), ("Bootstrap/playerButtonsRoot/buttonsView/DEPART", "11111011") })
            {
                game.Do("click " + button);
                Assert.True(game.Received("TUTORS " + flags), button);
            }

            // The list offers only the tutorials already seen; nothing has triggered
            // ARTIFACT_VISIT yet.
            game.Do("click ui/TUTORIAL");
            Assert.True(GameSession.Active("ui/TUTORIALS/SHOP_VISIT") && GameSession.Active("ui/TUTORIALS/PORT_VISIT"));
            Assert.False(GameSession.Active("ui/TUTORIALS/ARTIFACT_VISIT"));

            // Artifacts found at sea (not those of a STATE batch) show the artifact tutorial. The first
            // Depart press only showed its tutorial; the second sails.
            game.Do("click Bootstrap/playerButtonsRoot/buttonsView/DEPART");
            Assert.True(game.WaitFor(() => GameSession.Active("Bootstrap/playerButtonsRoot/buttonsView/NAVIGATE_BACK")));
            game.Server.Send("{\"responses\":[{\"type\":\"AF_UPDATE\",\"af\":{\"af_slots\":5,\"artifacts\":{\"free\":[],\"block\":[]}}}]}");
            Assert.True(game.Received("TUTORS 11111111"));
            Assert.True(GameSession.Active("ui/TUTORIAL/ARTIFACT_VISIT"));
            // Replaying from the list shows the tutorial again, but the count is unchanged after
            // half a second, so the replay sends no flags.
            int sent = game.Server.Received.Count;
            game.Do("click ui/TUTORIALS/FIRST_VISIT");
            game.Do("wait 0.5");
            Assert.True(GameSession.Active("ui/TUTORIAL/FIRST_VISIT"));
            Assert.Equal(sent, game.Server.Received.Count);
        }

        [Fact]
        public void SlidersSetTheMixerAndTheyAndTheSoundToggleAreKeptForTheNextStart()
        {
            // Player preferences go to a fresh temporary file, so the values the first session
            // writes are read back by the second; the finally block deletes the file and clears
            // the setting.
            EngineHost.PlayerPrefsFile = Path.GetTempFileName();
            float Mixer(string name)
            {
                // Reads a named parameter from the mixer behind the gameplay music source. The
                // bool that GetFloat returns is ignored, so a missing name reads as 0.
                SoundProvider.SoundPlayer.SoundSource(SoundEnums.GAMEPLAY_MUSIC).outputAudioMixerGroup.audioMixer.GetFloat(name, out float v);
                return v;
            }
            try
            {
                using (var game = LoggedIn())
                {
                    // EFFECTS is checked before any slider moves, as the level a fresh preferences
                    // file starts with.
                    Assert.Equal(-7.5f, Mixer("EFFECTS"));
                    game.Do("click ui/SETTINGS");
                    // A slider value of 0.4 is expected to put MASTER at -18, and 0 to put UI at
                    // -80.
                    game.Do("type ui/SETTINGS/masterVolume 0.4");
                    game.Do("type ui/SETTINGS/uiVolume 0");
                    // The sound toggle mutes every source and a second click unmutes them all. The
                    // third click leaves the game muted for the restart.
                    game.Do("click ui/SETTINGS/soundToggle");
                    Assert.Equal((-18f, -80f), (Mixer("MASTER"), Mixer("UI")));
                    Assert.True(SoundProvider.SoundPlayer.sounds.All(s => s.AudioSource.mute));
                    game.Do("click ui/SETTINGS/soundToggle");
                    Assert.False(SoundProvider.SoundPlayer.sounds.Any(s => s.AudioSource.mute));
                    game.Do("click ui/SETTINGS/soundToggle");
                }
                // The second session does not log in, so the slider, the mixer levels, the toggle
                // and the mutes it shows all come from the preferences file at start.
                using (var game = new GameSession())
                {
                    Assert.Equal(0.4f, EngineHost.Find("ui/SETTINGS/masterVolume").GetComponent<Slider>().value);
                    Assert.Equal((-18f, -80f), (Mixer("MASTER"), Mixer("UI")));
                    Assert.False(EngineHost.Find("ui/SETTINGS/soundToggle").GetComponent<Toggle>().isOn);
                    Assert.True(SoundProvider.SoundPlayer.sounds.All(s => s.AudioSource.mute));
                }
            }
            finally
            {
                File.Delete(EngineHost.PlayerPrefsFile);
                EngineHost.PlayerPrefsFile = null;
            }
        }

        [Fact]
        public void FullScreenButtonSwitchesTheScreenBackAndForth()
        {
            using var game = LoggedIn();
            // Shown only in the web build; the desktop player hides it after connecting.
            Assert.False(GameSession.Active("ui/FULL_SCREEN"));
            // The test forces the hidden button on so it can be clicked; two clicks then switch
            // Screen.fullScreen on and off.
            EngineHost.Find("ui/FULL_SCREEN").SetActive(true);

            game.Do("click ui/FULL_SCREEN");
            Assert.True(Screen.fullScreen);
            game.Do("click ui/FULL_SCREEN");
            Assert.False(Screen.fullScreen);
        }

        [Fact]
        public void ConsoleShowsNewestFirstWithTheTimeSwitchesSizeAndTakesTheFontSize()
        {
            using var game = LoggedIn();
            // Lines are read by child index, with 0 as the newest; a child without a TMP_Text
            // gives null.
            Transform console = EngineHost.Find("ui/CONSOLE_LOG").transform;
            string Line(int i) => console.GetChild(i).GetComponent<TMP_Text>()?.text;
            string First() => Line(0);

            // Each line starts with the time in brackets, one or two hour digits and then minutes.
            // The welcome line is the newest one right after login.
            Assert.Matches(@"^\[\d?\d:\d\d.*\] Welcome aboard, captain!$", First());
            game.Do("click Bootstrap/playerButtonsRoot/buttonsView/EXPLORE_COMMAND");
            // The sample server answers the order at once, so its reply comes above the order's text.
            Assert.True(game.WaitFor(() => First().EndsWith("] Mode changed to agro.")));
            Assert.EndsWith("] Getting ready to switch to aggressive mode", Line(1));
            game.Server.Send("{\"responses\":[{\"type\":\"INFO\",\"msg\":\"Ahoy\"}]}");
            Assert.True(game.WaitFor(() => First().EndsWith("] Ahoy")));

            // The open button switches the console height from 160 to 480 and back again.
            var size = EngineHost.Find("ui/CONSOLE_LOG/consoleTransform").GetComponent<RectTransform>();
            Assert.Equal(160f, size.sizeDelta.y);
            game.Do("click ui/CONSOLE_LOG/consoleOpenButton");
            Assert.Equal(480f, size.sizeDelta.y);
            game.Do("click ui/CONSOLE_LOG/consoleOpenButton");
            Assert.Equal(160f, size.sizeDelta.y);

            // Changing the game font size through Bootstrap reaches every text in the console's
            // resource list.
            EngineHost.Find("Bootstrap").GetComponent<Bootstrap>().ChangeMobileGameFontSize(20);
            Assert.All(console.GetComponent<ConsoleLogViewResources>().GetTexts, t => Assert.Equal(20f, t.fontSize));
        }

        [Fact]
        public void RewardCountdownIsWrittenEverySecond()
        {
            // No login is needed, because the countdown is expected to run from the start.
            using var game = new GameSession();
            string text = null;
            // The wait keeps the text it last read, so the format check and the change check both
            // use the first text that starts with the bold label.
            Assert.True(game.WaitFor(() => (text = GameSession.Text("ui/REWARD/nextRewardTimeText"))?.StartsWith("<b>") == true));
            Assert.Matches(new Regex(@"^<b>Next reward:</b> \d\d   :   \d\d   :   \d\d$"), text);
            // A different text within the longer wait shows that the countdown is rewritten while
            // it runs.
            Assert.True(game.WaitFor(() => GameSession.Text("ui/REWARD/nextRewardTimeText") != text, 3));
        }

        [Fact]
        public void AnalyticsIsInitialisedAndGetsTheButtonsDesignEvents()
        {
            // Analytics events are read from standard output, so Console.Out is swapped for a
            // StringWriter and put back in finally, even when the session throws.
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                // The session is disposed inside the try, so anything written while it shuts down
                // is captured as well.
                using var game = LoggedIn();
                game.Do("click Bootstrap/playerButtonsRoot/buttonsView/DEPART");
                Assert.True(game.WaitFor(() => GameSession.Active("Bootstrap/playerButtonsRoot/buttonsView/NAVIGATE_BACK")));
                game.Do("click Bootstrap/playerButtonsRoot/buttonsView/EXPLORE_COMMAND");
                game.Do("click Bootstrap/playerButtonsRoot/buttonsView/NAVIGATE_BACK");
            }
            finally
            {
                Console.SetOut(console);
            }
            // Only lines with the GameAnalytics prefix count, and Trim drops a carriage return
            // left by the split on newlines. The three clicks add only two events after
            // Initialize, in this order.
            string[] events = output.ToString().Split('\n').Where(l => l.StartsWith("GameAnalytics: ")).Select(l => l.Trim()).ToArray();
            Assert.Equal(new[] { "GameAnalytics: Initialize", "GameAnalytics: ChangeModeExplorer", "GameAnalytics: changeToLeftForPlayer" }, events);
        }
    }
}
