/*
 * Tutorial list button that, on Start, shows a fixed display name for the tutorial variant set in
 * the inspector.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Core
{
    public class TutorialButton : AButtonView
    {
        public TutorialVariants Variant
        {
            get { return variant; }
        }
        [SerializeField] private TutorialVariants variant;
        [SerializeField] private TMP_Text tutorialNameText;
        /// <summary>
        /// Maps each listed variant to its label. A variant with no entry makes Start throw
        /// KeyNotFoundException, so each new variant needs a name here.
        /// </summary>
        private readonly Dictionary<TutorialVariants, string> _tutorialNames = new Dictionary<TutorialVariants, string>()
        {
            {TutorialVariants.FIRST_VISIT,"Welcome tutorial"},
            {TutorialVariants.PROFILE_VISIT,"Profile tutorial"},
            {TutorialVariants.STASH_VISIT,"Stash tutorial"},
            {TutorialVariants.SHOP_VISIT,"Shop tutorial"},
            {TutorialVariants.LEAVE_VISIT,"Leave tutorial"},
            {TutorialVariants.ARTIFACT_VISIT,"Artifact tutorial"},
            {TutorialVariants.PORT_VISIT,"Port tutorial"},
            {TutorialVariants.HIRE_VISIT,"Hire tutorial"}
        };

        void Start()
        {
            tutorialNameText.text = _tutorialNames[variant];
        }
    }
}
