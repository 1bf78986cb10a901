// Runs the game from its start, as `dotnet run --project example` does, with a script of commands,
// and returns what it printed. Each run begins with fresh engine and game statics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    // The game's statics as they are before anything runs, put back before each run.
    static readonly Dictionary<FieldInfo, object> start = new Dictionary<FieldInfo, object>();

    static Play()
    {
        foreach (Type type in typeof(CSVReader).Assembly.GetTypes())
        {
            if (type.IsGenericTypeDefinition) continue;
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!f.IsLiteral && !f.IsInitOnly) start[f] = Copy(f.GetValue(null));
            }
        }
    }

    static object Copy(object value)
    {
        if (value is Array array) return array.Clone();
        if (value is IList list) return Activator.CreateInstance(value.GetType(), list);
        return value;
    }

    public static string Run(params string[] lines)
    {
        Host.Reset();
        foreach (var pair in start) pair.Key.SetValue(null, Copy(pair.Value));
        UnityEngine.Random.InitState(0);
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Scenes.Register();
            UnityEngine.SceneManagement.SceneManager.LoadScene("Comic");
            Host.Flush();
            foreach (string line in lines) Shell.Run(line);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    // The output, once it is seen to hold no error.
    public static string NoError(string output)
    {
        Assert.DoesNotContain("error:", output);
        return output;
    }

    // More lines in the same run (no reset), with what they print; none may fail.
    public static string Then(params string[] lines)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string line in lines) Shell.Run(line);
        }
        finally
        {
            Console.SetOut(console);
        }
        return NoError(output.ToString());
    }

    // Every value a `get` of the path printed, in order.
    public static string[] Values(string output, string path)
    {
        return output.Split('\n').Where(l => l.StartsWith(path + " = ")).Select(l => l.Substring(path.Length + 3).TrimEnd('\r')).ToArray();
    }

    // The value the last `get` of the path printed, e.g. Value(output, "StaticVariable.coin").
    public static string Value(string output, string path)
    {
        return Values(output, path).LastOrDefault();
    }
}
