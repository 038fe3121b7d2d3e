using System;

namespace Crosstales.RTVoice.Demo.Util
{
    /// <summary>Enum for the different platforms.</summary>
    public enum Platform
    {
        /// <summary>
        /// Unsupported is the fallback for anything not listed.
        /// </summary>
        OSX, Windows, IOS, Android, WSA, MaryTTS, Unsupported
    }
}
