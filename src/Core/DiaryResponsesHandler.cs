/*
 * Builds the diary from server log data. A STATE response starts a fresh date-keyed message store
 * and a new DiaryController. Each later log block is split into categorized MessageModel entries,
 * grouped by calendar day, and the store is passed to the controller's SetUp again after every
 * change.
 */
using Core.Controllers;
using Models;
using System;
using System.Collections.Generic;

namespace Core
{
    public class DiaryResponsesHandler : IResponsesHandler
    {
        private readonly DiaryPanelView _diaryPanel;
        /// <summary>
        /// Keys are dates with the time part dropped; each list holds that day's messages in the
        /// order they were added.
        /// </summary>
        private Dictionary<DateTime, List<MessageModel>> _messegeModels = new Dictionary<DateTime, List<MessageModel>>();
        private DiaryController diaryController;

        public DiaryResponsesHandler(DiaryPanelView diaryPanel)
        {
            _diaryPanel = diaryPanel;
        }

        public void SolveResponses(RequestModel requestModel)
        {
            if (requestModel != null)
            {
                for (int i = 0; i < requestModel.responses.Length; i++)
                {
                    ResponseModel response = requestModel.responses[i];

                    if (response.type == "STATE")
                    {
                        _messegeModels = new Dictionary<DateTime, List<MessageModel>>();

                        // Recreated on every STATE, so the button dependencies are set up again
                        // each time.
                        diaryController = new DiaryController(_diaryPanel);
                        diaryController.SetUpButtonDependencies();
                        diaryController.SetUp(_messegeModels);
                    }

                    if (response.log != null)
                    {
                        // Needs a STATE in this batch or an earlier one; before that,
                        // diaryController is null.
                        Add(response.log);
                        diaryController.SetUp(_messegeModels);
                    }
                }
            }
        }

        /// <summary>
        /// The category order pvp, pve, dead, fin decides the order of messages within one day's
        /// list.
        /// </summary>
        private void Add(DiaryModel diaryModel)
        {
            AddByCategory(diaryModel.pvp, MessageCategories.pvp);
            AddByCategory(diaryModel.pve, MessageCategories.pve);
            AddByCategory(diaryModel.dead, MessageCategories.dead);
            AddByCategory(diaryModel.fin, MessageCategories.fin);
        }

        private void AddByCategory(Dictionary<DateTime, string> messages, MessageCategories category)
        {
            if (messages != null)
            {
                foreach (var item in messages)
                {
                    MessageModel messageModel = new MessageModel();
                    messageModel.cat = category;
                    messageModel.date = item.Key;
                    messageModel.msg = item.Value;

                    // Grouping uses DateTime.Date, so messages at 10:15 and 22:40 on the same day
                    // land in one list, while each message keeps its full timestamp.
                    if (_messegeModels.ContainsKey(messageModel.date.Date))
                    {
                        _messegeModels[messageModel.date.Date].Add(messageModel);
                    }
                    else
                    {
                        _messegeModels[messageModel.date.Date] = new List<MessageModel>();
                        _messegeModels[messageModel.date.Date].Add(messageModel);
                    }
                }
            }
        }
    }
}
