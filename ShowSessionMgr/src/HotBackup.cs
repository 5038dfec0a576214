using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;
using JaldaDex;

namespace ShowSessionMgr
{
	public class HotBackupData
	{
		private static string filename  = "HotBackupData.xml";
		private string name = "";
		private string ip = "";
		private bool server;
		private int port;
		
		public HotBackupData()
		{
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string IP
		{
			get
			{
				return ip;
			}
			set
			{
				ip = value;
			}
		}

		public int Port
		{
			get
			{
				return port;
			}
			set
			{
				port = value;
			}
		}

		public bool Server
		{
			get
			{
				return server;
			}
			set
			{
				server = value;
			}
		}
		
		public static bool SaveXml(string dir, HotBackupData data)
		{
			try
			{
				TextWriter writer = new StreamWriter(Path.Combine(dir, filename));
				XmlSerializer ser = new XmlSerializer(typeof(HotBackupData));
				ser.Serialize(writer, data);
				writer.Close();
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}
		
		public static HotBackupData LoadXml(string dir)
		{
			HotBackupData data = null;
			FileStream fs = null;
			try
			{
				fs = new FileStream(Path.Combine(dir, filename), FileMode.Open);
				XmlSerializer ser = new XmlSerializer(typeof(HotBackupData));
				data = (HotBackupData)ser.Deserialize(fs);
				fs.Close();
			}
			catch (Exception)
			{
				if (fs != null)
					fs.Close();
			}
			return data;
		}
	}

	/// <summary>
	/// this is class  that virtualize the remote administrator;
	/// </summary>
	public class RemoteBackup : MarshalByRefObject, IRemoteBackup
	{
		private string clientName;
		private DataSession data;
		public static ServerBackupListener BackupListener;
		
		public RemoteBackup()
		{
		}
		
		public string ClientName
		{
			get
			{
				return clientName;
			}
			set
			{
				clientName = value;
			}
		}
		
		public void StopBackup()
		{
			if (BackupListener != null)
			{
				BackupListener.StopBackup();
			}
		}

		public void SendMessage(string msg)
		{
			Trace.WriteLine(msg);
		}
		
		public void CreateSession(SessionMode mode, int sharingNumber, int globalSharingNumber)
		{
			data = new DataSession(mode, sharingNumber, globalSharingNumber);
			if (BackupListener != null)
			{
				BackupListener.NewBackupSession(data);
			}
		}

		public void OpenSessionFile(string filename)
		{
			string newfilename = Path.GetFileNameWithoutExtension(filename);
			newfilename = newfilename + "-Bck" + Path.GetExtension(filename);
			data.OpenSessionFile(newfilename);
			data.PurgeSession();
			data.InitData(true);
			data.ShowHide();
			data.setSessionName(newfilename);
			if (BackupListener == null)
			{
				data.ShowHide();
			}
		}

		public void AddVoter(string key, VoterEntry voter)
		{
			data.AddVoter(key, voter);
		}

		public void UpdateVoter(string key, VoterEntry voter)
		{
			data.UpdateVoter(key, voter);
		}

		public void AddProperty(string name, string[] values)
		{
			data.AddProperty(name, values);
		}

		public void AddMultiVotes(QuestionEntry question)
		{
			data.AddMultiVotes(question);
		}

		public void AddVote(QuestionEntry question)
		{
			data.AddVote(question);
			if (BackupListener != null)
			{
				BackupListener.NewBackupQuestion(question);
			}
		}

		public void RemoveVote(QuestionEntry question)
		{
			data.RemoveVote(question);
		}

		public void AddJoker(QuestionEntry question)
		{
			data.AddJoker(question);
		}

		public void UpdateProperties()
		{
			data.UpdateProperties();
		}

	}

	/// <summary>
	/// hwere is the class that create the hot back-up connection
	/// </summary>
	public class HotBackup : MarshalByRefObject, IRemoteBackupServer
	{
		private IRemoteBackupServer	remoteBackupServer;
		private IRemoteBackup remoteBackup;
		
		private string remoteRef = "";
		private TcpChannel	tcpCha;
		private HotBackupData data;

		public bool AddConnection(string name, string IP)
		{
			return true;
		}

		public bool RemoveConnection(string name)
		{
			return false;
		}

		public IRemoteBackup Start(ServerBackupListener backupListener)
		{
			if (data == null)
			{
				data = HotBackupData.LoadXml(JaldaDex.Config.DataDirectory);
			}
			if (data != null)
			{
				if (data.Server)
				{
					StartBackupServer(data.IP, data.Port, backupListener);
				}
				else 
				{
					ConnectToBackupServer("SolteMex", data.IP, data.Port);
					return remoteBackup;
				}
			}
			return null;
		}
		
		public bool Stop()
		{
			return true;
		}


		// Server 
		public void StartBackupServer(string IP, int port, ServerBackupListener backupListener)
		{

			Trace.WriteLine("Remote Back-up Server Start on port : " + port);

			// sinks des channels 
			//sink serveur
			BinaryServerFormatterSinkProvider srcSink = new BinaryServerFormatterSinkProvider();
			srcSink.TypeFilterLevel = TypeFilterLevel.Low;

			// sink client
			BinaryClientFormatterSinkProvider dstSink = new BinaryClientFormatterSinkProvider();
			
			// les proprietes du channel tcp
			IDictionary props = new Hashtable();
			props["port"] = Convert.ToInt32(port);
			props["bindTo"] = IP;
			// un serveur deja demarre rend son channel et son port, pour que le nouveau prenne sa place
			IChannel started = ChannelServices.GetChannel("tcp");
			if (started != null)
			{
				ChannelServices.UnregisterChannel(started);
			}
			// creation du channel
			tcpCha = new TcpChannel(props, dstSink, srcSink);
			
			// on enregistre le channel
			ChannelServices.RegisterChannel(tcpCha);

			// les singletons ne s'enregistrent qu'une fois par processus : un second demarrage ne change que le channel
			if (Array.Find(RemotingConfiguration.GetRegisteredWellKnownServiceTypes(), entry => entry.ObjectUri == "RemoteBackup") == null)
			{
				// on enregistre le singleton de l'administrateur
				RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteBackup), "RemoteBackup", WellKnownObjectMode.Singleton);

				// on enregistre le singleton pour le serveur remote de connection
				RemotingConfiguration.RegisterWellKnownServiceType(typeof(HotBackup), "RemoteBackupServer", WellKnownObjectMode.Singleton);
			}
			RemotingConfiguration.CustomErrorsMode = CustomErrorsModes.RemoteOnly;
						
			// on convertit les addresse Ip du type string vers une reference complete
			remoteRef = "tcp://" + IP + ":" + port;

			RemoteBackup.BackupListener = backupListener;
		}

