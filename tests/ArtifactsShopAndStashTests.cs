/*
 * End-to-end tests for the artifact inventory, the shop and the stash. Each test opens a
 * GameSession against the in-process server, logs in, waits for the dock, and then clicks through
 * scene paths with console actions. It then checks either the texts shown or the exact commands
 * the server received. Server state changes are pushed as JSON responses through game.Server.Send,
 * and WaitFor runs frames until the UI reflects them. Each session is disposed at the end of its
 * test, which resets the engine host and stops the server, so no scene state carries from one test
 * to the next.
 */
using System.Linq;
using Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ArtifactsShopAndStashTests
    {
        /// <summary>
        /// Base scene paths for the battle inventory's first slot, the shop list, its first tile,
        /// its info view and the stash panel; the tests append child names to them.
        /// </summary>
        const string Inventory = "ui/INVENTORY/playerInventoryView/profilePageViewPrefab/inventorySlotViews0";
        const string Shop = "ui/SHOP/shopArtifactInventory";
        const string Item0 = Shop + "/profilePageViewPrefab/shopArtifactViews0";
        const string Info = Shop + "/shopArtifactInfoView";
        const string Stash = "ui/STASH";

        /// <summary>
        /// Starts a session, optionally with a reply folder such as QuietReplies, logs in and runs
        /// frames until the stash title shows the dock name, so every test starts from the loaded
        /// dock state. The caller owns the returned session and must dispose it.
        /// </summary>
        static GameSession InDock(string replies = null)
        {
            var game = new GameSession(replies);
            game.LogIn();
            // The stash title is filled only once the server's dock data has been handled on some
            // later frame, so it is polled instead of read right after login.
            Assert.True(game.WaitFor(() => GameSession.Text(Stash + "/titleText").EndsWith("Tortuga")));
            return game;
        }

        /// <summary>
        /// A slot counts as usable when its activation button is interactable; the tests use this
        /// to tell the dock zone from the battle zone.
        /// </summary>
        static bool Usable(string slot) => EngineHost.Find(slot + "/activationButton").GetComponent<Button>().interactable;

        /// <summary>Counts how often the object it sits on is shown.</summary>
        class Shown : MonoBehaviour { public int Count; void OnEnable() => Count++; }

        /// <summary>
        /// In the dock the Rum Barrel slot carries a coloured note that it can't be used in this
        /// zone, its button is disabled, the slot count reads 1 of 5, and the profile tab lists the
        /// same item. After DEPART the note is gone and the button turns usable.
        /// </summary>
        [Fact]
        public void MyArtifactsFillTheBattleInventoryAndProfileTabAndFollowTheZone()
        {
            using var game = InDock();

            // The note sits on a second line inside a rich-text colour tag, so the whole string,
            // markup included, is compared.
            Assert.Equal("Rum Barrel\n<color=#802323>(can't be used in this zone)</color>", GameSession.Text(Inventory + "/artifactNameText"));
            Assert.False(Usable(Inventory));
            Assert.Equal("Maximum slots amount: 1/5", GameSession.Text("ui/INVENTORY/playerInventoryView/amountText"));
            Assert.Equal("Rum Barrel", GameSession.Text("ui/PLAYER_PROFILE/inventoryPanel/profilePageViewPrefab/inventorySlotViews0/artifactNameText"));

            // Departing changes the zone; the inventory is refreshed on a later frame rather than
            // inside the click, hence the WaitFor below.
            game.Do("click Bootstrap/playerButtonsRoot/buttonsView/DEPART");

            Assert.True(game.WaitFor(() => GameSession.Text(Inventory + "/artifactNameText") == "Rum Barrel" && Usable(Inventory)));
        }

        /// <summary>
        /// In battle, the first press on slot 0 sends USE_AF with the slot index and the second
        /// press on the same slot sends NOP. The INVENTORY tab is opened before either press.
        /// </summary>
        [Fact]
        public void UsingAnArtifactInBattleSendsUseAfThenNop()
        {
            using var game = InDock();
            game.Do("click Bootstrap/playerButtonsRoot/buttonsView/DEPART");
            Assert.True(game.WaitFor(() => Usable(Inventory)));
            game.Do("click Bootstrap/playerButtonsRoot/sortButtonsView/INVENTORY");

            // Received polls up to five seconds for the exact command string, so each click is
            // checked before the next one is made.
            game.Do("click " + Inventory + "/activationButton");
            Assert.True(game.Received("USE_AF 0"));
            game.Do("click " + Inventory + "/activationButton");
            Assert.True(game.Received("NOP"));
        }

        /// <summary>
        /// Pressing the slot's name text opens its info panel. The Shown counter records OnEnable
        /// calls, so the test expects the panel to have been enabled exactly once and to be
        /// inactive again by the time the click returns.
        /// </summary>
        [Fact]
        public void PressingAnInventorySlotOpensItsInfo()
        {
            using var game = InDock();
            game.Do("click Bootstrap/playerButtonsRoot/sortButtonsView/INVENTORY");
            // InfoPanel is taken from the slot component, and the counter must be attached before
            // the click for its OnEnable to be counted.
            var info = EngineHost.Find(Inventory).GetComponent<InventorySlotView>().InfoPanel;
            var shown = info.AddComponent<Shown>();

            game.Do("click " + Inventory + "/artifactNameText");

            Assert.Equal(1, shown.Count);
            Assert.False(info.activeSelf);
        }

        /// <summary>
        /// With the default catalogue the fourth tile is Fire Pot and the first tile costs 50 at
        /// modifier x1. Buy followed by confirm on the first tile sends BUY SHOP AF 1 1, whose last
        /// field is the amount (the info-view test sends 3 there). After the reply the balance text
        /// reads 950, and the shop panel stays open.
        /// </summary>
        [Fact]
        public void ShopShowsPricesAndBuyThenConfirmBuysOne()
        {
            using var game = InDock();
            game.Do("click dockButtons/SHOP");

            Assert.Equal("Fire Pot", GameSession.Text(Shop + "/profilePageViewPrefab/shopArtifactViews3/headerText"));
            Assert.Equal("50", GameSession.Text(Item0 + "/costText"));
            Assert.Equal("Cost modifier: x1", GameSession.Text(Shop + "/costModifierText"));
            Assert.Equal("Maximum slots amount: 1/5", GameSession.Text(Shop + "/amountText"));
            game.Do("click " + Item0 + "/buyButton/_button");
            game.Do("click " + Item0 + "/confirmButton/_button");

            Assert.True(game.Received("BUY SHOP AF 1 1"));
            Assert.True(game.WaitFor(() => GameSession.Text(Shop + "/balanceText") == "Balance: <color=#EBAB55>950</color>"));
            Assert.True(GameSession.Active("ui/SHOP"));
        }

        /// <summary>
        /// The info view's amount starts at 1 and follows the clicks: 1 +1 +1 −1 +1 gives 3. The
        /// cost scales with it, 3 × 50 = 150. butButton only opens the shop's confirm panel; the
        /// confirm click then sends amount 3.
        /// </summary>
        [Fact]
        public void ShopInfoViewBuysTheChosenAmount()
        {
            using var game = InDock();
            game.Do("click dockButtons/SHOP");
            game.Do("click " + Item0 + "/showinfoButton/_button");
            Assert.True(GameSession.Active(Info));

            // The clicks run in this order, so the decrease is tested between increases rather
            // than from the starting value.
            foreach (var b in new[] { "increase", "increase", "decrease", "increase" })
                game.Do("click " + Info + "/" + b + "Button/_button");
            Assert.Equal("3", GameSession.Text(Info + "/butAmountText"));
            Assert.Equal("150", GameSession.Text(Info + "/costText"));
            game.Do("click " + Info + "/butButton/_button");
            Assert.True(GameSession.Active(Shop + "/_confirmPanel"));
            game.Do("click " + Info + "/confirmButton/_button");

            Assert.True(game.Received("BUY SHOP AF 1 3"));
        }

        /// <summary>
        /// With gold pushed down to 100, the Fire Pot tile cannot be bought. The buy click changes
        /// its cost text colour and shows a link panel whose button opens the bank and closes the
        /// shop, and no BUY command is sent.
        /// </summary>
        [Fact]
        public void ShopWithoutGoldShakesThePriceAndLinksToTheBank()
        {
            using var game = InDock();
            // A STATS_UPDATE push changes only the gold. The balance text is awaited before the
            // shop opens, so the buy below sees the new amount.
            game.Server.Send("{\"responses\":[{\"type\":\"STATS_UPDATE\",\"player\":{\"gold\":100}}]}");
            Assert.True(game.WaitFor(() => GameSession.Text(Shop + "/balanceText") == "Balance: <color=#EBAB55>100</color>"));
            game.Do("click dockButtons/SHOP");
            const string firePot = Shop + "/profilePageViewPrefab/shopArtifactViews3";

            game.Do("click " + firePot + "/buyButton/_button");
            // The short wait lets the price effect run for a few frames before the colour is read.
            game.Do("wait 0.1");

            // The effect is detected only through the green channel dropping below 1; the exact
            // colour is not checked.
            Assert.True(EngineHost.Find(firePot + "/costText").GetComponent<TMP_Text>().color.g < 1);
            game.Do("click " + Shop + "/_bigBhopLinkPanel/_openBankPanelButton");
            Assert.True(GameSession.Active("ui/BANK"));
            Assert.False(GameSession.Active("ui/SHOP"));
            Assert.DoesNotContain(game.Server.Received, c => c.StartsWith("BUY"));
        }

        /// <summary>
        /// An AF_UPDATE with 2 slots, one free stack of 5 and one blocked artifact makes the bag
        /// read 2/2, so blocked artifacts take slots too. Buying the spyglass tile into that full
        /// bag is refused without a server round trip.
        /// </summary>
        [Fact]
        public void ShopCountsBlockedArtifactsAndRefusesABuyIntoAFullBag()
        {
            using var game = InDock();
            // The stack of 5 occupies one slot, not five; the count is of slots, not units.
            game.Server.Send("{\"responses\":[{\"type\":\"AF_UPDATE\",\"af\":{\"af_slots\":2,\"artifacts\":{\"free\":[{\"id\":1,\"pos\":0,\"count\":5}],\"block\":[{\"id\":3,\"pos\":1,\"count\":1}]}}}]}");
            game.Do("click dockButtons/SHOP");
            Assert.True(game.WaitFor(() => GameSession.Text(Shop + "/amountText") == "Maximum slots amount: 2/2"));
            const string spyglass = Shop + "/profilePageViewPrefab/shopArtifactViews1";

            game.Do("click " + spyglass + "/buyButton/_button");
            game.Do("click " + spyglass + "/confirmButton/_button");
            // Half a second gives any BUY command time to arrive before its absence is asserted.
            game.Do("wait 0.5");

            Assert.DoesNotContain(game.Server.Received, c => c.StartsWith("BUY"));
        }

        /// <summary>
        /// Fourteen items make two pages of twelve. Page 2 shows items 12 and 13 at costs 22 and 23
        /// and hides the third tile. The costs are shown as sent and are not multiplied by the 1.5
        /// modifier, which appears only in its own text.
        /// </summary>
        [Fact]
        public void ShopSplitsMoreThanTwelveItemsOverPages()
        {
            using var game = InDock();
            // i % 4 + 1 yields ids 1, 2, 3, 4, 1, …, and 10 + i yields costs 10 through 23; the
            // doubled braces are literal braces in the interpolated JSON.
            var items = string.Join(",", Enumerable.Range(0, 14).Select(i => $"{{\"id\":{i % 4 + 1},\"cost\":{10 + i}}}"));
            var update = "{\"responses\":[{\"type\":\"SHOP_UPDATE\",\"shop\":{\"cost_mod\":1.5,\"shop_af\":[" + items + "]}}]}";
            game.Server.Send(update);
            // The page text is awaited before the shop opens because the update is handled on a
            // later frame.
            Assert.True(game.WaitFor(() => GameSession.Text(Shop + "/pagesText") == "Page 1 / 2"));
            game.Do("click dockButtons/SHOP");
            Assert.Equal("Cost modifier: x1.5", GameSession.Text(Shop + "/costModifierText"));

            game.Do("click " + Shop + "/swipeRightButton/_button");

            Assert.Equal("Page 2 / 2", GameSession.Text(Shop + "/pagesText"));
            Assert.Equal("22", GameSession.Text(Item0 + "/costText"));
            Assert.Equal("23", GameSession.Text(Shop + "/profilePageViewPrefab/shopArtifactViews1/costText"));
            Assert.False(GameSession.Active(Shop + "/profilePageViewPrefab/shopArtifactViews2"));
            // A rebuild keeps the shown page, and the swipe goes on from it.
            game.Server.Send(update);
            game.Do("wait 0.5");
            game.Do("click " + Shop + "/swipeLeftButton/_button");
            Assert.Equal("Page 1 / 2", GameSession.Text(Shop + "/pagesText"));
            // Cost 10 belongs to item 0, so the first page is back in its original order.
            Assert.Equal("10", GameSession.Text(Item0 + "/costText"));
            // A shorter list while page 2 shows leaves only page 1 on screen.
            game.Do("click " + Shop + "/swipeRightButton/_button");
            // Replacing the whole item list with a single entry of cost 5 leaves one page.
            game.Server.Send(update.Replace(items, "{\"id\":1,\"cost\":5}"));
            Assert.True(game.WaitFor(() => GameSession.Text(Shop + "/pagesText") == "Page 1 / 1"));
            Transform shop = EngineHost.Find(Shop).transform;
            // Assert.Single over the shop's direct children checks that exactly one active page
            // object remains after the shrink.
            Assert.Single(Enumerable.Range(0, shop.childCount).Select(shop.GetChild), p => p.gameObject.name == "profilePageViewPrefab" && p.gameObject.activeSelf);
            Assert.Equal("5", GameSession.Text(Item0 + "/costText"));
        }

        /// <summary>
        /// Opening and then closing the stash without a move sends no STASH AF. Moving the single
        /// Rum Barrel from the bag puts it in stash slot 1, so the stash reads 2 of 6, and hides
        /// the bag slot's amount view. Closing then sends STASH AF 2 1 with a trailing space.
        /// </summary>
        [Fact]
        public void StashMovesOneUnitAndClosingSendsOnlyAChangedStash()
        {
            using var game = InDock();
            game.Do("click dockButtons/STASH");
            game.Do("click " + Stash + "/panelCloseButton");
            game.Do("wait 0.5");
            Assert.DoesNotContain(game.Server.Received, c => c.StartsWith("STASH AF"));

            game.Do("click dockButtons/STASH");
            // Each press moves one unit; the _button child is the clickable part of the activation
            // button.
            game.Do("click " + Stash + "/playerInventory/profilePageViewPrefab/inventorySlotViews0/activationButton/_button");

            Assert.Equal("Rum Barrel", GameSession.Text(Stash + "/stashInventory/profilePageViewPrefab/inventorySlotViews1/artifactNameText"));
            Assert.Equal("Maximum slots amount: 2/6", GameSession.Text(Stash + "/stashInventory/amountText"));
            Assert.False(GameSession.Active(Stash + "/playerInventory/profilePageViewPrefab/inventorySlotViews0/_amountView/_amountObject"));
            game.Do("click " + Stash + "/panelCloseButton");
            Assert.True(game.Received("STASH AF 2 1 "));

            // An artifact the catalogue lacks moves too.
            Assert.True(game.WaitFor(() => GameSession.Text(Stash + "/stashInventory/amountText") == "Maximum slots amount: 1/6"));
            // Here the stash's af_slots arrives as the string "6" while the bag's is the number 5.
            // The stack of id 9 is expected to show amount 2, and moving it raises the bag to 2 of
            // 5.
            game.Server.Send("{\"responses\":[{\"type\":\"STASH_UPDATE\",\"stash\":{\"af_slots\":\"6\",\"artifacts\":{\"free\":[{\"id\":9,\"pos\":0,\"count\":2}],\"block\":[]}},"
                + "\"af\":{\"af_slots\":5,\"artifacts\":{\"free\":[{\"id\":1,\"pos\":0,\"count\":2}],\"block\":[]}}}]}");
            Assert.True(game.WaitFor(() => GameSession.Text(Stash + "/stashInventory/profilePageViewPrefab/inventorySlotViews0/_amountView/_amountText") == "2"));
            game.Do("click dockButtons/STASH");
            game.Do("click " + Stash + "/stashInventory/profilePageViewPrefab/inventorySlotViews0/activationButton/_button");
            Assert.Equal("Maximum slots amount: 2/5", GameSession.Text(Stash + "/playerInventory/amountText"));
        }

        /// <summary>
        /// QuietReplies keeps the server from answering commands, so the counts below come only
        /// from client-side moves and pushed updates. With one free and one blocked artifact the
        /// bag reads 2/5. Moving the stash's first item makes the bag 3/5 and the stash 0/6.
        /// </summary>
        [Fact]
        public void StashCountsBlockedArtifactsAfterAMove()
        {
            using var game = InDock(GameSession.QuietReplies());
            game.Server.Send("{\"responses\":[{\"type\":\"AF_UPDATE\",\"af\":{\"af_slots\":5,\"artifacts\":{\"free\":[{\"id\":1,\"pos\":0,\"count\":1}],\"block\":[{\"id\":3,\"pos\":1,\"count\":1}]}}}]}");
            Assert.True(game.WaitFor(() => GameSession.Text(Stash + "/playerInventory/amountText") == "Maximum slots amount: 2/5"));
            game.Do("click dockButtons/STASH");

            game.Do("click " + Stash + "/stashInventory/profilePageViewPrefab/inventorySlotViews0/activationButton/_button");

            Assert.Equal("Maximum slots amount: 3/5", GameSession.Text(Stash + "/playerInventory/amountText"));
            Assert.Equal("Maximum slots amount: 0/6", GameSession.Text(Stash + "/stashInventory/amountText"));

            // A stash over its slots keeps what a full bag (blocked items included) cannot take, and a full bag takes no move.
            game.Server.Send("{\"responses\":[{\"type\":\"STASH_UPDATE\",\"stash\":{\"af_slots\":\"1\",\"artifacts\":{\"free\":[{\"id\":2,\"pos\":0,\"count\":1},{\"id\":4,\"pos\":1,\"count\":1}],\"block\":[]}},"
                + "\"af\":{\"af_slots\":2,\"artifacts\":{\"free\":[{\"id\":1,\"pos\":0,\"count\":1}],\"block\":[{\"id\":3,\"pos\":1,\"count\":1}]}}}]}");
            // The stash holds two items against one slot, so it reads 2/1. The bag is already full
            // at 2/2 with its blocked artifact counted, so the move click below leaves it at 2/2.
            Assert.True(game.WaitFor(() => GameSession.Text(Stash + "/stashInventory/amountText") == "Maximum slots amount: 2/1"));
            game.Do("click " + Stash + "/stashInventory/profilePageViewPrefab/inventorySlotViews0/activationButton/_button");
            Assert.Equal("Maximum slots amount: 2/2", GameSession.Text(Stash + "/playerInventory/amountText"));
            // A slot count that does not parse trims nothing.
            game.Server.Send("{\"responses\":[{\"type\":\"STASH_UPDATE\",\"stash\":{\"af_slots\":\"\",\"artifacts\":{\"free\":[{\"id\":2,\"pos\":0,\"count\":1}],\"block\":[]}},"
                + "\"af\":{\"af_slots\":5,\"artifacts\":{\"free\":[],\"block\":[]}}}]}");
            // An empty af_slots string shows the stash as 0 slots while keeping its one item, so
            // it reads 1/0; the bag with no artifacts reads 0/5.
            Assert.True(game.WaitFor(() => GameSession.Text(Stash + "/playerInventory/amountText") == "Maximum slots amount: 0/5"));
            Assert.Equal("Maximum slots amount: 1/0", GameSession.Text(Stash + "/stashInventory/amountText"));
        }

        /// <summary>
        /// The first slot purchase sends BUY STASH SLOT 2 with a trailing space, and the reply
        /// raises the stash capacity from 6 to 7. After gold drops to 50, a second press leads to
        /// the shop link, which opens the bank and closes the stash. Assert.Single confirms that
        /// only the first purchase reached the server.
        /// </summary>
        [Fact]
        public void BuyingAStashSlotSendsTheStashOrLinksToTheBankWithoutGold()
        {
            using var game = InDock();
            game.Do("click dockButtons/STASH");

            game.Do("click " + Stash + "/buySlotButton/_button");
            Assert.True(game.Received("BUY STASH SLOT 2 "));
            Assert.True(game.WaitFor(() => GameSession.Text(Stash + "/stashInventory/amountText") == "Maximum slots amount: 1/7"));

            game.Server.Send("{\"responses\":[{\"type\":\"STATS_UPDATE\",\"player\":{\"gold\":50}}]}");
            Assert.True(game.WaitFor(() => GameSession.Text(Stash + "/balanceText") == "Balance: <color=#EBAB55>50</color>"));
            game.Do("click " + Stash + "/buySlotButton/_button");
            game.Do("click " + Stash + "/_shopLink/_openBankPanelButton");

            Assert.True(GameSession.Active("ui/BANK"));
            Assert.False(GameSession.Active(Stash));
            Assert.Single(game.Server.Received, c => c.StartsWith("BUY STASH SLOT"));
        }

        /// <summary>
        /// The NFT equip button opens the card panel, whose first card shows #102. Equipping that
        /// card sends NFT SET STASH 102 and leaves the stash panel active.
        /// </summary>
        [Fact]
        public void AnNftCardGoesIntoTheStashCardSlot()
        {
            using var game = InDock();
            game.Do("click dockButtons/STASH");
            game.Do("click " + Stash + "/nftEquipButton");
            Assert.True(GameSession.Active(Stash + "/nFTStashPanel"));
            Assert.Equal("#102", GameSession.Text(Stash + "/nFTStashPanel/nFTPageViewPrefab/nFTCardViews0/idText"));

            game.Do("click " + Stash + "/nFTStashPanel/nFTPageViewPrefab/nFTCardViews0/equipButton/_button");

            Assert.True(game.Received("NFT SET STASH 102"));
            Assert.True(GameSession.Active(Stash));
        }
    }
}
