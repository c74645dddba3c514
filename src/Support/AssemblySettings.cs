using System.IO;
using System.Xml;
using System.Reflection;
using System.Configuration;
using System.Collections;

namespace LorraVan.Support
{
	/// <summary>
	/// 
	/// This class allows an assembly to read its own
	/// configuration data, even if its not stored in the executable
	/// config (ie.  stored in a DLL)
	/// 
	/// </summary>
	public class AssemblySettings
	{
		IDictionary settings = null;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AssemblySettings() : this( Assembly.GetCallingAssembly() )
		{
		}

		public AssemblySettings( Assembly asm )
		{
			settings = GetConfig( asm );
		}

		public string this[string key]
		{
			get 
			{
				string val = null;
				if( settings != null )
				{
					val = settings[key] as string;
				}
				return val==null ? "" : val;
			}
		}

		public static IDictionary GetConfig() 
		{
			return GetConfig( Assembly.GetCallingAssembly() );
		}

		public static IDictionary GetConfig(Assembly asm) 
		{
			try 
			{
				string asmFile = asm.CodeBase+".config";
				XmlDocument doc = new XmlDocument();
				XmlTextReader reader = new XmlTextReader(asmFile);
				reader.ProhibitDtd = true;
				try { doc.Load( reader ); } finally { reader.Close(); }
				XmlNodeList nodes = doc.GetElementsByTagName("appSettings");

				foreach( XmlNode node in nodes ) 
				{
					if( node.LocalName == "appSettings" ) 
					{
						DictionarySectionHandler handler = new DictionarySectionHandler();
						return handler.Create( null, null, node ) as IDictionary;
					}
				}
			}
			catch {
			}
			// There are no settings for the assembly
			return null;
		}
	}
}
