/*
 * Turns remote images into sprites in two ways. The coroutine path caches the PNG in persistent
 * storage by id, hands the sprite to an ISpriteResource and then invokes a callback. The async
 * path returns a compressed sprite directly. Both centre the pivot, use 100 pixels per unit and
 * can switch to point filtering.
 */
using Core;
using Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;

namespace Data
{
    public class WebSpritesLoader
    {
        private CoroutineManager _coroutineManager;
        private int version = 0;

        public WebSpritesLoader(CoroutineManager coroutineManager)
        {
            _coroutineManager = coroutineManager;
        }

        /// <summary>
        /// An empty url starts nothing, so the callback never fires in that case.
        /// </summary>
        public void LoadSpritesToResources(ISpriteResource spriteResource, string id, string url, string baseUrl, Action<NFTCardModel[]> onDownloadEnd, NFTCardModel[] cards, bool pointerMode = false)
        {
            if (url != "")
            {
                _coroutineManager.StartCoroutine(TryDownloadSpritesToRespources(spriteResource, id, url, baseUrl, onDownloadEnd, cards, pointerMode));
            }
        }
        IEnumerator TryDownloadSpritesToRespources(ISpriteResource spriteResource, string id, string url, string baseUrl, Action<NFTCardModel[]> onDownloadEnd, NFTCardModel[] cards, bool pointerMode)
        {
            while (!Caching.ready)
            {
                yield return null;
            }

            using WWW www = new WWW(baseUrl + url);
            yield return www;
            // On a network error the coroutine logs and ends, storing no sprite and skipping the
            // callback.
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log(www.error);
                yield break;
            }

            try
            {
                Texture2D txtr=null;
                // Cached by id in persistentDataPath as "_nft" + id. Once that file exists, the
                // stored PNG is used instead of the download, and the filter and wrap settings are
                // not applied to it.
                if (!File.Exists(Path.Combine(Application.persistentDataPath, "_nft" + id)))
                {
                    txtr = www.texture;
                    if (pointerMode)
                    {
                        txtr.filterMode = FilterMode.Point;
                    }
                    txtr.wrapMode = TextureWrapMode.Clamp;
                    byte[] byteArray = txtr.EncodeToPNG();
                    File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "_nft" + id), byteArray);

                }
                else
                {
                    byte[] Loadbytes = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "_nft" + id));
                    // LoadImage resizes the 1x1 texture to the stored PNG's dimensions.
                    txtr = new Texture2D(1, 1);
                    txtr.LoadImage(Loadbytes);
                }
                // The rect covers the whole texture, the pivot is the centre and 100 pixels make
                // one unit, so a 200x100 image is 2 by 1 units.
                var sprite = Sprite.Create(txtr, new Rect(0, 0, txtr.width, txtr.height), new Vector2(0.5f, 0.5f), 100);
                spriteResource.LoadSprite(id, sprite);
            }
            catch
            {
                // Any exception while decoding, encoding or writing stores null under the id, and
                // the callback below still runs.
                spriteResource.LoadSprite(id, null);
            }

            // Runs after both success and failure, receiving the cards passed in unchanged.
            onDownloadEnd?.Invoke(cards);
        }
        /// <summary>
        /// Returns null for an empty url or when reading or preparing the texture throws.
        /// </summary>
        public async Task<Sprite> DownloadSprite(string url, string name, bool pointerMode=false)
        {
            if (url != "")
            {

                using (UnityWebRequest www = UnityWebRequestTexture.GetTexture(url))
                {
                    // Request and wait for the desired page.
                    var asyncOp = www.SendWebRequest();
                    while (!asyncOp.isDone)
                        await Task.Yield();

                    try
                    {
                        // GetContent throws when the request failed, which sends network errors to
                        // the catch.
                        var txtr = DownloadHandlerTexture.GetContent(asyncOp.webRequest);
                        if (pointerMode)
                        {
                            txtr.filterMode = FilterMode.Point;
                        }
                        txtr.wrapMode = TextureWrapMode.Clamp;
                        // Compress(false) compresses the texture at normal rather than high
                        // quality to save memory.
                        txtr.Compress(false);

                        return Sprite.Create(txtr, new Rect(0, 0, txtr.width, txtr.height), new Vector2(0.5f, 0.5f), 100);
                    }
                    catch
                    {
                        www.Abort();
                        Debug.Log("Couldn't download texture " + url);
                        return null;
                    }
                }
            }
            return null;
        }
    }
}
