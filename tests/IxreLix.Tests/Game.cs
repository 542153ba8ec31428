using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxreLix.Tests
{
    /// <summary>The engine as the host starts it: its tables filled, in a fresh working folder of a new user.</summary>
    public static class Game
    {
        public static void Reset()
        {
            Engine.Reset();
            Debug.Output = null;
            Tables.Fill();
            string folder = Path.Combine(Path.GetTempPath(), "ixrelix-tests", Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            PlayerPrefs.FilePath = Path.Combine(folder, "PlayerPrefs.txt");
            PlayerPrefs.Reload();
        }

        /// <summary>Builds a one-object scene as the engine builds a scene file's objects.</summary>
        public static T Build<T>(string name) where T : Component
        {
            Engine.Scenes["Test " + name] = () => new GameObject(name, typeof(T));
            Engine.LoadScene("Test " + name);
            return GameObject.Find(name).GetComponent<T>();
        }
    }
}
