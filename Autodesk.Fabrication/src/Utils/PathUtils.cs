#region Namespaces

using System;

using Autodesk.Fabrication;
#endregion

namespace Autodesk.Fabrication.Utils
{
  /// <summary>
  /// PathUtils
  /// </summary>
  internal class PathUtils
  {
    #region fields
    static string mUnicodeNotation = @"\\?\";
    static string mUnicodeNetworkNotation = @"\\?\UNC\";
    #endregion

    #region methods
        /// <summary>
        /// Returns a path suitable for use in a native (Win32) call if the specified path is a fully defined rooted path;
        /// elsewhere than on Windows the path passes unchanged
        /// </summary>
        /// <param name="path">The path to convert - passing a path that is malformed (for example, contained within UNC\) 
        /// will cause undefined behaviour of the native API calls in this API</param>
        /// <returns>The converted path string</returns>
        public static string GetSafePath(string path)
        {
          string result = path;
          // Relative paths starting with "." and paths already carrying the \\?\ prefix are
          // returned unchanged.
          if(path != null && OperatingSystem.IsWindows() &&
            (!path.StartsWith(".") && !path.StartsWith(mUnicodeNotation)))
          {
            // Make sure it's a NetStyle address - i.e back to front slashes
            string  translatedPath = path.Replace("/", "\\");
            // UNC paths get the prefix inserted after the leading slashes; for example \\srv\share
            // becomes \\?\UNC\srv\share. Forward slashes are not converted in this branch.
            if(path.StartsWith("\\\\"))
            {
              // Network style path - replace with proper notation
              translatedPath = path.Insert(2, "?\\UNC\\" );
            }
            else
            {
              // Prefix existing unicode notation
              translatedPath = string.Concat(mUnicodeNotation, path.Replace("/", @"\"));
            }
            result = translatedPath;
          }
          return result;
        }

        public static string RemoveSafePath(string path)
        {
          
          if(path != null)
          {
            // This reverses GetSafePath. The UNC form is replaced before the plain prefix, so
            // \\?\UNC\srv turns back into \\srv and not into UNC\srv.
            path = path.Replace("/", "\\").Replace(mUnicodeNetworkNotation, @"\\").Replace(mUnicodeNotation, "");
          }
          return path;
        }
    #endregion
  }
}
