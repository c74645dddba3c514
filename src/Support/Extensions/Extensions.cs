/*
 * Copies objects and lists by reflection. ListExtensions passes each item to
 * ObjectExtensions.DeepClone, which builds a new instance of the same runtime type and fills it
 * from public fields, then from writable public properties. ObjectExtensions.Assign instead copies
 * public properties onto an existing object. Members typed as ICloneable go through Clone. IList
 * and IDictionary members get new contents, with each ICloneable element cloned. Everything else
 * is shared by reference, so copies go one level deep.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace LorraVan.Support.Extensions
{
	public static class ListExtensions
	{
		public static IList<T> DeepClone<T>(this IList<T> aSource)
		{
			// The clone has the source's concrete type, which needs a public parameterless
			// constructor.
			IList<T> clone = Activator.CreateInstance(aSource.GetType()) as IList<T>;

			foreach ( T item in aSource ) 
				clone.Add( (T)ObjectExtensions.DeepClone(item) );

			return clone;	
		}

		public static void Assign<T>( this IList<T> aTarget, IList<T> aSource )
		{
			// Clearing first makes the target hold exactly the source's items rather than
			// appending them.
			aTarget.Clear();
			foreach ( T item in aSource ) 
				aTarget.Add( (T)ObjectExtensions.DeepClone(item) );
		}

		public static string ToFormattedString(this IList<string> aSource)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string s in aSource)
			{
				// Each string is followed by an empty line, so {"a","b"} gives "a", newline,
				// newline, "b", newline, newline.
				sb.AppendLine(s);
				sb.AppendLine();
			}
			return sb.ToString();
		}
	}

	public static class ObjectExtensions
	{
		/// <summary>
		/// Properties are read from the source's runtime type and written to the target, so the
		/// target must expose the same properties.
		/// </summary>
		public static void Assign(this object aTarget, object aSource)
		{
			Type type;
			foreach (PropertyInfo property in aSource.GetType().GetProperties())
			{
				// Interfaces are matched by name, ignoring case, on the declared property type.
				// The ICloneable test comes first, so a cloneable collection is cloned whole and
				// never walked.
				type = property.PropertyType.GetInterface("ICloneable", true);
				if (type != null)
				{
					ICloneable cloneable = (ICloneable)property.GetValue(aSource, null);
					// A null source value or a read-only property leaves the target's value as it
					// was.
					if( cloneable != null && property.CanWrite )
						property.SetValue(aTarget, cloneable.Clone(), null);
				} 
				else 
				{
					// Enumerable properties that are neither IList nor IDictionary are left
					// untouched.
					Type iEnumerable = property.PropertyType.GetInterface("IEnumerable", true);
					if (iEnumerable != null)
					{
						IEnumerable enumerable = (IEnumerable)property.GetValue(aSource, null);
						if (property.PropertyType.GetInterface("IList", true) != null)
						{
							IList targetList = (IList)property.GetValue(aTarget, null);
							// A null source list is skipped, and so is a list both objects share,
							// since clearing it would also empty the source.
							if (enumerable == null || object.ReferenceEquals(targetList, enumerable)) continue;
							if (targetList == null)
							{
								targetList = (IList)Activator.CreateInstance(enumerable.GetType());
								property.SetValue(aTarget, targetList, null);
							}
							targetList.Clear();
							foreach(object o in enumerable)
							{
								type = o.GetType().GetInterface("ICloneable", true);
								if (type != null)
								{
									ICloneable cloneable = (ICloneable)o;
									targetList.Add(cloneable.Clone());
								} 
								else 
								{
									targetList.Add(o);
								}							
							}
						}
						else if (property.PropertyType.GetInterface("IDictionary", true) != null)
						{
							// The target must already hold a dictionary; its entries are replaced
							// by the source's.
							IDictionary targetDictionary = (IDictionary)property.GetValue(aTarget, null);
							targetDictionary.Clear();
							foreach( DictionaryEntry de in (IDictionary)enumerable )
							{
								type = de.Value.GetType().GetInterface("ICloneable", true);
								if (type != null)
								{
									ICloneable cloneable = (ICloneable)de.Value;
									targetDictionary.Add(de.Key, cloneable.Clone());
								}
								else
									targetDictionary.Add(de.Key, de.Value);
							}
						}
					}
					else if (property.CanWrite)
						property.SetValue(aTarget, property.GetValue(aSource, null), null);
				}
			}
		}

		public static object DeepClone(this object aSource)
		{
			// Strings and value types are returned as they are, which also ends the per-item calls
			// from ListExtensions.
			if (aSource is string || aSource.GetType().IsValueType) return aSource;
			object clone = Activator.CreateInstance(aSource.GetType(), null);
			Type type;
			ICloneable cloneable;
			IEnumerable enumerable;
			// Only public fields are visited; other state reaches the clone only through writable
			// properties.
			foreach (FieldInfo field in aSource.GetType().GetFields())
			{
				type = field.FieldType.GetInterface("ICloneable", true);
				if (type != null)
				{
					cloneable = (ICloneable)field.GetValue(aSource);
					field.SetValue(clone, cloneable != null ? cloneable.Clone() : null);
				}
				else
				{
					field.SetValue(clone, field.GetValue(aSource));
				}

				if (field.FieldType.GetInterface("IEnumerable", true) != null && field.GetValue(aSource) != null)
				{
					enumerable = (IEnumerable)field.GetValue(aSource);
					if (field.FieldType.GetInterface("IList", true) != null)
					{
						IList list = (IList)field.GetValue(clone);
						// The field was first copied by reference, so a collection still shared
						// with the source is swapped for a new one of the same type before
						// refilling.
						if (object.ReferenceEquals(list, enumerable))
						{
							list = (IList)Activator.CreateInstance(list.GetType());
							field.SetValue(clone, list);
						}
						list.Clear();
						int index = 0;
						foreach (object o in enumerable)
						{
							type = o.GetType().GetInterface("ICloneable", true);
							object item = o;
							if (type != null)
							{
								cloneable = (ICloneable)o;
								item = cloneable.Clone();
							}
							// Fixed-size lists cannot grow. An int[] field is cloned through
							// ICloneable, Clear zeroes it, and items go back in at index 0, 1, 2.
							if (list.IsFixedSize) list[index++] = item;
							else list.Add(item);
						}
					}
					else if (field.FieldType.GetInterface("IDictionary", true) != null)
					{
						IDictionary dic = (IDictionary)field.GetValue(clone);
						if (object.ReferenceEquals(dic, enumerable))
						{
							dic = (IDictionary)Activator.CreateInstance(dic.GetType());
							field.SetValue(clone, dic);
						}
						foreach (object o in (IDictionary)enumerable)
						{
							DictionaryEntry de = (DictionaryEntry)o;
							type = de.Value.GetType().GetInterface("ICloneable", true);
							if (type != null)
							{
								cloneable = (ICloneable)de.Value;
								// Entries are set by key, so keys already copied in by Clone are
								// overwritten, not duplicated.
								dic[de.Key] = cloneable.Clone();
							}
							else
							{
								dic[de.Key] = de.Value;
							}
						}
					}
				}
			}
			// Properties run after fields, so a property over a public field overwrites what the
			// field loop stored.
			foreach (PropertyInfo property in aSource.GetType().GetProperties())
			{
				if (!property.CanWrite)
					continue;
				
				type = property.PropertyType.GetInterface("ICloneable", true);
				if (type != null)
				{
					cloneable = (ICloneable)property.GetValue(aSource, null);
					if (cloneable != null) property.SetValue(clone, cloneable.Clone(), null);
				}
				else if (property.PropertyType.GetInterface("IEnumerable", true) != null)
				{
					enumerable = (IEnumerable)property.GetValue(aSource, null);
					if (enumerable == null) property.SetValue(clone, null, null);
					else if (property.PropertyType.GetInterface("IList", true) != null)
					{
						// Items are appended to whatever list the clone's constructor created,
						// without clearing it first.
						IList list = (IList)property.GetValue(clone, null);
						foreach (object o in enumerable)
						{
							type = o.GetType().GetInterface("ICloneable", true);
							if (type != null)
							{
								cloneable = (ICloneable)o;
								list.Add(cloneable.Clone());
							}
							else
								list.Add(o);
						}
					}
					else if (property.PropertyType.GetInterface("IDictionary", true) != null)
					{
						IDictionary dic = (IDictionary)property.GetValue(clone, null);
						foreach (object o in (IDictionary)enumerable)
						{
							DictionaryEntry de = (DictionaryEntry)o;
							type = de.Value.GetType().GetInterface("ICloneable", true);
							if (type != null)
							{
								cloneable = (ICloneable)de.Value;
								dic[de.Key] = cloneable.Clone();
							}
							else
								dic[de.Key] = de.Value;
						}
					}
				}
				else property.SetValue(clone, property.GetValue(aSource, null), null);
			}
			return clone;
		}
	}
}
