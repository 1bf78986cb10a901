// Stand-in for the Android Native plug-in's AndroidMessage: a message box, printed as `message: TITLE | TEXT`.
public class AndroidMessage
{
    public static AndroidMessage Create(string title, string message)
    {
        System.Console.WriteLine("message: " + title + " | " + message);
        return new AndroidMessage();
    }
}
