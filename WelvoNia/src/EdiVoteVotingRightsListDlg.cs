/*
 * Shows the given voter categories as a check list with OK and Cancel buttons, and exposes the
 * checked set in two shapes that read and write the same boxes. The list is filled once, in the
 * constructor, so the setters can only check categories that were passed in then, and they must be
 * called after construction. XMLVotingRights goes through VotingRights in both directions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace WelvoNia
{
    /// <summary>
    /// Chooses the voter categories that may vote on a slide. The choice is kept as XML:
    /// &lt;VotingRightsData&gt;&lt;Right&gt;category&lt;/Right&gt;...&lt;/VotingRightsData&gt;, or null when none is chosen.
    /// </summary>
    public class EdiVoteVotingRightsListDlg : Form
    {
        private readonly CheckedListBox listCategories = new CheckedListBox();

        public EdiVoteVotingRightsListDlg(string[] voterCategories)
        {
            Text = "Voting rights";
            ClientSize = new Size(300, 240);
            listCategories.SetBounds(10, 10, 280, 180);
            listCategories.CheckOnClick = true;
            if (voterCategories != null)
            {
                listCategories.Items.AddRange(voterCategories);
            }
            Controls.Add(listCategories);
            DialogButtons.Add(this, 205);
        }

        public string[] VotingRights
        {
            // CheckedItems come in list order, not click order, and each item is turned back into
            // text with ToString.
            get { return listCategories.CheckedItems.Cast<object>().Select(o => o.ToString()).ToArray(); }
            set
            {
                for (int i = 0; i < listCategories.Items.Count; i++)
                {
                    // Names that are not in the list are ignored, and duplicates are harmless;
                    // Enumerable.Contains throws on a null array, so clearing needs an empty
                    // array.
                    listCategories.SetItemChecked(i, value.Contains(listCategories.Items[i].ToString()));
                }
            }
        }

        public string XMLVotingRights
        {
            get
            {
                string[] rights = VotingRights;
                // With nothing checked there is no empty element; for checked A and B the result
                // is <VotingRightsData><Right>A</Right><Right>B</Right></VotingRightsData> on one
                // line.
                if (rights.Length == 0) return null;
                return new XElement("VotingRightsData", rights.Select(r => new XElement("Right", r))).ToString(SaveOptions.DisableFormatting);
            }
            set
            {
                // XElement.Parse throws on null or malformed text; the root's name is not checked,
                // only its direct Right children are read.
                VotingRights = XElement.Parse(value).Elements("Right").Select(e => e.Value).ToArray();
            }
        }
    }
}
