/*
 * Tracks finished tutorials as one-character flags in a static table that all instances share,
 * keyed by tutorial variant. Flags arrive as a string through RecieveTutorialInfo and leave as a
 * TUTORS command after each completion.
 */
using Core;
using System.Collections.Generic;
using UnityEngine;

namespace Data
{
    public class TutorialInfo
    {
        public static Dictionary<TutorialVariants, string> TutorialStats = new Dictionary<TutorialVariants, string>();
        public TutorialInfo(){ }
        public bool UnactiveTutorial(TutorialVariants variant)
        {
            // A variant with no flag gives true, the same as flag 0.
            if(!TutorialStats.ContainsKey(variant))
            {return true;}
            
            return TutorialStats[variant] == "0";
        }
        public void TutorialCompleted(TutorialVariants variant)
        {
            TutorialStats[variant] = "1";
            SendTutorialInfo();
        }
        private void SendTutorialInfo()
        {
            var request = "TUTORS ";
            for (int i = 0; i < System.Enum.GetValues(typeof(TutorialVariants)).Length; i++)
            {
                request += TutorialStats.ContainsKey((TutorialVariants)i) ? TutorialStats[(TutorialVariants)i] : "0";                
            }
            // Cuts everything after the last 1: flags 0,1,0,0 give TUTORS 0100, the last 1 sits at
            // index 8, and Remove(9) leaves TUTORS 01. A 1 is always present, because this runs
            // only after a completion.
            if (request.LastIndexOf("1") < request.Length-1)
            {
                request = request.Remove(request.LastIndexOf("1")+1);
            }
            JSCommandSender.SendCommand(request);
        }
        public void RecieveTutorialInfo(string tutors)
        {
            // Copies one character per variant index. A shorter string leaves the remaining flags
            // as they were, so 01 sets only the first two.
            for (int i = 0; i < System.Enum.GetValues(typeof(TutorialVariants)).Length; i++)
            {
                if (tutors.Length > i)
                {
                    TutorialStats[(TutorialVariants)i] = tutors[i].ToString();
                }
            }
        }
    }
}
