/*
 * Maps speed thresholds to score factors kept in a Hashtable, set directly or parsed from text
 * such as "100-3!200-2" and written back in that form. getScoreFactor returns the factor of the
 * largest positive threshold strictly below the given speed, or 1 when none matches.
 */
using System;
using System.Collections;

namespace ShowSessionMgr
{
	/// <summary>
	/// Descripción breve de SpeedDecreaseScoring.
	/// </summary>
	[Serializable]
	public class SpeedDecreaseScoring
	{
        private Hashtable hash;

        public void setHashtable(Hashtable hash)
        {
            this.hash = hash;
        }

        public Hashtable getHashtable()
        {
            return hash;
        }

        // between each item are separated with !
        // key and value are separated with -
        public void setStringHashtable(string str)
        {
            // The table is replaced on every call, so an empty string leaves an empty table rather
            // than null.
            hash = new Hashtable();

            if (str.Length == 0)
            {
                return;
            }

            string[] item = str.Split('!');
            int j = item.Length;

            string[] sep;

            for (int i = 0; i < j; i++)
            {
                sep = item[i].Split('-');

                // Each item needs a '-'; only the first two parts are kept as string key and
                // value, and a repeated key makes Add throw.
                hash.Add(sep[0], sep[1]);
            }
        }

        public string getStringHashtable()
        {
            if (hash == null)
            {
                return null;
            }

            // Hashtable order is unspecified, so entries may come out in a different order than
            // they were parsed.
            IDictionaryEnumerator allItems = hash.GetEnumerator();
            string temp = "";
            int count = 0;

            while (allItems.MoveNext())
            {
                if (count != 0)
                {
                    temp = temp + "!";
                }

                temp = temp + Convert.ToString(allItems.Key) + "-" + Convert.ToString(allItems.Value);
                count++;
            }
          
            return temp;
        }
      

        public int getScoreFactor(int speed)
        {
            if (hash == null)
            {
                return 1;
            }

            // With entries 100-3 and 200-2 and speed 250, both keys qualify and 200 wins, giving
            // 2; with speed 50 no key qualifies and 1 is returned.
            int result = 1;
            int min=0;
            IDictionaryEnumerator allItems = hash.GetEnumerator();

            while (allItems.MoveNext())
            {
                // Keys that do not convert to an int are skipped.
                try
                {
                    int ms = Convert.ToInt32(allItems.Key);

                    if ((ms < speed)&&(ms>min))
                    {
                        min = ms;
                        result = Convert.ToInt32(allItems.Value);
                    }
                }
                catch (Exception)
                {
                }
            }

            return result;
        }
	}
}
