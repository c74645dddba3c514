/*
 * Returns the DescriptionAttribute text of an enum value's field, or the value's general-format
 * name when there is none.
 */
using System;

using System.ComponentModel;
using System.Reflection;

namespace LorraVan.Support
{
	public class EnumUtilities
	{
		public static string GetEnumDesc(Enum e)
		{
			// Combined flags or undefined numbers give a string that matches no field, so fi is
			// null and the name is returned.
			FieldInfo fi = e.GetType().GetField(e.ToString());

			DescriptionAttribute[] attributes = fi == null ? null : (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

			if(attributes != null && attributes.Length > 0)
				return attributes[0].Description;
			else
				return e.ToString("g");
		}
	}
}
