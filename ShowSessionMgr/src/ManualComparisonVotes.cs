using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.IO;
using System.Text;

namespace ShowSessionMgr
{
	// top-level object: this is the object that will be serialized and deserialized
	[XmlRoot]
	public class ManualComparisonVotes
	{
		/// <summary>
		/// Holds ManualVoteData items; Data copies them into a fresh array on every get, so
		/// changing that array leaves this list untouched.
		/// </summary>
		private ArrayList data = new ArrayList();
		// we only need a Serialize property for Data
		[XmlArray("Votes"),XmlArrayItem("Data")] public ManualVoteData[] Data
		{
		get {
			ManualVoteData[] t = new ManualVoteData[data.Count];
			data.CopyTo(t);
			return t; }
		set {
			// we must handle the case when the deserializer passes null for the value.
			data.Clear();
			if (value == null) return;
			// populate existing array_list with deserialized array
				foreach(ManualVoteData d in value)
					data.Add(d);
			}
		}
	public void ClearData()
	{
		data.Clear();
	}

	public void AddData(ManualVoteData d)
	{
		data.Add(d);
	}
	
	/// <summary>
	/// Returns null rather than throwing when serialization fails.
	/// </summary>
	static public string GetXmlString(ManualComparisonVotes data)
	{
		// we need an XmlSerializer, and we need to pass it the type of our top-level object
		MemoryStream stm = null;
		string outString = null;

		// serialize the data into memory and read it back as a string
		try
		{
			stm = new MemoryStream();
			XmlSerializer s = new XmlSerializer(typeof(ManualComparisonVotes));
			// The writer is given UTF-8, so the bytes are decoded back with UTF-8 below; mixing
			// encodings would garble non-ASCII labels.
			XmlTextWriter w = new XmlTextWriter(stm, System.Text.Encoding.UTF8);
			s.Serialize(w, data);
			stm = (MemoryStream)w.BaseStream;
			UTF8Encoding ue = new UTF8Encoding();
			// A plain UTF8Encoding is used for decoding, but the writer may have put a byte-order
			// mark at the start of the stream, and that mark is decoded into the string too.
			outString = ue.GetString(stm.ToArray());
			stm.Close();
		}
		catch (Exception)
		{
			if (stm != null)
				stm.Close();
		}
		return outString;
	}

	/// <summary>
	/// Any failure, including null or malformed text, yields an empty object instead of an
	/// exception, so callers cannot tell bad input from no votes.
	/// </summary>
	static public ManualComparisonVotes LoadXmlString(string xml)
	{
		// we need an XmlSerializer, and we need to pass it the type of our top-level object
		MemoryStream stm = null;

		// deserialize the data from the given string
		try
		{
			XmlSerializer s = new XmlSerializer(typeof(ManualComparisonVotes));

			UTF8Encoding ue = new UTF8Encoding();
			stm = new MemoryStream(ue.GetBytes(xml));
			XmlTextWriter w = new XmlTextWriter(stm, System.Text.Encoding.UTF8);
			ManualComparisonVotes newData = (ManualComparisonVotes)s.Deserialize(stm);
			stm.Close();
			return newData;

		}
		catch (Exception)
		{
			if (stm != null)
				stm.Close();
			return new ManualComparisonVotes();
		}
	}
}
}
