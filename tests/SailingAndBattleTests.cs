/*
 * Plays a session through life at sea: zones from the dock to sea, battle and death, the HUD,
 * orders and their next-turn icon, repairs, the enemy, volleys, fleeing, the turn timer,
 * damage-over-time icons, coins, ship selection, animations and sounds, and the ways a connection
 * ends. Tests build server messages from the Data, Depart and Encounter constants and the Batch
 * and Stats builders. They push each message with Send, which fails with the message text if the
 * expected scene change never comes, and read results through the short Active, Text, Get and
 * NextTurn wrappers. Sessions built with QuietReplies are used where the test checks the commands
 * the clicks send.
 */
using System;
using System.IO;
using System.Linq;
using GameServer;
using Unity.VectorGraphics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class SailingAndBattleTests
    {
        /// <summary>
        /// Each path prefix ends in a slash, so a button name can be appended directly.
        /// </summary>
        const string Buttons = "Bootstrap/playerButtonsRoot/buttonsView/";
        const string SortButtons = "Bootstrap/playerButtonsRoot/sortButtonsView/";
        const string EnemyButtons = "Bootstrap/enemyButtonsRoot/sortButtonsView/";
        /// <summary>
        /// The shared data block is tick 12 with both cooldowns at zero. Depart and Encounter
        /// include it, and Batch writes the same block with tick 13.
        /// </summary>
        const string Data = "\"data\":{\"tick\":12,\"hop\":11,\"interval\":10,\"cd\":{\"repair\":0,\"VOLLEY_SHOT\":0}}";
        /// <summary>
        /// internal so that other test classes, such as the NFT card test, can put the ship at sea
        /// with the same message.
        /// </summary>
        internal const string Depart = "{" + Data + ",\"responses\":[{\"type\":\"DEPART\",\"zone\":\"expl\",\"ray\":{\"title\":\"Aqua Ray\",\"prev\":0,\"next\":2000,\"dir\":1}}]}";
        /// <summary>
        /// A pve battle against an enemy at full health, 120 of 120, with a flee chance of 45 that
        /// the flee test reads back.
        /// </summary>
        const string Encounter = "{" + Data + ",\"responses\":[{\"type\":\"ENCOUNTER\",\"zone\":\"batl\",\"b_type\":\"pve\",\"side\":0,\"flee_chance\":45,"
            + "\"enemy\":{\"name\":\"basilisk00\",\"title\":\"Basilisk\",\"hp\":\"120\",\"max_hp\":\"120\",\"def\":\"30\",\"max_def\":\"30\",\"atk\":12,\"acc\":10,\"man\":8,\"spd\":9}}]}";

        /// <summary>
        /// Wraps reply objects in a tick-13 batch; volleyCd sets the VOLLEY_SHOT cooldown the batch
        /// reports, and 0 leaves the shot ready.
        /// </summary>
        static string Batch(string responses, int volleyCd = 0) =>
            "{\"data\":{\"tick\":13,\"hop\":11,\"interval\":10,\"cd\":{\"repair\":0,\"VOLLEY_SHOT\":" + volleyCd + "}},\"responses\":[" + responses + "]}";

        /// <summary>
        /// A STATS_UPDATE reply that carries only the given player fields.
        /// </summary>
        static string Stats(string player) => "{\"type\":\"STATS_UPDATE\",\"player\":{" + player + "}}";

        static bool Active(string path) => GameSession.Active(path);
        static string Text(string path) => GameSession.Text(path);
        static T Get<T>(string path) where T : Component => EngineHost.Find(path).GetComponent<T>();
        /// <summary>
        /// The next-turn icon is compared by its sprite name, such as command_none or
        /// command_navigateFront.
        /// </summary>
        static string NextTurn() => Get<SVGImage>("ui/NEXT_TURN/nextTurnImage").sprite.name;

        /// <summary>Logs in and lets the first heavy frames pass: replies are animated only while frames come faster than 1 s.</summary>
        static void LogIn(GameSession game)
        {
            game.LogIn();
            game.Do("wait 0.5");
        }

        /// <summary>
        /// Pushes one message, then fails with the message text if the condition does not hold
        /// within the default wait.
        /// </summary>
        static void Send(GameSession game, string message, Func<bool> until)
        {
            game.Server.Send(message);
            Assert.True(game.WaitFor(until), "not seen after " + message);
        }

        [Fact]
        public void TheScreenFollowsTheZoneFromDockToSeaBattleAndDeath()
        {
            using var game = new GameSession();
            // In the dock, DEPART is the only navigation button shown, along with the shop and the
            // dock scenery.
            LogIn(game);
            Assert.True(Active(Buttons + "DEPART") && Active("dockButtons/SHOP") && Active("gameOjects/DOCK"));
            Assert.False(Active(Buttons + "NAVIGATE_FRONT") || Active(Buttons + "NAVIGATE_BACK"));

            // A DEPART to zone expl with dir 1 turns the navigation button into NAVIGATE_BACK,
            // hides the dock buttons and shows REPAIR and the right arrow.
            Send(game, Depart, () => Active(Buttons + "NAVIGATE_BACK"));
            Assert.False(Active(Buttons + "NAVIGATE_FRONT") || Active(Buttons + "DEPART") || Active("dockButtons/SHOP"));
            Assert.True(Active(SortButtons + "REPAIR") && Active("ui/DIRECTTION/rightDirection"));

            // A NAV reply with dir 0 swaps in NAVIGATE_FRONT and the left arrow, so dir picks
            // which way the button points.
            Send(game, Batch("{\"type\":\"NAV\",\"ray\":{\"title\":\"Aqua Ray\",\"prev\":0,\"next\":2000,\"dir\":0}}"), () => Active(Buttons + "NAVIGATE_FRONT"));
            Assert.False(Active(Buttons + "NAVIGATE_BACK"));
            Assert.True(Active("ui/DIRECTTION/leftDirection"));

            // The encounter swaps the exploring controls for battle ones: the enemy HUD and ship,
            // volley, flee and the battle mode button appear, while the explore mode and
            // navigation buttons hide.
            Send(game, Encounter, () => Active("ui/Enemy_HUD"));
            Assert.True(Active(EnemyButtons + "VOLLEY_SHOT") && Active(SortButtons + "FLEE") && Active(Buttons + "BATTLE_COMMAND") && Active("gameOjects/ENEMY"));
            Assert.False(Active(Buttons + "EXPLORE_COMMAND") || Active(Buttons + "NAVIGATE_FRONT"));

            // A LOSE into zone dead closes the battle view; of the sort buttons checked, only
            // INVENTORY stays.
            Send(game, Batch("{\"type\":\"LOSE\",\"side\":1,\"enemy\":{\"hp\":\"35\",\"def\":\"0\"},\"zone\":\"dead\"}," + Stats("\"hp\":0,\"def\":0")),
                () => !Active("ui/Enemy_HUD"));
            Assert.True(Active(SortButtons + "INVENTORY"));
            Assert.False(Active(SortButtons + "FLEE") || Active(SortButtons + "REPAIR") || Active(EnemyButtons + "VOLLEY_SHOT") || Active(Buttons + "BATTLE_COMMAND"));
        }

        [Fact]
        public void TheHudAndTheBackgroundFollowTheTickBatch()
        {
            using var game = new GameSession();
            LogIn(game);

            // hop 5000 and the stats come in one batch. The wait on the tick text makes sure the
            // whole batch has been applied before the other HUD texts are read.
            Send(game, "{\"data\":{\"tick\":7,\"hop\":5000,\"interval\":10},\"responses\":[" + Stats("\"hp\":60,\"def\":25,\"gold\":1200,\"res\":15") + "]}",
                () => Text("ui/HUD/tickText") == "tick : 7");

            Assert.Equal("HP:  60 (60 %)", Text("ui/HUD/hpText"));
            Assert.Equal("Def:  25 (50 %)", Text("ui/HUD/defText"));
            Assert.Equal("1200", Text("ui/HUD/goldText"));
            Assert.Equal("15/20", Text("ui/HUD/resourcesText"));
            Assert.Contains("5000", Text("ui/HUD/playerHopText"));
            // The background is picked by the UTC hour: MIST_ORANGE before noon and MIST_GREEN
            // from noon on.
            Assert.True(Active("background/" + (DateTime.UtcNow.Hour < 12 ? "MIST_ORANGE" : "MIST_GREEN")));

            // Power counts the stats this update leaves out with their last sent values.
            Send(game, Batch(Stats("\"max_hp\":120")), () => Text("ui/HUD/tickText") == "tick : 13");
            Assert.Equal("PWR: 99", Text("ui/HUD/powerText"));
        }

        [Fact]
        public void DepartAndNavigateSendTheOrderShowItAsNextTurnAndCancelWithNop()
        {
            using var game = new GameSession(GameSession.QuietReplies());
            LogIn(game);

            // The first press sends NAV F and shows it as the next turn with a cancel button.
            // Pressing DEPART again while that order is pending sends NOP and clears the icon.
            game.Do("click " + Buttons + "DEPART");
            Assert.True(game.Received("NAV F"));
            Assert.Equal("command_navigateFront", NextTurn());
            Assert.True(Active("ui/NEXT_TURN/cancelButton"));
            game.Do("click " + Buttons + "DEPART");
            Assert.True(game.Received("NOP"));
            Assert.Equal("command_none", NextTurn());

            // A third press sends NAV F again, and the DEPART reply that follows resets the next
            // turn to command_none.
            game.Do("click " + Buttons + "DEPART");
            Send(game, Depart, () => Active(Buttons + "NAVIGATE_BACK"));
            Assert.Equal("command_none", NextTurn());

            game.Do("click " + Buttons + "NAVIGATE_BACK");
            Assert.True(game.Received("NAV B"));
            Assert.Equal("command_navigateBack", NextTurn());
            // The cancel button does the same as a second press and sends NOP.
            game.Do("click ui/NEXT_TURN/cancelButton");
            Assert.True(game.WaitFor(() => game.Server.Received.Count(c => c == "NOP") == 2));
            // Skip(2) leaves out the two commands received before the first click, leaving the
            // five orders in the order they were made.
            Assert.Equal(new[] { "NAV F", "NOP", "NAV F", "NAV B", "NOP" }, game.Server.Received.Skip(2));
        }

        [Fact]
        public void DepartWithoutTheLeaveTutorialFlagSendsNoNavOnItsFirstPress()
        {
            // One flag of the sample state is set to 0, so the first DEPART press shows its
            // tutorial and sends the completed flags instead of NAV F. Only the second press
            // sails.
            string state = File.ReadAllText(Path.Combine(GameServerHost.DefaultRepliesDir(), "STATE.json"));
            using var game = new GameSession(GameSession.QuietReplies(state.Replace("\"tutors\":\"11111111\"", "\"tutors\":\"11110111\"")));
            LogIn(game);

            game.Do("click " + Buttons + "DEPART");
            Assert.True(game.Received("TUTORS 11111111"));
            Assert.DoesNotContain("NAV F", game.Server.Received);
            game.Do("click " + Buttons + "DEPART");
            Assert.True(game.Received("NAV F"));
        }

        [Fact]
        public void TheModeButtonCyclesSendingModeOrNopAndTheModeReplySetsTheCurrentMode()
        {
            using var game = new GameSession(GameSession.QuietReplies());
            LogIn(game);
            // The mode button cycles expl, agro, hide and back again. A click that lands on the
            // mode already in force sends NOP instead of MODE, so from Balanced three clicks send
            // agro, hide and then NOP.
            const string mode = Buttons + "EXPLORE_COMMAND";
            Assert.Equal("Balanced", Text(mode + "/buttonText"));

            game.Do("click " + mode);
            Assert.True(game.Received("MODE agro"));
            Assert.Equal("Aggressive", Text(mode + "/buttonText"));
            Assert.Equal("command_agro", NextTurn());
            game.Do("click " + mode);
            game.Do("click " + mode);
            Assert.True(game.Received("NOP"));
            Assert.Equal("Balanced", Text(mode + "/buttonText"));

            // After the MODE agro reply, agro is the mode in force, so the two clicks go to hide
            // and then expl, and send MODE expl rather than NOP.
            game.Do("click " + mode);
            Send(game, "{\"data\":{\"tick\":2,\"hop\":0,\"interval\":10},\"responses\":[{\"type\":\"MODE\",\"mode\":\"agro\"}]}",
                () => NextTurn() == "command_none");
            Assert.Equal("Aggressive", Text(mode + "/buttonText"));
            game.Do("click " + mode);
            game.Do("click " + mode);
            Assert.True(game.Received("MODE expl"));

            // The battle button, last set while the mode was agro, follows the MODE reply too and cycles from it.
            Send(game, "{\"data\":{\"tick\":3,\"hop\":0,\"interval\":10},\"responses\":[{\"type\":\"MODE\",\"mode\":\"expl\"}]}",
                () => NextTurn() == "command_none");
            // After the expl reply the battle button shows Balanced, and one click sends MODE
            // agro, the next mode in the cycle.
            Send(game, Encounter, () => Active(Buttons + "BATTLE_COMMAND"));
            Assert.Equal("Balanced", Text(Buttons + "BATTLE_COMMAND/buttonText"));
            game.Do("click " + Buttons + "BATTLE_COMMAND");
            // Nine commands in all: the two from before the first click and the seven orders
            // listed below.
            Assert.True(game.WaitFor(() => game.Server.Received.Count == 9));
            Assert.Equal(new[] { "MODE agro", "MODE hide", "NOP", "MODE agro", "MODE hide", "MODE expl", "MODE agro" }, game.Server.Received.Skip(2));
        }

        [Fact]
        public void RepairSendsRepairWhenResourcesCoverTheCostElseShowsTheCostToConfirm()
        {
            using var game = new GameSession(GameSession.QuietReplies());
            LogIn(game);
            game.Server.Send(Depart);
            // At sea with def 20, the resources from the sample state cover a repair, so the
            // button is enabled and one click sends REPAIR at once.
            Send(game, Batch(Stats("\"def\":20")), () => Get<Button>(SortButtons + "REPAIR").interactable);

            game.Do("click " + SortButtons + "REPAIR");
            Assert.True(game.Received("REPAIR"));

            // With 1 resource the cost is not covered, so the click opens a confirm panel that
            // offers the repair for 10 doubloons instead.
            Send(game, Batch(Stats("\"def\":20,\"res\":1")), () => Text("ui/HUD/resourcesText") == "1/20");
            game.Do("click " + SortButtons + "REPAIR");
            Assert.True(Active(SortButtons + "REPAIR/confirmPanel"));
            Assert.Contains("10 doubloons", Text(SortButtons + "REPAIR/confirmPanel/aditionalText"));
            // Resources that now cover the cost are offered even when gold is short.
            Send(game, Batch(Stats("\"def\":20,\"res\":20,\"gold\":5")), () => Text("ui/HUD/resourcesText") == "20/20");
            Assert.Contains("2 resources", Text(SortButtons + "REPAIR/confirmPanel/aditionalText"));
            // The stats updates must not have sent a second REPAIR; only the confirm button sends
            // it.
            Assert.Single(game.Server.Received, "REPAIR");
            game.Do("click " + SortButtons + "REPAIR/confirmPanel/confirmButton");
            Assert.True(game.WaitFor(() => game.Server.Received.Count(c => c == "REPAIR") == 2));
            Assert.False(Active(SortButtons + "REPAIR/confirmPanel"));
        }

        [Fact]
        public void FullRepairInTheDockSendsRepairFull()
        {
            using var game = new GameSession(GameSession.QuietReplies());
            LogIn(game);
            // In the dock at hp 40 the full repair button becomes enabled, and one click sends
            // REPAIR FULL.
            Send(game, Batch(Stats("\"hp\":40")), () => Get<Button>(SortButtons + "FULL_REPAIR").interactable);

            game.Do("click " + SortButtons + "FULL_REPAIR");

            Assert.True(game.Received("REPAIR FULL"));
        }

        [Fact]
        public void RepairButtonsAreEnabledOnlyWhenTheShipNeedsItAndItCanBePaid()
        {
            using var game = new GameSession(GameSession.QuietReplies());
            LogIn(game);
            Button repair = Get<Button>(SortButtons + "REPAIR"), full = Get<Button>(SortButtons + "FULL_REPAIR");
            // Both buttons start grey with the sample state's values.
            Assert.False(repair.interactable || full.interactable);

            // At hp 40 and def 50, only FULL_REPAIR is enabled.
            Send(game, Batch(Stats("\"hp\":40,\"def\":50")), () => full.interactable);
            Assert.False(repair.interactable);
            // With def 10, no resources and 5 gold, neither repair can be paid and both go grey;
            // raising the gold to 500 enables both.
            Send(game, Batch(Stats("\"hp\":40,\"def\":10,\"res\":0,\"gold\":5")), () => !full.interactable);
            Assert.False(repair.interactable);
            Send(game, Batch(Stats("\"hp\":40,\"def\":10,\"res\":0,\"gold\":500")), () => repair.interactable && full.interactable);
        }

        [Fact]
        public void AnEncounterShowsTheEnemyItsHudAndItsStats()
        {
            using var game = new GameSession();
            LogIn(game);

            // The enemy sprite is picked by the enemy's name, basilisk00, while the HUD shows its
            // title; 120 of a maximum of 120 reads 100 %.
            Send(game, Encounter, () => Active("gameOjects/ENEMY"));
            Assert.Equal("basilisk00", Get<SpriteRenderer>("gameOjects/ENEMY").sprite.name);
            Assert.Equal("Basilisk", Text("ui/Enemy_HUD/nameText"));
            Assert.Equal("HP:  120 (100 %)", Text("ui/Enemy_HUD/hpText"));

            // The ENEMY_STATS button opens a panel with the raw values and a power that the test
            // expects to be 87.
            game.Do("click " + EnemyButtons + "ENEMY_STATS");
            Assert.True(Active("ui/ENEMY_STATS"));
            Assert.Equal("HP: 120", Text("ui/ENEMY_STATS/hpText"));
            Assert.Equal("ATK: 12", Text("ui/ENEMY_STATS/attackText"));
            Assert.Equal("PWR: 87", Text("ui/ENEMY_STATS/powerText"));
        }

        [Fact]
        public void VolleyShotSendsVolleyShotAndItsCooldownDisablesIt()
        {
            using var game = new GameSession(GameSession.QuietReplies());
            LogIn(game);
            Send(game, Encounter, () => Active(EnemyButtons + "VOLLEY_SHOT"));
            Button volley = Get<Button>(EnemyButtons + "VOLLEY_SHOT");

            // The click sends VOLLEY_SHOT and shows it as the next turn before any reply comes.
            game.Do("click " + EnemyButtons + "VOLLEY_SHOT");
            Assert.True(game.Received("VOLLEY_SHOT"));
            Assert.Equal("command_vollyShot", NextTurn());

            // A cooldown of 3 in the batch greys the button and prints 3. The enemy's hp of 110
            // out of 120 is 91.7 %, which the HUD shows as 92. A batch with cooldown 0 and no
            // replies enables the button again.
            Send(game, Batch("{\"type\":\"VOLLEY_SHOT\",\"side\":1,\"enemy\":{\"hp\":\"110\",\"def\":\"0\"}}", 3), () => !volley.interactable);
            Assert.Equal("3", Text(EnemyButtons + "VOLLEY_SHOT/cooldown/cooldownText"));
            Assert.Equal("HP:  110 (92 %)", Text("ui/Enemy_HUD/hpText"));
            Send(game, Batch("", 0), () => volley.interactable);
        }

        [Fact]
        public void FleeSendsFleeItsInfoShowsTheChanceAndTheFleeReplyEndsTheBattle()
        {
            using var game = new GameSession(GameSession.QuietReplies());
            LogIn(game);
            Send(game, Encounter, () => Active(SortButtons + "FLEE"));

            // FLEE is sent on the click, and the info panel shows the encounter's flee_chance of
            // 45.
            game.Do("click " + SortButtons + "FLEE");
            Assert.True(game.Received("FLEE"));
            Assert.Equal("Flee chance is 45%", Text(SortButtons + "FLEE/infoPanel/aditionalText"));

            // A FLEE reply into expl hides the enemy HUD and brings back the navigation button.
            Send(game, Batch("{\"type\":\"FLEE\",\"zone\":\"expl\"}"), () => !Active("ui/Enemy_HUD"));
            Assert.True(Active(Buttons + "NAVIGATE_BACK"));
        }

        [Fact]
        public void TheTurnTimerFillsOverTheIntervalInTheColourOfTheSideToMove()
        {
            using var game = new GameSession();
            LogIn(game);
            // The fill image's colour marks whose turn it is, and its fill grows over the
            // interval.
            Image timer = Get<Image>("ui/TIMER/timerFill");

            Send(game, Encounter, () => Active("ui/HUD/turnGameObject"));
            Assert.Equal(new Color(0x5D / 255f, 0xB2 / 255f, 0x59 / 255f, 1), timer.color);
            // The fill must grow by more than 0.1 within the longer wait, which shows the timer
            // running during the encounter.
            float fill = timer.fillAmount;
            Assert.True(game.WaitFor(() => timer.fillAmount > fill + 0.1f, 3));

            // A DAMAGE reply with side 1 moves the turn marker from the player's HUD to the
            // enemy's and switches the timer to the second colour.
            Send(game, Batch("{\"type\":\"DAMAGE\",\"side\":1,\"enemy\":{\"hp\":\"120\",\"def\":\"30\"}}"), () => Active("ui/Enemy_HUD/turnGameObject"));
            Assert.Equal(new Color(0xB2 / 255f, 0x59 / 255f, 0x5E / 255f, 1), timer.color);
            Assert.False(Active("ui/HUD/turnGameObject"));
        }

        [Fact]
        public void DotIconsFollowTheDotsAndHideWhenTheBattleEnds()
        {
            using var game = new GameSession();
            LogIn(game);
            game.Server.Send(Encounter);

            // player_dots and enemy_dots each hold one [0, n] pair; the test expects it to show
            // the FIRE icon with n as its count, 2 for the player and 3 for the enemy.
            Send(game, Batch("{\"type\":\"DAMAGE\",\"side\":0,\"enemy\":{\"hp\":\"120\",\"def\":\"30\"},\"player_dots\":[[0,2]],\"enemy_dots\":[[0,3]]}"),
                () => Active("ui/HUD/dOTSView/FIRE") && Active("ui/Enemy_HUD/dOTSView/FIRE"));
            Assert.Equal("2", Text("ui/HUD/dOTSView/FIRE/cooldownText"));
            Assert.Equal("3", Text("ui/Enemy_HUD/dOTSView/FIRE/cooldownText"));

            // A WIN into expl ends the battle, and both FIRE icons hide.
            Send(game, Batch("{\"type\":\"WIN\",\"side\":0,\"enemy\":{\"hp\":\"0\",\"def\":\"0\"},\"zone\":\"expl\"}"), () => !Active("ui/HUD/dOTSView/FIRE"));
            Assert.False(EngineHost.Find("ui/Enemy_HUD/dOTSView/FIRE").activeSelf);
        }

        [Fact]
        public void AWinShowsACoinThatAClickPicksUp()
        {
            using var game = new GameSession();
            LogIn(game);
            game.Server.Send(Encounter);
            // No coin is shown before the battle is won.
            Assert.False(Active("Bootstrap/coinsStorage/coins0"));

            Send(game, Batch("{\"type\":\"WIN\",\"side\":0,\"enemy\":{\"hp\":\"0\",\"def\":\"0\"},\"zone\":\"expl\"}"), () => Active("Bootstrap/coinsStorage/coins0"));
            game.Do("wait 0.1");
            // The click on the coin sets its PickUp trigger, and the coin is expected to be gone
            // within the longer wait.
            game.Do("click Bootstrap/coinsStorage/coins0");

            Assert.Equal("PickUp", Get<Animator>("Bootstrap/coinsStorage/coins0/animator").LastTrigger);
            Assert.True(game.WaitFor(() => !Active("Bootstrap/coinsStorage/coins0"), 3));
        }

        [Fact]
        public void ClickingAShipTogglesThatShipsButtons()
        {
            using var game = new GameSession();
            LogIn(game);
            Send(game, Encounter, () => Active(Buttons + "BATTLE_COMMAND"));

            // Clicking the enemy ship, which is selected when the battle starts, hides its
            // buttons; a second click shows them again.
            game.Do("click gameOjects/ENEMY");
            Assert.False(Active("Bootstrap/enemyButtonsRoot/buttonsView"));
            game.Do("click gameOjects/ENEMY");
            Assert.True(Active("Bootstrap/enemyButtonsRoot/buttonsView"));

            // The battle starts with the enemy selected, so the first click selects the player ship.
            game.Do("click gameOjects/PLAYER_SHIP");
            game.Do("click gameOjects/PLAYER_SHIP");
            Assert.False(Active(Buttons + "BATTLE_COMMAND"));
            game.Do("click gameOjects/PLAYER_SHIP");
            Assert.True(Active(Buttons + "BATTLE_COMMAND"));
        }

        [Fact]
        public void RepliesTriggerTheShipsAnimationsAndSounds()
        {
            using var game = new GameSession();
            LogIn(game);
            // LastTrigger is the last trigger set on each animator, so each wait checks the newest
            // animation only.
            Animator player = Get<Animator>("gameOjects/PLAYER_SHIP"), enemy = Get<Animator>("gameOjects/ENEMY");

            Send(game, Encounter, () => enemy.LastTrigger == "Appearing");
            // One VOLLEY_SHOT reply from side 1 sets VolleyShot on the player ship and TakeDamage
            // on the enemy, and plays the volley sound.
            Send(game, Batch("{\"type\":\"VOLLEY_SHOT\",\"side\":1,\"enemy\":{\"hp\":\"110\",\"def\":\"0\"}}", 3), () => player.LastTrigger == "VolleyShot");
            Assert.Equal("TakeDamage", enemy.LastTrigger);
            Assert.True(Get<AudioSource>("soundPlayer/volleyShot").isPlaying);

            // REPAIR sets GameHeal on the player ship and plays its heal sound. A LOSE into dead
            // then sets Death on the player and Win on the enemy.
            Send(game, Batch("{\"type\":\"REPAIR\"}"), () => player.LastTrigger == "GameHeal");
            Assert.True(Get<AudioSource>("soundPlayer/playerHeal").isPlaying);
            Send(game, Batch("{\"type\":\"LOSE\",\"side\":1,\"enemy\":{\"hp\":\"35\",\"def\":\"0\"},\"zone\":\"dead\"}"), () => player.LastTrigger == "Death");
            Assert.Equal("Win", enemy.LastTrigger);
            Assert.True(Get<AudioSource>("soundPlayer/playerDamaged").isPlaying);
        }

        [Fact]
        public void AnErrorReplyShowsConnectionLostAndRestartBringsBackTheLoginPanel()
        {
            using var game = new GameSession();
            LogIn(game);

            // An ERROR reply shows the lost-connection message with a restart button.
            Send(game, "{\"responses\":[{\"type\":\"ERROR\",\"msg\":\"Session expired.\"}]}", () => Active("ui/SERVER_DEBUGGER/restartButton"));
            game.Do("wait 1"); // past the second the start leaves the panel up
            Assert.True(Active("ui/SERVER_DEBUGGER/restartButton"));
            Assert.Equal("Connection is lost, please re-enter the game.", Text("ui/SERVER_DEBUGGER/serverMessageText"));

            // Restart goes back to the login panel and hides the button.
            game.Do("click ui/SERVER_DEBUGGER/restartButton");
            Assert.True(Active("ui/LOGIN"));
            Assert.False(Active("ui/SERVER_DEBUGGER/restartButton"));
        }

        [Fact]
        public void AConnectionTheServerClosesBringsBackTheLoginPanelWithTheError()
        {
            using var game = new GameSession();
            LogIn(game);

            // The stub server closes its connections with a reason, and the login panel comes back
            // with that reason in its error text.
            game.Server.CloseClients("Server restarting");

            Assert.True(game.WaitFor(() => Active("ui/LOGIN") && Active("ui/LOGIN/loginErrorTextObject")));
            Assert.Contains("Server restarting", Text("ui/LOGIN/loginErrorTextObject"));
        }

        [Fact]
        public void NoZoneWithinThirtySecondsShowsConnectionFailedAndRestart()
        {
            // An empty STATE reply means no zone ever arrives after login.
            using var game = new GameSession(GameSession.QuietReplies(state: ""));
            game.Do("type ui/LOGIN/loginInputField captain");
            game.Do("type ui/LOGIN/passwordInputField secret");
            game.Do("click ui/LOGIN/loginButton");
            // The login sends STATE and shows the connecting message while it waits.
            Assert.True(game.Received("STATE"));
            Assert.Equal("Connecting to server, please wait.", Text("ui/SERVER_DEBUGGER/serverMessageText"));

            // The 35 passed to WaitFor leaves room beyond the thirty seconds named in the test.
            Assert.True(game.WaitFor(() => Active("ui/SERVER_DEBUGGER/restartButton"), 35));
            Assert.Equal("Connection failed, please re-enter the game.", Text("ui/SERVER_DEBUGGER/serverMessageText"));
            game.Do("click ui/SERVER_DEBUGGER/restartButton");
            Assert.True(Active("ui/LOGIN"));
        }

        [Fact]
        public void AFirstBatchThatIsNotTheStateShowsTheStartErrorAndStopsTheGameCycle()
        {
            string state = File.ReadAllText(Path.Combine(GameServerHost.DefaultRepliesDir(), "STATE.json"));
            // The replies are a list of two batches, a DEPART with a mode placed before the state.
            // A first batch that is not the state is expected to show the start error.
            using var game = new GameSession(GameSession.QuietReplies("[" + Depart.Replace("\"DEPART\",", "\"DEPART\",\"mode\":\"expl\",") + "," + state + "]"));
            game.Do("type ui/LOGIN/loginInputField captain");
            game.Do("type ui/LOGIN/passwordInputField secret");
            game.Do("click ui/LOGIN/loginButton");

            Assert.True(game.WaitFor(() => Active("ui/SERVER_DEBUGGER/restartButton")));
            Assert.Equal("An error occurred when starting the game, please re-enter the game.", Text("ui/SERVER_DEBUGGER/serverMessageText"));
            // A second later the player name on the HUD is still empty, so the state that followed
            // was never applied, and the restart button stays up.
            game.Do("wait 1");
            Assert.Equal("", Text("ui/HUD/playerNameText"));
            Assert.True(Active("ui/SERVER_DEBUGGER/restartButton"));
            game.Do("click ui/SERVER_DEBUGGER/restartButton");
            Assert.True(Active("ui/LOGIN"));
        }
    }
}
