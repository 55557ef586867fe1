/*
 * Declares an attribute whose constructor takes a Type and stores nothing, plus an empty class.
 */
using System;

using System.Runtime.CompilerServices;
using System.Linq.Expressions;


public sealed class MonoPInvokeCallbackAttribute : System.Attribute
    {

    public MonoPInvokeCallbackAttribute(Type type) { }

    }
    
public class MyApplication
{
    


}
