/*
 * Keys naming first-time visit flags: a general first visit, and first visits to the profile,
 * stash, shop, leaving, flying, fighting, artifacts and port.
 */
namespace Core
{
    public class TutorialConstatnt
    {
        public const string FIRST_VISIT = "firstVisit";

        public const string PROFILE_VISIT = "profileFirstTime";
        public const string STASH_VISIT = "stashFirstTime";
        public const string SHOP_VISIT = "shopFirstTime";
        public const string LEAVE_VISIT = "leaveFirstTime";
        public const string FLEW_VISIT = "flewFirstTime";
        public const string FIGHT_VISIT = "fightFirstTime";
        public const string ARTIFACT_VISIT = "artifactFirstTime";
        public const string PORT_VISIT = "portFirstTime";
    }
}
