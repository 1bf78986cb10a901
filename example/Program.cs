// The host's part: registers the scenes, loads the first one and runs the README's commands,
// read from standard input or from the file named by the first argument.
using System;
using System.IO;
using UnityEngine.SceneManagement;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Scenes.Register();
            SceneManager.LoadScene("Comic");
            UnityEngine.Host.Flush();
            TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
            string line;
            while ((line = input.ReadLine()) != null) Shell.Run(line);
        }
    }
}
