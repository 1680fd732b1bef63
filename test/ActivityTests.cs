/*
 * Each test gets a fresh random folder under the temp path holding in/sub/a.txt with "hello",
 * because xUnit builds a new instance per test and the constructor creates it. The zip and unzip
 * tests run the activities through WorkflowInvoker and check the result with
 * System.IO.Compression.
 */
using System.Activities;
using System.IO;
using System.Linq;
using System.Xaml.Schema;
using UiPath.ActivityCompiler;
using Xunit;

namespace ZipFile.Tests
{
    public class ActivityTests
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ActivityTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "in", "sub"));
            File.WriteAllText(Path.Combine(root, "in", "sub", "a.txt"), "hello");
        }

        [Fact]
        public void ZipFilePacksFolder()
        {
            var zip = Path.Combine(root, "out.zip");
            WorkflowInvoker.Invoke(new ZipFile { FolderPath = Path.Combine(root, "in"), zipPath = zip });

            using (var archive = System.IO.Compression.ZipFile.OpenRead(zip))
            {
                // Single requires exactly one entry, named relative to the packed folder with a
                // forward slash.
                Assert.Equal("sub/a.txt", archive.Entries.Single().FullName);
                Assert.Equal("hello", new StreamReader(archive.Entries[0].Open()).ReadToEnd());
            }
        }

        [Fact]
        public void UnzipFileUnpacksArchive()
        {
            var zip = Path.Combine(root, "in.zip");
            System.IO.Compression.ZipFile.CreateFromDirectory(Path.Combine(root, "in"), zip);
            WorkflowInvoker.Invoke(new UnzipFile { ZipFilePath = zip, UnZipFolderPath = Path.Combine(root, "out") });

            Assert.Equal("hello", File.ReadAllText(Path.Combine(root, "out", "sub", "a.txt")));
        }

        [Fact]
        public void ResolverGivesNullForUnresolvableNames()
        {
            var context = new XamlTypeResolver(new[] { typeof(ZipFile).Assembly });

            // Each of the three names is missing something: an assembly in the namespace, a real
            // assembly, or a real type. GetXamlType must give null for each rather than throw.
            Assert.Null(context.GetXamlType(new XamlTypeName("clr-namespace:ZipFile", "ZipFile")));
            Assert.Null(context.GetXamlType(new XamlTypeName("clr-namespace:ZipFile;assembly=NoSuchAssembly", "ZipFile")));
            Assert.Null(context.GetXamlType(new XamlTypeName("clr-namespace:ZipFile;assembly=ZipFile", "NoSuchType")));
        }
    }
}
