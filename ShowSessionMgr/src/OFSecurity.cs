namespace ShowSessionMgr
{
	using System;
	using System.Collections;
	using System.Resources;

	/// <summary>
	/// <c>OFSecurity</c>
	/// This class implement the security for the show session manager authoring.
	/// The other modules as the authoring or UIPolling embed one SecurityFrame class.
	/// </summary>
	/// <see>SecurityFrame</see>

	internal class OFSecurity : JaldaDex.SecurityInterface
	{
		private Hashtable permissions = new Hashtable();
		private Hashtable information = new Hashtable();

		private string data;

	/// <summary>
		/// <c>SetSecurityData</c>
		/// </summary>
		/// <param name="data">
		/// Thid data contains the rights that this user has.
		/// </param>
		/// <returns>
		/// boolean value.
		/// </returns>
		public bool SetSecurityData(string data)
		{
			this.data=data;
			// FULL is tested first, so a string containing several level names gets the first
			// match. PROFESSIONAL and ADVANCED unlock the same single code. A null string throws
			// at IndexOf.
			if (data.IndexOf(JaldaDex.SecurityLevelString.FULL) != -1) {
				permissions.Add("buttonSecret", null);
				permissions.Add("buttonRestricted", null);
				permissions.Add("buttonBackup", null);
				permissions.Add("controlMessage", null);
				permissions.Add("preferenceControl1", null);
			} else if (data.IndexOf(JaldaDex.SecurityLevelString.PROFESSIONAL) != -1) {
				permissions.Add("buttonRestricted", null);
			} else if (data.IndexOf(JaldaDex.SecurityLevelString.ADVANCED) != -1) {
				permissions.Add("buttonRestricted", null);
			}
			// Every user gets buttonNormal, whatever the level. Because Hashtable.Add throws on a
			// duplicate key, a second call on the same instance throws ArgumentException.
			permissions.Add("buttonNormal", null);
			return true;
		}

	/// <summary>
		/// <c>GetSecurityString</c>
		/// </summary>
		/// <returns>
		/// Always returns null.
		/// </returns>
		public string GetSecurityString()
		{
			return null;
		}

	/// <summary>
		/// <c>SetLevelPermission</c>
		/// </summary>
		/// <param name="rights">
		/// The configuration rights.
		/// </param>
		/// <returns>
		/// boolean value.
		/// </returns>
		public bool SetLevelPermission(Hashtable rights)
		{
			IDictionaryEnumerator entries = (IDictionaryEnumerator)rights.Keys.GetEnumerator();			
			while (entries.MoveNext()) {
				permissions.Add(entries.Entry.Key, entries.Entry.Value);
			}
			return true;
		}

	/// <summary>
		/// <c>SetLevelInformation</c>
		/// </summary>
		/// <param name="info">
		/// The security level required by each code.
		/// </param>
		/// <returns>
		/// False if the information is empty, otherwise true.
		/// </returns>
		public bool SetLevelInformation(Hashtable info)
		{
			if(info.Count < 1)
			{
				return false;
			}
			else
			{
				// The caller's table is kept by reference, not copied. An empty table is rejected
				// and leaves the earlier information in place.
				information = info;
				return true;
			}
		}

	/// <summary>
		/// <c>isLevelAllowed</c>
		/// This method checking if the specific authoring level is allowed.
		/// </summary>
		/// <param name="code">
		/// A specific authoring level code.
		/// </param>
		/// <returns>
		/// boolean value.
		/// </returns>
		public bool isLevelAllowed(string code)
		{
			// Only the key's presence counts. The values stored by SetLevelPermission are never
			// read here.
			return permissions.ContainsKey(code);
		}
		
		/// <summary>
		/// <c>isButtonAllowed</c>
		/// This method checking if the user can use this button. If the
		/// security set on O wrong level the button will be disabled.
		/// </summary>
		/// <param name="code">
		/// The specific to type we are looking for.
		/// </param>
		/// <param name="button">
		/// The button to checking the security.
		/// </param>
		/// <returns>
		/// boolean value.
		/// </returns>
		public bool isButtonAllowed(string code, System.Windows.Forms.Button button)
		{
			if(!isLevelAllowed(code))
			{
				// The colour here comes from the code name, not from the information table. Any
				// code not listed gets MODULECOLOR.
				if(code.Equals("buttonSecret"))
					button.ForeColor = JaldaDex.SecurityColor.FULLCOLOR;
				else if(code.Equals("buttonRestricted"))
					button.ForeColor = JaldaDex.SecurityColor.ADVANCEDCOLOR;
				else if(code.Equals("buttonBackup"))
					button.ForeColor = JaldaDex.SecurityColor.FULLCOLOR;
				else
					button.ForeColor = JaldaDex.SecurityColor.MODULECOLOR;
				
				// An allowed button is left untouched, so a colour or cursor set by an earlier
				// refusal stays on it.
				button.Cursor = JaldaDex.SecurityCursor.NOTACCESSIBLE;
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// <c>isTabPageAllowed</c>
		/// This method checking if the user can use this tab. If the
		/// security set on O wrong level the tab will be disabled.
		/// </summary>
		/// <param name="code">
		/// The specific tpe we are looking for.
		/// </param>
		/// <param name="button">
		/// The tabPage to checking the security.
		/// </param>
		/// <returns>
		/// boolean value.
		/// </returns>
		public bool isTabPageAllowed(string code, System.Windows.Forms.TabPage button)
		{
			if(!isLevelAllowed(code))
			{
				// MODULECOLOR is the fallback when the code has no entry or its flag matches none
				// of the four levels.
				button.ForeColor = JaldaDex.SecurityColor.MODULECOLOR;
				if (information.ContainsKey(code)) {
					// The values in information must be SecurityLevelFlag, or this cast throws
					// InvalidCastException.
					JaldaDex.SecurityLevelFlag i = (JaldaDex.SecurityLevelFlag)information[code];
					if (i == JaldaDex.SecurityLevelFlag.INTERMEDIATE) {
						button.ForeColor = JaldaDex.SecurityColor.INTERMEDIATECOLOR;
					} else if (i == JaldaDex.SecurityLevelFlag.ADVANCED) {
						button.ForeColor = JaldaDex.SecurityColor.ADVANCEDCOLOR;
					} else if (i == JaldaDex.SecurityLevelFlag.PROFESSIONAL) {
						button.ForeColor = JaldaDex.SecurityColor.PROFESSIONALCOLOR;
					} else if (i == JaldaDex.SecurityLevelFlag.FULL) {
						button.ForeColor = JaldaDex.SecurityColor.FULLCOLOR;
					}
				}
				button.Cursor = JaldaDex.SecurityCursor.NOTACCESSIBLE;
				return false;
			}
			return true;
		}
	}
}
