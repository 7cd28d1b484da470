// Namespaces of the API that the files import and whose contents are not part of this library.
namespace Autodesk.Fabrication.Native { }
namespace Autodesk.Fabrication.Exceptions { }
namespace Autodesk.Fabrication.Query { }
namespace Autodesk.Fabrication.Internal { }
namespace Autodesk.Fabrication.Interface { }
namespace Autodesk.Fabrication.Graphics { }
namespace Autodesk.Fabrication.ModelGeneration { }
namespace Autodesk.Fabrication.DotNetRuntimeBridge { }
namespace Autodesk.Fabrication.DB.Keywords { }

namespace Autodesk.Fabrication.APIInternal.SdkLog
{
    internal static class Logger { }
}
