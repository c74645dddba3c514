using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

namespace LorraVan.Support
{
	public static class BinaryUtilites
	{
		//Serialize object into byte array
		public static byte[] SerializeToBytes(object aObject)
		{
			if(aObject == null) throw new ArgumentNullException("aObject");

			// Serialize object token to memory stream.
			BinaryFormatter binaryFormatter = new BinaryFormatter();

			using(MemoryStream memoryStream = new MemoryStream())
			{
				binaryFormatter.Serialize(memoryStream, aObject);

				// Go to start of the memory stream.
				memoryStream.Seek(0,SeekOrigin.Begin);
				// Return memory stream data as byte array.			
				return memoryStream.ToArray();
			}
		}

		public static object CreateObject(byte[] aBytes)
		{
			// Recreate object out of byte[] array.
			BinaryFormatter binaryFormatter = new BinaryFormatter();

			using(MemoryStream memoryStream = new MemoryStream(aBytes))
			{
				return binaryFormatter.Deserialize(memoryStream);
			}
		}

		public static object LoadFromFile(string aFilename)
		{
			if (string.IsNullOrEmpty(aFilename))
				throw new ArgumentNullException("BinaryUtilites.LoadFromBinaryFile(): Filename not specified.");

			if (!File.Exists(aFilename))
				throw new IOException("BinaryUtilites.LoadFromBinaryFile(): Filename '" + aFilename + "' does not exist.");

				try
				{
					// Get the file as binary
					FileInfo fileInfo = new FileInfo(aFilename);
					byte[] fileData = new byte[fileInfo.Length];

				FileStream fileStream = File.Open(aFilename, 
						FileMode.Open, 
						FileAccess.Read,
						FileShare.Read);
					try
					{
				byte[] fileBuffer = new byte[4096];
				int targetIndex = 0;
				int bytesRead = 0;
				while ((bytesRead = fileStream.Read(fileBuffer, 0, fileBuffer.Length)) > 0)
				{
					Array.Copy(fileBuffer, 0, fileData, targetIndex, bytesRead);
					targetIndex = targetIndex + bytesRead;
				}
					}
					finally
					{
						fileStream.Close();
					}

					return BinaryUtilites.CreateObject(fileData);
				}
				
				catch (Exception ex)
				{
					throw new Exception("BinaryUtilites.LoadFromBinaryFile(): " + ex.Message, ex);
				}
		}

		public static void SaveToFile(object aObject, string aFilename)
		{
			if (string.IsNullOrEmpty(aFilename))
				throw new ArgumentNullException("BinaryUtilites.SaveToBinaryFile(): Filename not specified.");

			try
			{
				// The object is serialized before the old file is deleted, so a failure keeps it.
				byte[] bytes = BinaryUtilites.SerializeToBytes(aObject);

				if (File.Exists(aFilename))
					File.Delete(aFilename);

				FileStream fileStream = File.Open(aFilename, 
			FileMode.OpenOrCreate,
			FileAccess.Write,
			FileShare.None);
				try
				{
					fileStream.Write(bytes, 0, bytes.Length);
				}
				finally
				{
					fileStream.Close();
				}
			}

				catch (Exception ex)
				{
					throw new Exception("BinaryUtilites.SaveToBinaryFile(): " + ex.Message, ex);
				}
		}

		public static object DeserializeFromBase64(string aBase64)
		{
			byte[] bytes = Convert.FromBase64String(aBase64);
			
			return CreateObject(bytes);
		}

		public static string SerializeToBase64(object aObject)
		{
			byte[] bytes = SerializeToBytes(aObject);
			return Convert.ToBase64String(bytes);
		}
	}

	//XML serializer containers

	public class XMLSerializerItem
	{
		// Member variables
		private Type _type = null;
		XmlSerializer _xmlSerializer = null;

		// Properties
		public Type Type 
		{
			get { return _type; }
			set { _type = value; }
		}

		public XmlSerializer XmlSerializer 
		{
			get { return _xmlSerializer; }
			set { _xmlSerializer = value; }
		}
	}

	/// <summary>
	/// List of XSerializer instances, usefull as they are slow to initialise
	/// </summary>
	class XmlSerializerList
	{
		// Member variables
		private List<XMLSerializerItem> _list = new List<XMLSerializerItem>();
		private object _syncRoot = new object();

		public XMLSerializerItem this[Type aType]
		{
			get
			{
				lock (_syncRoot)
				{
					foreach (XMLSerializerItem x in _list)
					{
						if (x.Type == aType)
						{
							return x;
						}
					}

					XMLSerializerItem xTmp = new XMLSerializerItem();

					xTmp.Type = aType;
					xTmp.XmlSerializer = new XmlSerializer(aType);

					_list.Add(xTmp);

					return xTmp;
				}


			}
		}
	}

	/// <summary>
	/// Utilities class to serialize to/from XML
	/// </summary>
	public static class XmlUtilities
	{
		/// <summary>
		/// Object synchronization root object.
		/// </summary>
		private static object _syncRoot = new object();
		private static XmlSerializerList _xmlSerializerList = new XmlSerializerList();

		/// <summary>
		/// Serializes the specified object into string. 
		/// </summary>
		/// <param name="aObject">Object to serialize</param>
		/// <param name="aType">Object type</param>
		/// <returns>Serializes string</returns>
		public static string SerializeToXml(object aObject, System.Type aType)
		{
			return SerializeToXml(aObject, aType, null);
		}
		
