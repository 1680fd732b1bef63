using System.Activities;

namespace Example
{
    /// <summary>
    /// Hosts the activities: Example.exe zip FOLDER ZIP.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            if (args[0] == "zip")
            {
                WorkflowInvoker.Invoke(new ZipFile.ZipFile { FolderPath = args[1], zipPath = args[2] });
            }
        }
    }
}
