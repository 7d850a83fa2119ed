/*
 * Shows a dated history of server messages in a panel and filters it by category. The constructor
 * builds two lookup tables: colored labels for each category, and the map from toggle to category.
 * It also takes the log slot area from the diary view. SetUp sorts the messages by date once,
 * draws every category, then hooks each category toggle to redraw that same sorted data for its
 * own category. ShowCategories hides all slots and refills one slot per date, while
 * SetUpButtonDependencies separately wires the close button to hide the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Data;
using Models;
using UnityEngine;

namespace Core.Controllers
{
    /// <summary>
    /// Контроллер панели, отображающея история последних сообщений с сервера
    /// </summary>
    public class DiaryController
    {
        /// <summary>
        /// Слой который будет управлять этим контроллером
        /// </summary>
        private readonly DiaryPanelView _diaryPanelView;
        /// <summary>
        /// Слот на который будет выкладываться контент в панели
        /// </summary>
        private readonly LogsPanelView _logsPanelView;
        /// <summary>
        /// Класс, создающий текстовые слоты на панели
        /// </summary>
        private TextsCreator _textsCreator;
        /// <summary>
        /// Список располагаемых категорий сообщения и их текстовое представление
        /// </summary>
        private Dictionary<MessageCategories, string> _categoryTexts;
        /// <summary>
        /// Список переключаемых категорий сообщения и их соответствующие переключатели
        /// </summary>
        private Dictionary<ToggleVariants, MessageCategories> _categoryEnums;

        public DiaryController(DiaryPanelView diaryPanelView)
        {
            _textsCreator = new TextsCreator();
            // Labels placed inside each log line; master has no label here and serves as the
            // show-all filter in ShowCategories.
            _categoryTexts = new Dictionary<MessageCategories, string>
            {
                {MessageCategories.pvp, $"<color=#FB3625>PVP</color>"},
                {MessageCategories.pve, $"<color=#BF656A>PVE</color>"},
                {MessageCategories.dead, $"<color=#6B697B>Death</color>"},
                {MessageCategories.fin, $"<color=#FFCC87>Finance</color>"},
            };
            // Maps each toggle variant to the category it filters; MASTER selects master, which
            // ShowCategories treats as matching every message.
            _categoryEnums = new Dictionary<ToggleVariants, MessageCategories>
            {
                {ToggleVariants.PVP, MessageCategories.pvp},
                {ToggleVariants.PVE, MessageCategories.pve},
                {ToggleVariants.DEATH, MessageCategories.dead},
                {ToggleVariants.FINANCE, MessageCategories.fin},
                {ToggleVariants.MASTER, MessageCategories.master},
            };

            _diaryPanelView = diaryPanelView;
            _logsPanelView = diaryPanelView.LogsPanel;
        }

        /// <summary>
        /// Сортирует сообщения по дате, показывает все категории и подписывает переключатели категорий
        /// </summary>
        /// <param name="messageModels"></param>
        public void SetUp(Dictionary<DateTime, List<MessageModel>> messageModels)
        {
            // Rebuilds the dictionary from the keys in ascending date order; ShowCategories and
            // every toggle handler walk this rebuilt copy, not the caller's dictionary.
            messageModels = messageModels.OrderBy(obj => obj.Key).ToDictionary(obj => obj.Key, obj => obj.Value);

            ShowCategories(MessageCategories.master, messageModels);

            for (int toggle = 0; toggle < _logsPanelView.Toggles.RegularToggles.Length; toggle++)
            {
                // Copies the loop index so each handler keeps its own toggle index, since the for
                // variable itself is shared across iterations.
                var number = toggle;
                ToggleView view = _logsPanelView.Toggles.RegularToggles[number];
                view.OnToogleChange += () =>
                {
                    // Redraws only when this toggle turns on, so the off change of the previously
                    // selected toggle does nothing.
                    if (_logsPanelView.Toggles.RegularToggles[number].Toggle.isOn)
                    {
                        ShowCategories(_categoryEnums[_logsPanelView.Toggles.RegularToggles[number].ToggleVariant], messageModels);
                    }
                };
            }
        }

        /// <summary>
        /// Раскладывает по слоту структуру данных текущего подключения
        /// </summary>
        /// <param name="categorie"></param>
        private void ShowCategories(MessageCategories categorie, Dictionary<DateTime, List<MessageModel>> messageModels)
        {
            int logCount = 0;
            // Hides every slot first so slots filled for an earlier category do not stay visible.
            for (int slot = 0; slot < _logsPanelView.LogSlotViews.Length; slot++)
            {
                _logsPanelView.LogSlotViews[slot].gameObject.SetActive(false);
            }
            // Each date key owns the slot at its position in the key order, even when nothing
            // matches, so there must be at least as many slots as dates; e.g. with pvp selected
            // and dates holding 2, 0 and 1 pvp messages, slots 0 and 2 show 2 and 1 lines and slot
            // 1 stays hidden.
            foreach (DateTime time in messageModels.Keys)
            {
                var matchCount = 0;
                List<MessageModel> models = messageModels[time];
                for (int model = 0; model < models.Count; model++)
                {
                    if (models[model].cat == categorie || categorie == MessageCategories.master)
                    {
                        matchCount++;
                    }
                }
                if (matchCount == 0)
                {
                    logCount++;
                    continue;
                }
                _logsPanelView.LogSlotViews[logCount].gameObject.SetActive(true);

                // Asks the text creator for matchCount texts in this slot; the loop below writes
                // SlotTexts indexes 0 to matchCount - 1.
                _textsCreator.Create(_logsPanelView.TextPrefab, _logsPanelView.LogSlotViews[logCount], matchCount);

                _logsPanelView.LogSlotViews[logCount].DateText.text = time.ToShortDateString();

                int counter = 0;
                foreach (MessageModel model in models)
                {
                    if (model.cat == categorie || categorie == MessageCategories.master)
                    {
                        // Each line reads as the time in brackets, the colored category label in
                        // parentheses, then the message text.
                        _logsPanelView.LogSlotViews[logCount].SlotTexts[counter].text = $"[{model.date.ToShortTimeString()}] ({_categoryTexts[model.cat]}) {model.msg}";
                        counter++;
                    }
                }
                logCount++;
            }
        }

        /// <summary>
        /// Устанавливает зависимости ui для кнопок внутри панели
        /// </summary>
        public void SetUpButtonDependencies()
        {
            // Clearing the delegate first drops earlier handlers, so repeated calls leave a single
            // close action.
            _diaryPanelView.PanelCloseButton.OnButtonPressed = null;
            _diaryPanelView.PanelCloseButton.OnButtonPressed += () =>
            {
                _diaryPanelView.gameObject.SetActive(false);
            };
        }
    }
}
