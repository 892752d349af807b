/*
 * Extension method that reads a public "Instance" property from a Java object by reflection and
 * returns it as T. It returns null when that property is missing or its value is not a T.
 */
using System;

namespace YGNBuses.da
{
    public static class ObjectTypeHelper
    {
        public static T Cast<T>(this Java.Lang.Object obj) where T : class
        {
            var propInfo = obj.GetType().GetProperty("Instance");
            return propInfo == null ? null : propInfo.GetValue(obj, null) as T;
        }
    }
}
