// Stand-in for the Android host (Mono.Android and the Android support libraries): namespaces the app imports but takes nothing from (each needs a type to exist).
namespace Android.Opengl
{
    internal static class NamespaceMarker
    {
    }
}

namespace Android.InputMethodServices
{
    internal static class NamespaceMarker
    {
    }
}

namespace Android.Text.Method
{
    internal static class NamespaceMarker
    {
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    internal static class NamespaceMarker
    {
    }
}

namespace Android.Support.V7.Graphics
{
    internal static class NamespaceMarker
    {
    }
}

namespace Android.Support.V7.Widget.Helper
{
    internal static class NamespaceMarker
    {
    }
}
