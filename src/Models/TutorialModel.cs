/*
 * Nine integer first-time fields. TutorialInfo keeps its own flags in a static string table and
 * does not read this model.
 */
using System;

namespace Models
{
    [Serializable]
    public class TutorialModel
    {
        public int firstVisit { get; set; }
        public int profileFirstTime { get; set; }
        public int stashFirstTime { get; set; }
        public int shopFirstTime { get; set; }
        public int leaveFirstTime { get; set; }
        public int flewFirstTime { get; set; }
        public int fightFirstTime { get; set; }
        public int artifactFirstTime { get; set; }
        public int portFirstTime { get; set; }
    }
}
