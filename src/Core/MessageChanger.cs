/*
 * Reshapes raw server text into JSON that the rest of the code can parse. ChangeStringToResponse
 * rewrites the "responses" field, whose entries arrive as quoted key=value&key=value strings, into
 * an array of JSON objects. RemoveDoblicatedPart and SplitResponses cut apart messages in which
 * several JSON documents were joined, by looking for repeated "{"data":" and "{"responses":"
 * markers.
 */
using Data;
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public class MessageChanger
    {
        /// <summary>
        /// msg must contain "responses":, or IndexOf gives -1 and Substring throws. Everything
        /// before the key is kept, everything after it is replaced by the rebuilt array, and the
        /// result always ends with "]}".
        /// </summary>
        public string ChangeStringToResponse(string msg)
        {
            string[] remsgparts = new string[2];
            int responeIndex = msg.IndexOf("\"responses\":");
            remsgparts[0] = msg.Substring(0, responeIndex);
            remsgparts[1] = msg.Substring(responeIndex).Replace("\"responses\":", "");
            string newmsg = remsgparts[0] + "\"responses\":[";
            string responcesMsg = "";

            int responcesCount = 0;

            List<string> answers = new List<string>();
            bool part = false;


            // Walks the text after the key and toggles part on each quote that has no backslash
            // before it. Characters inside a quoted string are collected with backslashes dropped,
            // so \" inside an entry becomes a plain quote. Every quoted string becomes one entry
            // in answers.
            for (int i = 0; i < remsgparts[1].Length; i++)
            {
                if (part)
                {
                    if (remsgparts[1][i] != '\"' ||
                        string.Format("{0}{1}", remsgparts[1][i - 1], remsgparts[1][i]).Equals("\\\""))
                    {
                        if (remsgparts[1][i] != '\\')
                        {
                            answers[responcesCount] += remsgparts[1][i];
                        }
                    }
                }

                if (remsgparts[1][i] == '\"' && !string.Format("{0}{1}", remsgparts[1][i - 1], remsgparts[1][i]).Equals("\\\""))
                {
                    part = !part;

                    if (!part) responcesCount++;
                    else answers.Add("");
                }   
            }

            for (int j = 0; j < answers.Count;j++)
            {
                string[] responce = answers[j].Split('&');
                string responceJson = "{";
                foreach(var elem in responce)
                {
                    // Splits at the first '=' only, so values may contain '='. Pieces with no '='
                    // are skipped, and an entry with none at all ends up as {} and is left out.
                    string[] data = elem.Split('=', 2);
                    if (data.Length > 1)
                    {
                        if (data[0] == "t")
                        {
                            responceJson += "\"type\":";
                            // The t value is parsed as an integer, cast to States and written by
                            // its enum name. A non-numeric value makes int.Parse throw.
                            responceJson += string.Format("\"{0}\",", (States)int.Parse(data[1]));
                        }
                        else if (data[0] == "m")
                        {
                            responceJson += "\"msg\":";
                            responceJson += "\"" + data[1] + "\",";
                        }
                        else if(data[0].Contains("json")) 
                        {
                            responceJson += "\"" + data[0] + "\":";
                            // Keys that contain "json" keep their value unquoted, so that value
                            // must already be valid JSON.
                            responceJson += data[1] + ",";
                        }
                        else
                        {
                            responceJson += "\"" + data[0] + "\":";
                            responceJson += "\"" + data[1] + "\",";
                        }
                    }
                }
                // Every pair ends with a comma; the last one is dropped before the brace.
                responceJson = responceJson.TrimEnd(',') + "}";

                // Empty responses are skipped; a comma goes before every response but the first.
                if (responceJson == "{}") { responcesMsg = responcesMsg ?? ""; }
                else
                {
                    if (responcesMsg != "")
                    {
                        responcesMsg += ",";
                    }
                    responcesMsg += responceJson;
                }
            }

            return newmsg + responcesMsg + "]}";
        }
        /// <summary>
        /// If "{"data":" occurs more than once, only the text before its last occurrence is kept:
        /// {"data":1}{"data":1} becomes {"data":1}. With one occurrence or none, msg is returned
        /// unchanged.
        /// </summary>
        public string RemoveDoblicatedPart(string msg)
        {
            string firstPart = "{\"data\":";
            string secondMsgPart = msg;
            int firstDataIndex = (msg.IndexOf(firstPart));
            int lastDataIndex = (msg.LastIndexOf(firstPart));
            if (firstDataIndex != lastDataIndex)
            {
                secondMsgPart = msg.Substring(0, lastDataIndex);
            }
            return secondMsgPart;
        }
        /// <summary>
        /// When both markers are present, the message is split at whichever first occurrence comes
        /// later, so the first piece holds the earlier document. For example,
        /// {"data":..}{"responses":..} gives those two pieces. If either marker is missing, the
        /// only piece is msg itself. For each marker that occurs more than once, the text before
        /// its last occurrence is added as an extra piece.
        /// </summary>
        public string[] SplitResponses(string msg)
        {
            Debug.Log("Split");
            string secondPart = "{\"responses\":";
            string firstPart = "{\"data\":";
            string[] msgParts = new string[2];
            int firstIndexData = msg.IndexOf(firstPart);
            int firstIndexResponses = msg.IndexOf(secondPart);
            int lastIndexData = msg.LastIndexOf(firstPart);
            int lastIndexResponses = msg.LastIndexOf(secondPart);
            if (msg.Contains(secondPart) && msg.Contains(firstPart))
            {
                if (firstIndexResponses > firstIndexData)
                {
                    msgParts[0] = msg.Substring(0, msg.IndexOf(secondPart));
                    msgParts[1] = msg.Substring(msg.IndexOf(secondPart));
                }
                else
                {
                    msgParts[0] = msg.Substring(0, msg.IndexOf(firstPart));
                    msgParts[1] = msg.Substring(msg.IndexOf(firstPart));
                }
            }
            else
            {
                msgParts = new string[1];
                msgParts[0] = msg;
            }
            if (firstIndexData != lastIndexData)
            {
                System.Array.Resize<string>(ref msgParts, msgParts.Length + 1);
                msgParts[msgParts.Length - 1] = msg.Substring(0, lastIndexData);
            }
            if (firstIndexResponses != lastIndexResponses)
            {
                System.Array.Resize<string>(ref msgParts, msgParts.Length + 1);
                msgParts[msgParts.Length - 1] = msg.Substring(0, lastIndexResponses);
            }

            return msgParts;
        }
    }
}
