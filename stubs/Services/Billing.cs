// Stand-in for the app store's billing: answers unpaid unless a test sets testPays.
public static class Billing
{
    // Only a test's own call may set this; the store then answers paid.
    public static bool testPays;

    public static bool Purchase(string productId)
    {
        System.Console.WriteLine("purchase: " + productId + (testPays ? " paid" : " not paid"));
        return testPays;
    }

    // Called by Host.Reset: unpaid again.
    internal static void Reset()
    {
        testPays = false;
    }
}
