/*
 * Turns an enum type into XItemI name/value pairs by reading its public static fields through
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace XSystem.Globalization
{
    public static class EnumHelper
    {
        /// <summary>
        /// One item an enum value, in declaration order.
        /// </summary>
        public static List<XItemI> GetItems(Type enumType)
        {
            List<XItemI> items = new List<XItemI>();
            // An enum's members are its public static fields. Convert.ToInt32 throws for a value
            // outside the int range, such as a ulong member above int.MaxValue.
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                items.Add(new XItemI(field.Name, Convert.ToInt32(field.GetValue(null))));
            return items;
        }
    }
}
