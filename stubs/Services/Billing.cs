// Stand-in for the app store's billing: answers unpaid unless a test sets testPays; the answer
// comes later, at the end of the current command or frame, as a real store's does.
using System.Collections.Generic;

public static class Billing
{
    // Only a test's own call may set this; the store then answers paid.
    internal static bool testPays;

    static readonly List<KeyValuePair<System.Action<bool>, bool>> answers = new List<KeyValuePair<System.Action<bool>, bool>>();

    public static void Purchase(string productId, System.Action<bool> onResult)
    {
        System.Console.WriteLine("purchase: " + productId + (testPays ? " paid" : " not paid"));
        answers.Add(new KeyValuePair<System.Action<bool>, bool>(onResult, testPays));
    }

    // Called by Host.Flush: hands the pending answers to their callers.
    internal static void Deliver()
    {
        while (answers.Count > 0)
        {
            var answer = answers[0];
            answers.RemoveAt(0);
            try { answer.Key?.Invoke(answer.Value); }
            catch (System.Exception e) { UnityEngine.Host.Report(e, "purchase answer"); }
        }
    }

    // Called by Host.Reset: unpaid again, nothing pending.
    internal static void Reset()
    {
        testPays = false;
        answers.Clear();
    }
}
