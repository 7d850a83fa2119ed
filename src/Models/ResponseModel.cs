/*
 * One flat shape for deserialized responses: a type string plus many optional fields. A message
 * fills only the fields it carries and leaves the rest at their defaults. Grouped fields cover
 * NFTs, player stats, artifacts, the shop, the bank, doubloons, dots, the enemy, the captain, the
 * ray and the crew.
 */
using System;

namespace Models
{
    [Serializable]
    public class ResponseModel
    {
        public string type { get; set; }
        public string msg { get; set; }
        public string zone { get; set; }
        public string mode { get; set; }
        public string name { get; set; }
        public string ship_name { get; set; }
        public string title { get; set; }
        public string base_url { get; set; }
        public int id { get; set; }
        public NFTCardsModel nft { get; set; }
        public NFTCardModel[] nft_set { get; set; }
        public PlayerStatsModel player { get; set; }
        public ArtifactsModel af { get; set; }
        public StashArtifactsModel stash { get; set; }
        /// <summary>
        /// Because date_upd is a DateTime, a missing value stays at DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime date_upd { get; set; }
        public ShopArtifactModel shop { get; set; }
        public DiaryModel log { get; set; }
        public int[] skins { get; set; }
        public BankModel bank { get; set; }
        public string tutors { get; set; }
        public int transaction_id { get; set; }
        public float pst_available { get; set; }
        public float available_course { get; set; }
        public string status { get; set; }
        public DoubloonsModel[] doubloons_packages { get; set; }

        /// <summary>
        /// Jagged arrays, so each row of dots may have its own length.
        /// </summary>
        public int[][] player_dots { get; set; }
        public int[][] enemy_dots { get; set; }
        public string b_type { get; set; }

        public int flee_chance { get; set; }
        public EnemyModel enemy { get; set; }
        public int side { get; set; }

        public CaptainModel captain { get; set; }

        public RayModel ray { get; set; }

        public CrewSlotInfoModel slot_info { get; set; }
        public CrewAgentsModel dock { get; set; }
        public CrewAgentsModel[] active { get; set; }
        public CrewAgentsModel[] inactive { get; set; }
        public CrewMemberCooldownModel cd_hire { get; set; }
        public RetireModel retire { get; set; }
        public int new_agent { get; set; }
    }
}
