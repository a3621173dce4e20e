/*
 * Declares an unexported FileProvider that grants per-URI access to evidence files, with paths
 * listed in an XML resource.
 */
using Android.App;
using Android.Content;
using Android.Support.V4.Content;

namespace Xray.Droid.UI.ContentProviders
{
    [ContentProvider(new string[] {
        "vallera-it.xray.evidenceprovider"
    }, Exported = false, GrantUriPermissions = true)]
    [MetaData("android.support.FILE_PROVIDER_PATHS", Resource = "@xml/evidence_file_paths")]
    public class XrayFileProvider : FileProvider
    {}
}
