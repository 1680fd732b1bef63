using System.Activities;
using System.ComponentModel;
using System.Xaml;

namespace ZipFile
{
    [DisplayName("UnzipFile")]
    [Category("ZipFile")]
    public class UnzipFile : System.Activities.Activity
    {
        private System.Activities.InArgument<string> ____UnZipFolderPath;
        private System.Activities.InArgument<string> ____ZipFilePath;
        public UnzipFile()
        {
            UiPath.ActivityCompiler.XamlActivityInitializer.Initialize(this);
        }
        [Category("Input")]
        public System.Activities.InArgument<string> UnZipFolderPath
        {
            get
            {
                return ____UnZipFolderPath;
            }
            set
            {
                ____UnZipFolderPath = value;
            }
        }
        [Category("Input")]
        public System.Activities.InArgument<string> ZipFilePath
        {
            get
            {
                return ____ZipFilePath;
            }
            set
            {
                ____ZipFilePath = value;
            }
        }
    }
}
