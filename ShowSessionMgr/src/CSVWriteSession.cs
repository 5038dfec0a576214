using System;
using QuestionsMgr;
using System.Windows.Forms;
using System.IO;
using Global;

namespace ShowSessionMgr
{
	/// <summary>
	/// Description of CSVWriteSession.
	/// </summary>
	public class CSVWriteSession : SessionWriter
	{
		/// <summary>
		/// Non-empty lines of the file; line n holds vote n. Null until OpenWriter reads a file,
		/// and GetVoteNumber and ReadVote dereference it.
		/// </summary>
		private String[] lines = null;
		private String currentFilename = null;
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public CSVWriteSession()
		{
		}
	
		/// <summary>
		/// Destructor
		/// </summary>
		~CSVWriteSession()
		{
		}
	
		/// <summary>
		/// Ouverture en lecture ou en écriture des données
		/// </summary>
		/// <param name="filename">Nom du fichier, lecture (si != null) ou écriture (si null)</param>
		/// <returns>Ouverture possible ou non</returns>
		public bool OpenWriter(String filename)
		{
			// A null filename reads nothing, leaves lines unchanged and still returns true.
			// Failures from File.ReadAllLines are not caught and propagate to the caller.
			if(filename!=null)
			{
				lines = File.ReadAllLines(filename);
				
				//on remplace les lignes vides par des chaines vides
				int nbEmpty = 0;
				
				// Two passes, count then copy, so the array is sized exactly. Only lines equal to
				// "" are dropped; a line of spaces is kept and counts as a vote. Example: "a", "",
				// "b", " " leaves 3 lines.
				for(int i =0; i<lines.Length; i++)
				{
					if(lines[i].Equals("")) 
						nbEmpty++;
				}
				
				String[] newlines = new String[lines.Length-nbEmpty];
				nbEmpty=0;
				for(int i =0; i<lines.Length; i++)
				{
					if(!lines[i].Equals("")) 
					{
						newlines[nbEmpty] = lines[i];
						nbEmpty++;
					}
				}
				lines=newlines;
				
				// Set only once the file has been read.
				currentFilename = filename;
			}
			return true;
		}
	
		/// <summary>
		/// Fermeture de la lecture ou de l'écriture des données
		/// </summary>
		public void CloseWriter()
		{
			
		}
	
		/// <summary>
		/// Efface tout le vote
		/// </summary>
		public void Clear()
		{
			
		}
	
		/// <summary>
		/// Efface toutes les données d'un vote
		/// </summary>
		public void Purge(int votersNumber, int votesNumber)
		{
			
		}
	
		/// <summary>
		/// Affiche ou cache la fenêtre d'écriture (seulement pour le fichier Excel)
		/// </summary>
		public void ShowHide()
		{
		
		}
		
		/// <summary>
		/// Sauvegarde du Writer (seulement pour le Excel)
		/// </summary>
		public void SaveWriter(String filename)
		{
			
		}
		
		/// <summary>
		/// ecrit caractéristiques vote
		/// </summary>
		/// <param name="votersNumber">Nb votants</param>
		/// <param name="propertiesNumber">Nb propriétés votants</param>
		/// <param name="voteNumber">Num du vote</param>
		/// <param name="maxTeamScoring">Notation equipe maximum</param>
		/// <param name="init">Si true: init ou false: ecrit</param>
		/// <returns>Erreur si false</returns>
		public bool WriteMetaData(int votersNumber, int propertiesNumber, int voteNumber, int maxTeamScoring, bool init)
		{
			return true;
		}
		
		/// <summary>
		/// Retourne le nb de votants supporté par le vote de la session
		/// </summary>
		/// <returns>Renvoie 0 si impossible à déterminer</returns>
		public int GetVotersNumber()
		{
			// Fixed at 50, the same count ReadVoterList builds.
			return 50;
		}

		/// <summary>
		/// Retourne le nb de pts max des equipes supporté par le vote de la session
		/// </summary>
		/// <returns>Renvoie 0 si impossible à déterminer</returns>
		public int GetMaxTeamScoring()
		{
			return 0;
		}
		
		/// <summary>
		/// Retourne le nb de propriétés supporté par le vote de la session
		/// </summary>
		/// <returns>Renvoie 0 si impossible à déterminer</returns>
		public int GetPropertiesNumber()
		{
			return 0;
		}
		
		/// <summary>
		/// retourne message à col:row
		/// </summary>
		/// <param name="col"></param>
		/// <param name="row"></param>
		/// <returns></returns>
		public string GetMessage(int col, int row)
		{
			return "";
		}
		
		/// <summary>
		/// retourne messages à col seul
		/// </summary>
		/// <param name="col"></param>
		/// <returns></returns>
		public string[] GetMessages(int col, int row, int rowCount)
		{
			return new String[0];
		}
		