		/// <summary>
		/// Serializes the specified object into string. 
		/// </summary>
		/// <param name="aObject">Object to serialize</param>
		/// <param name="aType">Object type</param>
		/// <param name="aXmlRoot">Serialization root element</param>
		/// <returns></returns>
		public static string SerializeToXml(object aObject, System.Type aType, string aXmlRoot)
		{
			return SerializeToXml(aObject, aType, aXmlRoot, false);
		}
		
		/// <summary>
		/// Serializes the specified object into string. 
		/// </summary>
		/// <param name="aObject">Object to serialize</param>
		/// <param name="aType">Object type</param>
		/// <param name="aXmlRoot">Serialization root element</param>
		/// <param name="aOmitDeclaration">if true omits the first line the encoding=.. (<?xml version="1.0" encoding="utf-8" ?>)</param>
		/// <returns>Serializes string</returns>
		public static string SerializeToXml(object aObject, System.Type aType, string aXmlRoot, bool aOmitDeclaration)
		{
			if(aObject == null) throw new ArgumentNullException("aObject");
			if(aType == null) throw new ArgumentNullException("aType");

			lock(_syncRoot)
			{
				// Serialize.
				StringWriter stringWriter = new StringWriter();
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.OmitXmlDeclaration = false;
				settings.Indent = false;
				settings.CloseOutput = true;
				settings.OmitXmlDeclaration = aOmitDeclaration;
				XmlWriter xmlWriter = XmlWriter.Create(stringWriter, settings);

				XmlSerializerNamespaces serializerNamespaces = 
					new XmlSerializerNamespaces();
				serializerNamespaces.Add("", "");

				//serialize
				XmlSerializer xmlSerializer = null;
				if (aXmlRoot != null)
				{
					throw new Exception("Root element specified for serialization!!!! Remove");
				}
				else
				{
					xmlSerializer = _xmlSerializerList[aType].XmlSerializer;
				}

				try
				{
					xmlSerializer.Serialize(xmlWriter, aObject, serializerNamespaces);
					xmlWriter.Flush();
					return stringWriter.ToString();
				}
				finally
				{
					xmlWriter.Close();
				}
			}

			
		}

		/// <summary>
		/// Deserializes object from xml.
		/// </summary>
		/// <param name="aXml">Serialized xml</param>
		/// <param name="aType">Object type</param>
		/// <returns>Deserialized object</returns>
		public static object DeserializeFromXml(string aXml, System.Type aType)
		{
			return DeserializeFromXml(aXml, aType, null);
		}

		/// <summary>
		/// Deserializes object from xml.
		/// </summary>
		/// <param name="aXml">Serialized xml</param>
		/// <param name="aType">Object type</param>
		/// <param name="aXmlRoot">Serialization root element</param>
		/// <returns>Deserialized object</returns>
		public static object DeserializeFromXml(string aXml, System.Type aType, string aXmlRoot)
		{
			if(string.IsNullOrEmpty(aXml)) throw new ArgumentNullException("aXml");
			if(aType == null) throw new ArgumentNullException("aType");

			lock(_syncRoot)
			{
				// Deserialize.
				StringReader stringReader = new StringReader(aXml);
				XmlReader xmlreader = XmlReader.Create(stringReader);
				try
				{
					XmlSerializer xmlSerializer = null;
					if (aXmlRoot != null)
					{
						throw new Exception("Root element specified for serialization!!!! Remove");
					}
					else
					{
						xmlSerializer = _xmlSerializerList[aType].XmlSerializer;
					}

					return xmlSerializer.Deserialize(xmlreader);
				}
				finally
				{
					xmlreader.Close();
				}

			}
		}

		/// <summary>
		/// Serializes an object into file
		/// </summary>
		/// <param name="aObject">Object to serialize</param>
		/// <param name="aType">Object type</param>
		/// <param name="aFilename">Specifies the file where to save the serialized object</param>
		public static void SaveToFile(object aObject, System.Type aType, string aFilename)
		{
			SaveToFile(aObject, aType, aFilename, null);
		}

		public static void SaveToFile(object aObject, 
			System.Type aType, 
			string aFilename, 
			string aXmlRoot)
		{
			// Serialize the object
			string aXml = SerializeToXml(aObject, aType, aXmlRoot);

			FileStream fileStream = null;

			if(System.IO.File.Exists(aFilename))
				fileStream = new FileStream(aFilename, System.IO.FileMode.Truncate);
			else
				fileStream = new FileStream(aFilename, System.IO.FileMode.Create);
			
			fileStream.Position = 0;
			StreamWriter writer = new StreamWriter(fileStream);
			try
			{
				writer.Write(aXml);
				writer.Flush();
			}
			finally
			{
				writer.Close();
			}
		}

		/// <summary>
		/// Deseralizes an object from file
		/// </summary>
		/// <param name="aFilename">File specifying the xml of the serialized object</param>
		/// <param name="aType">Type of the object</param>
		/// <returns>Deseralized object</returns>
		public static object LoadFromFile(string aFilename, System.Type aType)
		{
			return LoadFromFile(aFilename, aType, null);
		}

		public static object LoadFromFile(string aFilename, System.Type aType, string aXmlRoot)
		{
			if (string.IsNullOrEmpty(aFilename))
				throw new ArgumentNullException("aFilename");
			if (aType == null)
				throw new ArgumentNullException("aType");

			if (!File.Exists(aFilename))
				throw new FileNotFoundException("Specified file '" + aFilename + "' does not exist.");

			string xml = null;

			FileStream fileStream = new FileStream(aFilename, FileMode.Open, FileAccess.Read);
			StreamReader reader = new StreamReader(fileStream);

			try
			{
				xml = reader.ReadToEnd();
			}
			finally
			{
				reader.Close();
			}
			return DeserializeFromXml(xml, aType, aXmlRoot);
		}
	}
}
