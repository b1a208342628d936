/*
 * Wraps reflection members of System.Type in static methods, and parses a single character from a
 * string.
 */
using System;

/// <summary>
/// Workaround for WP8. Visit https://forum.unity3d.com/threads/arraylist-with-c-and-wp8.303588/#post-2016897 for more details.
/// </summary>
public static class WP8Extensions
{
    public static Type BaseType(Type type)
    {
        // Type.BaseType is null for System.Object and for interfaces.
        return type.BaseType;
    }

    public static bool IsAbstract(Type type)
    {
        return type.IsAbstract;
    }

    public static bool IsClass(Type type)
    {
        return type.IsClass;
    }

    public static bool IsEnum(Type type)
    {
        return type.IsEnum;
    }

    public static bool IsInterface(Type type)
    {
        return type.IsInterface;
    }

    public static bool IsValueType(Type type)
    {
        return type.IsValueType;
    }

    public static char Parse(string str)
    {
        char value;
        // char.TryParse succeeds only for a string of exactly one character, so "a" gives 'a'
        // while "ab" or null fails.
        if (!char.TryParse(str, out value))
        {
            char.TryParse(string.Empty, out value);
        }

        return value;
    }
}
