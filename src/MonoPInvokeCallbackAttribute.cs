using System;

/// <summary>
/// Added manually. This is a specific attribute we have setup to tell IL2CPP
/// that the native iOS callbacks we have implemented will be called from non-C code.
///
/// We could have used Mono's MonoPInvokeCallbackAttribute, but that causes problems
/// when trying to build android, due to the way we Preserve assemblies.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    /// <summary>
    /// The type argument is accepted and discarded, so only the attribute's presence on a method
    /// matters.
    /// </summary>
    public MonoPInvokeCallbackAttribute(Type type) { }
}
