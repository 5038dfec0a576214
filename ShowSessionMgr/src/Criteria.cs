/*
 * Keeps one static list of filter criteria shared by the whole program. Each criterion is a name
 * with either one value or an array of values. Instances compare by content, and Add, Remove,
 * Contains and isValid all use that comparison, so the list never holds two equal criteria.
 * isValid tests a name/value pair against the list, and getFormatedData and setFormatedData turn
 * the list into text and back, with ';' between criteria, '>' after the name and ',' between list
 * items.
 */
namespace ShowSessionMgr
{
    using System;
    using System.Collections;

    public class Criteria
    {
        /// <summary>
        /// Marker value meaning every defined value; ToString shows it as ALLLABEL instead of the
        /// raw marker.
        /// </summary>
        public static String ALLDEFINED = "#ALLDEFINED#";
        public static String ALLLABEL = "ALL";

        private String name;
        private String value;
        /// <summary>
        /// Set only by the array constructor; each instance fills either value or listValues, and
        /// the other stays null.
        /// </summary>
        private String[] listValues;

        public Criteria(String name, String value)
        {
            this.name = name;
            this.value = value;
        }
        public Criteria(String name, String[] listValues)
        {
            this.name = name;
            this.listValues = listValues;
        }
        public String GetName()
        {
            return name;
        }
        public String GetValue()
        {
            return value;
        }
        public String[] GetListValues()
        {
            return listValues;
        }
        /// <summary>
        /// Two criteria are equal only when both are single-value with the same name and value, or
        /// both are lists with the same name and the same items in the same order; a single value
        /// never equals a list.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Criteria)
            {
                Criteria t = (Criteria)obj;
                if (value != null && t.value != null)
                {
                    if (t.name.Equals(name) && t.value.Equals(value))
                    {
                        return true;
                    }
                }
                else if (listValues != null && t.listValues != null)
                {
                    if (t.name.Equals(name))
                    {
                        if (listValues.Length != t.listValues.Length)
                        {
                            return false;
                        }
                        for (int i = 0; i < listValues.Length; i++)
                        {
                            if (!t.listValues[i].Equals(listValues[i]))
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Display label: the value itself, ALLLABEL for the ALLDEFINED marker, the name plus
        /// "-LIST" for a list, or "?" when neither was set.
        /// </summary>
        public override String ToString()
        {
            if (value != null)
            {
                if (value.Equals(ALLDEFINED))
                    return ALLLABEL;
                else
                    return value;
            }
            else if (listValues != null)
                return name + "-LIST";
            else
                return "?";
        }

        //////////STATIC/////////
        private static ArrayList list = new ArrayList();

        /// <summary>
        /// Returns the live list, so later Add and Remove calls show through it; Clear and
        /// setFormatedData swap in a new list, and a reference taken earlier no longer follows
        /// them.
        /// </summary>
        public static ArrayList getList()
        {
            return list;
        }
        public static bool IsEmpty()
        {
            if (list.Count > 0)
                return false;
            return true;
        }
        public static bool ContainsCriteriaList()
        {
            for (int i = 0; i < list.Count; i++)
            {
                Criteria crit = (Criteria)list[i];
                if (crit.GetListValues() != null)
                {
                    return true;
                }
            }
            return false;
        }
        public static Criteria GetFirstCriteriaList()
        {
            for (int i = 0; i < list.Count; i++)
            {
                Criteria crit = (Criteria)list[i];
                if (crit.GetListValues() != null)
                {
                    return crit;
                }
            }
            return null;
        }

        public static Criteria GetFirstCriteria()
        {
            if (list.Count > 0)
            {
                return (Criteria)list[0];
            }
            return null;
        }
        public static void Clear()
        {
            list = new ArrayList();
        }
        /// <summary>
        /// Appends only when no equal criterion is present, so adding colour&gt;red twice keeps one
        /// entry and the second call returns false.
        /// </summary>
        public static bool Add(Criteria crit)
        {
            if (!Criteria.Contains(crit))
            {
                list.Add(crit);
                return true;
            }
            return false;
        }
        public static bool Remove(Criteria crit)
        {
            if (Criteria.Contains(crit))
            {
                // ArrayList.Remove also matches through Equals, so it removes the first equal
                // entry, which need not be the instance passed in.
                list.Remove(crit);
                return true;
            }
            return false;
        }
        public static bool Contains(Criteria crit)
        {
            for (int i = 0; i < list.Count; i++)
            {
                Criteria t = (Criteria)list[i];
                if (t.Equals(crit))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A name that no criterion uses passes. Once any criterion uses the name, only an exact
        /// single-value match passes; a list with that name makes the name count as filtered, but
        /// it can never match. Example: with only colour&gt;red stored, (size, L) and (colour, red)
        /// pass and (colour, blue) fails.
        /// </summary>
        public static bool isValid(String name, String value)
        {
            bool propertyExist = false;
            for (int i = 0; i < list.Count; i++)
            {
                Criteria t = (Criteria)list[i];
                if (t.name.Equals(name))
                {
                    propertyExist = true;
                }
            }
            // property not defined so valid
            if (!propertyExist)
            {
                return true;
            }
            // test if yes
            return Criteria.Contains(new Criteria(name, value));
        }

        /// <summary>
        /// Example: colour&gt;red followed by a size list {S, M} gives "colour&gt;red;size&gt;S,M";
        /// an empty list gives "".
        /// </summary>
        public static String getFormatedData()
        {
            String str = "";
            for (int i = 0; i < list.Count; i++)
            {
                if (i != 0)
                {
                    str = str + ";";
                }
                Criteria t = (Criteria)list[i];
                if (t.value != null)
                {
                    str = str + t.name + ">" + t.value;
                }
                else if (t.listValues != null)
                {
                    str = str + t.name + ">";
                    for (int j = 0; j < t.listValues.Length; j++)
                    {
                        if (j != 0)
                        {
                            str = str + ",";
                        }
                        str = str + t.listValues[j];
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// A null string keeps the current list; any other string replaces it. A value part that
        /// contains a comma becomes a list, so "size&gt;S,M" gives two items. A one-item list
        /// therefore comes back as a single value, and Add drops repeated tokens.
        /// </summary>
        public static void setFormatedData(String str)
        {
            if (str != null)
            {
                list = new ArrayList();
                String[] tokens = str.Split(';');
                foreach (String tok in tokens)
                {
                    String[] part = tok.Split('>');
                    String[] values = part[1].Split(new char[] { ',' });
                    Criteria t;
                    if (values.Length > 1)
                    {
                        t = new Criteria(part[0], values);
                    }
                    else
                    {
                        t = new Criteria(part[0], part[1]);
                    }
                    Criteria.Add(t);
                }
            }
        }
    }

}
