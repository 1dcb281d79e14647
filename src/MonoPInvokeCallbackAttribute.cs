/*
 * Attribute that takes a type argument but keeps nothing, so applying it only tags the target.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{

    /// <summary>
    /// Initializes a new instance of the
    /// <see cref="MonoPInvokeCallbackAttribute"/> class.
    /// </summary>
    /// <param name="type">Type.</param>
    public MonoPInvokeCallbackAttribute(System.Type type)
    {
    }

}
