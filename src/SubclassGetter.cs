using System;
using System.Collections.Generic;
using peldador.Utils;

/// <summary>
/// Tool extensions to get subclassess.
/// </summary>
public static class SubclassGetter
{
    /// <summary>
    /// Gets the direct subclasses.
    /// </summary>
    /// <returns>The direct subclasses.</returns>
    /// <param name="concreteOnly">If set to <c>true</c> concrete only.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static IEnumerable<Type> GetDirectSubclasses <T>(bool concreteOnly)
    {
        return GetDirectSubclasses (typeof(T), concreteOnly);
    }

    /// <summary>
    /// Gets the direct subclasses.
    /// </summary>
    /// <returns>The direct subclasses.</returns>
    /// <param name="parent">Parent.</param>
    /// <param name="concreteOnly">If set to <c>true</c> concrete only.</param>
    public static IEnumerable<Type> GetDirectSubclasses (this Type parent, bool concreteOnly)
    {
        return GetSubclasses (parent, concreteOnly).Where (
            delegate (Type son)
            {
                // Keeps only types whose immediate base is parent, so grandchildren are dropped
                // even if they are concrete.
                return son.BaseType == parent;
            }
        );
    }

    /// <summary>
    /// Gets the subclasses.
    /// </summary>
    /// <returns>The subclasses.</returns>
    /// <param name="concreteOnly">If set to <c>true</c> concrete only.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static IEnumerable<Type> GetSubclasses <T>(bool concreteOnly)
    {
        return GetSubclasses (typeof(T), concreteOnly);
    }

    /// <summary>
    /// Gets the subclasses.
    /// </summary>
    /// <returns>The subclasses.</returns>
    /// <param name="parent">Parent.</param>
    /// <param name="concreteOnly">If set to <c>true</c> concrete only.</param>
    public static IEnumerable<Type> GetSubclasses (this Type parent, bool concreteOnly)
    {
        // Only the parent's own assembly is scanned. The query is lazy, so every enumeration calls
        // GetTypes again.
        return parent.Assembly.GetTypes().Where (
            delegate (Type type)
            {
                // IsSubclassOf excludes the parent itself and is false for interface parents, so
                // use GetImplementing for those. concreteOnly also drops static classes, because
                // they are abstract.
                return concreteOnly ? !WP8Extensions.IsAbstract (type) && !WP8Extensions.IsInterface (type) && 
                    type.IsSubclassOf (parent) : type.IsSubclassOf (parent);
            }
        );
    }

    /// <summary>
    /// Gets the types that implements T.
    /// </summary>
    /// <returns>The implementing.</returns>
    /// <param name="concreteOnly">If set to <c>true</c> concrete only.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static IEnumerable<Type> GetImplementing <T>(bool concreteOnly)
    {
        return GetImplementing (typeof(T), concreteOnly);
    }

    /// <summary>
    /// Gets the types that implements T.
    /// </summary>
    /// <returns>The implementing.</returns>
    /// <param name="parentInterface">Parent interface.</param>
    /// <param name="concreteOnly">If set to <c>true</c> concrete only.</param>
    public static IEnumerable<Type> GetImplementing (this Type parentInterface, bool concreteOnly)
    {
        return parentInterface.Assembly.GetTypes().Where (
            delegate (Type type)
            {
                // GetInterfaces includes interfaces inherited through base classes and other
                // interfaces, so indirect implementors are returned too.
                return concreteOnly ? !WP8Extensions.IsAbstract (type) && !WP8Extensions.IsInterface (type) && 
                    ((IEnumerable<Type>)type.GetInterfaces()).Contains (parentInterface) : ((IEnumerable<Type>)type.GetInterfaces()).Contains (parentInterface);
            }
        );
    }
}
