/*
 * Fills an existing activity from the xaml resource named after its type's full name, taken from
 * the activity's own assembly, by streaming it through a reader into an object writer.
 */
using System.Activities;
using System.Xaml;

namespace UiPath.ActivityCompiler
{
    /// <summary>
    /// Loads an activity's own xaml, embedded in its assembly, into the activity instance.
    /// </summary>
    internal static class XamlActivityInitializer
    {
        public static void Initialize(Activity activity)
        {
            var assembly = activity.GetType().Assembly;
            using (var stream = assembly.GetManifestResourceStream(activity.GetType().FullName + ".xaml"))
            {
                var context = new XamlTypeResolver(new[] { assembly, typeof(Activity).Assembly });
                var reader = new XamlXmlReader(stream, context, new XamlXmlReaderSettings { LocalAssembly = assembly });
                // RootObjectInstance makes the writer set members on the given activity instead of
                // constructing a new root object.
                var writer = new XamlObjectWriter(context, new XamlObjectWriterSettings { RootObjectInstance = activity });
                XamlServices.Transform(reader, writer);
            }
        }
    }
}
