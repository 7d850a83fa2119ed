/*
 * A two-state toggle for one player request: actionsQueue alternates SendRequest and
 * RemoveRequest. Each press runs the front action, moves it to the back and raises the shared
 * OnButtonPressed event with this type. A press on any other button type rebuilds the queue, so
 * the next press here sends again.
 */
using GameAnalyticsSDK;
using Models;
using UnityEngine;

namespace Core
{
    public abstract class ARequestButton
    {
        public IChangeConsole ChangeConsole;
        private AButtonView _aButtonView;

        public AButtonView AButtonView
        {
            get { return _aButtonView; }
            set { _aButtonView = value; }
        }

        protected IProvideButtonPressAction _buttonPressAction;
        protected IRequestChanger _currentCommandChanger;
        /// <summary>
        /// Invoked before the queued action on every press.
        /// </summary>
        public System.Action OnButtonPrePressed;
        protected System.Collections.Generic.Queue<System.Action> actionsQueue = new();
        protected bool wasEnemyTurn = true;
        public bool ButtonPressed;

        protected ARequestButton(IChangeConsole changeConsole, IProvideButtonPressAction buttonPressAction,
            IRequestChanger currentCommandChanger)
        {
            // This runs in the base constructor, so an override of SetUpQueue runs before the
            // subclass constructor body.
            SetUpQueue();
            ChangeConsole = changeConsole;
            _buttonPressAction = buttonPressAction;
            _buttonPressAction.OnButtonPressed += ResetQueue;

            _currentCommandChanger = currentCommandChanger;
        }

        public virtual void SendRequest()
        {
            _currentCommandChanger.ChooseRequestCommand(this, true);
            ButtonPressed = true;
        }

        /// <summary>
        /// Cancels only when ButtonPressed is set: it clears the chosen request, sends "NOP" and
        /// clears the flag. Otherwise it sends the request instead.
        /// </summary>
        public virtual void RemoveRequest()
        {
            if (ButtonPressed == true)
            {
                _currentCommandChanger.RemoveRequestCommand();
                JSCommandSender.SendCommand("NOP");
                ChangeConsole.ChangeConsoleText("Cancel that.");
                ButtonPressed = false;
            }
            else
            {
                SendRequest();
            }

        }

        public virtual void ResetButton(RequestModel requestModel = null)
        {
            SetUpQueue();
        }

        private void ResetQueue(System.Type type)
        {
            if (type != GetType())
            {
                SetUpQueue();
            }
        }

        /// <summary>
        /// Clearing first keeps a rebuild from stacking a second pair.
        /// </summary>
        public virtual void SetUpQueue()
        {
            actionsQueue.Clear();
            actionsQueue.Enqueue(SendRequest);
            actionsQueue.Enqueue(RemoveRequest);
        }

        public void ActivateButtonAction()
        {
            OnButtonPrePressed?.Invoke();
            System.Action doSomeAction = actionsQueue.Dequeue();
            doSomeAction();
            actionsQueue.Enqueue(doSomeAction);
            _buttonPressAction.OnButtonPressed?.Invoke(GetType());
        }
    }
}