		// on fait un lookup pour trouver la ref. complete en fonction de l'address IP
		private bool ConnectToBackupServer(string name, string IP, int port)
		{
			
			// TCP
			tcpCha = new TcpChannel(0);
			try
			{
				ChannelServices.RegisterChannel(tcpCha);

				// on convertit les addresse Ip du type string vers une reference complete
				remoteRef = "tcp://" + IP + ":" + port;
				remoteBackupServer = (IRemoteBackupServer) Activator.GetObject(typeof(IRemoteBackupServer), remoteRef + "/RemoteBackupServer");
				if (remoteBackupServer == null)
				{
					ChannelServices.UnregisterChannel(tcpCha);
					tcpCha = null;
					return false;
				}
		
				// on demande la recuperation de la ref. de l'administrateur
				IPHostEntry me = Dns.GetHostEntry(Dns.GetHostName());
				IPAddress[] adrlist = me.AddressList;
				remoteBackupServer.AddConnection(name, adrlist[0].ToString());
			
				// on recupere le singleton en fonction de l'addresse IP
				remoteBackup = (IRemoteBackup) Activator.GetObject(typeof(RemoteBackup), remoteRef + "/RemoteBackup");
				remoteBackup.ClientName = name;
			}
			catch (Exception)
			{
				ChannelServices.UnregisterChannel(tcpCha);
				tcpCha = null;
				return false;
			}
			return true;
		}		
	}
}
