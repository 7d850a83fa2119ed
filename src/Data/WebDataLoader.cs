/*
 * Downloads artifact definitions as JSON and stores each one in the given storage as a
 * StaticArtifactInfoModel. Each artifact's image is fetched through WebSpritesLoader, one artifact
 * at a time. Requests are polled with Task.Yield until done rather than awaited directly.
 */
using Core;
using Models;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;

namespace Data
{
    public class WebDataLoader
    {
        private CoroutineManager _coroutineManager;
        private WebSpritesLoader _webSpritesLoader;

        public WebDataLoader(CoroutineManager coroutineManager)
        {
            _coroutineManager = coroutineManager;
            _webSpritesLoader = new WebSpritesLoader(_coroutineManager);
        }
        /// <summary>
        /// Does nothing when url is null.
        /// </summary>
        public async Task LoadArtefactData(ArtifactsInfoStorage artefactsInfoStorage,string url, string baseUrl, string json = "")
        {
            if (url != null)
            {
                using (UnityWebRequest www = UnityWebRequest.Get(url))
                {
                    // Request and wait for the desired page.
                    var asyncOp = www.SendWebRequest();
                    while (!asyncOp.isDone)
                        await Task.Yield();

                    // An exception while parsing or loading aborts the request and runs Load on an
                    // empty array, so nothing more is added. Entries added before the failure stay
                    // in the storage.
                    try
                    {
                        json = asyncOp.webRequest.downloadHandler.text;
                        var artifacts = JsonConvert.DeserializeObject<StaticArtifactsDataModel>(json).artifacts;
                        await Load(artefactsInfoStorage, baseUrl, artifacts);
                        Debug.Log("Downloaded");
                    }
                    catch
                    {
                        www.Abort();
                        var artifacts = new ArtifactModel[0];
                        await Load(artefactsInfoStorage, baseUrl, artifacts);
                        Debug.Log("Download failed");
                    }
                }
            }
        }
        /// <summary>
        /// Processes artifacts in order, and each one waits for its image before the next begins.
        /// </summary>
        private async Task Load(ArtifactsInfoStorage artefactsInfoStorage, string baseUrl, ArtifactModel[] artifacts)
        {
            for (int i = 0; i < artifacts.Length; i++)
            {
                var artifact = artifacts[i];
                StaticArtifactInfoModel staticArtifactInfoModel = new StaticArtifactInfoModel();
                staticArtifactInfoModel.Description = artifact.descr;
                staticArtifactInfoModel.Title = artifact.title;
                staticArtifactInfoModel.Type = artifact.type;
                staticArtifactInfoModel.MaxCount = artifact.max_count;                    
                staticArtifactInfoModel.Id = artifacts[i].id;
                // Zones arrive as one comma-separated string, so a,b becomes two entries.
                staticArtifactInfoModel.UseZones = artifact.zones.Split(new char[] { ',' });
                // The image URL is baseUrl plus the artifact's img path, and the name passed along
                // is art followed by the id.
                var task = _webSpritesLoader.DownloadSprite(baseUrl + artifact.img, "art" + artifact.id);
                while (!task.IsCompleted)
                    await Task.Yield();

                // DownloadSprite returns null on its own failures. This guard covers a faulted
                // task, whose Result rethrows.
                try
                {
                    staticArtifactInfoModel.Sprite = task.Result;
                }
                catch
                {
                    staticArtifactInfoModel.Sprite = null;
                }

                // Add throws on a repeated id, including 0, which the storage already holds.
                artefactsInfoStorage.ArtefictsInfo.Add(staticArtifactInfoModel.Id, staticArtifactInfoModel);
            }
        }

    }
}
