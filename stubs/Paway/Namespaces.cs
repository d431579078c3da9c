// Stand-in for the Paway.Win32 and Paway.Windows.Method namespaces of Paway.dll: the client only
// names them in using lines, so each holds one empty anchor type.
namespace Paway.Win32
{
    internal static class NamespaceAnchor { }
}

namespace Paway.Windows.Method
{
    internal static class NamespaceAnchor { }
}
