/*
 * Data for one bank deposit: its owner, type, claim flag as a string and its reward transactions.
 * The transactions list starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace Models
{
    public class BankDepositModel
    {
        public int id { get; set; }
        public int user_id { get; set; }
        public DateTime date_created { get; set; }
        public DepositVariants type { get; set; }
        public string is_claimed { get; set; }
        public List<BankRewardModel> transactions { get=>_transactions; set=>_transactions=value; }
        public int tax { get; set; }
        public int remaining_days { get; set; }
        
        private List<BankRewardModel> _transactions = new List<BankRewardModel>();
    }
}
