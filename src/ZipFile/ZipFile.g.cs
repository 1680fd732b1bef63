using System.Activities;
using System.ComponentModel;
using System.Xaml;

namespace ZipFile
{
    [DisplayName("ZipFile")]
    [Category("ZipFile")]
    public class ZipFile : System.Activities.Activity
    {
        private System.Activities.InArgument<string> ____zipPath;
        private System.Activities.InArgument<string> ____FolderPath;
        public ZipFile()
        {
            UiPath.ActivityCompiler.XamlActivityInitializer.Initialize(this);
        }
        [Category("Input")]
        public System.Activities.InArgument<string> zipPath
        {
            get
            {
                return ____zipPath;
            }
            set
            {
                ____zipPath = value;
            }
        }
        [Category("Input")]
        public System.Activities.InArgument<string> FolderPath
        {
            get
            {
                return ____FolderPath;
            }
            set
            {
                ____FolderPath = value;
            }
        }
    }
}
