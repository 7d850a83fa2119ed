/*
 * One message with a category, a timestamp and its text.
 */
using System;
using UnityEngine;

namespace Models
{
    public class MessageModel
    {
        public MessageCategories cat { get; set; }
        public DateTime date { get; set; }
        public string msg { get; set; }
    }
}
