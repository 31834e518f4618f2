// Stands in for the PowerBuilder .NET runtime: namespaces the generated code imports but takes
// nothing from. A namespace only exists in an assembly through a type, so each holds one marker.
namespace Sybase.PowerBuilder.DB.Dynamic { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.DEM { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.DEM.Win { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.IO { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.UO { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Interop { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Interop.Runtime { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Common { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Core { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.XML { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Win.Util { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Win.Events { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.RichText { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Graphics { internal static class NamespaceMarker { } }
namespace Sybase.Remoting { internal static class NamespaceMarker { } }
namespace Sybase.Collections { internal static class NamespaceMarker { } }