		/// <summary>
		/// retourne réponses d'aide à la question 
		/// </summary>
		/// <param name="questionNumber"></param>
		/// <returns></returns>
		public string[] GetProxyVotes(int questionNumber, int rowCount)
		{
			return new String[0];
		}
		
		/// <summary>
		/// ecrit nb de propriétés pour le vote
		/// </summary>
		/// <param name="count"></param>
		public bool SetPropertiesNumber(int count)
		{
			return true;
		}
		
		/// <summary>
		/// Retourne le nombre de votes
		/// </summary>
		/// <returns></returns>
		public int GetVoteNumber()
		{
			// Counts non-empty lines only.
			return lines.Length;
		}
		
		/// <summary>
		/// Ecrit La liste de tous les votants, le tableau doit être dans le même ordre que les votes ...
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool WriteVoterList(VoterEntry[] sortedVoters)
		{			
			return true;
		}
		
		/// <summary>
		/// Lecture de tous les votants dans l'ordre dans lequel ils sont stockés, le tableau doit être dans le même ordre que les votes ...
		/// </summary>
		/// <returns></returns>
		public VoterEntry[] ReadVoterList()
		{
			// Builds 50 voters numbered from 1: index 0 gets id 1, key "1" and keypad 1. A failure
			// shows a message for that voter and the loop goes on to the next.
			VoterEntry[] voters = new VoterEntry[50];
			for(int i=0; i<50; i++)
			{
				try
				{
					voters[i] = new VoterEntry();
					voters[i].SetId(i+1);
					voters[i].SetKey(Convert.ToString(i+1));
					voters[i].SetKeypadId(i+1);
				}
				catch(Exception e)
				{
					MessageBox.Show(MessagesRes.SessionReadVoterProblem+(i+1)+". Error : "+e.Message);
				}
			}
			return voters;
		}
		
		/// <summary>
		/// Ecrit la liste des valeurs d'une propriété d'un sens pour tous les votants (90 max) (le tableau doit être dans le même ordre que les votes)
		/// </summary>
		/// <param name="index"></param>
		/// <param name="name"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public bool WriteProperty(int index, string name, string[] values, VoterEntry[] sortedVoters)
		{
			return true;
		}
		
		/// <summary>
		/// Lit le nom d'une proriété d'un sens (90 max)
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string ReadPropertyName(int index)
		{
			// Index 3 gives "Property 3".
			return "Property "+index;
		}
		
		/// <summary>
		/// Lit les valeurs d'une propriété d'un sens pour tous les votants (90 max) dans l'ordre de stockage
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string[] ReadPropertyValues(int index)
		{
			// Returns null, while the two-argument overload returns an empty array.
			return null;
		}
		
		/// <summary>
		/// Lit les valeurs d'une propriété d'un sens pour tous les votants (90 max) (le tableau doit être dans le même ordre que les votes)
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string[] ReadPropertyValues(int index, VoterEntry[] sortedVoters)
		{
			return new String[0];
		}
		
		/// <summary>
		/// Efface le vote courant
		/// </summary>
		/// <param name="sortedVoters"></param>
		public void ClearCurrentVote(VoterEntry[] sortedVoters)
		{	
		}
		
		/// <summary>
		/// Ecrit La liste des votes, le tableau doit être dans le même ordre que les votes ...
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool WriteVote(QuestionEntry question, int num, VoterEntry[] sortedVoters, bool secretMode)
		{	
			return true;
		}
		
		/// <summary>
		/// Lit La liste des votes, le tableau doit être dans le même ordre que les votes ...
		/// </summary>
		/// <param name="index"></param>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public QuestionEntry ReadVote(int index, VoterEntry[] sortedVoters)
		{
			// index is 1-based; anything outside 1..lines.Length returns null rather than
			// throwing.
			if(index<1 || index>lines.Length)
				return null;
			
			String line = lines[index-1];
			// Plain Split: a quoted field holding a comma counts as two fields.
			String[] split = line.Split(',');
			
			QuestionEntry voteRead = new QuestionEntry();
			
			Questions qM = new Questions();
			// The question is parsed from the same line; an unparsable line yields null for the
			// whole vote.
			Question q = qM.loadQuestionFromCSVFormat(lines[index-1], true);
			if(q==null)
				return null;
			voteRead.setQuestion(q);
			
			int voteMarker = -1;
			
			// Fields 0 to 15 are never checked, and the scan does not stop at the first match, so
			// the last "01" at field 16 or later becomes the marker.
			for(int i=16; i<split.Length; i++)
			{
				if(split[i].Equals("01")) 
					voteMarker = i;//header de la partie votes !
			}
			
			// Without a marker the vote carries the question and no answers.
			if(voteMarker!=-1)
			{
				// Only the length of sortedVoters is used; ids come from the file. Each voter
				// takes a block of four fields starting at the marker, keypad id then value.
				// Example: with the marker at 20, i = 1 reads the id at 24 and the value at 25.
				// Convert.ToInt32 turns "07" into "7" and throws on empty or non-numeric text. A
				// line with fewer blocks than voters throws when indexing past the end.
				for(int i=0; i<sortedVoters.Length; i++)
				{
					String id =  Convert.ToString(Convert.ToInt32(split[voteMarker+i*4]));
					String val = split[voteMarker+i*4+1];
					// An empty value means no answer from that keypad.
					if(!val.Equals(""))
					{
						// A stored "0" is recorded as "10"; every other value is kept as is.
						if(val.Equals("0"))
							voteRead.addVote(id, "10");
						else
							voteRead.addVote(id, val);
					}
				}
			}
			
			return voteRead;
		}
		
