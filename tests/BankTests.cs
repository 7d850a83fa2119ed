/*
 * End-to-end tests for the bank panel. Each test opens a logged-in session, clicks BANK on the
 * dock, and then drives the claim, deposit and buy tabs through clicks, typed input and pushed
 * server responses. The checks cover the texts shown and the commands and HTTP requests the server
 * received. ClickChild reaches buttons inside a list row chosen by its index rather than by a
 * path.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class BankTests
    {
        private const string Bank = "ui/BANK";

        /// <summary>
        /// The caller owns and disposes the returned session; the bank opens on its claim tab.
        /// </summary>
        private static GameSession OpenBank()
        {
            var game = new GameSession();
            game.LogIn();
            game.Do("click dockButtons/BANK");
            return game;
        }

        /// <summary>
        /// Clicks each direct child of the row at the given index whose name matches. It then runs
        /// one frame so the click's effects are shown before the next assertion. If no child
        /// matches, nothing is clicked, but the frame still runs.
        /// </summary>
        private static void ClickChild(string parent, int index, string button)
        {
            Transform slot = EngineHost.Find(parent).transform.GetChild(index);
            for (int i = 0; i < slot.childCount; i++)
                if (slot.GetChild(i).gameObject.name == button)
                    EngineHost.Click(slot.GetChild(i).gameObject);
            EngineHost.Frame();
        }

        /// <summary>
        /// Each tab button shows its own panel and hides the one shown before, and the close button
        /// deactivates the whole bank.
        /// </summary>
        [Fact]
        public void BankOpensSwitchesItsTabsAndCloses()
        {
            using var game = OpenBank();

            Assert.True(GameSession.Active(Bank + "/claimPanel"));
            game.Do("click " + Bank + "/_panelButtons/deposit");
            Assert.True(GameSession.Active(Bank + "/depositPanel"));
            Assert.False(GameSession.Active(Bank + "/claimPanel"));
            game.Do("click " + Bank + "/_panelButtons/buy");
            Assert.True(GameSession.Active(Bank + "/buyDoubloonsPanel"));
            Assert.False(GameSession.Active(Bank + "/depositPanel"));
            game.Do("click " + Bank + "/closeButton");
            Assert.False(GameSession.Active(Bank));
        }

        /// <summary>
        /// A GET_BANK_TRANSACTIONS push fills the deposit tab with the tax texts, the card grade
        /// (level 3 shows Unique) and the card image, which is fetched from the server by an HTTP
        /// GET on the given path. The sample deposit is MIDDLE, so the FAST list shows no row. That
        /// deposit appears only under the middle toggle, with 40 piastres, tax 30 and 4 days.
        /// </summary>
        [Fact]
        public void BankResponseShowsTheDepositTermsTheCardImageAndEachDepositUnderItsVariant()
        {
            using var game = OpenBank();
            game.Server.Send("{\"responses\":[{\"type\":\"GET_BANK_TRANSACTIONS\",\"bank\":{\"nft_lvl\":3,\"nft_img\":\"img/bank/nft.png\","
                + "\"base_tax\":60,\"min_tax_0\":5,\"days_min_tax\":7,\"rewards\":[],\"deposits\":[{\"type\":\"MIDDLE\",\"tax\":30,\"remaining_days\":4,"
                + "\"date_created\":\"2024-04-25T00:00:00\",\"transactions\":[{\"id\":2,\"piastrs\":40.0}]}]}}]}");
            game.Do("click " + Bank + "/_panelButtons/deposit");

            Assert.True(game.WaitFor(() => GameSession.Text(Bank + "/depositPanel/_baseTax") == "Base tax:<b> 60%"));
            // The sprite is set only after the image download completes, so it is awaited
            // separately from the texts.
            Assert.True(game.WaitFor(() => EngineHost.Find(Bank + "/depositPanel/_nftImage").GetComponent<Image>().sprite != null));
            Assert.Contains("GET /img/bank/nft.png", game.Server.HttpRequests);
            Assert.Equal("NFT bonus:<b> Unique", GameSession.Text(Bank + "/depositPanel/_nftBonusText"));
            Assert.Equal("Minimum tax:<b> 5%", GameSession.Text(Bank + "/depositPanel/_minTax"));
            Assert.Equal("Days to min tax:<b> 7", GameSession.Text(Bank + "/depositPanel/_daysToMinTax"));
            Assert.True(GameSession.Active(Bank + "/depositPanel/_fastDeposit"));
            Assert.False(GameSession.Active(Bank + "/depositPanel/_fastDeposit/_slotsRoot/_depositSlotPrefab"));

            // Turning on the middle toggle hides the fast panel, so one variant's list is shown at
            // a time.
            game.Do("click " + Bank + "/depositPanel/middleToggle");
            Assert.False(GameSession.Active(Bank + "/depositPanel/_fastDeposit"));
            string slot = Bank + "/depositPanel/_middleDeposit/_slotsRoot/_depositSlotPrefab";
            Assert.Equal("40", GameSession.Text(slot + "/piastrsText"));
            Assert.Equal("30", GameSession.Text(slot + "/taxText"));
            // The day count is followed by the fixed unit word "day" even for 4.
            Assert.Equal("4 day", GameSession.Text(slot + "/daysText"));
        }

        /// <summary>
        /// Picking rewards 0 and 1 and applying gives a total of 35.5 piastres, a 90 % tax and 5
        /// days. Combining then sends CREATE_BANK_DEPOSIT FAST followed by the picked reward ids 4
        /// and 5 and a trailing space.
        /// </summary>
        [Fact]
        public void CreatingADepositShowsSumTaxAndDaysAndSendsTheVariantWithTheRewardIds()
        {
            using var game = OpenBank();
            game.Do("click " + Bank + "/_panelButtons/deposit");
            game.Do("click " + Bank + "/depositPanel/_fastDeposit/_createDepositButton");
            string rewards = Bank + "/_allRewardsView/_rewardsParent";
            Assert.True(GameSession.Active(rewards));

            // ClickChild is used because the reward rows are reached by position; each click
            // toggles that row's pick.
            ClickChild(rewards, 0, "_addButton");
            ClickChild(rewards, 1, "_addButton");
            game.Do("click " + Bank + "/_allRewardsView/_applyButton");

            // Once applied, a picked row's add button reads Remove.
            Assert.Equal("Remove", GameSession.Text(rewards + "/_rewardSlotPrefab/_addButton/text"));
            Assert.Equal("35.5", GameSession.Text(Bank + "/_allRewardsView/_piastrsAmount"));
            Assert.Equal("35.5", GameSession.Text(Bank + "/_combineApplyView/_piastrsAmount"));
            Assert.Equal("90 %", GameSession.Text(Bank + "/_combineApplyView/_taxAmount"));
            Assert.Equal("5 days", GameSession.Text(Bank + "/_combineApplyView/_daysAmount"));
            game.Do("click " + Bank + "/_combineApplyView/_combineButton");
            Assert.True(game.Received("CREATE_BANK_DEPOSIT FAST 4 5 "));
            // The reply lists the LONG deposit first, so the new FAST deposit is the second slot.
            Assert.True(game.WaitFor(() => EngineHost.Find(Bank + "/depositPanel/_fastDeposit/_slotsRoot").transform.childCount == 2
                && EngineHost.Find(Bank + "/depositPanel/_fastDeposit/_slotsRoot").transform.GetChild(1).gameObject.activeSelf));
            // The bank stays open after the deposit is created.
            Assert.True(GameSession.Active(Bank));

            // Shorter lists leave no row of the longer ones, and a deposit's transactions are no picks.
            game.Server.Send("{\"responses\":[{\"type\":\"GET_BANK_TRANSACTIONS\",\"bank\":{\"nft_lvl\":-1,\"nft_img\":\"\",\"rewards\":[],"
                + "\"deposits\":[{\"type\":\"FAST\",\"transactions\":[{\"id\":6,\"piastrs\":1.0}]}]}}]}");
            // The pushed list holds one FAST deposit, so the slots root drops back to one child.
            Assert.True(game.WaitFor(() => EngineHost.Find(Bank + "/depositPanel/_fastDeposit/_slotsRoot").transform.childCount == 1));
            game.Do("click " + Bank + "/depositPanel/_fastDeposit/_createDepositButton");
            Assert.True(GameSession.Active(rewards));
            Assert.False(GameSession.Active(rewards + "/_rewardSlotPrefab"));
            game.Do("click " + Bank + "/_allRewardsView/_applyButton");
            // With nothing picked, the sum does not take the transaction's 1 piastre and the tax
            // reads 0 %. Combining then sends no second CREATE_BANK_DEPOSIT within half a second.
            Assert.NotEqual("1", GameSession.Text(Bank + "/_combineApplyView/_piastrsAmount"));
            Assert.Equal("0 %", GameSession.Text(Bank + "/_combineApplyView/_taxAmount"));
            game.Do("click " + Bank + "/_combineApplyView/_combineButton");
            game.Do("wait 0.5");
            Assert.Single(game.Server.Received, c => c.StartsWith("CREATE_BANK_DEPOSIT"));
        }

        /// <summary>
        /// Row 1 is reward 5. Typing 10 into the exchange field shows 25.5 piastres and 17
        /// doubloons to receive, and confirming sends BANK_CLAIM 5 10. The reply disables both
        /// buttons of the first row, reports transaction 7 and lowers the shown piastres to 12.5.
        /// Claiming row 1 outright then sends BANK_CLAIM 5 with no amount.
        /// </summary>
        [Fact]
        public void ClaimTabClaimsARewardAndExchangesAnotherAtTheClaimCourse()
        {
            using var game = OpenBank();
            string slots = Bank + "/claimPanel/rewardsParent";
            Assert.Equal("10", GameSession.Text(slots + "/rewardSlotPrefab/piastrsText"));

            ClickChild(slots, 1, "convertButton");
            game.Do("type " + Bank + "/claimPanel/exchanePanel/doubloonsInputField 10");
            Assert.Equal("25.5", GameSession.Text(Bank + "/claimPanel/exchanePanel/piastrsText"));
            Assert.Equal("17", GameSession.Text(Bank + "/claimPanel/exchanePanel/receiveText"));
            game.Do("click " + Bank + "/claimPanel/exchanePanel/exchangeButton");
            // The first exchange button only opens a confirm panel whose text repeats the amounts;
            // the second one sends the command.
            Assert.Equal("Exchange 10 piastres for 17 doubloons?", GameSession.Text(Bank + "/claimPanel/exchaneConfirmPanel/exchangeText"));
            game.Do("click " + Bank + "/claimPanel/exchaneConfirmPanel/exchangeButton");
            Assert.True(game.Received("BANK_CLAIM 5 10"));

            // The reply marks reward 4 claimed and reports the transaction.
            Assert.True(game.WaitFor(() => GameSession.Text(slots + "/rewardSlotPrefab/claimButton/text") == "Claimed"));
            Assert.False(EngineHost.Find(slots + "/rewardSlotPrefab/claimButton").GetComponent<Button>().interactable);
            Assert.False(EngineHost.Find(slots + "/rewardSlotPrefab/convertButton").GetComponent<Button>().interactable);
            Assert.Equal("Transaction 7: ok", GameSession.Text(Bank + "/claimPanel/exchaneResultPanel/exchangeText"));
            Assert.Equal("12.5", GameSession.Text(Bank + "/claimPanel/exchanePanel/piastrsText"));

            ClickChild(slots, 1, "claimButton");
            Assert.True(game.Received("BANK_CLAIM 5"));
        }

        /// <summary>
        /// The second doubloon card shows 2000 with a +400 bonus and a price of 20. Its buy button
        /// opens the buy page by URL, which this host reports as an OpenURL line on the console.
        /// Console.Out is therefore swapped out for the click and restored in finally even if the
        /// click throws.
        /// </summary>
        [Fact]
        public void DoubloonCardsShowThePackagesAndBuyOpensTheBuyPage()
        {
            using var game = OpenBank();
            game.Do("click " + Bank + "/_panelButtons/buy");
            string card = Bank + "/buyDoubloonsPanel/doubloonsCardViews1";
            Assert.Equal("2000", GameSession.Text(card + "/doublounsText"));
            Assert.Equal("+400", GameSession.Text(card + "/bonusValueText"));
            Assert.Equal("20", GameSession.Text(card + "/buyButton/text"));

            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try { game.Do("click " + card + "/buyButton"); }
            finally { Console.SetOut(console); }
            Assert.Contains("OpenURL: " + game.Server.Url + "account/bank/buy", output.ToString());

            // A BANK_GET_DOUBLOONS_PACKAGES push with one package redraws the cards: the first
            // shows 700, and the second and third are hidden.
            game.Server.Send("{\"responses\":[{\"type\":\"BANK_GET_DOUBLOONS_PACKAGES\",\"doubloons_packages\":[{\"id\":9,\"price\":7,\"base_amount\":700}]}]}");
            Assert.True(game.WaitFor(() => GameSession.Text(Bank + "/buyDoubloonsPanel/doubloonsCardViews0/doublounsText") == "700"));
            Assert.False(GameSession.Active(card));
            Assert.False(GameSession.Active(Bank + "/buyDoubloonsPanel/doubloonsCardViews2"));
        }

        /// <summary>
        /// An nft_lvl of -1 shows none in the grade text, with two spaces after the bold tag. An
        /// empty reward list shows the no-transactions text and leaves the row template inactive.
        /// </summary>
        [Fact]
        public void BankWithoutCardOrRewardsShowsNoneAndTheEmptyClaimText()
        {
            using var game = OpenBank();
            game.Server.Send("{\"responses\":[{\"type\":\"GET_BANK_TRANSACTIONS\",\"bank\":{\"nft_lvl\":-1,\"nft_img\":\"\",\"rewards\":[],\"deposits\":[]}}]}");

            Assert.True(game.WaitFor(() => GameSession.Text(Bank + "/claimPanel/nftGradeText") == "NFT bonus:<b>  none"));
            Assert.True(GameSession.Active(Bank + "/claimPanel/noTransactionText"));
            Assert.False(GameSession.Active(Bank + "/claimPanel/rewardsParent/rewardSlotPrefab"));
        }
    }
}
