/*
 * Drives the bug report panel: choosing an image through a file browser, sending the report by
 * mail, and resetting the form when the panel closes. The constructor subscribes SetImage to the
 * browser's image event and TurnOffObjects to the panel's close event, and SetUp adds the send and
 * browse button handlers. SendMail fills the MailSender coroutine with game and player data from
 * IProvideGameData and hands it to the coroutine runner.
 */
using UnityEngine;

namespace Core.Controllers
{
    /// <summary>
    /// Контроллер панели сообщения об ошибке
    /// </summary>
    public class ReportPanelController
    {
        /// <summary>
        /// Слой панели сообщения об ошибке
        /// </summary>
        private readonly ReportPanelView _reportPanelView;
        /// <summary>
        /// Работает с корутинами
        /// </summary>
        private readonly ICoroutineRunner _coroutineRunner;
        /// <summary>
        /// Базовый класс данных конттроллеров
        /// </summary>
        private readonly IProvideGameData _provideGameData;
        /// <summary>
        /// Требуется для открытия браузера, дает возможность выбрать картинку из локальных пространств памяти на устройстве
        /// </summary>
        private FileBrowserUpdate _fileBrowser;
        /// <summary>
        /// Путь из браузера
        /// </summary>
        private string _imagePath;
        private MailSender _mailSender = new MailSender();

        public ReportPanelController(ReportPanelView reportPanelView, ICoroutineRunner coroutineRunner, IProvideGameData provideGameData)
        {
            // The browser gets the same coroutine runner, and its result arrives through
            // OnImageChoose rather than as a return value.
            _fileBrowser = new FileBrowserUpdate(coroutineRunner);

            _fileBrowser.OnImageChoose += SetImage;

            _reportPanelView = reportPanelView;
            
            _coroutineRunner = coroutineRunner;
            
            _provideGameData = provideGameData;

            _reportPanelView.OnPanelClose += TurnOffObjects;
        }

        public void SetUp()
        {
            _reportPanelView.SendMailButton.OnButtonPressed += () =>
            {
                 SendMail();
            };

            _reportPanelView.OpenExplorerButton.OnButtonPressed += () =>
            {
                _fileBrowser.OpenFileBrowser();
            };
        }


        /// <summary>
        /// Texture and error are checked separately, so one callback can show the preview, the
        /// error text or both; the path is kept only when a texture arrived.
        /// </summary>
        private void SetImage(Texture2D texture, string path, string error)
        {
            if (texture != null)
            {
                _reportPanelView.ShowImage.gameObject.SetActive(true);
                _reportPanelView.ShowImage.texture = texture;
                _imagePath = path;
            }
            if (error != null)
            {
                _reportPanelView.ExeptionText.gameObject.SetActive(true);
                _reportPanelView.ExeptionText.text = error;
            }
        }

        private void SendMail()
        {
            // The body is mandatory, and an empty subject is sent as Regular; the error text
            // object is passed along to the mail sender.
            if (_reportPanelView.BodyInputField.InputText != "")
            {
                _coroutineRunner.StartCoroutine(_mailSender.SendMail(
                _provideGameData.GetGameURL,
                _reportPanelView.BodyInputField.InputText,
                _provideGameData.GetTick,
                _provideGameData.GetVersion,
                _provideGameData.GetPlayerName,
                _provideGameData.GetPlayerId,
                _reportPanelView.ExeptionText,
                _reportPanelView.SubjectInputField.InputText != "" ? _reportPanelView.SubjectInputField.InputText : "Regular"));
            }
            else
            {
                _reportPanelView.ExeptionText.gameObject.SetActive(true);
                _reportPanelView.ExeptionText.text = "<color=#BF656A>Please, fill the mandatory fields</color>";
            }
        }


        /// <summary>
        /// Hides the preview and the message, asks both input fields to clear and forgets the
        /// chosen path, so a reopened panel starts empty.
        /// </summary>
        private void TurnOffObjects()
        {
            _reportPanelView.ExeptionText.gameObject.SetActive(false);
            _reportPanelView.ShowImage.gameObject.SetActive(false);
            _reportPanelView.BodyInputField.OnInputFieldClear?.Invoke();
            _reportPanelView.SubjectInputField.OnInputFieldClear?.Invoke();
            _imagePath = "";
        }
    } 
}
