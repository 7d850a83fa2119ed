using System;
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
            throw new NotImplementedException();
        }
    }
}