		/// <summary>
		/// Ecrit La liste des votes, le tableau doit être dans le même ordre que les votes ...
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool WriteDemo(QuestionEntry question, string properties, VoterEntry[] sortedVoters, bool secretMode)
		{	
			return true;
		}
		
		/// <summary>
		/// Lit La liste des votes, le tableau doit être dans le même ordre que les votes ...
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public QuestionEntry ReadDemo(string properties, VoterEntry[] sortedVoters)
		{
			return null;
		}
		
		/// <summary>
		/// Supprime les données du vote pour un no de vote et un tableau de votants
		/// </summary>
		/// <param name="voteNumber"></param>
		/// <returns></returns>
		public bool PurgeVote(int voteNumber, VoterEntry[] sortedVoters)
		{
			return true;
		}
		
		/// <summary>
		/// Ecrit les scores calculés
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool WriteScores(VoterEntry[] sortedVoters)
		{
			return true;
		}
		
		/// <summary>
		/// Lit les scores calculés
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool ReadScores(VoterEntry[] sortedVoters)
		{
			return true;
		}

		/// <summary>
		/// Ecrit les poids
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool WriteWeights(VoterEntry[] sortedVoters)
		{
			return true;
		}
		
		/// <summary>
		/// Lit les poids
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool ReadWeights(VoterEntry[] sortedVoters)
		{
			return true;
		}
		
		/// <summary>
		/// Ecrit les prenoms et noms
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool WriteNames(VoterEntry[] sortedVoters)
		{
			return true;
		}
		
		/// <summary>
		/// Lit les prenoms et noms
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool ReadNames(VoterEntry[] sortedVoters)
		{
			return true;
		}
		
		/// <summary>
		/// Ecrit les presences
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool WritePresences(VoterEntry[] sortedVoters)
		{
			return true;
		}
		
		/// <summary>
		/// Lit les presences
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool ReadPresences(VoterEntry[] sortedVoters)
		{
			return true;
		}

		/// <summary>
		/// Ecrit les instructions de validation pour des votes
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool WriteValids(VoterEntry[] sortedVoters)
		{
			return true;
		}
		
		/// <summary>
		/// Lit les instructions de validation pour des votes
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool ReadValids(VoterEntry[] sortedVoters)
		{
			return true;
		}

		/// <summary>
		/// Ecrit les instructions d'ellimination pour des votants
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool WriteEliminates(VoterEntry[] sortedVoters)
		{
			return true;
		}
		
		/// <summary>
		/// Lit les instructions d'ellimination pour des votants
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool ReadEliminates(VoterEntry[] sortedVoters)
		{
			return true;
		}
		
		/// <summary>
		/// Ecrit une valeur calculée
		/// </summary>
		/// <param name="number"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool WriteCalculateValue(int number, String value)
		{
			// The only writer here that reports failure.
			return false;
		}
	
		/// <summary>
		/// Lit une valeur calculée
		/// </summary>
		/// <param name="number"></param>
		/// <returns></returns>
		public String ReadCalculateValue(int number)
		{
			return null;
		}
		
		/// <summary>
		/// Ecrit les SerialNumber stockes
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool WriteSerialNumber(VoterEntry[] sortedVoters)
		{
			return true;
		}

		/// <summary>
		/// Ecrit les categories des votants
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool WriteCategories(VoterEntry[] sortedVoters)
		{
			return true;
		}
		
		/// <summary>
		/// Lit les categories des votants
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool ReadCategories(VoterEntry[] sortedVoters)
		{
			return true;
		}

		/// <summary>
		/// Ecrit les aides de vote 
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool WriteProxyVotes(VoterEntry[] sortedVoters)
		{
			return true;
		}
		
		/// <summary>
		/// Lit les aides de vote 
		/// </summary>
		/// <param name="sortedVoters"></param>
		/// <returns></returns>
		public bool ReadProxyVotes(VoterEntry[] sortedVoters)
		{
			return true;
		}
		
	}
}
