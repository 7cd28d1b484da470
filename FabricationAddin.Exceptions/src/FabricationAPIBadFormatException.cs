/*
 * Declares two serializable exception types that derive from Exception and add no members, each
 * offering the message-plus-inner, message-only and parameterless constructors.
 */
using System;

namespace FabricationAddin.Exceptions;

[Serializable()]
public class FabricationAPIBadFormatException : Exception
{
    /// <summary>
    /// Passing inner keeps the underlying failure reachable through InnerException.
    /// </summary>
    public FabricationAPIBadFormatException(string message, Exception inner) : base(message, inner) { }
    public FabricationAPIBadFormatException(string message) : base(message) { }
    public FabricationAPIBadFormatException() { }
}

/// <summary>
/// Only the type name sets this apart from the class above, so callers can catch each one
/// separately.
/// </summary>
[Serializable()]
public class FabricationAPIDuplicateIDException : Exception
{
    public FabricationAPIDuplicateIDException(string message, Exception inner) : base(message, inner) { }
    public FabricationAPIDuplicateIDException(string message) : base(message) { }
    public FabricationAPIDuplicateIDException() { }
}
