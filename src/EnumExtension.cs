/*
 * Looks up the EnumAttr placed on an enum member through reflection, and falls back to a new empty
 * EnumAttr, so it never returns null.
 */
using System;
using System.Reflection;

namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// class for extending enumeration
    /// </summary>
    public static class EnumExtension
    {
        public static EnumAttr GetAttr(this Enum value)
        {
            EnumAttr attr = new EnumAttr();

            Type valueType = value.GetType();

            // A value with no matching named member, such as an undefined number, turns into
            // digits, so GetField returns null and the fallback is kept.
            FieldInfo field = valueType.GetField(value.ToString());

            if (field.IsNotNull())
            {
                EnumAttr[] customAttributes = (EnumAttr[])field.GetCustomAttributes(typeof(EnumAttr), false);

                if (customAttributes.IsNotNull())
                {
                    if (customAttributes.Length > 0)
                    {
                        // Only the first attribute is taken, and AllowMultiple = false permits at
                        // most one.
                        attr = customAttributes[0];
                    }
                }
            }

            return attr;
        }
    }

    /// <summary>
    /// Attribute to store extended information from enumeration
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class EnumAttr : Attribute
    {

    }
}
