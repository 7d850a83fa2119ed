/*
 * Checks the player profile with its NFT cards and crew tab, the hire panel and the retire popup
 * against a logged-in session and the stub server. Tests open panels by clicking scene paths and
 * push server replies such as NFT_UPDATE, AGENT_UPDATE and CAPTAIN_UPDATE. They then read texts,
 * active states and button states back, and search the server's received commands for the orders
 * the clicks produced. LoggedIn clears a static image event and waits for the crew count, so each
 * test starts from loaded crew data. The path constants name the profile, its crew panel, the crew
 * card prefix and the hire panel.
 */
using System.IO;
using System.Linq;
using Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ProfileAndCrewTests
    {
        const string P = "ui/PLAYER_PROFILE";
        const string Crew = P + "/crewPanel";
        /// <summary>
        /// Crew card views are addressed by appending an index to this prefix, as in Card + "1".
        /// </summary>
        const string Card = Crew + "/_pagePrefab/_crewCardViews";
        const string Hire = "ui/HIRE";

        static GameSession LoggedIn(string replies = null)
        {
            // The image event is static: drop the handlers of earlier sessions in this process.
            JSCommandSender.onNFTImagedDownloaded = null;
            var game = new GameSession(replies);
            game.LogIn();
            // Waits until the crew panel shows 2 | 4, so every test starts after the crew data
            // from the sample state has been applied.
            Assert.True(game.WaitFor(() => GameSession.Text(Crew + "/_totalCrewText") == "2 | 4"));
            return game;
        }

        /// <summary>
        /// Reads the sample STATE reply from the stubs folder, four levels above the working
        /// directory, and fills its base URL placeholder with a local address so it can be sent as
        /// a server message.
        /// </summary>
        static string StateReply() =>
            File.ReadAllText(Path.Combine(Directory.GetCurrentDirectory(), "../../../../stubs/GameServer/replies/STATE.json"))
                .Replace("{{BASE_URL}}", "http://127.0.0.1/");

        /// <summary>
        /// The sprite of the image on card view i; it stays null until that card's picture has been
        /// loaded.
        /// </summary>
        static Sprite CardImage(int i) =>
            EngineHost.Find(P + "/nFTPanelView/nFTPageViewPrefab/nFTCardViews" + i + "/nftImage").GetComponent<Image>().sprite;

        [Fact]
        public void StatsOpensTheProfileItsTabsSwitchAndCloseClosesIt()
        {
            using var game = LoggedIn();

            // Stats opens the profile on its stats panel, with the values taken from the sample
            // state.
            game.Do("click ui/STATS");
            Assert.True(GameSession.Active(P + "/statsPanel"));
            Assert.Equal("Black Pearl", GameSession.Text(P + "/statsPanel/nameText"));
            Assert.Equal("5", GameSession.Text(P + "/statsPanel/hPStat/nftStat"));
            Assert.Equal("3", GameSession.Text(P + "/statsPanel/attackStat/capitanStat"));

            // toggles2 swaps the stats panel for the captain panel. The captain's picture arrives
            // later, which is why the test waits for it.
            game.Do("click " + P + "/panelButtons/toggles2");
            Assert.False(GameSession.Active(P + "/statsPanel"));
            Assert.Equal("Edward Low", GameSession.Text(P + "/capitanPanelView/captainNameText"));
            Assert.Equal("30/60", GameSession.Text(P + "/capitanPanelView/maxAgeStat/statText"));
            Assert.True(game.WaitFor(() => EngineHost.Find(P + "/capitanPanelView/captianImage").GetComponent<Image>().sprite != null));

            game.Do("click " + P + "/closeButtonView");
            Assert.False(GameSession.Active(P));
        }

        [Fact]
        public void CardsGetTheirImagesLaterListsReachTheEquippedListAndEveryEquipButtonActsOnItsCard()
        {
            // The session starts with two cards whose pictures load after login. The wait makes
            // sure both views have sprites before a new list arrives.
            using var game = LoggedIn(GameSession.QuietReplies());
            Assert.True(game.WaitFor(() => CardImage(0) != null && CardImage(1) != null));

            // Three cards, with only 101 on the ship. Card view 2 must show #103 and load its
            // picture from the img field.
            game.Server.Send("{\"responses\":[{\"type\":\"NFT_UPDATE\",\"nft\":{\"cards\":[" +
                "{\"id\":101,\"lv\":1,\"on\":\"ship\",\"date\":\"2024-04-01T00:00:00\",\"img\":\"img/nft/th/101.png\"}," +
                "{\"id\":102,\"lv\":2,\"on\":\"\",\"date\":\"2024-04-02T00:00:00\",\"img\":\"img/nft/th/102.png\"}," +
                "{\"id\":103,\"lv\":3,\"on\":\"\",\"date\":\"2024-04-03T00:00:00\",\"img\":\"img/nft/th/103.png\"}]}}]}");
            Assert.True(game.WaitFor(() => GameSession.Text(P + "/nFTPanelView/nFTPageViewPrefab/nFTCardViews2/idText") == "#103"
                && CardImage(2) != null));

            game.Do("click ui/STATS");
            game.Do("click " + P + "/panelButtons/toggles1");
            // Equipping 103 raises the equipped count to 2 but sends nothing until the profile
            // closes. The close then sends the whole equipped set, ending with a space.
            game.Do("click " + P + "/nFTPanelView/nFTPageViewPrefab/nFTCardViews2/equipButton/_button");
            Assert.Equal("2 | 10", GameSession.Text(P + "/nFTPanelView/nftEquipedText0"));
            game.Do("click " + P + "/closeButtonView");
            Assert.True(game.Received("NFT SET SHIP 101 103 "));

            // The stats panel's Equip acts on the card it shows.
            const string Cards = P + "/nFTPanelView/nFTPageViewPrefab/nFTCardViews", Stats = P + "/nFTPanelView/nFTStatsPanel";
            // Opening card 0 in the stats panel and pressing Equip there unequips 101, so both its
            // card button and the panel's button read Equip.
            game.Do("click ui/STATS");
            game.Do("click " + Cards + "0/frameButton/_button");
            game.Do("click " + Stats + "/equipButton/_button");
            Assert.Equal("Equip", GameSession.Text(Cards + "0/equipButton/text"));
            Assert.Equal("Equip", GameSession.Text(Stats + "/equipButton/text"));

            // A later list drops 101: its old view, now 102's, unequips 102.
            game.Server.Send("{\"responses\":[{\"type\":\"NFT_UPDATE\",\"nft\":{\"cards\":[" +
                "{\"id\":102,\"lv\":2,\"on\":\"ship\",\"date\":\"2024-04-02T00:00:00\"},{\"id\":103,\"lv\":3,\"on\":\"ship\",\"date\":\"2024-04-03T00:00:00\"}," +
                "{\"id\":104,\"lv\":1,\"on\":\"\",\"date\":\"2024-04-04T00:00:00\"},{\"id\":105,\"lv\":2,\"on\":\"\",\"date\":\"2024-04-05T00:00:00\"}]}}]}");
            // The wait is for view 0 to show #102. The count then drops from 2 to 1, and the close
            // sends only 103.
            Assert.True(game.WaitFor(() => GameSession.Text(Cards + "0/idText") == "#102"));
            game.Do("click " + Cards + "0/equipButton/_button");
            Assert.Equal("Equip", GameSession.Text(Cards + "0/equipButton/text"));
            Assert.Equal("1 | 10", GameSession.Text(P + "/nFTPanelView/nftEquipedText0"));
            game.Do("click " + P + "/closeButtonView");
            Assert.True(game.Received("NFT SET SHIP 103 "));

            // The tab's equip best equips every card.
            game.Do("click ui/STATS");
            // Equip best fills the equipped set with all four cards, and the close sends 102 to
            // 105 in that order.
            game.Do("click " + P + "/nFTPanelView/equipBestNFT/_button");
            Assert.Equal("4 | 10", GameSession.Text(P + "/nFTPanelView/nftEquipedText0"));
            game.Do("click " + P + "/closeButtonView");
            Assert.True(game.Received("NFT SET SHIP 102 103 104 105 "));

            // At sea the stats panel's Equip and equip best are greyed like the cards' own Equip and change nothing.
            game.Server.Send(SailingAndBattleTests.Depart);
            // Depart is the shared reply from SailingAndBattleTests that puts the ship at sea; the
            // wait is for equip best to turn grey.
            Assert.True(game.WaitFor(() => !EngineHost.Find(P + "/nFTPanelView/equipBestNFT/_button").GetComponent<Button>().interactable));
            game.Do("click ui/STATS");
            game.Do("click " + Cards + "0/frameButton/_button");
            game.Do("click " + Stats + "/equipButton/_button");
            game.Do("click " + P + "/nFTPanelView/equipBestNFT/_button");
            Assert.Equal("4 | 10", GameSession.Text(P + "/nFTPanelView/nftEquipedText0"));
            game.Do("click " + P + "/closeButtonView");
            // 103 104 105 is the set the stats panel's Equip would send after unequipping card 0's
            // 102, and the test expects it not to arrive.
            Assert.False(game.Received("NFT SET SHIP 103 104 105 ", 1));
        }

        [Fact]
        public void TheNewCardTipEquipsTheBestCards()
        {
            using var game = LoggedIn();

            // The list adds 102 unequipped, which brings up the dock tip; its button equips both
            // cards, and either order of the two ids is accepted.
            game.Server.Send("{\"responses\":[{\"type\":\"NFT_UPDATE\",\"nft\":{\"cards\":[" +
                "{\"id\":101,\"lv\":1,\"on\":\"ship\",\"date\":\"2024-04-01T00:00:00\"}," +
                "{\"id\":102,\"lv\":2,\"on\":\"\",\"date\":\"2024-06-02T00:00:00\"}]}}]}");
            Assert.True(game.WaitFor(() => GameSession.Active("ui/NFT_TIP/dockTip")));
            game.Do("click ui/NFT_TIP/dockTip/equipNFTTip");

            Assert.True(game.Received("NFT SET SHIP 101 102 ") || game.Received("NFT SET SHIP 102 101 "));
        }

        [Fact]
        public void NextSkinIsSentOnTheFirstCloseAndMovesOneSkinAfterSeveralStates()
        {
            using var game = LoggedIn();
            // The sample STATE is sent a second time. A single Next then moves one skin, to 2/2.
            game.Server.Send(StateReply());
            game.Do("wait 1");

            game.Do("click ui/STATS");
            game.Do("click " + P + "/statsPanel/_nextButton");
            Assert.Equal("2/2", GameSession.Text(P + "/statsPanel/skinNumberText"));
            game.Do("click " + P + "/closeButtonView");

            // The second of two skins, shown as 2/2, goes out as SET SKIN 1 when the profile
            // closes.
            Assert.True(game.Received("SET SKIN 1"));
        }

        [Fact]
        public void RetireShowsThePopupWithTheNewCaptain()
        {
            using var game = LoggedIn();

            // A CAPTAIN_UPDATE that carries a retire block shows the popup with the previous
            // captain's name, while the captain panel takes the new captain.
            game.Server.Send("{\"responses\":[{\"type\":\"CAPTAIN_UPDATE\",\"captain\":{\"name\":\"Anne Bonny\",\"image\":\"img/captain/2.png\"," +
                "\"acc\":3,\"atk\":4,\"man\":2,\"age\":18,\"max_age\":55,\"count\":1,\"updated\":\"2024-05-01T09:00:00\"}," +
                "\"retire\":{\"prev_name\":\"Edward Low\",\"trophies_earn\":1.2}}]}");

            Assert.True(game.WaitFor(() => GameSession.Active("ui/RETIRE")));
            Assert.Equal("Your captain Edward Low has retired", GameSession.Text("ui/RETIRE/_nameText"));
            Assert.Equal("Anne Bonny", GameSession.Text(P + "/capitanPanelView/captainNameText"));
        }

        [Fact]
        public void CrewTabShowsTheCrewAndSendsEquipKickAndSlotPurchase()
        {
            using var game = LoggedIn();
            game.Do("click ui/STATS");
            // toggles4 is the crew tab. In the sample state one of two equipped places is filled,
            // card slot 2 is empty and there is no fifth card view.
            game.Do("click " + P + "/panelButtons/toggles4");

            Assert.Equal("1 | 2", GameSession.Text(Crew + "/_equipedCrewText"));
            Assert.Equal("5", GameSession.Text(Crew + "/_hpBounsText"));
            Assert.Equal("Long John", GameSession.Text(Card + "1/_crewNameText"));
            Assert.Equal("Un equip", GameSession.Text(Card + "0/_equipButton/text"));
            Assert.False(GameSession.Active(Card + "2/_cardElementsHolder"));
            Assert.False(GameSession.Active(Card + "4"));

            // Equip sends AGENT EQ with the crew member's id, 5 here, and the count moves to 2 | 2
            // only when the reply comes back.
            game.Do("click " + Card + "1/_equipButton/_button");
            Assert.True(game.Received("AGENT EQ 5"));
            Assert.True(game.WaitFor(() => GameSession.Text(Crew + "/_equipedCrewText") == "2 | 2"));

            // Kicking goes through the crew stats panel and then a confirm view; both clicks are
            // needed before AGENT KICK is sent.
            game.Do("click " + Card + "1/_frameButton/_button");
            Assert.Equal("Long John", GameSession.Text(Crew + "/_crewStatsPanelView/_nameText"));
            game.Do("click " + Crew + "/_crewStatsPanelView/_kickButton/_button");
            game.Do("click " + Crew + "/_kickView/_confirmButton/_button");
            Assert.True(game.Received("AGENT KICK 5"));

            // Buying a slot also needs a confirm. Afterwards the total goes from 4 to 5 and the
            // profile stays open.
            game.Do("click " + Crew + "/_buyTotalSlotButton/_button");
            game.Do("click " + Crew + "/_attentionPanelView/_buyPanel/_confirmButton/_button");
            Assert.True(game.Received("BUY CREW SLOT"));
            Assert.True(game.WaitFor(() => GameSession.Text(Crew + "/_totalCrewText") == "2 | 5"));
            Assert.True(GameSession.Active(P));
        }

        [Fact]
        public void HireConfirmsSendsTheAgentShowsTheNewHireAndTheCooldown()
        {
            using var game = LoggedIn();

            game.Do("click dockButtons/HIRE");
            Assert.Equal("Jack", GameSession.Text(Hire + "/_hirePanel/_nameText"));
            // Hire first opens a confirm panel with the cost and keeps the hire panel open. Only
            // the confirm sends AGENT HIRE with the candidate's id, 7.
            game.Do("click " + Hire + "/_hirePanel/_hireButton/_button");
            Assert.True(GameSession.Active(Hire + "/_hirePanel"));
            Assert.Equal("300", GameSession.Text(Hire + "/_confirmPanel/_confirmCostText"));
            game.Do("click " + Hire + "/_confirmPanel/_confirmButton/_button");
            Assert.True(game.Received("AGENT HIRE 7"));

            // The reply shows the new hire with the cost and starts the hire cooldown on the dock
            // button, which turns grey.
            Assert.True(game.WaitFor(() => GameSession.Active("ui/NEW_HIRE")));
            Assert.Equal("Jack", GameSession.Text("ui/NEW_HIRE/_nameText"));
            Assert.StartsWith("<b><color=#EBAB55>300<", GameSession.Text("ui/NEW_HIRE/_costText"));
            Assert.Equal("0d 02:15", GameSession.Text("dockButtons/HIRE/_cdTimerText"));
            Assert.False(EngineHost.Find("dockButtons/HIRE").GetComponent<Button>().interactable);
        }

        [Fact]
        public void RerollIsSentAndLocksWhileOnCooldown()
        {
            using var game = LoggedIn();

            game.Do("click dockButtons/HIRE");
            // Reroll needs no confirm. The reply brings the next candidate and a one-hour cooldown
            // that greys the reroll button.
            game.Do("click " + Hire + "/_hirePanel/_rerollButton/_button");
            Assert.True(game.Received("AGENT REROLL 7"));

            Assert.True(game.WaitFor(() => GameSession.Text(Hire + "/_hirePanel/_nameText") == "Mary Read"));
            Assert.True(GameSession.Active(Hire + "/_hirePanel"));
            Assert.Equal("0d 01:00", GameSession.Text(Hire + "/_hirePanel/_rerollText"));
            Assert.False(EngineHost.Find(Hire + "/_hirePanel/_rerollButton/_button").GetComponent<Button>().interactable);
        }

        [Fact]
        public void WithoutGoldOrAFreeSlotTheLinkOrTheAlertShowsAndNothingIsSent()
        {
            using var game = LoggedIn();
            // Gold drops to 100, below the 300 the hire confirm showed in the hire test, so Hire
            // shows the shop link instead of the confirm.
            game.Server.Send("{\"responses\":[{\"type\":\"STATS_UPDATE\",\"player\":{\"gold\":100}}]}");
            game.Do("wait 1");

            game.Do("click dockButtons/HIRE");
            game.Do("click " + Hire + "/_hirePanel/_hireButton/_button");
            Assert.True(GameSession.Active(Hire + "/_shopLink"));
            Assert.False(GameSession.Active(Hire + "/_confirmPanel"));

            game.Do("click ui/STATS");
            game.Do("click " + P + "/panelButtons/toggles4");
            // The active-slot purchase also fails for lack of gold, so the fail panel shows
            // instead of the buy panel.
            game.Do("click " + Crew + "/_buyActiveSlotButton/_button");
            Assert.True(GameSession.Active(Crew + "/_attentionPanelView/_buyFailPanel"));
            Assert.False(GameSession.Active(Crew + "/_attentionPanelView/_buyPanel"));

            // With no empty active or total slot, Equip asks to buy an active slot at
            // cost_slot_active, 1000, and Hire shows the no-free-slot alert.
            game.Server.Send("{\"responses\":[{\"type\":\"AGENT_UPDATE\",\"slot_info\":{\"activeEmpty\":0,\"active\":1,\"totalEmpty\":0," +
                "\"total\":2,\"cost_slot\":500,\"cost_slot_active\":1000,\"max_slots\":8,\"max_active_slots\":4}}]}");
            Assert.True(game.WaitFor(() => GameSession.Text(Crew + "/_totalCrewText") == "2 | 2"));
            game.Do("click " + Card + "1/_equipButton/_button");
            Assert.Equal("Buy an active crew slot for 1000?", GameSession.Text(Crew + "/_attentionPanelView/_questionText"));

            // The hire panel stayed open behind the profile.
            game.Do("click " + Hire + "/_hirePanel/_hireButton/_button");
            Assert.True(GameSession.Active(Hire + "/_alertPanel"));
            Assert.Equal("There is no free crew slot.", GameSession.Text(Hire + "/_alertPanel/_alertText"));

            // After a second to settle, none of these clicks may have sent an AGENT or BUY command
            // to the server.
            game.Do("wait 1");
            Assert.DoesNotContain(game.Server.Received, c => c.StartsWith("AGENT") || c.StartsWith("BUY"));
        }
    }
}
