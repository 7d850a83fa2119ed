/*
 * Runs a full game session to check the start-up catalogue fetch, the login flow and failed
 * logins. Each test creates a disposable GameSession. It then calls LogIn or scripts UI input
 * through Do commands. It asserts on the requests and messages recorded by game.Server and on the
 * text and active state of scene objects found by path. WaitFor is used wherever the outcome only
 * appears after a server reply.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartAndLoginTests
    {
        [Fact]
        public void StartUpLoadsTheCatalogueAndShowsTheLoginPanel()
        {
            using var game = new GameSession();

            Assert.Contains("GET /stat/?view=artifacts", game.Server.HttpRequests);
            // The count of image fetches under /img/artifacts/ is checked exactly, so any change
            // in how many start-up image requests are made breaks this test.
            Assert.Equal(4, game.Server.HttpRequests.Count(r => r.StartsWith("GET /img/artifacts/")));
            Assert.Equal("1.0P", GameSession.Text("Bootstrap/versionText"));
            // Before login the HUD must still be inactive; only the login panel is expected on
            // screen.
            Assert.False(GameSession.Active("ui/HUD"));
        }

        [Fact]
        public void LogInSendsTheTypedPairAsksForTheStateAndShowsTheDock()
        {
            using var game = new GameSession();

            game.LogIn("captain", "secret");

            // Take(2) checks only the first two messages, in order: the login line carrying the
            // typed pair, then the STATE request; later messages are ignored.
            Assert.Equal(new[] { "YARR captain secret", "STATE" }, game.Server.Received.Take(2));
            // The HUD is filled only after the state reply arrives, so this waits for the name;
            // the assertions below rely on that wait.
            Assert.True(game.WaitFor(() => GameSession.Text("ui/HUD/playerNameText") == "Black Pearl"));
            Assert.Equal("Tortuga", GameSession.Text("ui/HUD/locationText"));
            Assert.Equal("tick : 1", GameSession.Text("ui/HUD/tickText"));
            Assert.True(GameSession.Active("gameOjects/DOCK"));
            Assert.True(GameSession.Active("ui/CONSOLE_LOG"));
            Assert.False(GameSession.Active("ui/LOGIN"));
        }

        [Fact]
        public void AFirstStateReplyWithoutDataIsHandledInFull()
        {
            // The reply text is rebuilt by cutting everything before the "responses" key and
            // reopening the object with "{", so every property that preceded that key in the
            // default STATE.json is dropped.
            string state = File.ReadAllText(Path.Combine(GameServer.GameServerHost.DefaultRepliesDir(), "STATE.json"));
            using var game = new GameSession(GameSession.QuietReplies("{" + state.Substring(state.IndexOf("\"responses\""))));

            game.LogIn();

            Transform console = EngineHost.Find("ui/CONSOLE_LOG").transform;
            // Only the first console child is checked; the null-conditional steps tolerate a child
            // without TMP_Text or with no text yet while waiting.
            Assert.True(game.WaitFor(() => console.GetChild(0).GetComponent<TMPro.TMP_Text>()?.text?.EndsWith("] Welcome aboard, captain!") == true));
            // With no data in the first state reply, the tick shown stays at 0.
            Assert.Equal("tick : 0", GameSession.Text("ui/HUD/tickText"));
        }

        [Fact]
        public void UnderLoadAQuickCatalogueReplyStillLetsTheLoginThrough()
        {
            SoundProvider.LoadSound(null); // as in a fresh Player: no SoundPlayer has run Start yet
            // The catalogue (none in this empty folder) is answered before the late first frame.
            using var game = new GameSession(Directory.CreateTempSubdirectory("replies").FullName, firstFrameDelay: 1);

            game.Do("type ui/LOGIN/loginInputField captain");
            game.Do("type ui/LOGIN/passwordInputField secret");
            game.Do("click ui/LOGIN/loginButton");

            // Reaching STATE proves the login got past the early catalogue reply.
            Assert.True(game.Received("STATE"));
        }

        [Fact]
        public void LoginWithAnEmptyFieldFadesInTheAlertAndConnectsNothing()
        {
            using var game = new GameSession();

            game.Do("type ui/LOGIN/loginInputField captain");
            game.Do("click ui/LOGIN/loginButton");
            // The wait gives the alert's fade time to raise its alpha above zero.
            game.Do("wait 1");

            Assert.True(EngineHost.Find("ui/LOGIN/alertCanvasGroup").GetComponent<CanvasGroup>().alpha > 0);
            // An empty password field must stop the login before any message reaches the server.
            Assert.Empty(game.Server.Received);
            Assert.True(GameSession.Active("ui/LOGIN"));
        }

        [Fact]
        public void RefusedLoginBringsBackTheLoginPanelWithTheReason()
        {
            using var game = new GameSession();

            game.Do("type ui/LOGIN/loginInputField captain");
            game.Do("type ui/LOGIN/passwordInputField wrong");
            game.Do("click ui/LOGIN/loginButton");

            // Both the visibility and the text of the error object are awaited together, because
            // the refusal arrives asynchronously.
            Assert.True(game.WaitFor(() => GameSession.Active("ui/LOGIN/loginErrorTextObject")
                && GameSession.Text("ui/LOGIN/loginErrorTextObject") == "Wrong login or password"));
            Assert.True(GameSession.Active("ui/LOGIN"));
            // After a refusal only the login line was sent; no STATE request follows.
            Assert.Equal(new[] { "YARR captain wrong" }, game.Server.Received);
        }
    }
}
