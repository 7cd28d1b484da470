// Stands in for the host's native engine: namespaces and opaque native types that only the host
// ships. The API's files import or alias them; nothing here does any work.
namespace DotNetInstrumentation { }

namespace nativeCLI { }

/// <summary>
/// The native double word that COLORREF aliases.
/// </summary>
internal struct DWORD
{
    private uint mData;
}
