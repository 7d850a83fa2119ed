/*
 * Posts a user report to a report.php script under a given base address and shows the outcome in a
 * text label. SendMail is a coroutine, so callers must run it through StartCoroutine. It sends the
 * raw fields as a form, waits for the request, then sets the label to a colored Failed, Error or
 * Success.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;

public class MailSender
{
    public IEnumerator SendMail(string link ,string messageBody, int tick, string version,string name, int id,
        TMP_Text exeptionText, string messageSubject = "Regular")
    {
        string targetLink = link + "report.php"; //Ссылка на почтовый скрипт.

        string message = string.Format("{0}\n~~~~~~~~~~~~~~~~~~~~~~~~~~\nUser nickname: {1} (id: {2})\nGame version: {3}\nGame tick: {4}\n~~~~~~~~~~~~~~~~~~~~~~~~~~\n{5}",
            messageSubject,name,id,version, tick,messageBody);
            
        WWWForm form = new WWWForm(); //Данные в скрипт.
        
        form.AddField("id", id);
        form.AddField("tick", tick);
        form.AddField("name", name);
        form.AddField("version", version);
        form.AddField("subject", messageSubject);
        form.AddField("body", messageBody);
        
        using (UnityWebRequest www = UnityWebRequest.Post(targetLink, form))
        {

            yield return www.SendWebRequest();
            
            // The label is made visible before the result is checked, so it also shows on a
            // transport failure.
            exeptionText.gameObject.SetActive(true);
            if (www.error != null)
            {
                Debug.Log(www.error); //Передали данные неправильно, или произошла ошибка.
                exeptionText.text = "<color=#BF656A>Failed</color>";
                yield break;
            }

            // A reply starting with ERROR counts as a server-side failure even though the request
            // succeeded; any other reply, including an empty one, counts as success.
            if (www.downloadHandler.text != null)
            {
                string reply = www.downloadHandler.text; //Активность почты.

                Debug.Log(www.downloadHandler.text);
                
                if (reply.StartsWith("ERROR"))
                {
                    exeptionText.text = "<color=#BF656A>Error</color>";
                }
                else
                {
                    exeptionText.text = "<color=#9EFF9A>Success</color>";
                }
            }
        }

        // Reached only when there was no transport error, because the failure branch leaves
        // through yield break.
        Debug.Log("Send Mail to " + targetLink);
    }
}
