using System.Activities;

namespace Example
{
    /// <summary>
    /// Hosts the activities: Example.exe zip FOLDER ZIP, or Example.exe unzip ZIP FOLDER.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            if (args[0] == "zip")
            {
                WorkflowInvoker.Invoke(new ZipFile.ZipFile { FolderPath = args[1], zipPath = args[2] });
            }
            else if (args[0] == "unzip")
            {
                WorkflowInvoker.Invoke(new ZipFile.UnzipFile { ZipFilePath = args[1], UnZipFolderPath = args[2] });
            }
        }
    }
}
