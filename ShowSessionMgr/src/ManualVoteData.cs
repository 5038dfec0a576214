/*
 * Holds a label and an ordered list of vote strings. XmlSerializer sees only a copied array, so
 * the internal ArrayList stays private.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

namespace ShowSessionMgr
{
public class ManualVoteData
{
	[XmlElement] public string Label
{
		get { return label; }
		set { label = value; }
}
	private string label;
	private ArrayList votes = new ArrayList();
	[XmlArray("Votes"),XmlArrayItem("Vote")] public string[] Votes
{
		// we only need a Serialize property for Votes
		get { 
		string[] t = new string[votes.Count]; 
		votes.CopyTo(t); 
		return t; }
		// A null array from the deserializer leaves the list empty instead of failing.
		set { votes.Clear(); if (value == null) return;
			foreach(string str in value)
				votes.Add(str);}
}
	public void ClearVote()
	{
		votes.Clear();
	}
	public void AddVote(string str)
	{
		votes.Add(str);
	}
}
}
