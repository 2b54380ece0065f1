/*
 * Thin pass-through to System.Enum: each static method forwards its arguments unchanged and
 * returns the framework's result, exceptions included.
 */
using System;

namespace FeatureTools
{
    public sealed class Enum
    {
        public static object Parse(Type enumType, string value)
        {
            return System.Enum.Parse(enumType,value); 
        }

        public static string GetName(Type enumType, object value)
        {
            return System.Enum.GetName(enumType, value);
        }


        public static Array GetValues(Type enumType)
        {
            return System.Enum.GetValues(enumType);
        }

    }

}
