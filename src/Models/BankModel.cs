/*
 * Bank settings and state in two data classes with preset defaults, so a fresh BankModel already
 * carries usable numbers before any data is assigned. BankModel holds the tax settings, rewards,
 * deposits and nft level, and BankRewardModel describes one reward entry.
 */
using System;
namespace Models
{
    public class BankModel
    {
        private int _nft_lvl = -1;
        private int _baseTax = 70;
        private int _minimumTax = 10;
        private int _daysMinTax = 10;
        /// <summary>
        /// Starts with two reward entries, each carrying the BankRewardModel defaults below.
        /// </summary>
        private BankRewardModel[] _rewards=new BankRewardModel[]{new BankRewardModel() ,new BankRewardModel()};
        private int _trophies = 1000;
        private int _distribution=10000;
        private int _expectedReward=1;
        private float _claim_course=1.7f;
        
        /// <summary>
        /// nft_lvl reads and writes _nft_lvl and starts at -1.
        /// </summary>
        public int nft_lvl { get => _nft_lvl; set => _nft_lvl = value; }
        public string nft_img { get; set; }
        public BankRewardModel[] rewards { get => _rewards; set=>_rewards=value;}
        /// <summary>
        /// deposits has no default and stays null until assigned.
        /// </summary>
        public BankDepositModel[] deposits { get; set; }
        /// <summary>
        /// Property names differ from their backing fields; for example, min_tax_0 reads and writes
        /// _minimumTax.
        /// </summary>
        public int base_tax { get=>_baseTax; set=>_baseTax=value; }
        public int min_tax_0 { get=>_minimumTax; set=>_minimumTax=value; }
        public int days_min_tax { get=>_daysMinTax; set=>_daysMinTax=value; }
        public float claim_course { get=>_claim_course; set=>_claim_course=value; }
        public int Trophies { get=>_trophies; set=>_trophies=value; }
        public int Distribution { get=>_distribution;  set=>_distribution=value; }
        public int ExpectedReward { get=>_expectedReward;  set=>_expectedReward=value; }
    }

    public class BankRewardModel
    {
        /// <summary>
        /// The default date is taken in local time when each instance is created.
        /// </summary>
        private DateTime _date = DateTime.Now;
        private float _piastrs = 10;
        private int _daysRemaining = 2;
        private int _tax = 90;
        private int _id = 4;
        
        public DateTime DateTime { get=>_date; set=>_date=value; }
        public float Piastrs { get=>_piastrs; set=>_piastrs=value; }
        /// <summary>
        /// DaysTax is stored in _daysRemaining.
        /// </summary>
        public int DaysTax { get=>_daysRemaining; set=>_daysRemaining=value; }
        public int tax { get=>_tax; set=>_tax=value; }
        public int Id { get=>_id; set=>_id=value; }
        public bool IsClaimed { get; set; }
    }
}
