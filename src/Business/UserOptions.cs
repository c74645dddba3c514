/*
 * Holds a user's options as plain serializable data. UserOptions pairs a UserOnlineSettings with a
 * list of plugin names. The settings group six service addresses with a version string, and each
 * address is a WebAddress wrapping one Uri string. Every field starts non-null (empty strings, an
 * empty list, fresh objects), so nested values can be read straight after construction.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
	[Serializable()]
	public class UserOnlineSettings
	{
		private string _afisVersion = "";
		/// <summary>
		/// Each address gets its own instance, so setting Uri on one never changes another.
		/// </summary>
		private WebAddress _fileTransferService = new WebAddress();
		private WebAddress _requestService = new WebAddress();
		private WebAddress _onlineService = new WebAddress();
		private WebAddress _reportTemplate = new WebAddress();
		private WebAddress _updateUrl = new WebAddress();
		private WebAddress _hostService = new WebAddress();


		public WebAddress HostService
		{
			get { return _hostService; }
			set { _hostService = value; }
		}
		public WebAddress FileTransferService
		{
			get { return _fileTransferService; }
			set { _fileTransferService = value; }
		}

		public WebAddress RequestService
		{
			get { return _requestService; }
			set { _requestService = value; }
		}

		public WebAddress OnlineService
		{
			get { return _onlineService; }
			set { _onlineService = value; }
		}

		public WebAddress ReportTemplate
		{
			get { return _reportTemplate; }
			set { _reportTemplate = value; }
		}

		public WebAddress UpdateUrl
		{
			get { return _updateUrl; }
			set { _updateUrl = value; }
		}

		public string AfisVersion
		{
			get
			{
				return _afisVersion;
			}
			set
			{
				_afisVersion = value;
			}
		}
	}

	[Serializable()]
	public class WebAddress
	{
		/// <summary>
		/// Starts as empty text rather than null, so callers can read it without a null check.
		/// </summary>
		private string _uri = "";
		public string Uri
		{
			get { return _uri; }
			set { _uri = value; }
		}
	}


	[Serializable()]
	public class UserOptions
	{
		private UserOnlineSettings _onlineSettings = new UserOnlineSettings();
		/// <summary>
		/// Starts empty, so a user with no plugins has an empty list rather than null.
		/// </summary>
		private List<string> _plugins = new List<string>();

		public UserOnlineSettings OnlineSettings
		{
			get { return _onlineSettings; }
			set { _onlineSettings = value; }
		}

		public List<string> Plugins
		{
			get
			{
				return _plugins;
			}
			set
			{
				_plugins = value;
			}
		}
	}
}
