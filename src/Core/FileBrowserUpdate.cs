using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace Core
{
    /// <summary>
    /// Lets the player pick an image file on the device and reports the loaded picture, its path or
    /// the error through OnImageChoose.
    /// </summary>
    public class FileBrowserUpdate
    {
        private readonly ICoroutineRunner _coroutineRunner;

        public Action<Texture2D, string, string> OnImageChoose { get; set; }

        public FileBrowserUpdate(ICoroutineRunner coroutineRunner)
        {
            _coroutineRunner = coroutineRunner;
        }

        public void OpenFileBrowser()
        {
            _coroutineRunner.StartCoroutine(ChooseImage());
        }

        /// <summary>
        /// Waits for the device's file dialog; a cancelled dialog reports nothing.
        /// </summary>
        private IEnumerator ChooseImage()
        {
            string path = null;
            yield return NativeFileDialog.OpenFilePanel("Choose an image", "png, jpg, jpeg", chosen => path = chosen);

            if (path == null)
            {
                yield break;
            }

            Texture2D texture = new Texture2D(2, 2);
            string error = !File.Exists(path) ? "File not found: " + path
                : !texture.LoadImage(File.ReadAllBytes(path)) ? "Not an image: " + path : null;

            OnImageChoose?.Invoke(error == null ? texture : null, path, error);
        }
    }
}
