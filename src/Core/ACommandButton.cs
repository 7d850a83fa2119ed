/*
 * Drives a three-way mode button that cycles the player between the "hide", "expl" and "agro"
 * modes. ResetQueue builds a rotation of send-mode actions that starts just after the player's
 * current mode. ActivateButtonAction takes the next entry and sends a MODE command, or NOP when it
 * lands on the current mode, then puts the entry back at the end and raises the shared
 * OnButtonPressed event. When a button of another type raises that event, StopSendingRequest
 * rebuilds the rotation and the view from the player's current mode. SetUpButton, ButtonInfo and
 * both text dictionaries must be filled before any view update, since each update reads them.
 */
using System.Collections.Generic;
using Data;
using GameAnalyticsSDK;
using TMPro;
using Unity.VectorGraphics;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace Core
{
    public abstract class ACommandButton
    {
        private AButtonView _aButtonView;
        public AButtonView AButtonView
        {
            get { return _aButtonView; }
            set { _aButtonView = value; }
        }

        private ButtonInfoView _buttonInfoView;

        public ButtonInfoView ButtonInfo
        {
            get { return _buttonInfoView; }
            set { _buttonInfoView = value; }
        }
        
        /// <summary>
        /// Keyed by mode string and used for the button label and the info header. It is empty
        /// here, so a subclass must fill it, or the first view update throws KeyNotFoundException.
        /// </summary>
        public Dictionary<string, string> ModesVisualText = new();
        public Dictionary<string, string> ModesCommandText = new();

        protected bool wasEnemyTurn = true;

        /// <summary>
        /// ResetQueue reaches these entries by casting the loop indices 0 to 2 to
        /// ButtonModeVariants, so the lookups rely on HIDE, EXPL and AGRO having the underlying
        /// values 0, 1 and 2.
        /// </summary>
        private Dictionary<ButtonModeVariants, string> _modes = new()
        {
            { ButtonModeVariants.HIDE, "hide" }, { ButtonModeVariants.EXPL, "expl" },
            { ButtonModeVariants.AGRO, "agro" }
        };

        private Dictionary<string, string> _modeDescriptions = new()
        {
            {
                "hide",
                $"Dmg: <b><color=#ff0000>75%</color></b> Absorb: <b><color=#00ff00>20%</color></b> Absorb PvP: <b><color=#00ff00>70%</color></b> Spd: <b><color=#ff0000>50%</color></b> Acc: <b><color=#00ff00>125%</color></b> Man: <b><color=#00ff00>150%</color></b> Repair Def Batl: <b><color=#00ff00>15%</color></b> \nCost Repair Batl: <b><color=#00ff00>low</color></b> PvE Encounter: <b><color=#ff0000>rarely</color></b>"
            },
            {
                "expl",
                $"Dmg: <b>100%</b> Absorb: <b>10%</b> Absorb PvP: <b>30%</b> Spd: <b>100%</b> Acc: <b>100%</b> Man: <b><color=#00ff00>125%</b></color> Repair Def Batl: <b>12%</b> \nCost Repair Batl: <b>normal</b> PvE Encounter: <b>normal</b>"
            },
            {
                "agro",
                $"Dmg: <b><color=#00ff00>150%</color></b> Absorb: <b><color=#ff0000>5%</color></b> Absorb PvP: <b><color=#ff0000>10%</color></b> Spd: <b><color=#00ff00>150%</color></b> Acc: <b><color=#ff0000>80%</color></b> Man: <b><color=#ff0000>50%</color></b> Repair Def Batl: <b><color=#ff0000>7%</color></b> \nCost Repair Batl: <b><color=#ff0000>high</color></b> PvE Encounter: <b><color=#00ff00>often</color></b>"
            }
        };

        /// <summary>
        /// Index of the mark image lit for each mode, so SetUpButton must receive at least three
        /// images.
        /// </summary>
        private Dictionary<string, int> _modeNumbers = new()
        {
            { "hide", 0 },
            { "expl", 1 },
            { "agro", 2 }
        };

        private TMP_Text _buttonText;
        private SVGImage[] _markImages;

        /// <summary>
        /// Filled and rotated together with _modesNameQueue: the action at each position sends the
        /// mode named at the same position.
        /// </summary>
        private readonly Queue<System.Action> _modesQueue = new();
        private readonly Queue<string> _modesNameQueue = new();

        private readonly IChangeConsole _changeConsole;
        protected readonly IProvideGameData _provideGameData;
        private IProvideButtonPressAction _buttonPressAction;
        private readonly ICommandChanger _currentCommandChanger;
        private readonly ILoadGameData _loadGameData;
        private ColorConvertor _colorConvertor;

        private IChangeConsole changeConsole;
        private IProvideGameData provideGameData;
        private IProvideButtonPressAction buttonPressAction;
        private ICommandChanger currentCommandChanger;

        protected ACommandButton(IChangeConsole changeConsole, IProvideGameData provideGameData,
            IProvideButtonPressAction buttonPressAction, ICommandChanger currentCommandChanger,
            ILoadGameData loadGameData)
        {
            _changeConsole = changeConsole;
            _provideGameData = provideGameData;
            _buttonPressAction = buttonPressAction;
            _currentCommandChanger = currentCommandChanger;
            _loadGameData = loadGameData;

            // Every button press reaches StopSendingRequest, including this button's own, and it
            // ignores presses raised with this button's type.
            _buttonPressAction.OnButtonPressed += StopSendingRequest;

            _colorConvertor = new ColorConvertor();
        }

        public void SetUpButton(TMP_Text text, SVGImage[] markImages)
        {
            _buttonText = text;
            _markImages = markImages;
        }

        public virtual void ResetButton(Models.RequestModel requestModel = null)
        {
            string mode = _provideGameData.GetPlayerMode;
            ResetQueue(mode);
            ChangeButtonView(mode);
        }

        public void SetView(Models.RequestModel requestModel = null)
        {
            string mode = _provideGameData.GetPlayerMode;
            ResetQueue(mode);
            ChangeButtonView(mode);
        }
        /// <summary>
        /// Example: for mode "expl" the loop finds EXPL (1), so the queue becomes agro, hide, expl;
        /// the third press lands on expl again and sends NOP. A mode matching none of the three
        /// leaves currentMode at HIDE, giving expl, agro, hide.
        /// </summary>
        private void ResetQueue(string mode)
        {
            _modesQueue.Clear();
            _modesNameQueue.Clear();

            ButtonModeVariants currentMode = ButtonModeVariants.HIDE;
            for (int i = 0; i < _modes.Count; i++)
            {
                if (_modes[(ButtonModeVariants)i] == mode)
                {
                    currentMode = (ButtonModeVariants)i;
                }
            }

            for (int i = (int)currentMode + 1; i < _modes.Count; i++)
            {
                ButtonModeVariants buttonModeV = (ButtonModeVariants)i;
                // buttonModeV is declared inside the loop, so each delegate captures its own mode
                // instead of the last value of i.
                _modesQueue.Enqueue(delegate { SendCommand(_modes[buttonModeV]); });
                _modesNameQueue.Enqueue(_modes[buttonModeV]);
            }

            for (int i = 0; i <= (int)currentMode; i++)
            {
                ButtonModeVariants buttonModeV = (ButtonModeVariants)i;
                _modesQueue.Enqueue(delegate { SendCommand(_modes[buttonModeV]); });
                _modesNameQueue.Enqueue(_modes[buttonModeV]);
            }
        }

        private void SetCurrentText(string mode)
        {
            _buttonText.text = ModesVisualText[mode];
        }

        /// <summary>
        /// Dims every mark, then lights the one for the mode; for "agro" that is _markImages[2].
        /// </summary>
        private void SetCurrentImageMark(string mode)
        {
            for (int i = 0; i < _markImages.Length; i++)
            {
                _markImages[i].color = _colorConvertor.GetColorFromString(ConstantsColor.INACTIVE_MARK_CODE);
            }

            _markImages[_modeNumbers[mode]].color = _colorConvertor.GetColorFromString(ConstantsColor.ACTIVE_MARK_CODE);
        }

        private void SetInfoTexts(string mode)
        {
            // ButtonInfo must be assigned before this runs; the header reads, for example,
            // "Balanced mode ".
            ButtonInfo.AditionalText.text = _modeDescriptions[mode];
            ButtonInfo.HeaderText.text = ModesVisualText[mode] + " mode ";
        }

        /// <summary>
        /// A press on another button type drops whatever mode this button was offering and returns
        /// it to the player's current mode with a fresh rotation.
        /// </summary>
        private void StopSendingRequest(System.Type type)
        {
            if (type != GetType())
            {
                SetView();
            }
        }

        /// <summary>
        /// Shows the chosen mode and registers this button as the chosen command. It writes a
        /// console line such as "Getting ready to switch to aggressive mode" and sends "MODE agro";
        /// the mode is returned unchanged.
        /// </summary>
        public virtual string SendCommand(string mode)
        {
            ChangeButtonView(mode);



            if (_provideGameData.GetGameZone == "expl")
            {
                GameAnalytics.NewDesignEvent("ChangeModeExplorer");
            }
            else if (_provideGameData.GetGameZone == "batl")
            {
                GameAnalytics.NewDesignEvent("ChangeModeBattle");
            }
            _currentCommandChanger.ChooseCommandCommand(this, mode);
            _changeConsole.ChangeConsoleText("Getting ready to switch to " + ModesCommandText[mode].ToLower() +
                                             " mode");
            JSCommandSender.SendCommand("MODE " + mode);
            return mode;
        }

        /// <summary>
        /// Used when the rotation lands on the mode the player already has: the view returns to
        /// that mode, the chosen command is cleared and "NOP" is sent.
        /// </summary>
        public void SendNopCommand()
        {
            string mode = _provideGameData.GetPlayerMode;
            ChangeButtonView(mode);
            _currentCommandChanger.RemoveCommandCommand();
            _changeConsole.ChangeConsoleText("Stay in " + ModesCommandText[mode].ToLower() + " mode");
            JSCommandSender.SendCommand("NOP");
        }

        private void ChangeButtonView(string mode)
        {
            SetCurrentText(mode);
            SetCurrentImageMark(mode);
            SetInfoTexts(mode);
        }

        /// <summary>
        /// ResetButton or SetView must have filled the queues first, since Dequeue on an empty
        /// queue throws InvalidOperationException.
        /// </summary>
        public void ActivateButtonAction()
        {
            string mode = _provideGameData.GetPlayerMode;
            System.Action doSomeAction = _modesQueue.Dequeue();
            string modeName = _modesNameQueue.Dequeue();

            Debug.Log($"Same mode: {modeName == mode} {mode} {modeName}");

            if (modeName != mode)
            {
                doSomeAction();
            }
            else
            {
                SendNopCommand();
            }
            // Each entry goes to the back after it runs, so repeated presses cycle through all
            // three modes and the two queues stay aligned.
            _modesQueue.Enqueue(doSomeAction);
            _modesNameQueue.Enqueue(modeName);
            // Raised with this button's type, so this instance keeps its rotation while buttons of
            // other types reset themselves.
            _buttonPressAction.OnButtonPressed?.Invoke(GetType());
        }
    }
}
