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
			IList<T> lExp = Activator.CreateInstance(aSource.GetType()) as IList<T>;

			foreach ( T task in aSource ) 
				lExp.Add( (T)ObjectExtensions.DeepClone(task) );

			return lExp;	
		}

		public static void Assign<T>( this IList<T> aTarget, IList<T> aSource )
		{
			aTarget.Clear();
			foreach ( T task in aSource ) 
				aTarget.Add( (T)ObjectExtensions.DeepClone(task) );
		}

		public static string ToFormattedString(this IList<string> aSource)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string s in aSource)
			{
				sb.AppendLine(s);
				sb.AppendLine();
			}
			return sb.ToString();
		}
	}

	public static class ObjectExtensions
	{
		public static void Assign(this object aTarget, object aSource)
		{
			Type type;
			foreach (PropertyInfo info1 in aSource.GetType().GetProperties())
			{
				type = info1.PropertyType.GetInterface("ICloneable", true);
				if (type != null)
				{
					ICloneable clon = (ICloneable)info1.GetValue(aSource, null);
					if( clon != null && info1.CanWrite )
						info1.SetValue(aTarget, clon.Clone(), null);
				} 
				else 
				{
					Type iEnumerable = info1.PropertyType.GetInterface("IEnumerable", true);
					if (iEnumerable != null)
					{
						IEnumerable enumerable = (IEnumerable)info1.GetValue(aSource, null);
						if (info1.PropertyType.GetInterface("IList", true) != null)
						{
							IList list1 = (IList)info1.GetValue(aTarget, null);
							if (enumerable == null || object.ReferenceEquals(list1, enumerable)) continue;
							if (list1 == null)
							{
								list1 = (IList)Activator.CreateInstance(enumerable.GetType());
								info1.SetValue(aTarget, list1, null);
							}
							list1.Clear();
							foreach(object o in enumerable)
							{
								type = o.GetType().GetInterface("ICloneable", true);
								if (type != null)
								{
									ICloneable clon = (ICloneable)o;
									list1.Add(clon.Clone());
								} 
								else 
								{
									list1.Add(o);
								}							
							}
						}
						else if (info1.PropertyType.GetInterface("IDictionary", true) != null)
						{
							IDictionary list1 = (IDictionary)info1.GetValue(aTarget, null);
							list1.Clear();
							foreach( DictionaryEntry de in (IDictionary)enumerable )
							{
								type = de.Value.GetType().GetInterface("ICloneable", true);
								if (type != null)
								{
									ICloneable clon = (ICloneable)de.Value;
									list1.Add(de.Key, clon.Clone());
								}
								else
									list1.Add(de.Key, de.Value);
							}
						}
					}
					else if (info1.CanWrite)
						info1.SetValue(aTarget, info1.GetValue(aSource, null), null);
				}
			}
		}

		public static object DeepClone(this object aSource)
		{
			if (aSource is string || aSource.GetType().IsValueType) return aSource;
			object obj1 = Activator.CreateInstance(aSource.GetType(), null);
			FieldInfo[] infoArray1 = aSource.GetType().GetFields();
			int num1 = 0;
			Type type;
			ICloneable clonV;
			IEnumerable enumerable;
			foreach (FieldInfo info1 in aSource.GetType().GetFields())
			{
				type = info1.FieldType.GetInterface("ICloneable", true);
				if (type != null)
				{
					clonV = (ICloneable)info1.GetValue(aSource);
					infoArray1[num1].SetValue(obj1, clonV != null ? clonV.Clone() : null);
				}
				else
				{
					infoArray1[num1].SetValue(obj1, info1.GetValue(aSource));
				}

				if (info1.FieldType.GetInterface("IEnumerable", true) != null && info1.GetValue(aSource) != null)
				{
					enumerable = (IEnumerable)info1.GetValue(aSource);
					if (infoArray1[num1].FieldType.GetInterface("IList", true) != null)
					{
						IList list1 = (IList)infoArray1[num1].GetValue(obj1);
						if (object.ReferenceEquals(list1, enumerable))
						{
							list1 = (IList)Activator.CreateInstance(list1.GetType());
							infoArray1[num1].SetValue(obj1, list1);
						}
						list1.Clear();
						int vIndex = 0;
						foreach (object o in enumerable)
						{
							type = o.GetType().GetInterface("ICloneable", true);
							object vItem = o;
							if (type != null)
							{
								clonV = (ICloneable)o;
								vItem = clonV.Clone();
							}
							if (list1.IsFixedSize) list1[vIndex++] = vItem;
							else list1.Add(vItem);
						}
					}
					else if (infoArray1[num1].FieldType.GetInterface("IDictionary", true) != null)
					{
						IDictionary dic = (IDictionary)infoArray1[num1].GetValue(obj1);
						if (object.ReferenceEquals(dic, enumerable))
						{
							dic = (IDictionary)Activator.CreateInstance(dic.GetType());
							infoArray1[num1].SetValue(obj1, dic);
						}
						foreach (object o in (IDictionary)enumerable)
						{
							DictionaryEntry de = (DictionaryEntry)o;
							type = de.Value.GetType().GetInterface("ICloneable", true);
							if (type != null)
							{
								clonV = (ICloneable)de.Value;
								dic[de.Key] = clonV.Clone();
							}
							else
							{
								dic[de.Key] = de.Value;
							}
						}
					}
				}
				num1++;
			}
			foreach (PropertyInfo info4 in aSource.GetType().GetProperties())
			{
				if (!info4.CanWrite)
					continue;
				
				type = info4.PropertyType.GetInterface("ICloneable", true);
				if (type != null)
				{
					clonV = (ICloneable)info4.GetValue(aSource, null);
					if (clonV != null) info4.SetValue(obj1, clonV.Clone(), null);
				}
				else if (info4.PropertyType.GetInterface("IEnumerable", true) != null)
				{
					enumerable = (IEnumerable)info4.GetValue(aSource, null);
					if (enumerable == null) info4.SetValue(obj1, null, null);
					else if (info4.PropertyType.GetInterface("IList", true) != null)
					{
						IList list1 = (IList)info4.GetValue(obj1, null);
						foreach (object o in enumerable)
						{
							type = o.GetType().GetInterface("ICloneable", true);
							if (type != null)
							{
								clonV = (ICloneable)o;
								list1.Add(clonV.Clone());
							}
							else
								list1.Add(o);
						}
					}
					else if (info4.PropertyType.GetInterface("IDictionary", true) != null)
					{
						IDictionary dic = (IDictionary)info4.GetValue(obj1, null);
						foreach (object o in (IDictionary)enumerable)
						{
							DictionaryEntry de = (DictionaryEntry)o;
							type = de.Value.GetType().GetInterface("ICloneable", true);
							if (type != null)
							{
								clonV = (ICloneable)de.Value;
								dic[de.Key] = clonV.Clone();
							}
							else
								dic[de.Key] = de.Value;
						}
					}
				}
				else info4.SetValue(obj1, info4.GetValue(aSource, null), null);
			}
			return obj1;
		}
	}
}
